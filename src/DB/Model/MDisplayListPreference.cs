namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 一覧表示設定管理マスタ 
    /// </summary>
    public class MDisplayListPreference : ModelBase
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 一行表示枠数
        /// </summary>
        public decimal? DisplayCount { get; set; }

        /// <summary>
        /// ソートカラム情報
        /// </summary>
        public string SortColumn { get; set; }

        /// <summary>
        /// ソート順
        /// </summary>
        public string SortOrder { get; set; }

        /// <summary>
        /// No.表示フラグ
        /// </summary>
        public bool? NoFlag { get; set; }

        /// <summary>
        /// 申請No.表示フラグ
        /// </summary>
        public bool? EctdNumberFlag { get; set; }

        /// <summary>
        /// 製品名表示フラグ
        /// </summary>
        public bool? SalesNameFlag { get; set; }

        /// <summary>
        /// 受付資料表示フラグ
        /// </summary>
        public bool? DocumentFlag { get; set; }

        /// <summary>
        /// ページ表示フラグ
        /// </summary>
        public bool? PageFlag { get; set; }

        /// <summary>
        /// タイトル表示フラグ
        /// </summary>
        public bool? CommentTitleFlag { get; set; }

        /// <summary>
        /// 審査カテゴリ表示フラグ
        /// </summary>
        public bool? CategoryFlag { get; set; }

        /// <summary>
        /// 作成者表示フラグ
        /// </summary>
        public bool? CreateUserFlag { get; set; }

        /// <summary>
        /// 登録日時表示フラグ
        /// </summary>
        public bool? CreateDateFlag { get; set; }

        /// <summary>
        /// 最終編集日時表示フラグ
        /// </summary>
        public bool? UpdateDateFlag { get; set; }

        /// <summary>
        /// 本文表示フラグ
        /// </summary>
        public bool? CommentFlag { get; set; }

        /// <summary>
        /// 添付資料マーキング箇所表示フラグ
        /// </summary>
        public bool? MarkingPlaceFlag { get; set; }

        /// <summary>
        /// コメント種別表示フラグ
        /// </summary>
        public bool? CommentTypeFlag { get; set; }

        /// <summary>
        /// 返事表示フラグ
        /// </summary>
        public bool? ReplyFlag { get; set; }

        /// <summary>
        /// 審査重大度カテゴリ表示フラグ
        /// </summary>
        public bool? SeverityFlag { get; set; }

        /// <summary>
        /// 参考表示フラグ
        /// </summary>
        public bool? ReferenceFlag { get; set; }

        /// <summary>
        /// 出力表示フラグ
        /// </summary>
        public bool? OutputFlag { get; set; }

        /// <summary>
        /// 出力日時表示フラグ
        /// </summary>
        public bool? OutputTimeFlag { get; set; }

        /// <summary>
        /// 色表示フラグ
        /// </summary>
        public bool? ColorFlag { get; set; }

        /// <summary>
        /// 位置固定フラグ
        /// </summary>
        public bool? LockFlag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ1
        /// </summary>
        public bool? OptionalCategory1Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ21
        /// </summary>
        public bool? OptionalCategory21Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ22
        /// </summary>
        public bool? OptionalCategory22Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ23
        /// </summary>
        public bool? OptionalCategory23Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ24
        /// </summary>
        public bool? OptionalCategory24Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ25
        /// </summary>
        public bool? OptionalCategory25Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ26
        /// </summary>
        public bool? OptionalCategory26Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ27
        /// </summary>
        public bool? OptionalCategory27Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ28
        /// </summary>
        public bool? OptionalCategory28Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ29
        /// </summary>
        public bool? OptionalCategory29Flag { get; set; }

        /// <summary>
        /// オプション項目表示フラグ210
        /// </summary>
        public bool? OptionalCategory210Flag { get; set; }

        /// <summary>
        /// 表示項目モード
        /// </summary>
        public decimal? DisplayItemMode { get; set; }

        /// <summary>
        /// 列情報
        /// </summary>
        public string ColsInformation { get; set; }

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
