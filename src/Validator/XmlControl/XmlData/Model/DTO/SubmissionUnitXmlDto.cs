/*
 * Models one submission unit read from XML: its file and XPath locations, receiver, contexts of
 * use (CoU), documents, identifying codes and submission details. The constructor creates every
 * member, so no property starts null, and each string template records its own property name and
 * this object as its parent. GetStudyCoU and GetCtdCoU split the CoU list by StudyDataFlg into two
 * views, and GetCoUReferenceDocument links these CoUs to the documents of a given unit. ResetIndex
 * renumbers the list entries after the lists change.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.ValidateControl.Model;


namespace lanvaRen.Validator.XmlControl.XmlData.Model.DTO
{
    /// <summary>
    /// SubmissionUnit情報のDtoクラス
    /// </summary>
    [Serializable]
    public class SubmissionUnitXmlDto : ModelBase
    {
        /// <summary>
        /// 提出ファイルのパス情報です。
        /// </summary>
        public StringDataTemplate FilePath { get; set; }
        /// <summary>
        /// Xmlデータのパス情報です。
        /// </summary>
        public StringDataTemplate XPathDocument { get; set; }
        /// <summary>
        /// 審査当局情報
        /// </summary>
        public ReceiverDto ReceiverDto { get; set; }
        /// <summary>
        /// CoU情報
        /// </summary>
        public List<CoUDto> CoUList { get; set; }

        /// <summary>
        /// 資料情報(Documentファイルの総称)
        /// </summary>
        public List<DocumentDto> DocumentList { get; set; }

        /// <summary>
        /// 治験届出等識別番号
        /// </summary>
        public StringDataTemplate SubmissionUnitId { get; set; }

        /// <summary>
        /// 治験届出等のファイルグループを識別するコード
        /// </summary>
        public StringDataTemplate SubmissionUnitCode { get; set; }

        /// <summary>
        /// 治験届出等のファイルグループを識別するコード(OID)
        /// </summary>
        public StringDataTemplate SubmissionUnitCodeOid { get; set; }

        /// <summary>
        /// SubmissionUnitのタイトル
        /// </summary>
        public StringDataTemplate SubmissionUnitTitle { get; set; }

        /// <summary>
        /// 治験届出等の届出区分コード(CategoryEvent1)
        /// </summary>
        public StringDataTemplate CategoryEventCode { get; set; }

        /// <summary>
        /// 治験届出等の届出区分コード(OID)(CategoryEvent1)
        /// </summary>
        public StringDataTemplate CategoryEventCodeOid { get; set; }

        /// <summary>
        /// 治験届出等の届出区分コード(CategoryEvent2)
        /// </summary>
        public StringDataTemplate CategoryEvent2Code{ get; set; }

        /// <summary>
        /// 治験届出等の届出区分コード(OID)(CategoryEvent2)
        /// </summary>
        public StringDataTemplate CategoryEvent2CodeOid { get; set; }

        /// <summary>
        /// 提出情報
        /// </summary>
        public SubmissionDto SubmissionDto { get; set; }

        /// <summary>
        /// eCTD提出情報
        /// </summary>
        public ECTDSubmissionInfoDto ECTDSubmissionInfoDto { get; set; }

        #region コンストラクタ
        /// <summary>
        /// 親モデルを指定して、SubmissionUnitXmlDtoオブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="parentModel">親モデル</param>
        /// <param name="junjoBango">データテンプレートの濫用使いを区別するための、Scopeの添え字</param>
        public SubmissionUnitXmlDto(ModelBase parentModel = null, int junjoBango = 0)
            : base(parentModel, junjoBango)
        {
            // Runs on every construction, so a fresh unit already has empty lists and value
            // holders ready to be filled.
            initializeDataMember();
        }

        /// <summary>
        /// メンバ変数を初期化します。
        /// </summary>
        protected void initializeDataMember()
        {
            // ReceiverDto, SubmissionDto and every string template get this object as parent,
            // which ties each value back to the unit it belongs to.
            ReceiverDto = new ReceiverDto(this);
            FilePath = new StringDataTemplate() { ItemName = "FilePath", ParentModel = this };
            XPathDocument = new StringDataTemplate() { ItemName = "XPathDocument", ParentModel = this };
            CoUList = new List<CoUDto>();
            DocumentList = new List<DocumentDto>();
            SubmissionUnitId = new StringDataTemplate() { ItemName = "SubmissionUnitId", ParentModel = this };
            SubmissionUnitCode = new StringDataTemplate() { ItemName = "SubmissionUnitCode", ParentModel = this };
            SubmissionUnitCodeOid = new StringDataTemplate() { ItemName = "SubmissionUnitCodeOid", ParentModel = this };
            SubmissionUnitTitle = new StringDataTemplate() { ItemName = "SubmissionUnitTitle", ParentModel = this };
            CategoryEventCode = new StringDataTemplate() { ItemName = "CategoryEventCode", ParentModel = this };
            CategoryEventCodeOid = new StringDataTemplate() { ItemName = "CategoryEventCodeOid", ParentModel = this };
            CategoryEvent2Code = new StringDataTemplate() { ItemName = "CategoryEvent2Code", ParentModel = this };
            CategoryEvent2CodeOid = new StringDataTemplate() { ItemName = "CategoryEvent2CodeOid", ParentModel = this };
            SubmissionDto = new SubmissionDto(this);
            ECTDSubmissionInfoDto = new ECTDSubmissionInfoDto();
        }
        #endregion コンストラクタ

        /// <summary>
        /// インデックスを採番しなおします。
        /// </summary>
        public override void ResetIndex()
        {
            // JIndex is set to position plus one, so three CoUs are numbered 1, 2, 3. The two
            // lists are numbered independently, so a CoU and a document can share a JIndex.
            for (var i = 0; i < CoUList.Count; i++)
            {
                CoUList[i].JIndex = i + 1;
            }
            for (var i = 0; i < DocumentList.Count; i++)
            {
                DocumentList[i].JIndex = i + 1;
            }
        }

        /// <summary>
        /// 治験番号(Study)のCoUを取得します
        /// </summary>
        /// <returns>治験番号(Study)のCoUを取得します</returns>
        public IEnumerable<CoUDto> GetStudyCoU()
        {
            // Filtering is deferred: CoUList is read only when the result is enumerated, and
            // changing it during that enumeration makes the List enumerator throw.
            foreach (var clinical in this.CoUList)
            {
                if(clinical.StudyDataFlg)
                {
                    yield return clinical;
                }
            }
        }

        /// <summary>
        /// Ctd番号(Ctd)のCoUを取得します
        /// </summary>
        /// <returns>Ctd番号(Ctd)のCoUを取得します</returns>
        public IEnumerable<CoUDto> GetCtdCoU()
        {
            foreach (var ctd in this.CoUList)
            {
                // Together with GetStudyCoU, this places every CoU in exactly one of the two
                // views.
                if (!ctd.StudyDataFlg)
                {
                    yield return ctd;
                }
            }
        }

        /// <summary>
        /// 参照文書情報を取得します。
        /// </summary>
        /// <returns>参照文書情報を取得します</returns>
        public IEnumerable<DocumentDto> GetCoUReferenceDocument(SubmissionUnitXmlDto submissionUnit)
        {
            // Documents come from the unit passed in and CoUs from this unit, which may be the
            // same object. Results follow that unit's document order, and a document referenced by
            // two CoUs is yielded twice.
            foreach (var document in submissionUnit.DocumentList)
            {
                foreach (var coUInfo in this.CoUList)
                {
                    // Matching compares the string forms of the two values, and a null DocumentId
                    // or ReferenceId throws here.
                    if (document.DocumentId.ToString() == coUInfo.ReferenceId.ToString())
                    {
                        yield return document;
                    }
                }
            }
        }
    }
}
