/*
 * Validates the tool's settings XML files against their XSD schemas at startup. Check pairs the
 * window definition file and the log level file with their schemas and validates them in that
 * order. The first failure is logged, shown in an error dialog and rethrown, so once the first
 * file fails the second is not checked.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// ツール起動時にXMLスキーマチェックを行うクラス
    /// </summary>
    public static class SchemaCheck
    {
        private static readonly ILog _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        ///<summary>
        /// 設定チェック(スキーマチェック)
        /// </summary>
        public static void Check()
        {
            List<SettingModel> list = new List<SettingModel>
            {
                new SettingModel(Define.SetWindowName, Define.windowSchemaPath),
                new SettingModel(Define.SetLogLevel, Define.logSchemaPath)
            };
            SettingModels info = new SettingModels(list);

            foreach (var target in info.Models)
            {
                try
                {
                    target.DocValidate();
                }
                catch (Exception ex)
                {
                    _logger.Error(Dialog.GetMessage("T_ERR010", false, target.SettingFileName), ex);
                    Dialog.ShowErrorDialog("T_ERR010", target.SettingFileName);
                    // throw; keeps the original stack trace and leaves it to the caller to decide
                    // whether startup stops.
                    throw;
                }
            }
        }

        /// <summary>
        /// 定義ファイルクラス
        /// </summary>
        public class SettingModel
        {
            /// <summary>
            /// ファイル名
            /// </summary>
            public string SettingFileName { get; }
            /// <summary>
            /// スキーマファイル名
            /// </summary>
            public string SchemaFileName { get; }

            /// <summary>
            /// 定義ファイルクラスのコンストラクタ
            /// </summary>
            /// <param name="settingFileName">ファイル名</param>
            /// <param name="schemaFileName">スキーマファイル名</param>
            public SettingModel(string settingFileName, string schemaFileName)
            {
                SettingFileName = settingFileName;
                SchemaFileName = schemaFileName;
            }

            /// <summary>
            /// 定義ファイルチェック
            /// </summary>
            public void DocValidate()
            {
                // スキーマ
                var set = new XmlSchemaSet();
                // A null target namespace makes the set use the namespace declared in the schema
                // file.
                set.Add(null, Path.Combine(Define.SchemaFolder, SchemaFileName));
                // 設定ファイル
                var document = new XmlDocument();
                // Load throws on a missing or malformed file, which Check reports the same way as
                // a schema violation.
                document.Load(Path.Combine(Define.IniPath, SettingFileName));
                // The schemas must be attached before Validate, which checks the document against
                // document.Schemas.
                document.Schemas.Add(set);
                // With a null handler, the first validation error is thrown as
                // XmlSchemaValidationException instead of being passed to a callback.
                document.Validate(null);
            }
        }

        /// <summary>
        /// 定義ファイルクラスリスト
        /// </summary>
        public class SettingModels
        {
            /// <summary>
            /// 定義ファイルリスト
            /// </summary>
            public List<SettingModel> Models = new List<SettingModel>();

            /// <summary>
            /// 定義ファイルクラスのコンストラクタ
            /// </summary>
            /// <param name="models">定義ファイルリスト</param>
            public SettingModels(List<SettingModel> models)
            {
                // The list reference is stored as given, so later changes to that list show
                // through Models.
                this.Models = models;
            }
        }
    }
}
