/*
 * Models one ingredient entry with name, code and code system templates, each labelled with its
 * ItemName and tied to this object through ParentModel. ReviewDto holds these in its
 * IngredientList and sets their LIndex when it renumbers.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// MainIngredientタグ内部要素Model
    /// </summary>
    [Serializable]
    public class IngredientDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// 成分名
        /// </summary>
        public StringDataTemplate Name { get; set; }
        /// <summary>
        /// 成分コード
        /// </summary>
        public StringDataTemplate Code { get; set; }
        /// <summary>
        /// Code System のkOID
        /// </summary>
        public StringDataTemplate CodeSystemOid { get; set; }
        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IngredientDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }

        /// <summary>
        /// Builds the three templates after the ModelBase constructor has stored the parent and
        /// order number.
        /// </summary>
        protected void initializeDataMember()
        {
            Name = new StringDataTemplate { ItemName = "Name", ParentModel = this };
            Code = new StringDataTemplate { ItemName = "Code", ParentModel = this };
            CodeSystemOid = new StringDataTemplate { ItemName = "CodeSystemOid", ParentModel = this };
        }

        /// <summary>
        /// Left empty because there are no child lists to renumber.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
