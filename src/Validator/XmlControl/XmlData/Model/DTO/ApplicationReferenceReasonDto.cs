/*
 * Models one reason for an application reference. It is a leaf node holding a reason code and its
 * code-list OID as two string templates. It has no child lists, so the ModelBase walkers yield
 * just these two templates for it.
 */
using System;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <remarks>eCTD3.2.ST提出連携機能設計書（電子ファイルC）.xls/17.CompleteSubmission.xml(2013-06-20)</remarks>
    [System.Serializable]
    public class ApplicationReferenceReasonDto : ModelBase
    {
        #region E2b(R3)対国情報

        /// <summary>
        /// 参照理由コード
        /// </summary>
        public StringDataTemplate ReasonCode { get; set; }

        /// <summary>
        /// 参照理由コードのコードリストオブジェクトアイデンティファイア
        /// </summary>
        public StringDataTemplate ReasonCodeOid { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parentModel">自インスタンスを保持しているモデル</param>
        /// <param name="junjoBango">順序番号</param>
        public ApplicationReferenceReasonDto(ModelBase parentModel, int junjoBango = 0)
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

            // Both templates are created at construction with their name and owner set, so neither
            // is ever null when the tree is walked.
            this.ReasonCode = new StringDataTemplate() { ItemName = "ReasonCode", ParentModel = this };
            this.ReasonCodeOid = new StringDataTemplate() { ItemName = "ReasonCodeOid", ParentModel = this };

            #endregion
        }

        /// <summary>
        /// 添え字の再設定を行います。
        /// </summary>
        public override void ResetIndex()
        {
            // The node has no child lists to renumber, and calling this throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion
    }
}
