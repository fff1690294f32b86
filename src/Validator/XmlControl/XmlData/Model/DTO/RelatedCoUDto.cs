/*
 * Holds a replacement type and a related CoU identifier as StringDataTemplate items whose
 * ParentModel is this object. There are no child lists.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// RelatedCoUタグ内部要素Model
    /// </summary>
    [Serializable]
    public class RelatedCoUDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// 置換形式
        /// </summary>
        public StringDataTemplate ReplacementType { get; set; }
        /// <summary>
        /// 関連づけるCoUのCoUID
        /// </summary>
        public StringDataTemplate RelatedCoUId { get; set; }
        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public RelatedCoUDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }
        protected void initializeDataMember()
        {
            ReplacementType = new StringDataTemplate { ItemName = "ReplacementType", ParentModel = this };
            // ItemName is given as RelatedCouID, which differs in letter case from the property
            // name RelatedCoUId. Code that matches on ItemName sees that exact string.
            RelatedCoUId = new StringDataTemplate { ItemName = "RelatedCouID", ParentModel = this };
        }

        /// <summary>
        /// Empty because there are no child lists.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
