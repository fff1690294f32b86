/*
 * Validates reused document files in the newest submission unit. It first keeps only documents
 * whose file exists under AppliPath, or also under GenponPath when
 * FileExistenceCheckUtil.IsPastDocument reports the path as past. It then runs a parent-path rule
 * and a duplicate-path rule on each of them. Both rules report with C_MSG093, and the result
 * succeeds only when no message was collected.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 文書ファイルの再利用妥当性チェック（屈出eCTDOnly）
    /// </summary>
    public class FileReuseValidityKaitouEctd : AbstractCheckRuleBase
    {
        /// <summary>
        /// 親パス
        /// </summary>
        private static readonly string parentPath = "../";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate()
        {
            List<string> errorInfo = new List<string>();

            //出所文書で且つ、下書きの本手続き中の文書ではない場合（承認済み）を抽出
            var wkDocDto = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                .Where(row => {
                    // The filter is deferred, so these file-system lookups run while the foreach
                    // below enumerates it; a null path is combined as an empty string.
                    var pathList = new List<string> { AppliPath };
                    //前提手続き（作成済み）の場合
                    if (FileExistenceCheckUtil.IsPastDocument(row.DocumentPath.DataValue,EctdNumber,SubmissionSerialNum))
                    {
                        pathList.Add(GenponPath);
                    }
                    return pathList.Any(path => File.Exists(Path.Combine(path, row.DocumentPath.DataValue ?? "")));
                });   
            
            foreach (var doc in wkDocDto)
            {
                var docPath = doc.DocumentPath.DataValue ?? "";
                // A path that leaves the folder with "../" must lead to the current serial, either
                // "../{serial}" or "../../{eCTD number}/{serial}". With serial 3 and eCTD number
                // E, "../3/a.pdf" and "../../E/3/a.pdf" pass, while "../2/a.pdf" is reported.
                if (docPath.StartsWith(parentPath) &&
                    !docPath.StartsWith(string.Format("{0}{1}", parentPath, SubmissionSerialNum)) &&
                    !docPath.StartsWith(string.Format("{0}{1}{2}/{3}", parentPath, parentPath, EctdNumber, SubmissionSerialNum)))
                {
                    var message = string.Format(Resources.C_MSG093, doc.DocumentId.DataValue, docPath);
                    errorInfo.Add(message);
                }

                // This check runs independently of the one above, so a single document can add two
                // identical messages.
                if (!CheckDocumentPathDuplication(doc))
                {
                    var message = string.Format(Resources.C_MSG093, doc.DocumentId.DataValue, docPath);
                    errorInfo.Add(message);
                }
            }

            return CreateErrorInfo(errorInfo.Count == 0, errorInfo);
        }

        /// <summary>
        /// 文書パス重複チェック
        /// </summary>
        /// <param name="doc">ドキュメント情報</param>
        private bool CheckDocumentPathDuplication(DocumentDto doc)
        {
            // The count includes the document itself, so a total above one means another document
            // in the newest unit shares its path, whatever that document's update mode is.
            var pathCount = 0;
            foreach (var row in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList)
            {
                if (doc.DocumentPath.DataValue == row.DocumentPath.DataValue)
                {
                    pathCount++;
                }
            }
            if (pathCount > 1)
            {
                return false;
            }
            return true;
        }
    }
}
