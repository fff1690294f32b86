/*
 * Folds a chain of earlier submission units into one merged submission unit, then enriches both
 * the parsed XML and the merged result with keyword, study and reuse data. MergeSubmissionUnit
 * picks the earlier jp_ctd units and deep-copies them. When the latest unit is a response, it also
 * adds the trailing jp_response units. It then hands the list to MergeEach, which walks it
 * recursively and applies each later unit's CoUs, documents, reviews and keyword definitions onto
 * a running copy. SetDtoAfterParse takes that merged result together with the collection, loads CV
 * rows through ParsePostProccess and resolves keyword code types via SetKeywordDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Common.Constants;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;

namespace lanvaRen.Validator.ValidateControl.Util
{
    public static class CheckPreparation
    {
        /// <summary>
        /// Update-mode value marking an entry in a later unit as overwriting the matching earlier
        /// entry; MergeEach compares it with CoU, document and keyword-definition update modes.
        /// </summary>
        private static readonly string UPDATE_ON = "R";

        /// <summary>
        /// 背番号のマージ処理です。
        /// eCTD番号が増える度に、全SubmissionUnitに含まれるCoUの情報を、最新の背番号に合わせて書き換えていきます。
        /// 行程は
        /// 1.対象分のSubmissionUnit配列（ReviewListを保持しているため、CoUListだと情報が欠損する模様）をディープコピーし、最初のやつを初期状態としてのマージ先にする
        /// 2.2件ん目以降の要素の情報を参照し、マージ先の情報を上書きしていく。上書き対象のIDが存在しない場合は、マージ先の要素に、2件目以降の当該IDの情報を追加する
        /// 3.マージ処理の結果、参照しているCoUIDがマージ先に存在しない場合は、マージ先に対象のCoUを追加する
        /// です。
        /// 今回の申請分　提出タイプ＝jp_ctd　以外は対象外としています（スキップ）
        /// </summary>
        /// <param name="xmlCollection"></param>
        /// <param name="submissionSerialNum"></param>
        /// <returns></returns>
        public static SubmissionUnitXmlDto MergeSubmissionUnit(XmlCollectionDto xmlCollection, int submissionSerialNum)
        {
            // Empty result, returned by MergeEach only when no unit passes the filters below.
            var before = new SubmissionUnitXmlDto();

            // The type code of the last unit in the collection decides whether response units are
            // merged too; Last throws if the list is empty.
            var lastSubmittedCtdType = xmlCollection.SubmissionUnitXmlDtoList.Last().SubmissionUnitCode.DataValue;
            // Selects jp_ctd units whose sequence number is below submissionSerialNum and
            // deep-copies them, so merging writes to copies rather than to the collection's units;
            // an unparsable sequence number becomes -1 and therefore passes the check for any
            // serial of zero or more.
            var previousNeedCtdList = xmlCollection.SubmissionUnitXmlDtoList
                //CoU以外は対象外
                .Where(row => row.SubmissionUnitCode.DataValue == "jp_ctd"
                              && StringParse.ToIntOrDefault(row.SubmissionDto.SequenceNumber.DataValue) < submissionSerialNum)
                .ToList()
                .DeepCopy();

            if (lastSubmittedCtdType == "jp_response")
            {
                // Adds only responses after the latest jp_ctd of the whole collection and before
                // submissionSerialNum, appended after the jp_ctd units so they are merged last;
                // e.g. jp_ctd at 1 and 4, responses at 2, 5 and 6, serial 7: responses 5 and 6 are
                // added.
                previousNeedCtdList.AddRange(
                    xmlCollection.SubmissionUnitXmlDtoList.Where(row =>
                        row.SubmissionUnitCode.DataValue == "jp_response" &&
                        StringParse.ToIntOrDefault(row.SubmissionDto.SequenceNumber.DataValue) < submissionSerialNum &&
                        StringParse.ToIntOrDefault(row.SubmissionDto.SequenceNumber.DataValue) >
                        StringParse.ToIntOrDefault(xmlCollection.SubmissionUnitXmlDtoList
                            .FindLast(last => last.SubmissionUnitCode.DataValue == "jp_ctd").SubmissionDto.SequenceNumber.DataValue)).ToList().DeepCopy());
            }

            // Starts the recursive fold at index 0; the empty DTO passed here is only returned
            // when the list is empty.
            return MergeEach(previousNeedCtdList, before, 0, (previousNeedCtdList.Count));
        }

        /// <summary>
        /// Applies submissionUnitList[index + 1] onto the running result and recurses until the
        /// last element has been applied; callers start with index 0 and length equal to the list
        /// count. With three units, index 0 applies unit 1 onto a copy of unit 0, then index 1
        /// applies unit 2 and returns, because 2 is not below 2.
        /// </summary>
        public static SubmissionUnitXmlDto MergeEach(this List<SubmissionUnitXmlDto> submissionUnitList, SubmissionUnitXmlDto mergeDto, int index, int length)
        {
            // No units: the caller's DTO comes back unchanged.
            if (length == 0)
            {
                return mergeDto;
            }

            // A single unit is returned as is, not copied, since nothing is folded into it.
            if (length == 1)
            {
                return submissionUnitList[0];
            }

            var before = new SubmissionUnitXmlDto();
            var next = submissionUnitList[index + 1];
            var after = mergeDto;
            // On the first step the base is unit 0 and the result is a copy of it, so unit 0
            // itself is left unchanged; later steps write into the passed result and keep a
            // snapshot of it as before.
            if (index == 0)
            {
                before = submissionUnitList[0];
                after = before.DeepCopy();
            }
            else
            {
                before = mergeDto.DeepCopy();
            }

            // Existence is judged against the snapshot taken before this step, while changes go to
            // after, so entries added during this step are not seen by the check.
            foreach (var nCou in next.CoUList)
            {
                if (before.CoUList.Any(oCou => oCou.CoUId.DataValue == nCou.CoUId.DataValue))
                {
                    // An existing CoU with update mode R only takes the new priority number;
                    // otherwise only a suspended status is carried over, and no other field
                    // changes.
                    if (nCou.UpdateMode.DataValue == UPDATE_ON)
                    {
                        after.CoUList.First(cou => cou.CoUId.DataValue == nCou.CoUId.DataValue).PriorityNumber
                            .DataValue = nCou.PriorityNumber.DataValue;
                    }
                    else if (nCou.CoUStatus.DataValue == CheckDefine.CouStatusSuspended)
                    {
                        after.CoUList.First(cou => cou.CoUId.DataValue == nCou.CoUId.DataValue)
                            .CoUStatus.DataValue = CheckDefine.CouStatusSuspended;
                    }
                }
                else
                {
                    // New CoUs are added as the same object that next holds, not a copy.
                    after.CoUList.Add(nCou);
                }
            }

            // Runs after the CoU loop so related IDs can also point at CoUs just added; every CoU
            // in the result named as related by the later unit is marked suspended, whatever its
            // own status.
            foreach (var x in next.CoUList)
            {
                foreach (var nRelated in x.RelatedCoUList.Where(related => !string.IsNullOrEmpty(related.RelatedCoUId.DataValue)))
                {
                    after.CoUList.Where(cou => cou.CoUId.DataValue == nRelated.RelatedCoUId.DataValue).ToList().ForEach(row => {
                        row.CoUStatus.DataValue = CheckDefine.CouStatusSuspended; });
                }
            }

            foreach (var nDoc in next.DocumentList)
            {
                // Documents follow the same rule: an existing ID with update mode R only gets the
                // new title, and an unknown ID is appended.
                if (before.DocumentList.Any(oDoc => oDoc.DocumentId.DataValue == nDoc.DocumentId.DataValue))
                {
                    if (nDoc.UpdateMode.DataValue == UPDATE_ON)
                    {
                        after.DocumentList.First(cou => cou.DocumentId.DataValue == nDoc.DocumentId.DataValue)
                            .DocumentTitle.DataValue = nDoc.DocumentTitle.DataValue;
                    }
                }
                else
                {
                    after.DocumentList.Add(nDoc);
                }
            }

            foreach (var nRev in next.SubmissionDto.ReviewList)
            {
                // Reviews are matched by ID and driven by the later status: suspended is carried
                // over, active replaces product name, sponsor, ingredients and product categories
                // (lists assigned by reference), and any other status leaves the review unchanged.
                if (before.SubmissionDto.ReviewList.Any(oRev => oRev.ReviewId.DataValue == nRev.ReviewId.DataValue))
                {
                    if (nRev.StatusCode.DataValue == CheckDefine.CouStatusSuspended)
                    {
                        var oRev = after.SubmissionDto.ReviewList.Find(review =>
                            review.ReviewId.DataValue == nRev.ReviewId.DataValue);
                        if (oRev != null)
                        {
                            oRev.StatusCode.DataValue = CheckDefine.CouStatusSuspended;
                        }
                    }
                    else if (nRev.StatusCode.DataValue == CheckDefine.CouStatusActive){
                        var oRev = after.SubmissionDto.ReviewList.Find(review =>
                            review.ReviewId.DataValue == nRev.ReviewId.DataValue);
                        if (oRev != null)
                        {
                            oRev.ProductName = nRev.ProductName; // ProductName
                            oRev.SponsorOrganizationName = nRev.SponsorOrganizationName; // SponsorOrganizationName
                            oRev.IngredientList = nRev.IngredientList; // IngredientList
                            oRev.ProductCategoryList = nRev.ProductCategoryList; // ProductCategoryList
                        }
                    }
                }
                else
                {
                    // Unknown reviews are appended from the later unit.
                    after.SubmissionDto.ReviewList.Add(nRev);
                }
            }

            foreach (var nDef in next.SubmissionDto.ApplicationDto.KeywordDefinitionList)
            {
                // Definitions are identified by the pair of code and OID, so the same code under
                // another OID counts as new; an existing one only gets its display name, and only
                // when its update mode is R.
                if (before.SubmissionDto.ApplicationDto.KeywordDefinitionList.Any(oDef =>
                    oDef.KeywordDefinitionCode.DataValue == nDef.KeywordDefinitionCode.DataValue &&
                    oDef.KeywordDefinitionCodeOid.DataValue == nDef.KeywordDefinitionCodeOid.DataValue))
                {
                    if (nDef.DisplayNameUpdateMode.DataValue == UPDATE_ON)
                    {
                        after.SubmissionDto.ApplicationDto.KeywordDefinitionList.First(def =>
                                def.KeywordDefinitionCode.DataValue ==
                                nDef.KeywordDefinitionCode.DataValue &&
                                def.KeywordDefinitionCodeOid.DataValue ==
                                nDef.KeywordDefinitionCodeOid.DataValue)
                            .DisplayName.DataValue = nDef.DisplayName.DataValue;
                    }
                }
                else
                {
                    after.SubmissionDto.ApplicationDto.KeywordDefinitionList.Add(nDef);
                }
            }

            // Recurses while another unit remains; the call that has just applied the last element
            // returns the accumulated result.
            if (index + 1 < (length - 1))
            {
                return MergeEach(submissionUnitList, after, index + 1, length);
            }

            return after;
        }

        /// <summary>
        /// Returns "2" when Edition.IsFirstEdition is false for the sequence number and the
        /// CategoryEvent2Code of the collection's first unit, otherwise "1".
        /// </summary>
        public static string JudgeReceptionType(XmlCollectionDto xmlCollection, int sequenceNumber)
        {
            if (!Common.Models.Edition.IsFirstEdition(sequenceNumber,
                xmlCollection.SubmissionUnitXmlDtoList[0].CategoryEvent2Code.DataValue))
            {
                return "2";
            }

            return "1";
        }

        /// <summary>
        /// Keeps jp_initial_b and jp_initial_c as given and maps every other value, including null,
        /// to jp_initial_a.
        /// </summary>
        public static string JudgeEctdType(string ectdType)
        {
            if (ectdType == "jp_initial_b" ||
                ectdType == "jp_initial_c")
            {
                return ectdType;
            }

            return "jp_initial_a";
        }


        /// <summary>
        /// Xml情報のCVDto付与処理です。
        /// </summary>
        /// <param name="xmlcollection"></param>
        /// <param name="cvDtoList"></param>
        public static void SetKeywordDto(XmlCollectionDto xmlcollection, List<CVDto> cvDtoList)
        {
            // Visits every keyword of every CoU in every unit of the collection.
            foreach (var sub in xmlcollection.SubmissionUnitXmlDtoList)
            {
                foreach (var cou in sub.CoUList)
                {
                    foreach (var keyword in cou.KeywordList)
                    {
                        // A CV row whose OID equals the keyword's OID marks the keyword as a CV
                        // code with Keyword1 as its type; the first match in list order wins.
                        var cv = cvDtoList.FirstOrDefault(cvDto => keyword.KeywordCodeOid.DataValue == cvDto.CVOid);
                        if (cv != null)
                        {
                            keyword.KeywordCodeListType.DataValue = KeywordCodeListType.CV.ToString();
                            keyword.KeywordCodeType.DataValue = cv.Keyword1;
                        }

                        // Definitions are searched across all units; a match by code and OID
                        // overrides the CV result, setting the type to Keyword2 of the CV row
                        // matching the definition's type code and type OID, or to null when no row
                        // matches.
                        var def = xmlcollection.SubmissionUnitXmlDtoList.SelectMany(
                            unit => unit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row =>
                                row.KeywordDefinitionCode.DataValue == keyword.KeywordCode.DataValue &&
                                row.KeywordDefinitionCodeOid.DataValue ==
                                keyword.KeywordCodeOid.DataValue)).FirstOrDefault();
                        if (def != null)
                        {
                            keyword.KeywordCodeListType.DataValue = KeywordCodeListType.KeywordDefinition.ToString();
                            keyword.KeywordCodeType.DataValue = cvDtoList.Find(cvDto =>
                                cvDto.CVCodeValue == def.KeywordDefinitionType.DataValue &&
                                cvDto.CVOid == def.KeywordDefinitionTypeOid.DataValue)?.Keyword2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// マージDto情報のCVDto付与処理です。
        /// </summary>
        /// <param name="submissionUnit"></param>
        /// <param name="cvDtoList"></param>
        public static void SetKeywordDto(SubmissionUnitXmlDto submissionUnit, List<CVDto> cvDtoList)
        {
            // Same resolution as the collection overload, but definitions come only from this
            // unit's own application data, which for a MergeEach result includes the definitions
            // it folded in.
            foreach (var cou in submissionUnit.CoUList)
            {
                foreach (var keyword in cou.KeywordList)
                {
                    var cv = cvDtoList.Where(cvDto => keyword.KeywordCodeOid.DataValue == cvDto.CVOid)?.FirstOrDefault();
                    if (cv != null)
                    {
                        keyword.KeywordCodeListType.DataValue = KeywordCodeListType.CV.ToString();
                        keyword.KeywordCodeType.DataValue = cv.Keyword1;
                    }

                    var def = submissionUnit
                        .SubmissionDto
                        .ApplicationDto.KeywordDefinitionList
                        .Where(
                            row => row.KeywordDefinitionCode.DataValue == keyword.KeywordCode.DataValue &&
                                   row.KeywordDefinitionCodeOid.DataValue == keyword.KeywordCodeOid.DataValue
                        ).FirstOrDefault();
                    if (def != null)
                    {
                        keyword.KeywordCodeListType.DataValue = KeywordCodeListType.KeywordDefinition.ToString();
                        keyword.KeywordCodeType.DataValue = cvDtoList.Find(cvDto =>
                            cvDto.CVCodeValue == def.KeywordDefinitionType.DataValue &&
                            cvDto.CVOid == def.KeywordDefinitionTypeOid.DataValue)?.Keyword2;
                    }
                }
            }
        }



        /// <summary>
        /// 背番号、Xml情報のDto付与処理です。
        /// </summary>
        /// <param name="mergeDto"></param>
        /// <param name="xmlCollection"></param>
        /// <param name="dBAccess"></param>
        /// <param name="validationBaseDate"></param>
        /// <param name="ectdNumber"></param>
        /// <param name="serialNumber"></param>
        /// <param name="doOuterAPCheck"></param>
        /// <param name="packagePath"></param>
        /// <param name="logger"></param>
        public static void SetDtoAfterParse(SubmissionUnitXmlDto mergeDto, XmlCollectionDto xmlCollection,
            DBAccess dBAccess, DateTime validationBaseDate, string ectdNumber, int serialNumber, bool doOuterAPCheck,
            List<string> packagePath, ILog logger)
        {
            // One ParsePostProccess instance carries database access, base date, eCTD number,
            // outer check flag and logger for every step below, each run on both the collection
            // and the merged unit.
            var afterParse = new ParsePostProccess(dBAccess, validationBaseDate, ectdNumber, doOuterAPCheck, logger);
            
            //試験有無フラグセット
            xmlCollection.SubmissionUnitXmlDtoList.ForEach(row => afterParse.SetStudyDataFlg(row));
            // Called again on the merged unit, which is built from deep copies and shares no
            // objects with the collection's units.
            afterParse.SetStudyDataFlg(mergeDto);

            //CV情報取得 TestMode
            //CV情報取得 通常
            xmlCollection.CVDtoList = afterParse.SelectCVDto(true);
            // The collection keeps the CV rows selected with true, while keywords below are
            // resolved against the rows selected with false.
            List<CVDto> cvDtoList = afterParse.SelectCVDto(false);
            
            //Keyword情報にCV情報をセット
            SetKeywordDto(xmlCollection, cvDtoList);
            SetKeywordDto(mergeDto, cvDtoList);

            //ContextGroupIdセット処理
            afterParse.SetContextGroupId(mergeDto, xmlCollection, ectdNumber, serialNumber);

            //xmlのドキュメント再利用要求フラグセット
            afterParse.SetDocumentReuse_IO(xmlCollection);
            //マージDtoのドキュメント再利用要求判定
            afterParse.SetDocumentReuse_IO(mergeDto);

            //ドキュメント再利用ファイルが添付されているかの判定処理
            afterParse.SetFileReuseFlg(xmlCollection, packagePath);
            // The merged unit's file-reuse check receives the collection instead of the package
            // paths and runs after the collection's own check.
            afterParse.SetFileReuseFlg(mergeDto, xmlCollection);
        }
    }
}
