/*
 * Models one ReceiverId entry as the identifier value and the name of its identifier kind, both
 * StringDataTemplate items tied to this object. ReceiverDto holds these in a list and assigns
 * their IIndex.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// ReceiverIDタグ要素Model
    /// </summary>
    [Serializable]
    public class ReceiverIdDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// ReceiverID
        /// </summary>
        public StringDataTemplate ReceiverId { get; set; }
        /// <summary>
        /// ReceiverIDの種類（Certificate/GALLARIA Deptなど）
        /// </summary>
        public StringDataTemplate ReceiverIdentifierName { get; set; }
        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ReceiverIdDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }
        /// <summary>
        /// Builds both templates after the base constructor has stored the parent and order number.
        /// </summary>
        protected void initializeDataMember()
        {
            ReceiverId = new StringDataTemplate { ItemName = "ReceiverId", ParentModel = this };
            ReceiverIdentifierName = new StringDataTemplate { ItemName = "ReceiverIdentifierName", ParentModel = this };
        }

        /// <summary>
        /// Empty, as this entry has no children to number.
        /// </summary>
        public override void ResetIndex()
        {
        }
    }
}
