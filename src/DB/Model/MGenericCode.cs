namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 汎用コードマスタ 
    /// </summary>
    public class MGenericCode : ModelBase
    {
        /// <summary>
        /// コードID 
        /// </summary>
        public string CodeId { get; set; }

        /// <summary>
        /// コード値 
        /// </summary>
        public string CodeValue { get; set; }

        /// <summary>
        /// コード名称 
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// コード略称 
        /// </summary>
        public string CodeAbbreviation { get; set; }

        /// <summary>
        /// 並び順序 
        /// </summary>
        public decimal? SortOrder { get; set; }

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
