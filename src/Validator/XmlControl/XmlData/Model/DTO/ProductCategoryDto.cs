/*
 * Models one product category as a code and its code system OID. Each is a StringDataTemplate
 * labelled with its ItemName and linked to this object. ReviewDto keeps these in
 * ProductCategoryList and numbers them through LIndex.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// ProductCategoryタグ内部要素Model
    /// </summary>
    [Serializable]
    public class ProductCategoryDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// 製品カテゴリコード
        /// </summary>
        public StringDataTemplate Code { get; set; }
        /// <summary>
        /// Code Systemのoid
        /// </summary>
        public StringDataTemplate CodeSystemOid { get; set; }
        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ProductCategoryDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }
        /// <summary>
        /// Runs from the constructor after ModelBase setup and gives both templates this object as
        /// their parent.
        /// </summary>
        protected void initializeDataMember()
        {
            Code = new StringDataTemplate { ItemName = "Code", ParentModel = this };
            CodeSystemOid = new StringDataTemplate { ItemName = "CodeSystemOid", ParentModel = this };
        }
        /// <summary>
        /// There are no child lists, so nothing is renumbered.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
