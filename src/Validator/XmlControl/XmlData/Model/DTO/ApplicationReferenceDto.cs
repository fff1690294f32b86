/*
 * Models one reference from an application to another application. It holds the referenced
 * application's ID as a template and a list of reason children. The constructor follows the same
 * pattern as the other DTOs: the parent and order number go to ModelBase, then the template and an
 * empty list are created.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// 参照情報(Reference element)
    /// </summary>
    /// <remarks>eCTD3.2.ST提出連携機能設計書（電子ファイルC）.xls/17.CompleteSubmission.xml(2013-06-20)</remarks>
    [System.Serializable]
    public class ApplicationReferenceDto : ModelBase
    {
        #region E2b(R3)対国情報

        /// <summary>
        /// 参照先のアプリケーションID
        /// </summary>
        public StringDataTemplate ReferencedApplicationId { get; set; }

        /// <summary>
        /// ApplicationReferenceReason要素
        /// </summary>
        public List<ApplicationReferenceReasonDto> ApplicationReferenceReasonList { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parentModel">自インスタンスを保持しているモデル</param>
        /// <param name="junjoBango">順序番号</param>
        public ApplicationReferenceDto(ModelBase parentModel, int junjoBango = 0)
            : base(parentModel, junjoBango)
        {
            // プロパティの初期化
            this.initializeDataMember();
        }

        #region メソッド

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        protected void initializeDataMember()
        {
            #region E2b(R3)対国情報

            // The template is tagged with its own name and linked to this node; the reason list
            // starts empty so walkers find a list rather than null.
            this.ReferencedApplicationId = new StringDataTemplate() { ItemName = "ReferencedApplicationId", ParentModel = this };
            this.ApplicationReferenceReasonList = new List<ApplicationReferenceReasonDto>();
            #endregion
        }

        /// <summary>
        /// 添え字の再設定を行います。
        /// </summary>
        public override void ResetIndex()
        {
            // No renumbering is done here, so the reasons in ApplicationReferenceReasonList keep
            // whatever subscripts they already have; calling this throws.
            throw new NotSupportedException();
        }
        #endregion
    }
}
