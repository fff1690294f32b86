/*
 * Holds everything read for one submission file set: its submission units and its CV data. Unlike
 * SubmissionUnitXmlDto, the constructor requires a parent argument. It starts both lists empty.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// 提出ファイル単位の情報格納モデルクラスです。
    /// </summary>
    [Serializable]
    public  class XmlCollectionDto : ModelBase
    {
        /// <summary>
        /// SubmissionUnit情報
        /// </summary>
        public List<SubmissionUnitXmlDto> SubmissionUnitXmlDtoList { get; set; }

        /// <summary>
        /// CVから取得した情報
        /// </summary>
        public List<CVDto> CVDtoList { get; set; }

        #region コンストラクタ

        /// <summary>
        /// 親モデルを指定して、XmlCollectionDtoオブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="parentModel">親モデル</param>
        /// <param name="junjoBango">データテンプレートの濫用使いを区別するための、Scopeの添え字</param>
        public XmlCollectionDto(ModelBase parentModel, int junjoBango = 0)
            : base(parentModel, junjoBango)
        {
            initializeDataMember();
        }

        /// <summary>
        /// メンバ変数を初期化します。
        /// </summary>
        protected void initializeDataMember()
        {
            SubmissionUnitXmlDtoList = new List<SubmissionUnitXmlDto>();
            CVDtoList = new List<CVDto>();
        }
        #endregion コンストラクタ

        /// <summary>
        /// インデックスを採番しなおします。
        /// </summary>
        public override void ResetIndex()
        {
            // Each unit's IIndex becomes its position plus one, so calling this after units are
            // inserted or removed restores numbering 1 to Count with no gaps. CV entries are not
            // renumbered.
            for (var i = 0; i < SubmissionUnitXmlDtoList.Count; i++)
            {
                SubmissionUnitXmlDtoList[i].IIndex = i + 1;
            }
        }
    }
}
