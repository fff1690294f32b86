namespace lanvaRen.DB.Model
{
    /// <summary>
    /// コメント検索用マスタ 
    /// </summary>
    public class MCommentForSearch : ModelBase
    {
        /// <summary>
        /// コメントID
        /// </summary>
        public decimal? CommentId { get; set; }

        /// <summary>
        /// コメント（検索用）
        /// </summary>
        public string CommentForSearch { get; set; }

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
