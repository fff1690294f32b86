/*
 * Post-processes parsed submission-unit XML data. It flags contexts of use (CoUs) as study data,
 * loads controlled-vocabulary rows with their related keywords, gives each CoU a context group ID,
 * and sets document-reuse and file-reuse flags. A CoU without a group ID first looks up a stored
 * ID in the database when outer checking is on. Failing that, it copies the ID of a comparison CoU
 * with the same CoU ID, or with the same code and matching keywords. Otherwise it gets a new
 * number one above the running maximum in _maxContextGroupId, which the constructor seeds once and
 * each new ID raises. Reuse flags compare each unit with itself and with the units before it in
 * the collection.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl
{
    /// <summary>
    /// 解析後処理制御クラス
    /// </summary>
    public class ParsePostProccess
    {
        /// <summary>
        /// Connection handed to every data-access object this class creates, including the one that
        /// reads the starting maximum during construction.
        /// </summary>
        public DBAccess DbAccess { get; set; }

        /// <summary>
        /// バリデーション基準日
        /// </summary>
        public DateTime ValidationBaseDate { get; set; }

        /// <summary>
        /// eCTD番号
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// Highest context group ID issued so far, kept as text. It starts at the maximum stored
        /// for EctdNumber, or "0" without outer checking, and SetContextGroup raises it by one for
        /// each new group.
        /// </summary>
        private string _maxContextGroupId { get; set; }

        /// <summary>
        /// 外部APチェックを行うかどうかを判定するためのフラグ。
        /// </summary>
        /// <value>true：行う false：行わない</value>
        private bool _doOuterAPCheck { get; set; }

        /// <summary>
        /// ログ制御用のロガー
        /// </summary>
        public ILog Logger { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dBAccess">DB接続オブジェクト</param>
        /// <param name="validationBaseDate">今日の日付</param>
        /// <param name="ectdNumber">新規ECTD番号</param>
        /// <param name="doOuterAPCheck">外部APチェックを行うかどうか</param>
        /// <param name="logger">ログ制御用ロガー</param>
        public ParsePostProccess(DBAccess dBAccess, DateTime validationBaseDate, string ectdNumber, bool doOuterAPCheck, ILog logger = null)
        {
            DbAccess = dBAccess;
            ValidationBaseDate = validationBaseDate;
            EctdNumber = ectdNumber;
            _doOuterAPCheck = doOuterAPCheck;
            // GetMaxContextGroupId reads DbAccess, EctdNumber and _doOuterAPCheck, so it has to
            // run after those three assignments.
            _maxContextGroupId = GetMaxContextGroupId();
            Logger = logger;
        }

        /// <summary>
        /// StudyData判定をSubmissionUnitXMLデータにセットを行う
        /// </summary>
        /// <param name="SubmissionUnit"></param>
        /// <returns></returns>
        public SubmissionUnitXmlDto SetStudyDataFlg(SubmissionUnitXmlDto SubmissionUnit)
        {
            // The CoU list of the given unit is flagged in place, and that same unit is returned
            // to the caller.
            SubmissionUnitXmlDto SubmissionUnittemp = SubmissionUnit;

            // StudyData判定
            SubmissionUnittemp.CoUList.ForEach(cou =>
            {
                cou.StudyDataFlg = IsStudyData(cou);
            });

            return SubmissionUnittemp;
        }


        /// <summary>
        /// StudyData判定を行う
        /// </summary>
        /// <remarks>条件：Keyword-CVの方が「JP_StudyDataCategory」とする</remarks>
        /// <param name="couDto"></param>
        /// <returns></returns>
        private bool IsStudyData(CoUDto couDto)
        {
            // A CoU is study data when any of its keywords has a code OID that begins with the
            // JpStudyDataCategory OID. A null OID is read as empty text before the prefix test,
            // and a CoU with no keywords is not study data.
            bool result = false;

            // 条件を満たしている場合、StudyDataとして判定させる。
            if (couDto.KeywordList.Any(keyword => (keyword.KeywordCodeOid.DataValue ?? "").StartsWith(Common.Constants.CV.JpStudyDataCategory.OID)))
            {
                result = true;
            }

            // StudyDataとして判定する場合はTrueを返す。
            return result;
        }

        /// <summary>
        /// CVテーブルから、「MCvCode」に紐づいた「MCvKeyword」を取得する。
        /// </summary>
        /// <param name="validationBaseDateFlg">バリデーション基準に取得する場合はtrue;バリデーション基準以外で取得する場合はfalse</param>
        /// <returns></returns>
        public List<CVDto> SelectCVDto(bool validationBaseDateFlg)
        {
            List<CVDto> result = new List<CVDto>();
            // With the flag set, only codes valid on ValidationBaseDate are read; without it,
            // every code is read.
            CvCodeDataAccess cvCodeDataAccess = new CvCodeDataAccess(DbAccess);

            // バリデーション基準日
            DataTable dataTable = validationBaseDateFlg
                                ? cvCodeDataAccess.SelectCodeValue(ValidationBaseDate)
                                : cvCodeDataAccess.SelectAllCodeValue();
            // A null table gives an empty list rather than an error.
            if (dataTable != null)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    CVDto cvDto = new CVDto();
                    cvDto.CVOid = dataTable.Rows[i]["OID"].ToString();
                    cvDto.CVType = dataTable.Rows[i]["CV_TYPE"].ToString();
                    cvDto.CVCodeValue = dataTable.Rows[i]["CODE_VALUE"].ToString();
                    cvDto.Keyword1 = dataTable.Rows[i]["KEYWORD_TYPE_1"].ToString();
                    cvDto.Keyword2 = dataTable.Rows[i]["KEYWORD_TYPE_2"].ToString();
                    cvDto.CoUKeywordDtoList = new List<CoUKeywordDto>();

                    // Each row carries one related-keyword entry, and rows for the same CV are
                    // folded into a single CVDto.
                    CoUKeywordDto coUKeywordDto = new CoUKeywordDto();
                    coUKeywordDto.RelatedKeywordType = dataTable.Rows[i]["RELATED_KEYWORD_TYPE"].ToString();
                    coUKeywordDto.Optionality = dataTable.Rows[i]["OPTIONALITY"].ToString();

                    // OIDとCVTYPEのセットが存在しているか検索をかける。
                    CVDto matchCvDto = result.Find(cv => cv.CVCodeValue == cvDto.CVCodeValue &&
                                                         cv.CVOid == cvDto.CVOid);

                    // Rows are grouped on code value and OID, so CV_TYPE and the keyword types are
                    // taken from the first row of a group. Any later row of that group adds its
                    // entry here, even one with an empty related keyword type.
                    if (matchCvDto != null)
                    {   //既に存在する場合はキーワードのみ追加
                        matchCvDto.CoUKeywordDtoList.Add(coUKeywordDto);
                        continue;
                    }

                    // Only the first row of a group drops an empty related keyword type. Example:
                    // rows (A, 1.2, "") then (A, 1.2, "X") give one CVDto whose list holds just
                    // "X". Rows (A, 1.2, "X") then (A, 1.2, "") give a list holding "X" followed
                    // by the empty entry.
                    if (!string.IsNullOrEmpty(coUKeywordDto.RelatedKeywordType))
                    {   //関連キーワードがある場合のみ
                        cvDto.CoUKeywordDtoList.Add(coUKeywordDto);
                    }
                    result.Add(cvDto);
                }
            }
            return result;
        }

        /// <summary>
        /// ContextGroupIDをセットする(追加版)
        /// </summary>
        /// <param name="merge"></param>
        /// <param name="xmlCollection"></param>
        /// <returns></returns>
        /// <param name="ectdNumber"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public XmlCollectionDto SetContextGroupId(SubmissionUnitXmlDto merge, XmlCollectionDto xmlCollection, string ectdNumber, int serialNumber)
        {
            // The merged unit is first numbered against itself. CoUs inside it that share a CoU
            // ID, or a code and keyword set, end up in one group before the collection is
            // processed.
            SetContextGroup(merge, merge, ectdNumber);

            #region Log
            for (int i = 0; i < merge.CoUList.Count; i++)
            {
                Logger?.Debug($"SetContextGroupId mergelist[{i}] CoU[{merge.CoUList[i].JunjoBango}] CoUId:{merge.CoUList[i].CoUId.DataValue}/ContextGroupId:{merge.CoUList[i].ContextGroupId.DataValue}");
            }
            #endregion

            // (入力対象)
            SubmissionUnitXmlDto comparison = serialNumber == 1
                            ? xmlCollection.SubmissionUnitXmlDtoList.Last().DeepCopy()
                            : new List<SubmissionUnitXmlDto>() { merge.DeepCopy(), xmlCollection.SubmissionUnitXmlDtoList.Last().DeepCopy() }.MergeEach(new SubmissionUnitXmlDto(null, 0), 0, 2);

            // 各SubmissionUnitにコンテキストグループIDを設定する
            foreach (var submissionUnitXmlDto in xmlCollection.SubmissionUnitXmlDtoList)
            {
                // The comparison is the collection's last unit when serialNumber is 1; otherwise
                // it is that unit merged with the merged unit. Every collection unit is matched
                // against this one object, and new IDs are written into it, so a group created for
                // one unit's CoU is reused by matching CoUs in later units.
                SetContextGroup(submissionUnitXmlDto, comparison, ectdNumber);
            }

            #region Log
            for (int i = 0; i < xmlCollection.SubmissionUnitXmlDtoList.Count; i++)
            {
                var submissionUnitXmlDto = xmlCollection.SubmissionUnitXmlDtoList[i];
                for (int j = 0; j < submissionUnitXmlDto.CoUList.Count; j++)
                {
                    Logger?.Info($"SetContextGroupId list[{i}][{j}] CoU[{submissionUnitXmlDto.CoUList[j].JunjoBango}] CoUId:{submissionUnitXmlDto.CoUList[j].CoUId.DataValue}/ContextGroupId:{submissionUnitXmlDto.CoUList[j].ContextGroupId.DataValue}");
                }
            }
            #endregion
            // The collection's units are changed in place and the same collection is returned.
            return xmlCollection;
        }

        /// <summary>
        /// SubmissionUnitのｺﾝﾃｷｽﾄｸﾞﾙｰﾌﾟIDを設定する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="comparison"></param>
        /// <param name="ectdNumber"></param>
        public void SetContextGroup(SubmissionUnitXmlDto target, SubmissionUnitXmlDto comparison, string ectdNumber)
        {
            // Only CoUs whose group ID is empty are handled, so IDs that are already present are
            // never replaced.
            foreach (var cou in target.CoUList)
            {
                if (string.IsNullOrEmpty(cou.ContextGroupId.DataValue))
                {
                    bool hit = false;
                    if (_doOuterAPCheck)
                    {
                        // With outer checking, a stored ID for this eCTD number and CoU ID takes
                        // priority. SelectCoU returns empty when no row is found or the query
                        // fails, and matching then falls back to the comparison unit.
                        cou.ContextGroupId.DataValue = SelectCoU(ectdNumber, cou.CoUId.DataValue);
                        if (!string.IsNullOrEmpty(cou.ContextGroupId.DataValue))
                        {
                            hit = true;
                        }

                        if (!hit)
                        {
                            hit = CompareCoU(cou, comparison);
                        }
                    }
                    else
                    {
                        hit = CompareCoU(cou, comparison);
                    }

                    if (!hit && string.IsNullOrEmpty(cou.ContextGroupId.DataValue))
                    {
                        // Example: with the maximum at "7", this CoU gets "8", every comparison
                        // CoU with the same CoU ID also gets "8", and the next new group will be
                        // "9". Writing into the comparison lets later CoUs with this CoU ID match
                        // it by ID.
                        int maxNo = StringParse.ToIntOrDefault(_maxContextGroupId);
                        cou.ContextGroupId.DataValue = (maxNo + 1).ToString();
                        comparison.CoUList.FindAll(comCou => comCou.CoUId.DataValue == cou.CoUId.DataValue).ForEach(row => row.ContextGroupId.DataValue = cou.ContextGroupId.DataValue);
                        _maxContextGroupId = (maxNo + 1).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reads MLatestCou rows by eCTD number and CoU ID and uses the first row's group ID. No
        /// row, a null value or any exception gives an empty string.
        /// </summary>
        private string SelectCoU(string ectdNumber, string couId)
        {
            try
            {
                LatestCouDAO latestCouDAO = new LatestCouDAO(DbAccess);
                List<MLatestCou> datas = latestCouDAO.SelectAll(new DBConditionList{
                                                                                        new DBCondition("ECTD_NUMBER", ectdNumber),
                                                                                        new DBCondition("COU_ID", couId)
                                                                                    }    
                                                                ,null);
                var contextGroupId = datas.Select(row => row.ContextGroupId).FirstOrDefault();
                return contextGroupId.HasValue ? contextGroupId.ToString() : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true and fills cou's group ID when the comparison holds a usable ID. A row with
        /// the same CoU ID and a non-empty group ID is preferred. Failing that, a row with another
        /// CoU ID, the same code and an equivalent keyword set is used.
        /// </summary>
        private bool CompareCoU(CoUDto cou, SubmissionUnitXmlDto comparison)
        {
            if (!string.IsNullOrEmpty(cou.ContextGroupId.DataValue))
            {
                return true;
            }

            CoUDto couTarget = null;
            // For a CoU that is not active, or that carries an update mode, the code and keywords
            // used for matching come from the comparison row with the same CoU ID when one exists.
            // Otherwise the CoU's own values are used.
            if (cou.CoUStatus.DataValue != Common.Constants.CV.IchContextOfUseStatus.Codes.Active
                || !string.IsNullOrEmpty(cou.UpdateMode.DataValue))
            {
                couTarget = comparison.CoUList.FirstOrDefault(row => row.CoUId.DataValue == cou.CoUId.DataValue);
            }
            if (couTarget == null)
            {
                couTarget = cou;
            }

            bool isHit = false;
            // The first row that shares the CoU ID and already has a group ID settles the match at
            // once.
            foreach (var comCou in comparison.CoUList.Where(row => row.CoUId.DataValue == cou.CoUId.DataValue && !string.IsNullOrEmpty(row.ContextGroupId.DataValue)))
            {
                cou.ContextGroupId.DataValue = comCou.ContextGroupId.DataValue;
                return true;
            }

            // Rows that share couTarget's CoU ID are skipped here. Keyword sets match when their
            // counts are equal and every target keyword has some partner accepted by
            // CheckCoUKeyword. Partners are not used up, so two target keywords may match the same
            // row keyword. Two CoUs with the same code and no keywords always match.
            foreach (var comCou in comparison.CoUList.Where(row => row.CoUId.DataValue != couTarget.CoUId.DataValue && !string.IsNullOrEmpty(row.ContextGroupId.DataValue)))
            {
                if (!isHit &&
                    couTarget.CoUCode.DataValue == comCou.CoUCode.DataValue && couTarget.KeywordList.Count == comCou.KeywordList.Count)
                {
                    if (couTarget.KeywordList.Count > 0)
                    {
                        bool keywordHit = true;
                        foreach (var keyword in couTarget.KeywordList)
                        {
                            if (!comCou.KeywordList.Any(key => CheckCoUKeyword(keyword, key)))
                            {
                                keywordHit = false;
                                break;
                            }
                        }
                        if (keywordHit)
                        {
                            isHit = true;
                        }
                    }
                    else
                    {
                        isHit = true;
                    }
                }

                // The first qualifying row in comparison order supplies the ID, and the search
                // stops there.
                if (isHit)
                {
                    cou.ContextGroupId.DataValue = comCou.ContextGroupId.DataValue;
                    break;
                }
            }

            return isHit;
        }

        /// <summary>
        /// Only the first keyword's code list type is tested; the comparison keyword's type is not
        /// checked by either rule.
        /// </summary>
        private bool CheckCoUKeyword(KeywordDto keyword, KeywordDto comparisonKeyword)
        {
            if (keyword.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.CV.ToString()
                && keyword.KeywordCode.DataValue == comparisonKeyword.KeywordCode.DataValue)
            {
                // Compares the OIDs with their last dot-separated segment removed, so keywords
                // from the same code list with any trailing part match. Both sides are cut at the
                // first keyword's length. An OID with no '.' or a shorter comparison OID does not
                // match here.
                string keywordOid = keyword.KeywordCodeOid.DataValue ?? "";
                string comparisonOid = comparisonKeyword.KeywordCodeOid.DataValue ?? "";
                int cutLength = keywordOid.LastIndexOf('.');
                if (cutLength >= 0 && comparisonOid.Length >= cutLength
                    && keywordOid.Substring(0, cutLength) == comparisonOid.Substring(0, cutLength))
                {
                    return true;
                }
            }

            // A keyword-definition keyword matches only when both its code and its full OID are
            // equal. A CV keyword that failed the OID test above, or any other list type, returns
            // false.
            if (keyword.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.KeywordDefinition.ToString()
                && keyword.KeywordCode.DataValue == comparisonKeyword.KeywordCode.DataValue
                && keyword.KeywordCodeOid.DataValue == comparisonKeyword.KeywordCodeOid.DataValue)
            {
                return true;
            }

            return false;
        }

        private string GetMaxContextGroupId()
        {
            // With outer checking, numbering continues from the maximum stored for EctdNumber.
            // Without it, numbering starts at "0", so the first new group is "1".
            if (_doOuterAPCheck)
            {
                return new ContextGroup(DbAccess).SelectMaxContextGroupId(EctdNumber);
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Document-Input-Output組み合わせ(OIO)のリユース判定フラグをセットする
        /// </summary>
        /// <param name="xmlCollection"></param>
        public void SetDocumentReuse_IO(XmlCollectionDto xmlCollection)
        {
            // Unit i is judged against units 0 through i of the collection.
            for (int i = 0; i < xmlCollection.SubmissionUnitXmlDtoList.Count; i++)
            {
                // index <= i keeps units 0 through i, so Last() below is unit i itself.
                var targetSubmissionUnitList = xmlCollection.SubmissionUnitXmlDtoList.DeepCopy().Where((row, index) => index <= i);
                // Only active CoUs with no update mode that point at a document through
                // ReferenceId get a flag.
                foreach (var targetCou in xmlCollection.SubmissionUnitXmlDtoList[i].CoUList.Where(row => !string.IsNullOrEmpty(row.ReferenceId.DataValue) && string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.CoUStatus.DataValue == CheckDefine.CouStatusActive))
                {
                    // The O flag is set when none of units 0 through i contains the referenced
                    // document. Example: if document D exists only in unit 2 and a CoU in unit 1
                    // references it, that CoU gets DocumentReuse_O.
                    if (!targetSubmissionUnitList.Any(sub => sub.DocumentList.Any(doc => doc.DocumentId.DataValue == targetCou.ReferenceId.DataValue)))
                    {
                        targetCou.DocumentReuse_O = true;
                    }
                    else if (!targetSubmissionUnitList.Last().DocumentList.Any(doc => doc.DocumentId.DataValue == targetCou.ReferenceId.DataValue))
                    {
                        // The document exists in an earlier unit but not in unit i. Example: D
                        // appears only in unit 0, so a CoU in unit 1 referencing D gets
                        // DocumentReuse_I.
                        targetCou.DocumentReuse_I = true;
                    }
                    else if (targetSubmissionUnitList.Last().CoUList.Count(cou => cou.ReferenceId.DataValue == targetCou.ReferenceId.DataValue) > 1)
                    {
                        targetCou.DocumentReuse_I = true;
                    }
                }
            }
        }

        /// <summary>
        /// Document-Input-Only(IO)のリユース判定フラグをセットする
        /// </summary>
        /// <param name="submissionUnit"></param>
        public void SetDocumentReuse_IO(SubmissionUnitXmlDto submissionUnit)
        {
            // Uses the same CoU filter as the collection overload, but checks against this single
            // unit only.
            foreach (var targetCou in submissionUnit.CoUList.Where(row => !string.IsNullOrEmpty(row.ReferenceId.DataValue) && string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.CoUStatus.DataValue == CheckDefine.CouStatusActive))
            {
                if (!submissionUnit.DocumentList.Any(doc => doc.DocumentId.DataValue == targetCou.ReferenceId.DataValue))
                {
                    // A referenced document that is missing from this unit's document list sets
                    // the O flag.
                    targetCou.DocumentReuse_O = true;
                }
                else if (!submissionUnit.DocumentList.Any(doc => doc.DocumentId.DataValue == targetCou.ReferenceId.DataValue))
                {
                    targetCou.DocumentReuse_I = true;
                }
                else if (submissionUnit.CoUList.Count(cou => cou.ReferenceId.DataValue == targetCou.ReferenceId.DataValue) > 1)
                {
                    //アウトプットのCouにreferenceIdが2つある場合にはDFに再利用フラグ
                    targetCou.DocumentReuse_I = true;
                }
            }
        }


        /// <summary>
        /// ファイル再利用判定フラグをセットする
        /// </summary>
        /// <param name="xmlCollection"></param>
        /// <param name="packagePath"></param>
        public void SetFileReuseFlg(XmlCollectionDto xmlCollection, List<string> packagePath)
        {
            // packagePath needs one entry per unit, in the same order. Each base is two directory
            // levels above its package path. Example: package C:\a\b\c has base C:\a, so file
            // C:\a\b\c\m1\x.pdf becomes "\b\c\m1\x.pdf".
            var basePackagePath = packagePath.Select(p => (new DirectoryInfo(p)).Parent.Parent.FullName).ToList();
            var allDocInfo = new List<List<FileInfo>>();
            for (int i = 0; i < xmlCollection.SubmissionUnitXmlDtoList.Count; i++)
            {
                // Every document with a path is resolved here, including those with an update
                // mode, so they still count toward the duplicates below.
                allDocInfo.Add(GetDocumentFileInfo(xmlCollection.SubmissionUnitXmlDtoList[i], packagePath[i]));
            }

            var pathList = new List<List<string>>();
            for (int i = 0; i < xmlCollection.SubmissionUnitXmlDtoList.Count; i++)
            {
                var path = new List<string>();
                foreach (var p in allDocInfo[i])
                {
                    // Base prefixes are removed, so paths from different packages are compared as
                    // relative text.
                    path.Add(p.FullName.Substring(basePackagePath[i].Length));
                }
                pathList.Add(path);
            }

            for (int i = 0; i < xmlCollection.SubmissionUnitXmlDtoList.Count; i++)
            {
                // Relative paths of units 0 through i are pooled, so each unit is compared with
                // itself and with the earlier units only.
                var targetPackages = pathList.Where((row, index) => index <= i).ToList();

                foreach (var target in xmlCollection.SubmissionUnitXmlDtoList[i].DocumentList.Where(row => !string.IsNullOrEmpty(row.DocumentPath.DataValue) && string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                {
                    var targetInfo = new FileInfo(Path.Combine(packagePath[i], target.DocumentPath.DataValue));
                    // The document's own entry is part of the pool, so a count above one needs
                    // just one other occurrence. That can be a matching path in an earlier unit or
                    // a second document in the same unit with the same path.
                    if (targetPackages.SelectMany(p => p).Where(p => p == targetInfo.FullName.Substring(basePackagePath[i].Length)).Count() > 1)
                    {
                        target.FileReuseFlg = true;
                    }
                }
            }
        }

        /// <summary>
        /// ファイル再利用判定フラグをセットする
        /// </summary>
        /// <param name="mergeSubmissionUnit"></param>
        /// <param name="xmlCollection"></param>
        public void SetFileReuseFlg(SubmissionUnitXmlDto mergeSubmissionUnit, XmlCollectionDto xmlCollection)
        {
            // Each merged document copies the flag of the first collection document with the same
            // ID that has a path and no update mode. When there is no such document, the flag is
            // set to false.
            foreach (var targetDoc in mergeSubmissionUnit.DocumentList.Where(row => !string.IsNullOrEmpty(row.DocumentPath.DataValue) && string.IsNullOrEmpty(row.UpdateMode.DataValue)))
            {
                var matchDoc = xmlCollection.SubmissionUnitXmlDtoList.SelectMany(unit => unit.DocumentList.Where(doc => !string.IsNullOrEmpty(doc.DocumentPath.DataValue) && string.IsNullOrEmpty(doc.UpdateMode.DataValue) && doc.DocumentId.DataValue == targetDoc.DocumentId.DataValue)).FirstOrDefault();
                targetDoc.FileReuseFlg = matchDoc != null ? matchDoc.FileReuseFlg : false;
            }
        }

        /// <summary>
        /// Builds FileInfo objects for every document with a non-empty path, resolved against
        /// basePath. Creating a FileInfo does not require the file to exist.
        /// </summary>
        private List<FileInfo> GetDocumentFileInfo(SubmissionUnitXmlDto submissionUnit, string basePath)
        {
            var files = submissionUnit.DeepCopy().DocumentList.Where(doc => !string.IsNullOrEmpty(doc.DocumentPath.DataValue));

            return files.Select(doc => new FileInfo(Path.Combine(basePath, doc.DocumentPath.DataValue))).ToList();

        }
    }
}
