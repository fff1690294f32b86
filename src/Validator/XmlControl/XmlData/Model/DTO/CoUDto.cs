/*
 * Models one CoU entry. It holds identifying and status values as string templates, a list of
 * keywords and a list of related CoUs, plus three boolean flags that sit outside the E2b XML
 * items. The constructor hands the parent and order number to ModelBase, then creates every
 * template, both lists and the flags. ResetIndex numbers both lists by position through KIndex,
 * whereas ApplicationDto numbers through LIndex. Because the flags are plain booleans,
 * ModelBase.GetItems passes over them and yields only the templates.
 */
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;

namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// CoU情報
    /// </summary>
    /// <remarks>eCTD3.2.ST提出連携機能設計書（電子ファイルC）.xls/17.CompleteSubmission.xml(2013-06-20)</remarks>
    [System.Serializable]
    public class CoUDto : ModelBase
    {
        #region E2b(R3)対国情報

        /// <summary>
        /// CoUを識別する為の連番
        /// </summary>
        public StringDataTemplate CoUId { get; set; }

        /// <summary>
        /// CoUをID化したもの
        /// </summary>
        public StringDataTemplate CoUCode { get; set; }

        /// <summary>
        /// CoUのコードリストオブジェクトアイデンティファイア
        /// </summary>
        public StringDataTemplate CoUCodeOid { get; set; }

        /// <summary>
        /// CSV-OP要素@value属性
        /// </summary>
        public StringDataTemplate CoUStatus { get; set; }

        /// <summary>
        /// CoU CSV-OP/WORK要素@original-text属性
        /// </summary>
        public StringDataTemplate CoUOriginalText { get; set; }

        /// <summary>
        /// PriorityNumber要素
        /// </summary>
        public StringDataTemplate PriorityNumber { get; set; }

        /// <summary>
        /// UpdateMode要素
        /// </summary>
        public StringDataTemplate UpdateMode { get; set; }

        /// <summary>
        /// ReferenceID要素
        /// </summary>
        public StringDataTemplate ReferenceId { get; set; }

        /// <summary>
        /// ContextGroupID要素
        /// </summary>
        public StringDataTemplate ContextGroupId { get; set; }

        /// <summary>
        /// KeyWord要素
        /// </summary>
        public List<KeywordDto> KeywordList { get; set; }

        /// <summary>
        /// RelatedCoU要素
        /// </summary>
        public List<RelatedCoUDto> RelatedCoUList { get; set; }
        #endregion

        #region E2bのXML出力対象外項目
        /// <summary>
        /// CBE（文書再利用モジュール）Input
        /// </summary>
        public bool DocumentReuse_I { get; set; }

        /// <summary>
        /// CBE（文書再利用モジュール）Output
        /// </summary>
        public bool DocumentReuse_O { get; set; }

        /// <summary>
        /// 治験情報モジュールフラグ
        /// </summary>
        public bool StudyDataFlg { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parentModel">自インスタンスを保持しているモデル</param>
        /// <param name="junjoBango">順序番号</param>
        public CoUDto(ModelBase parentModel, int junjoBango = 0)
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
            // The ItemName values for CoUId and CoUCode are spelled "CouId" and "CouCode", with a
            // lowercase o. Anything that matches templates by ItemName has to use these exact
            // strings, not the property names.
            this.CoUId = new StringDataTemplate() { ItemName = "CouId", ParentModel = this };
            this.CoUCode = new StringDataTemplate() { ItemName = "CouCode", ParentModel = this };
            this.CoUCodeOid = new StringDataTemplate() { ItemName = "CoUCodeOid", ParentModel = this };
            this.CoUStatus = new StringDataTemplate() { ItemName = "CoUStatus", ParentModel = this };
            this.CoUOriginalText = new StringDataTemplate() { ItemName = "CoUOriginalText", ParentModel = this };
            this.PriorityNumber = new StringDataTemplate() { ItemName = "PriorityNumber", ParentModel = this };
            this.UpdateMode = new StringDataTemplate() { ItemName = "UpdateMode", ParentModel = this };
            this.ReferenceId = new StringDataTemplate() { ItemName = "ReferenceId", ParentModel = this };
            this.ContextGroupId = new StringDataTemplate() { ItemName = "ContextGroupId", ParentModel = this };
            // Both lists start empty, so ResetIndex can read Count safely and the walkers descend
            // into whatever entries are added later.
            this.KeywordList = new List<KeywordDto>();
            this.RelatedCoUList = new List<RelatedCoUDto>();
            #endregion

            #region E2bのXML出力対象外項目
            // These flags are set explicitly to their default of false. Being booleans rather than
            // templates, they are never yielded by GetItems or GetChildItems.
            this.DocumentReuse_I = false;
            this.DocumentReuse_O = false;
            this.StudyDataFlg = false;
            #endregion
        }

        /// <summary>
        /// 添え字の再設定を行います。
        /// </summary>
        public override void ResetIndex()
        {
            // Keywords and related CoUs are numbered separately and 1-based. For example, two
            // keywords get KIndex 1 and 2, and the first related CoU also gets 1.
            for (int iCnt = 0; iCnt < this.KeywordList.Count; iCnt++)
            {
                this.KeywordList[iCnt].KIndex = iCnt + 1;
            }

            for (int iCnt = 0; iCnt < this.RelatedCoUList.Count; iCnt++)
            {
                this.RelatedCoUList[iCnt].KIndex = iCnt + 1;
            }


        }

        #endregion

    }
}
