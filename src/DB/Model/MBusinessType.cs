/*
 * Holds one business type row, a Type code with its display Name plus audit fields, and inherits
 * the timestamps and GetPropertyDump from ModelBase.
 */
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 申請類型マスタ 
    /// </summary>
    public class MBusinessType : ModelBase
    {
        public string Type { get; set; }

        public string Name { get; set; }

        public string CreateUserId { get; set; }

        public string CreateFunctionId { get; set; }

        public string UpdateUserId { get; set; }

        public string UpdateFunctionId { get; set; }

        public object RowVersion { get; set; }
    }
}
