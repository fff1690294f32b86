/*
 * Models a Receiver element as an ordered list of ReceiverIdDto entries. Unlike the leaf models,
 * it renumbers those entries on request.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// Receiverタグ要素Model
    /// </summary>
    [Serializable]
    public class ReceiverDto : ModelBase
    {
        #region プロパティ宣言部
        /// <summary>
        /// ReceiverIdタグ内部要素のリスト
        /// </summary>
        public List<ReceiverIdDto> ReceiverIdDtoList { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ReceiverDto(ModelBase parentModel, int junjoBango = 0) : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }

        protected void initializeDataMember()
        {
            // Starts the list empty rather than null, so ResetIndex can run before any entry is
            // added.
            ReceiverIdDtoList = new List<ReceiverIdDto>();
        }

        public override void ResetIndex()
        {
            // Numbering is one-based and follows list order: with three entries, IIndex becomes 1,
            // 2 and 3. An empty list leaves nothing to set.
            for (var i = 0; i < ReceiverIdDtoList.Count; i++)
            {
                ReceiverIdDtoList[i].IIndex = i + 1;
            }
        }
    }
}
