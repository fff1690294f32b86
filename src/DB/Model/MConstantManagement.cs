/*
 * Holds one constant row as a Type and Value string pair with audit fields; the strings stay null
 * until they are assigned.
 */
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 定数管理マスタ 
    /// </summary>
    public class MConstantManagement : ModelBase
    {
        public string Type { get; set; }

        public string Value { get; set; }

        public string CreateUserId { get; set; }

        public string CreateFunctionId { get; set; }

        public string UpdateUserId { get; set; }

        public string UpdateFunctionId { get; set; }

        public object RowVersion { get; set; }
    }
}
