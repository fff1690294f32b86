/*
 * Holds the application-level values of a submission as string templates, plus two child lists:
 * one of references to other applications and one of keyword definitions. The constructor hands
 * the parent and order number to ModelBase, then builds every template and both lists. As a result
 * no property is null once construction ends, and the ModelBase reflection walkers can descend
 * into them. ResetIndex numbers the entries of each list by position.
 */
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    /// <remarks>eCTD3.2.ST提出連携機能設計書（電子ファイルC）.xls/17.CompleteSubmission.xml(2013-06-20)</remarks>
    [System.Serializable]
    public class ApplicationDto : ModelBase
    {
        #region E2b(R3)対国情報

        /// <summary>
        /// アプリケーションID
        /// </summary>
        public StringDataTemplate ApplicationId { get; set; }

        /// <summary>
        /// アプリケーションID拡張子
        /// </summary>
        public StringDataTemplate ApplicationIdExtension { get; set; }

        /// <summary>
        /// アプリケーションコード
        /// </summary>
        public StringDataTemplate ApplicationCode { get; set; }

        /// <summary>
        /// アプリケーションコードコードリストオブジェクトアイデンティファイア
        /// </summary>
        public StringDataTemplate ApplicationCodeOid { get; set; }

        /// <summary>
        /// SequenceNumber要素
        /// </summary>
        public List<ApplicationReferenceDto> ApplicationReferenceList { get; set; }

        /// <summary>
        /// KeywordDefinition要素
        /// </summary>
        public List<KeywordDefinitionDto> KeywordDefinitionList { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parentModel">自インスタンスを保持しているモデル</param>
        /// <param name="junjoBango">順序番号</param>
        public ApplicationDto(ModelBase parentModel, int junjoBango = 0)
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

            // Each template gets its property name as ItemName and a link back to this node, so a
            // template reached through ModelBase.GetItems still knows which model owns it.
            this.ApplicationId = new StringDataTemplate() { ItemName = "ApplicationId", ParentModel = this };
            this.ApplicationIdExtension = new StringDataTemplate() { ItemName = "ApplicationIdExtension", ParentModel = this };
            this.ApplicationCode = new StringDataTemplate() { ItemName = "ApplicationCode", ParentModel = this };
            this.ApplicationCodeOid = new StringDataTemplate() { ItemName = "ApplicationCodeOid", ParentModel = this };
            // The lists start empty rather than null, so ResetIndex can read Count without a null
            // check.
            this.ApplicationReferenceList = new List<ApplicationReferenceDto>();
            this.KeywordDefinitionList = new List<KeywordDefinitionDto>();
            #endregion
        }

        /// <summary>
        /// 添え字の再設定を行います。
        /// </summary>
        public override void ResetIndex()
        {
            // Each list gets 1-based LIndex values on its own, so three references become 1, 2 and
            // 3, and the first keyword definition is also 1. No other subscript is touched.
            for (int iCnt = 0; iCnt < this.ApplicationReferenceList.Count; iCnt++)
            {
                this.ApplicationReferenceList[iCnt].LIndex = iCnt + 1;
            }
            for (int iCnt = 0; iCnt < this.KeywordDefinitionList.Count; iCnt++)
            {
                this.KeywordDefinitionList[iCnt].LIndex = iCnt + 1;
            }
        }
        #endregion
    }
}
