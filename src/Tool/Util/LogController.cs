/*
 * Sets a log4net logger's level from the level definition file. It falls back to Error when the
 * value is missing or cannot be read or mapped. It also supplies GetLevel and SetLevel extensions
 * that reach the level through the hierarchy Logger behind ILog.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using log4net.Util;
using lanvaRen.Tool.Util;
using System.Security.Cryptography;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// ログレベル制御クラス
    /// </summary>
    public static class LogController
    {
        /// <summary>
        /// ログレベル定義ファイルからログ出力レベルを取得し、ログレベルをセットする
        /// </summary>
        /// <param name="log">ログ</param>
        public static void SetLogLevelFromIniFile(ILog log)
        {
            try
            {
                // ログレベル定義ファイルからログ出力レベルを取得
                string logLevel = XDocument.Load(Path.Combine(Define.IniPath, Define.SetLogLevel))
                    .Descendants("add")
                    .Select(row => row.Attribute("value").Value)
                    .FirstOrDefault();

                // logLevel is the value attribute of the first add element. A missing attribute
                // throws, and the catch below handles it.
                if (string.IsNullOrEmpty(logLevel))
                {
                    log.Error("ログ出力レベルを読み込めないため、Error設定します。");
                    log.SetLevel(Level.Error);
                    return;
                }
                // SettingHelper.GetLevel throws on an unknown or lower-case name, which the catch
                // below turns into the Error level.
                log.SetLevel(SettingHelper.GetLevel(logLevel));
            }
            catch (Exception ex)
            {
                log.Error($"ログ出力レベルを読み込めないため、Error設定します。:{ex}");
                log.SetLevel(Level.Error);
            }
        }

        /// <summary>
        /// log4netのログ出力レベル取得
        /// </summary>
        /// <param name="logger">ログ</param>
        /// <returns>ログ出力レベル</returns>
        public static Level GetLevel(this ILog logger)
        {
            var log = logger.Logger as Logger;
            return log.Level;
        }

        /// <summary>
        /// log4netのログ出力レベルセット
        /// </summary>
        /// <param name="logger">ログ</param>
        /// <param name="level">ログ出力レベル</param>
        public static void SetLevel(this ILog logger, Level level)
        {
            var log = logger.Logger as Logger;
            // Setting Level on this named logger overrides the level it would otherwise inherit
            // from its parents.
            log.Level = level;
        }
    }
}
