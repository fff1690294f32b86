/*
 * Models one Review with three string fields, a status code, and two child lists of IngredientDto
 * and ProductCategoryDto items. The lists start empty. ResetIndex writes each child's one-based
 * position into its LIndex, so the numbering follows the list order at the time of the call and is
 * only refreshed when ResetIndex is called again after items are added, removed or reordered.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// Reviewタグ内部要素Model
    /// </summary>
    [Serializable]
    public class ReviewDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// Review ID
        /// </summary>
        public StringDataTemplate ReviewId { get; set; }
        /// <summary>
        /// Product Name
        /// </summary>
        public StringDataTemplate ProductName { get; set; }
        /// <summary>
        ///  Sponsor Organization Name
        /// </summary>
        public StringDataTemplate SponsorOrganizationName { get; set; }
        /// <summary>
        /// 成分のリスト
        /// </summary>
        public List<IngredientDto> IngredientList { get; set; }
        /// <summary>
        /// 製品カテゴリのリスト
        /// </summary>
        public List<ProductCategoryDto> ProductCategoryList { get; set; }
        /// <summary>
        /// Status Code
        /// </summary>
        public StringDataTemplate StatusCode { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ReviewDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }

        protected void initializeDataMember()
        {
            ReviewId = new StringDataTemplate { ItemName = "ReviewId", ParentModel = this };
            ProductName = new StringDataTemplate { ItemName = "ProductName", ParentModel = this };
            SponsorOrganizationName = new StringDataTemplate { ItemName = "SponsorOrganizationName", ParentModel = this };
            // Both lists are created empty, so the loops in ResetIndex do not meet null after
            // construction.
            IngredientList = new List<IngredientDto>();
            ProductCategoryList = new List<ProductCategoryDto>();
            StatusCode = new StringDataTemplate { ItemName = "StatusCode", ParentModel = this };
        }
        /// <summary>
        /// Renumbers only this review's own lists; ingredient and category entries have empty
        /// ResetIndex overrides.
        /// </summary>
        public override void ResetIndex()
        {
            // For example, two ingredients get LIndex 1 and 2, and the product category loop then
            // counts from 1 again, so the two lists are numbered independently.
            for (var i = 0; i < IngredientList.Count; i++)
            {
                IngredientList[i].LIndex = i + 1;
            }
            for (var i = 0; i < ProductCategoryList.Count; i++)
            {
                ProductCategoryList[i].LIndex = i + 1;
            }
        }
    }
}
