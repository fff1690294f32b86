namespace lanvaRen.DB.Model
{
    /// <summary>
    /// コンテキストグループ 
    /// </summary>
    public class MHistoryContextGroup : ModelBase
    {
        /// <summary>
        /// コンテキストグループＩＤ 
        /// </summary>
        public decimal? ContextGroupId { get; set; }

        /// <summary>
        /// 申請No. 
        /// </summary>
        public string EctdNumber { get; set; }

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
