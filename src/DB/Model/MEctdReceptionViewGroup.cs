using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// eCTD受付参照グループ 
    /// </summary>
    public class MEctdReceptionViewGroup : ModelBase
    {
        /// <summary>
        /// 申請No. 
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// グループID 
        /// </summary>
        public decimal? GroupId { get; set; }

        /// <summary>
        /// 参照開始日 
        /// </summary>
        public DateTime? ViewStartDate { get; set; }

        /// <summary>
        /// 参照終了日 
        /// </summary>
        public DateTime? ViewEndDate { get; set; }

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
