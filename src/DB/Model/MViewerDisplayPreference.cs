using System;

namespace lanvaRen.DB.Model {

    /// <summary>
    /// ビューア表示設定テーブルのモデルを表します。
    /// </summary>
    public class MViewerDisplayPreference: ModelBase {

        /// <summary>
        /// 保存先電子データID（PCT_ID）を取得・設定します。
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// ユーザーIDを取得・設定します。
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 配置連番を取得・設定します。
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// ツリー表示タイプを取得・設定します。
        /// </summary>
        public Decimal? TreeDisplayType { get; set; }

        /// <summary>
        /// ツリー展開階層を取得・設定します。
        /// </summary>
        public string TreeDeployingPosition { get; set; }

        /// <summary>
        /// テストデータ表示フラグを取得・設定します。
        /// </summary>
        public Boolean? TestingDataDisplayFlag { get; set; }

        /// <summary>
        /// ヘッダ部表示可否フラグを取得・設定します。
        /// </summary>
        public Boolean? HeaderAreaDeployingFlag { get; set; }

        /// <summary>
        /// ツリー部表示可否フラグを取得・設定します。
        /// </summary>
        public Boolean? TreeAreaDeployingFlag { get; set; }

        /// <summary>
        /// コンテンツ部表示可否フラグを取得・設定します。
        /// </summary>
        public Boolean? ContentsAreaDeployingFlag { get; set; }

        /// <summary>
        /// コンテンツ管理部表示可否フラグを取得・設定します。
        /// </summary>
        public Boolean? ContentsManagementAreaDeployingFlag { get; set; }

        /// <summary>
        /// 縦枠線位置を取得・設定します。
        /// </summary>
        public Decimal? VerticalFrameLineRate { get; set; }

        /// <summary>
        /// 横枠線位置(上)を取得・設定します。
        /// </summary>
        public Decimal? HorizontalFrameLine1Rate { get; set; }

        /// <summary>
        /// 横枠線位置(下)を取得・設定します。
        /// </summary>
        public Decimal? HorizontalFrameLine2Rate { get; set; }

        /// <summary>
        /// コメントを取得・設定します。
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 作成者IDを取得・設定します。
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// 作成機能IDを取得・設定します。
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// 更新者IDを取得・設定します。
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// 更新機能IDを取得・設定します。
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// レコードのバージョンを取得・設定します。
        /// </summary>
        public object RowVersion { get; set; }
    }
}
