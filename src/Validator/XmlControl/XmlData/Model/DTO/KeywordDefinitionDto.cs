/*
 * Models one keyword definition as seven string templates. They cover its type, code, code status,
 * display name and display-name update mode, plus the OID values for type and code. Each template
 * is created in the constructor with an ItemName matching its property name and with ParentModel
 * set to this object, so every template carries a reference to the definition it belongs to. No
 * child collections exist, so resetting the index does nothing.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// KeywordDefinitionタグ内部要素Model
    /// </summary>
    [Serializable]
    public class KeywordDefinitionDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// KeywordDefinitionType
        /// </summary>
        public StringDataTemplate KeywordDefinitionType { get; set; }
        /// <summary>
        /// KeywordDefinitionTypeOid
        /// </summary>
        public StringDataTemplate KeywordDefinitionTypeOid { get; set; }
        /// <summary>
        ///  KeywordDefinitionCode
        /// </summary>
        public StringDataTemplate KeywordDefinitionCode { get; set; }
        /// <summary>
        ///  KeywordDefinitionCodeOid
        /// </summary>
        public StringDataTemplate KeywordDefinitionCodeOid { get; set; }
        /// <summary>
        ///  KeywordDefinitionCodeStatus
        /// </summary>
        public StringDataTemplate KeywordDefinitionCodeStatus { get; set; }
        /// <summary>
        /// DisplayName
        /// </summary>
        public StringDataTemplate DisplayName { get; set; }
        /// <summary>
        /// DisplayNameUpdateMode
        /// </summary>
        public StringDataTemplate DisplayNameUpdateMode { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public KeywordDefinitionDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            // Called after the base constructor, so the templates are attached to an object whose
            // ModelBase part already holds the parent and order number.
            initializeDataMember();
        }

        /// <summary>
        /// Each call builds fresh templates, so running it after values were loaded would discard
        /// them.
        /// </summary>
        protected void initializeDataMember()
        {
            KeywordDefinitionType = new StringDataTemplate { ItemName = "KeywordDefinitionType", ParentModel = this };
            KeywordDefinitionTypeOid = new StringDataTemplate { ItemName = "KeywordDefinitionTypeOid", ParentModel = this };
            KeywordDefinitionCode = new StringDataTemplate { ItemName = "KeywordDefinitionCode", ParentModel = this };
            KeywordDefinitionCodeOid = new StringDataTemplate { ItemName = "KeywordDefinitionCodeOid", ParentModel = this };
            KeywordDefinitionCodeStatus = new StringDataTemplate { ItemName = "KeywordDefinitionCodeStatus", ParentModel = this };
            DisplayName = new StringDataTemplate { ItemName = "DisplayName", ParentModel = this };
            DisplayNameUpdateMode = new StringDataTemplate { ItemName = "DisplayNameUpdateMode", ParentModel = this };
        }

        /// <summary>
        /// Nothing to do because this model owns no lists.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
