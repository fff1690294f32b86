/*
 * Loads a two-column CSV, whose stream each subclass supplies, into a dictionary that maps item
 * names to XPath strings. XPathList loads it lazily on first access. Any load failure clears the
 * dictionary and surfaces as a ConfigException, so the next access retries the whole load.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;

namespace lanvaRen.Validator.XmlControl.Config
{
    /// <summary>
    /// CSVファイルの読込み解析を提供する基底クラスです。
    /// </summary>
    public abstract class CsvConfigBase
    {
        #region フィールド
        /// <summary>
        /// XPath定義CSV情報を保持した辞書（キー:アイテム名[.n][.pI], バリュー:XPath）
        /// </summary>
        protected Dictionary<string, string> _xPathList;
        #endregion フィールド

        #region プロパティ
        /// <summary>
        /// 設定ファイル情報を保持した辞書
        /// </summary>
        public Dictionary<string, string> XPathList
        {
            get
            {
                // A null dictionary means either not loaded yet or the last load failed, and both
                // cases trigger a fresh load.
                if (_xPathList == null)
                {
                    loadConfig();
                }
                return _xPathList;
            }
        }
        #endregion

        /// <summary>
        /// アイテム情報を読み込みます。
        /// </summary>
        protected void loadConfig()
        {
            try
            {
                // The dictionary is replaced before reading, so a reload drops every entry from an
                // earlier load.
                _xPathList = new Dictionary<string, string>();
                using (var FILE = getConfigStream())
                {
                    using (var configReader = new StreamReader(FILE))
                    {
                        var line = string.Empty;
                        // lineNo counts every physical line, including skipped blank and comment
                        // lines, so the number in an error message matches the line in the file.
                        var lineNo = 0;
                        while ((line = configReader.ReadLine()) != null)
                        {
                            lineNo++;
                            // 空行#コメント行は除く
                            if (string.IsNullOrEmpty(line) || line.StartsWith("#"))
                            {
                                continue;
                            }

                            // Only the first comma splits the line, and neither side is trimmed:
                            // "a,b,c" gives key "a" and value "b,c".
                            var commaIndex = line.IndexOf(',');
                            if (commaIndex < 0 || line.Length < commaIndex + 1)
                            {
                                throw new ConfigException(string.Format("invalid csv setting. line:{0}", lineNo));
                            }
                            var itemName = line.Substring(0, commaIndex);
                            var xPath = line.Substring(commaIndex + 1);
                            // A repeated item name makes Add throw, and the general catch below
                            // turns that into a ConfigException carrying the same message.
                            _xPathList.Add(itemName, xPath);
                        }
                    }
                }
            }
            catch (ConfigException)
            {
                // Resetting to null stops a half-filled dictionary from being used and lets the
                // next access reload.
                _xPathList = null;
                throw;
            }
            catch (Exception ex)
            {
                _xPathList = null;
                // Other failures, such as a missing file when the stream is opened, are wrapped
                // with only their message; the original exception is not attached as the inner
                // exception.
                throw new ConfigException(ex.Message);
            }
        }

        /// <summary>
        /// CSV定義ファイルストリームを取得します。
        /// </summary>
        /// <returns>CSV定義ファイルストリーム</returns>
        protected abstract Stream getConfigStream();
    }

    /// <summary>
    /// 設定ファイル情報取得例外クラスです。
    /// </summary>
    public class ConfigException : ApplicationException
    {
        /// <summary>
        /// 指定したメッセージで、ConfigExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラー情報</param>
        public ConfigException(string message) : base(message) { }
        /// <summary>
        /// 指定したメッセージに指定した内部例外を設定し、ConfigException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラー情報</param>
        /// <param name="innerException">内部例外</param>
        public ConfigException(string message, Exception innerException) : base(message, innerException) { }
    }
}
