/*
 * Holds the fields of one Document element as a model node. Each text field is a
 * StringDataTemplate that records its item name and points back to this object as its parent
 * model, while FileReuseFlg is a plain bool. The constructor passes the parent model and the order
 * number to ModelBase and then builds the templates, so a newly constructed object has all nine
 * templates in place. The object keeps no child lists, so its ResetIndex override has nothing to
 * renumber.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// Documenttag内部要素Model
    /// </summary>
    [Serializable]
    public class DocumentDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// Document ID
        /// </summary>
        public StringDataTemplate DocumentId { get; set; }
        /// <summary>
        /// Document Title
        /// </summary>
        public StringDataTemplate DocumentTitle { get; set; }
        /// <summary>
        /// Document パス
        /// </summary>
        public StringDataTemplate DocumentPath { get; set; }
        /// <summary>
        /// Document Checksum
        /// </summary>
        public StringDataTemplate DocumentChecksum { get; set; }
        /// <summary>
        /// Document Checksum計算式
        /// </summary>
        public StringDataTemplate DocumentIntegrityCheckAlgorithm { get; set; }
        /// <summary>
        /// Document Thumbnail ファイルパス
        /// </summary>
        public StringDataTemplate DocumentThumbnail { get; set; }
        /// <summary>
        /// Document 符号
        /// </summary>
        public StringDataTemplate DocumentDescription { get; set; }
        /// <summary>
        /// Document 文字列符号
        /// </summary>
        public StringDataTemplate DocumentCharset { get; set; }
        /// <summary>
        /// アップデート区分
        /// </summary>
        public StringDataTemplate UpdateMode { get; set; }
        /// <summary>
        /// 添付文書使用フラグ
        /// </summary>
        public bool FileReuseFlg { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DocumentDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            // Runs after the ModelBase constructor has taken the parent model and order number, so
            // the templates are attached to an object whose base part is already set up.
            initializeDataMember();
        }

        /// <summary>
        /// Assigns a new template to each text property. FileReuseFlg is left out and keeps the
        /// bool default of false. Calling this again replaces every template with a fresh one
        /// carrying only its item name and parent, which drops any values already stored.
        /// </summary>
        protected void initializeDataMember()
        {
            DocumentId = new StringDataTemplate { ItemName = "DocumentId", ParentModel = this };
            DocumentTitle = new StringDataTemplate { ItemName = "DocumentTitle", ParentModel = this };
            DocumentPath = new StringDataTemplate { ItemName = "DocumentPath", ParentModel = this };
            DocumentChecksum = new StringDataTemplate { ItemName = "DocumentChecksum", ParentModel = this };
            DocumentIntegrityCheckAlgorithm = new StringDataTemplate { ItemName = "DocumentIntegrityCheckAlgorithm", ParentModel = this };
            DocumentThumbnail = new StringDataTemplate { ItemName = "DocumentThumbnail", ParentModel = this };
            DocumentDescription = new StringDataTemplate { ItemName = "DocumentDescription", ParentModel = this };
            DocumentCharset = new StringDataTemplate { ItemName = "DocumentCharset", ParentModel = this };
            UpdateMode = new StringDataTemplate { ItemName = "UpdateMode", ParentModel = this };
        }
        /// <summary>
        /// Empty because this model owns no lists whose members need numbering.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
