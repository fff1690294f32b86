namespace lanvaRen.DB.Model
{
    /// <summary>
    /// コメントマスタ 
    /// </summary>
    public class MComment : ModelBase
    {
        /// <summary>
        /// コメントID
        /// </summary>
        public decimal? CommentId { get; set; }

        /// <summary>
        /// コメント対象ノードID
        /// </summary>
        public string CommentNodeId { get; set; }

        /// <summary>
        /// PDF-ID
        /// </summary>
        public decimal? PdfId { get; set; }

        /// <summary>
        /// コメント種別
        /// </summary>
        public decimal? CommentType { get; set; }

        /// <summary>
        /// ページ番号
        /// </summary>
        public decimal? Pagination { get; set; }

        /// <summary>
        /// コメントタイトル
        /// </summary>
        public string CommentTitle { get; set; }

        /// <summary>
        /// コメント色
        /// </summary>
        public string CommentColor { get; set; }

        /// <summary>
        /// 位置固定
        /// </summary>
        public bool? LockFlag { get; set; }

        /// <summary>
        /// コメントカテゴリ
        /// </summary>
        public decimal? CommentCategory { get; set; }

        /// <summary>
        /// 審査ｶﾃｺﾞﾘ重大度
        /// </summary>
        public decimal? CommentSeverityCategory { get; set; }

        /// <summary>
        /// 参考コメントフラグ
        /// </summary>
        public bool? ReferenceFlag { get; set; }

        /// <summary>
        /// 出力要否判定
        /// </summary>
        public bool? OutputFlag { get; set; }

        /// <summary>
        /// オプション項目1
        /// </summary>
        public string OptionalCategory1 { get; set; }

        /// <summary>
        /// オプション項目21
        /// </summary>
        public bool? OptionalCategory21 { get; set; }

        /// <summary>
        /// オプション項目22
        /// </summary>
        public bool? OptionalCategory22 { get; set; }

        /// <summary>
        /// オプション項目23
        /// </summary>
        public bool? OptionalCategory23 { get; set; }

        /// <summary>
        /// オプション項目24
        /// </summary>
        public bool? OptionalCategory24 { get; set; }

        /// <summary>
        /// オプション項目25
        /// </summary>
        public bool? OptionalCategory25 { get; set; }

        /// <summary>
        /// オプション項目26
        /// </summary>
        public bool? OptionalCategory26 { get; set; }

        /// <summary>
        /// オプション項目27
        /// </summary>
        public bool? OptionalCategory27 { get; set; }

        /// <summary>
        /// オプション項目28
        /// </summary>
        public bool? OptionalCategory28 { get; set; }

        /// <summary>
        /// オプション項目29
        /// </summary>
        public bool? OptionalCategory29 { get; set; }

        /// <summary>
        /// オプション項目210
        /// </summary>
        public bool? OptionalCategory210 { get; set; }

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

        /// <summary>
        /// データ削除対応
        /// </summary>
        public bool? DeleteFlag { get; set; }
    }
}
