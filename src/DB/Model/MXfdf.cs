using System;

namespace lanvaRen.DB.Model {

    /// <summary>
    /// 格納先XFDFテーブルのモデルを表します。
    /// </summary>
    public class MXfdf: ModelBase {

        /// <summary>
        /// コメントIDを取得・設定します。
        /// </summary>
        public Decimal? CommentId { get; set; }

        /// <summary>
        /// PDFのIDを取得・設定します。
        /// </summary>
        public Decimal? PdfId { get; set; }

        /// <summary>
        /// 圧縮後XFDFを取得・設定します。
        /// </summary>
        public object CompressedXfdf { get; set; }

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
