namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 汎用コードIDマスタ 
    /// </summary>
    public class MGenericCodeId : ModelBase
    {
        /// <summary>
        /// コードID 
        /// </summary>
        public string CodeId { get; set; }

        /// <summary>
        /// コード名称 
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// コード値 最大桁数 
        /// </summary>
        public decimal? MaxDigitNumber { get; set; }

        /// <summary>
        /// 作成者 
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// 作成機能 
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// 更新者 
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// 更新機能 
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// 更新日数（排他用） 
        /// </summary>
        public object RowVersion { get; set; }
    }
}
