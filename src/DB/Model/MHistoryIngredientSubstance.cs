namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 有効性分析対象（有効成分）情報 
    /// </summary>
    public class MHistoryIngredientSubstance : ModelBase
    {
        /// <summary>
        /// id 
        /// </summary>
        public decimal? Id { get; set; }

        /// <summary>
        /// レビューID 
        /// </summary>
        public string ReviewId { get; set; }

        /// <summary>
        /// 申請No. 
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// 連番 
        /// </summary>
        public decimal? SequenceNumber { get; set; }

        /// <summary>
        /// 一般名 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// コード 
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// コードシステム 
        /// </summary>
        public string CodeSystem { get; set; }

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
