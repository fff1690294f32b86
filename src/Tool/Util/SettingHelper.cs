/*
 * Reads tool settings from XML and Shift_JIS CSV files and maps log level names to log4net levels.
 * GetWindowSetting and CsvToDictionary both build a dictionary from business-type code to name,
 * one from add elements and the other from CSV columns. GetValidationRuleUpdatedAt reads one
 * attribute, ReadLogLevel returns the last CSV row, and GetLevel looks a name up in LogLevels.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using lanvaRen.Tool.Models;
using log4net.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// 選択した業務種別設定値を取得するクラス
    /// </summary>
    public class SettingHelper
    {
        /// <summary>
        /// ログレベルとLevel型へのハッシュテーブル
        /// </summary>
        public static readonly Dictionary<string, Level> LogLevels = new Dictionary<string, Level>() {
            { LogLevel.All,   Level.All },
            { LogLevel.Debug, Level.Debug },
            { LogLevel.Info,  Level.Info },
            { LogLevel.Warn,  Level.Warn },
            { LogLevel.Error, Level.Error },
            { LogLevel.Fatal, Level.Fatal },
        };

        /// <summary>
        /// ログレベルの文字列定数
        /// </summary>
        public static class LogLevel
        {
            /// <summary>
            /// These upper-case strings are the only keys of LogLevels, and the lookup is
            /// case-sensitive.
            /// </summary>
            public static readonly string All = "ALL";
            public static readonly string Debug = "DEBUG";
            public static readonly string Info = "INFO";
            public static readonly string Warn = "WARN";
            public static readonly string Error = "ERROR";
            public static readonly string Fatal = "FATAL";
        }

        /// <summary>
        /// ツール画面定義リストを取得
        /// </summary>
        /// <param name="path">対象パス</param>
        public static Dictionary<string, string> GetWindowSetting(string path)
        {
            // Each add element must carry both attributes, or the attribute access throws; a
            // repeated code makes ToDictionary throw ArgumentException.
            return XDocument.Load(path)
            .Descendants("add")
            .Select(row => new KeyValuePair<string, string>(row.Attribute("業務種別コード").Value, row.Attribute("業務種別名").Value))
            .ToDictionary(row => row.Key, row => row.Value);
        }

        /// <summary>
        /// バリデーションルール最終更新日時を取得
        /// </summary>
        /// <param name="path">対象パス</param>
        public static string GetValidationRuleUpdatedAt(string path)
        {
            // First throws InvalidOperationException when no validationRule element exists; the
            // value is returned as the raw string.
            return XDocument.Load(path)
            .Descendants("validationRule")
            .First()
            .Attribute("updatedAt").Value;
        }

        /// <summary>
        /// CSVファイルをDictionaryにして返す
        /// </summary>
        /// <param name="csvFileFullPath">対象パス</param>
        /// <returns>業務種別コードをkey、業務種別名をvalueとしたDictionary</returns>
        public static Dictionary<string, string> CsvToDictionary(string csvFileFullPath)
        {
            var result = new Dictionary<string, string>();
            using (var reader = new StreamReader(csvFileFullPath, System.Text.Encoding.GetEncoding("SHIFT_JIS")))
            using (var csv = new CsvReader(reader, CultureInfo.InvariantCulture))
            {
                // レコードを読み込む
                csv.Read();

                // ヘッダーの読み込み
                csv.ReadHeader();
                // The Read and ReadHeader calls above consume the first row as the header. This
                // loop sees only data rows, and GetField can find columns by name.
                while (csv.Read())
                {
                    var record = new ToolWindowIniEntity
                    {
                        Field1 = csv.GetField("業務種別コード"),
                        Field2 = csv.GetField("業務種別名"),
                    };

                    // Add throws ArgumentException on a repeated code, so the codes in the file
                    // must be unique.
                    result.Add(record.Field1, record.Field2);
                }
                return result;
            }
        }

        /// <summary>
        /// ログレベル定義ファイルを読み込み、出力
        /// </summary>
        /// <param name="csvFileFullPath">対象パス</param>
        public static ToolLogIniEntity ReadLogLevel(string csvFileFullPath)
        {
            var result = new ToolLogIniEntity();
            using (var reader = new StreamReader(csvFileFullPath, System.Text.Encoding.GetEncoding("SHIFT_JIS")))
            using (var csv = new CsvReader(reader, CultureInfo.InvariantCulture))
            {
                // レコードを読み込む
                csv.Read();

                // ヘッダーの読み込み
                csv.ReadHeader();
                while (csv.Read())
                {
                    var record = new ToolLogIniEntity
                    {
                        LogLevel = csv.GetField("LogLevel")
                    };

                    // Each row overwrites the last, so rows DEBUG then ERROR yield ERROR. A file
                    // with no data rows yields an entity whose LogLevel is null.
                    result = record;
                }
                return result;
            }
        }

        public static Level GetLevel(string level)
        {
            // The lookup is exact. INFO maps to Level.Info, while info throws KeyNotFoundException
            // and a null name throws ArgumentNullException.
            return LogLevels[level];
        }
    }
}
