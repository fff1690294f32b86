/*
 * Starts the application as a single instance: a named mutex held by the App object refuses a
 * second launch, logging is set up from an ini file and an embedded log4net.config, a schema
 * folder check runs, and environment details are logged. The main window is built, then shown only
 * if nothing has asked the app to close and the .NET Framework version matches. A shared IsClosing
 * flag in the application's property bag lets other windows request shutdown, and the mutex is
 * released on exit.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using lanvaRen.Tool.Util;

namespace lanvaRen.Tool
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reports true when there is no current Application; otherwise it stays false until some
        /// code stores true under the "IsClosing" key, so an absent key reads as not closing.
        /// </summary>
        public static bool IsClosing
        {
            get
            {
                if (Current == null)
                {
                    return true;
                }
                return Current.Properties.Contains("IsClosing") && (bool)Current.Properties["IsClosing"];
            }
            set
            {
                Current.Properties["IsClosing"] = value;
            }
        }

        public App()
        {
            // Tags later log lines from this logical thread context with the startup function
            // name.
            log4net.LogicalThreadContext.Properties["Function"] = "起動処理";

            //多重起動チェック
            if (!mutex.WaitOne(0, false))
            {
                MessageBox.Show("eCTDv4Tool は既に起動しています。", Define.MessageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                // The mutex field is initialised before this body runs, and WaitOne with a zero
                // timeout fails at once when another process owns the name. Nulling the field
                // afterwards stops Application_Exit from releasing a mutex this instance never
                // acquired.
                mutex.Close();
                mutex = null;
                Shutdown();
                return;
            }

            //ログレベル設定
            LogController.SetLogLevelFromIniFile(logger);
            //log4netの設定を読込
            ConfigureLog4net();

            // Any exception from the schema check ends startup, and the exception is not logged
            // here.
            try
            {
                //検閲フォルダ存在チェック
                SchemaCheck.Check();
            }
            catch (Exception)
            {
                Shutdown();
                return;
            }

            //コンソール出力の設定
            var defaultLevel = LogController.GetLevel(logger);
            // The level is raised to Info only while the environment properties are written, so
            // they appear whatever level the ini file chose; the previous level is then restored.
            LogController.SetLevel(logger, log4net.Core.Level.Info);
            //環境情報を出力します。
            foreach (var p in typeof(EnvironmentInfo).GetProperties())
            {
                logger.Info(string.Format("{0} : {1}", p.Name, p.GetValue(null)));
            }
            LogController.SetLevel(logger, defaultLevel);

            var win = new MainWindow();
            // The window is built before these checks but shown only at the end, so a closing
            // request raised by then, or a framework mismatch, ends the app without the window
            // ever appearing.
            if (IsClosing)
            {
                Shutdown();
                return;
            }
            if (!Util.EnvironmentInfo.IsDotNetFrameworkVersionMatched())
            {
                logger.Error(Dialog.GetMessage("T_ERR011"));
                Dialog.ShowErrorDialog("T_ERR011");
                IsClosing = true;
                Shutdown();
                return;
            }
            win.Show();
        }

        // アプリケーション終了時の処理
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        // ミューテックス作成
        private Mutex mutex = new Mutex(false, "eCTDv4Tool");

        /// <summary>
        /// log4net設定ファイルを読み込む
        /// </summary>
        private void ConfigureLog4net()
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Takes the first embedded resource whose name ends in log4net.config; when there is
            // none, no XML configuration is applied.
            var resourceName = asm.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith("log4net.config"));
            if (resourceName != null)
            {
                using (var s = asm.GetManifestResourceStream(resourceName))
                {
                    log4net.Config.XmlConfigurator.Configure(s);
                }
            }
        }
    }
}
