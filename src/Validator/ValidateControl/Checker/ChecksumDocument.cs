/*
 * Re-derives a checksum for each document listed in the latest submission unit that carries a
 * recorded checksum, and compares it with the recorded value. Validate walks that document list,
 * resolves each path against AppliPath, skips files that are not on disk, and lets Checksum build
 * both values and compare them. Each mismatch adds one message, and the rule fails if there is at
 * least one.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using lanvaRen.Validator.ValidateControl.Util;
    using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// ドキュメントのチェックサム値が一致しているか検証するクラス
    /// </summary>
    public class ChecksumDocument : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG105";
        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChecksumDocument()
        {
        }

        #endregion 初期化

        #region その他メソッド
        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        public override ErrorInfoDto Validate()
        {
            bool isValid = true;
            List<string> msgList = new List<string>();

            // 提出時XML読込オブジェクトリストに格納されているドキュメント情報に記載されているすべてのドキュメントを対象として
            // XML記載のファイルパスからチェックサム値を再生成して、比較する
            foreach (DocumentDto doc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                                                        .Where(doc => doc.DocumentChecksum != null))
            {
                // A null DocumentPath becomes an empty string, so the path resolves to AppliPath
                // itself, which is a folder; File.Exists then returns false and the document is
                // skipped.
                string targetFullPath = new FileInfo(Path.Combine(AppliPath, doc.DocumentPath.DataValue ?? string.Empty)).FullName;

                // A listed file that is missing is passed over without a message, so this rule
                // reports only checksum mismatches.
                if (File.Exists(targetFullPath))
                {
                    Checksum beforeChecksum = new Checksum(doc.DocumentChecksum.DataValue);

                    Checksum validatedChecksum = Checksum.CreateFromFile(targetFullPath);

                    if (!beforeChecksum.IsMatch(validatedChecksum))
                    {
                        // The path in the message is relative to the grandparent of AppliPath. For
                        // example, with AppliPath C:\e\0001\app, the file C:\e\0001\app\m1\a.pdf
                        // is shown as 0001\app\m1\a.pdf.
                        msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), doc.DocumentId.DataValue, targetFullPath.Replace(new DirectoryInfo(AppliPath).Parent.Parent.FullName + "\\", string.Empty)));
                        isValid = false;
                    }
                }
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
