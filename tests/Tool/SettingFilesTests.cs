/*
 * Validates the shipped setting files against their schemas and reads the business types, the rule
 * update date and the log level back from them. It also shows that the schemas reject a log level
 * in the wrong case and a business type that lacks its name attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Schema;
using lanvaRen.Tool;
using lanvaRen.Tool.Util;
using log4net;
using log4net.Core;
using Xunit;

namespace lanvaRen.Tests.Tool
{
    public class SettingFilesTests
    {
        public SettingFilesTests()
        {
            // The Tool opens setting\ and Resource\ToolSchema\ relative to its working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void ShippedSettingsPassSchemaCheckAndAreRead()
        {
            // On failure Check shows an error dialog, which under Mono surfaces as a missing PresentationCore.
            SchemaCheck.Check();

            var windowSetting = Path.Combine(Define.IniPath, Define.SetWindowName);
            // The shipped window setting must list exactly these four codes and names, so any
            // change to the shipped file breaks this comparison.
            Assert.Equal(new Dictionary<string, string>
            {
                { "01", "新医薬品" },
                { "02", "ジェネリック医薬品" },
                { "05", "上記以外" },
                { "08", "再生医療等製品（自家培養軟骨等）" },
            }, SettingHelper.GetWindowSetting(windowSetting));
            Assert.Equal("2026/08/01", SettingHelper.GetValidationRuleUpdatedAt(windowSetting));

            var log = LogManager.GetLogger(typeof(SettingFilesTests));
            LogController.SetLogLevelFromIniFile(log);
            // After the ini-file setter runs, the logger must be at Info, which is the level set
            // by the shipped log-level file.
            Assert.Equal(Level.Info, log.GetLevel());
        }

        [Fact]
        public void SchemasRejectWhatTheToolCannotRead()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // SettingHelper.LogLevels is case-sensitive, and GetWindowSetting needs both attributes.
                var logLevel = Path.Combine(dir, Define.SetLogLevel);
                // Lower-case info is the value that the log schema must refuse.
                File.WriteAllText(logLevel, "<configuration><logLevel><add value=\"info\" /></logLevel></configuration>");
                var window = Path.Combine(dir, Define.SetWindowName);
                // The business type has its code but no name attribute.
                File.WriteAllText(window, "<configuration><businessTypes><add 業務種別コード=\"01\" /></businessTypes>"
                    + "<validationRule updatedAt=\"2026/08/01\" /></configuration>");

                // DocValidate must throw XmlSchemaValidationException for each bad file when it is
                // checked against its own schema.
                Assert.Throws<XmlSchemaValidationException>(() => new SchemaCheck.SettingModel(logLevel, Define.logSchemaPath).DocValidate());
                Assert.Throws<XmlSchemaValidationException>(() => new SchemaCheck.SettingModel(window, Define.windowSchemaPath).DocValidate());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
