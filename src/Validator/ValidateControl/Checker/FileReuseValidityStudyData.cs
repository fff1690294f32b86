/*
 * Checks reused document files in the newest submission unit. It looks only at documents whose
 * path contains the first configured rule parameter and whose file exists under AppliPath, or also
 * under GenponPath for past documents. A remaining document is reported with C_MSG095 when it
 * climbs out with "../" to anywhere other than the current serial's folder. Failing that, it is
 * reported when another added document shares its path. Missing or empty parameters stop the rule
 * with a ValidationException before any document is read.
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
    /// 文書ファイルの再利用妥当性チェック（CTDOnly）
    /// </summary>
    public class FileReuseValidityStudyData : AbstractCheckRuleBase
    {
        /// <summary>
        /// 親パス
        /// </summary>
        private static readonly string parentPath = "../";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate()
        {
            List<string> errorInfo = new List<string>();

            // The null-conditional count makes a null list fail this test as well as an empty one.
            // Every parameter must also be non-empty, since the first one is used as a substring
            // below.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,"パラメータが正しく設定されていません。");
            }
            
            //出所文書で且つ、下書きの本手続き中の文書ではない場合（承認済み）を抽出
            var docInfos = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where
            (row =>
                {
                    //文書パスがnullの場合を回避する
                    var documentPath = row.DocumentPath.DataValue == null ? string.Empty : row.DocumentPath.DataValue;
                    //パスチェック
                    if (!documentPath.Contains(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter))
                    {
                        // A document whose path lacks the parameter text is dropped before any
                        // file lookup is made.
                        return false;
                    }

                    //本手続き中のファイルチェック
                    //文書ファイル格納場所 ※一番最後のディレクトリより前の相対パスのサブディレクトリには入らない
                    //本体.../提出時の連番（同一CTDの場合は無し）

                    var pathList = new List<string> {AppliPath};
                    //前提手続き（作成済み）の場合は下書き中のパス追加
                    if (FileExistenceCheckUtil.IsPastDocument(documentPath,EctdNumber,SubmissionSerialNum))
                    {
                        pathList.Add(GenponPath);
                    }
                    // Documents with no file under any candidate folder never reach the path
                    // rules.
                    if (!pathList.Any(path => File.Exists(Path.Combine(path, documentPath))))
                    {
                        return false;
                    }
                    return true;
                });
            
            foreach (var doc in docInfos)
            {
                //本手続以前の文書の場合
                var docPath = doc.DocumentPath.DataValue ?? "";
                if (docPath.StartsWith(parentPath) &&
                    !docPath.StartsWith(string.Format("{0}{1}", parentPath, SubmissionSerialNum)) &&
                    !docPath.StartsWith(string.Format("{0}{1}{2}/{3}", parentPath, parentPath, EctdNumber, SubmissionSerialNum)))
                {
                    var message = string.Format(Resources.C_MSG095, doc.DocumentId.DataValue, docPath);
                    errorInfo.Add(message);
                }
                //文書パス重複チェック
                else if (!CheckDocumentPathDuplication(doc))
                {
                    var message = string.Format(Resources.C_MSG095, doc.DocumentId.DataValue, docPath);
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
            // Only documents with an empty update mode are counted. The document itself is among
            // them when its own update mode is empty, so a count above one then means another
            // added document has the same path.
            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => string.IsNullOrEmpty(row.UpdateMode.DataValue)).Count(row => row.DocumentPath.DataValue == doc.DocumentPath.DataValue) > 1)
            {
                return false;
            }
            return true;
        }
    }
}
