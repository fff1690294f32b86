namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 申請相談ステータスマスタ 
    /// </summary>
    public class MApplicationCounselingStatus : ModelBase
    {
        /// <summary>
        /// Empty constructor; every property starts null until set.
        /// </summary>
        public MApplicationCounselingStatus()
        {
        }

        /// <summary>
        /// 申請類型
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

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
