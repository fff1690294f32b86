namespace lanvaRen.Tool.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lanvaRen.Tool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DBConnection_SQLite {
            get {
                return ResourceManager.GetString("DBConnection_SQLite", resourceCulture);
            }
        }

        internal static string T_ERR001 {
            get {
                return ResourceManager.GetString("T_ERR001", resourceCulture);
            }
        }

        internal static string T_ERR002 {
            get {
                return ResourceManager.GetString("T_ERR002", resourceCulture);
            }
        }

        internal static string T_ERR003 {
            get {
                return ResourceManager.GetString("T_ERR003", resourceCulture);
            }
        }

        internal static string T_ERR004 {
            get {
                return ResourceManager.GetString("T_ERR004", resourceCulture);
            }
        }

        internal static string T_ERR006 {
            get {
                return ResourceManager.GetString("T_ERR006", resourceCulture);
            }
        }
        
        internal static string T_ERR007 {
            get {
                return ResourceManager.GetString("T_ERR007", resourceCulture);
            }
        }
        
        internal static string T_ERR008 {
            get {
                return ResourceManager.GetString("T_ERR008", resourceCulture);
            }
        }
        
        internal static string T_ERR009 {
            get {
                return ResourceManager.GetString("T_ERR009", resourceCulture);
            }
        }
        
        internal static string T_ERR010 {
            get {
                return ResourceManager.GetString("T_ERR010", resourceCulture);
            }
        }
        
        internal static string T_ERR011 {
            get {
                return ResourceManager.GetString("T_ERR011", resourceCulture);
            }
        }
        
        internal static string T_FAT001 {
            get {
                return ResourceManager.GetString("T_FAT001", resourceCulture);
            }
        }
        
        internal static string T_INF001 {
            get {
                return ResourceManager.GetString("T_INF001", resourceCulture);
            }
        }
        
        internal static string T_INF002 {
            get {
                return ResourceManager.GetString("T_INF002", resourceCulture);
            }
        }
        
        internal static string T_INF003 {
            get {
                return ResourceManager.GetString("T_INF003", resourceCulture);
            }
        }
        
        internal static string T_INF004 {
            get {
                return ResourceManager.GetString("T_INF004", resourceCulture);
            }
        }
        
        internal static string T_INF005 {
            get {
                return ResourceManager.GetString("T_INF005", resourceCulture);
            }
        }
        
        internal static string T_INF006 {
            get {
                return ResourceManager.GetString("T_INF006", resourceCulture);
            }
        }
        
        internal static string T_INF007 {
            get {
                return ResourceManager.GetString("T_INF007", resourceCulture);
            }
        }
        
        internal static string T_INF008 {
            get {
                return ResourceManager.GetString("T_INF008", resourceCulture);
            }
        }
        
        internal static string T_INF009 {
            get {
                return ResourceManager.GetString("T_INF009", resourceCulture);
            }
        }
        
        internal static string T_INF010 {
            get {
                return ResourceManager.GetString("T_INF010", resourceCulture);
            }
        }
        
        internal static string T_INF011 {
            get {
                return ResourceManager.GetString("T_INF011", resourceCulture);
            }
        }
        
        internal static string T_INF012 {
            get {
                return ResourceManager.GetString("T_INF012", resourceCulture);
            }
        }
        
        internal static string T_WAR001 {
            get {
                return ResourceManager.GetString("T_WAR001", resourceCulture);
            }
        }
        
        internal static string T_WAR002 {
            get {
                return ResourceManager.GetString("T_WAR002", resourceCulture);
            }
        }
        
        internal static string T_WAR003 {
            get {
                return ResourceManager.GetString("T_WAR003", resourceCulture);
            }
        }
        
        internal static string T_WAR004 {
            get {
                return ResourceManager.GetString("T_WAR004", resourceCulture);
            }
        }
        
        internal static string T_WAR005 {
            get {
                return ResourceManager.GetString("T_WAR005", resourceCulture);
            }
        }
        
        internal static string T_WAR006 {
            get {
                return ResourceManager.GetString("T_WAR006", resourceCulture);
            }
        }
        
        internal static string T_WAR007 {
            get {
                return ResourceManager.GetString("T_WAR007", resourceCulture);
            }
        }
        
        internal static string T_WAR008 {
            get {
                return ResourceManager.GetString("T_WAR008", resourceCulture);
            }
        }
        
        internal static string T_WAR009 {
            get {
                return ResourceManager.GetString("T_WAR009", resourceCulture);
            }
        }
    }
}
