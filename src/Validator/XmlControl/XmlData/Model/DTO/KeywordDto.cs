/*
 * Models one keyword with two string templates and two typed templates. KeywordCodeType uses
 * AlphaNumericDataTemplate and KeywordCodeListType uses NumericDataTemplate, and every template
 * gets its ItemName and this object as ParentModel.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// Keywordタグ内部要素Model
    /// </summary>
    [Serializable]
    public class KeywordDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// KeywordCode
        /// </summary>
        public StringDataTemplate KeywordCode { get; set; }
        /// <summary>
        /// KeywordCodeOid
        /// </summary>
        public StringDataTemplate KeywordCodeOid { get; set; }
        /// <summary>
        /// KeywordCodeType
        /// </summary>
        public AlphaNumericDataTemplate KeywordCodeType { get; set; }
        /// <summary>
        /// KeywordCodeListType
        /// </summary>
        public NumericDataTemplate KeywordCodeListType { get; set; }
        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public KeywordDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }
        /// <summary>
        /// Creates all four templates. Because each one is new, a repeated call replaces them with
        /// fresh templates and loses their earlier contents.
        /// </summary>
        protected void initializeDataMember()
        {
            KeywordCode = new StringDataTemplate { ItemName = "KeywordCode", ParentModel = this };
            KeywordCodeOid = new StringDataTemplate { ItemName = "KeywordCodeOid", ParentModel = this };
            // KeywordCodeType and KeywordCodeListType are the only template fields in these models
            // that are not built as StringDataTemplate.
            KeywordCodeType = new AlphaNumericDataTemplate { ItemName = "KeywordCodeType", ParentModel = this };
            KeywordCodeListType = new NumericDataTemplate { ItemName = "KeywordCodeListType", ParentModel = this };
        }

        /// <summary>
        /// Empty because there are no list children.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
