/*
 * Captures client environment details once, in static property initializers that run in
 * declaration order when the class is first used. OS name, release and build numbers, and the .NET
 * Framework release come from HKEY_LOCAL_MACHINE through GetRegistryValue. Bitness comes from
 * Environment, and the version comes from the executing assembly. IsDotNetFrameworkVersionMatched
 * reads the stored framework release and requires it to be at least 461808.
 */
using Microsoft.Win32;
using System;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// 環境情報
    /// </summary>
    public static class EnvironmentInfo
    {
        /// <summary>
        /// クライアントOSバージョン
        /// </summary>
        public static string OsVersion { get; } = Environment.OSVersion.VersionString;
        /// <summary>
        /// クライアントOS製品名
        /// </summary>
        public static string OsProductName { get; } = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
        /// <summary>
        /// クライアントOSリリース番号
        /// </summary>
        public static string OsRelease { get; } = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId");
        /// <summary>
        /// クライアントOSビルド番号
        /// </summary>
        public static string OsBuild { get; } = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuild");
        /// <summary>
        /// クライアントOSビット数
        /// </summary>
        public static string OsBit { get; } = Environment.Is64BitOperatingSystem ? "64 bit" : "32 bit";
        /// <summary>
        /// クライアントOSプロセスビット数
        /// </summary>
        public static string ProcessBit { get; } = Environment.Is64BitProcess ? "64 bit" : "32 bit";
        /// <summary>
        /// クライアントに導入されているフレームワークのバージョン
        /// </summary>
        public static string RegistryFrameworkRelease { get; } = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Release");
        /// <summary>
        /// ツールのバージョン
        /// </summary>
        public static string AssemblyVersion { get; } = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        #region メソッド
        /// <summary>
        /// Windowsレジストリから特定の値を取得する
        /// </summary>
        /// <param name="keyname">キー名</param>
        /// <param name="valuename">値の名前</param>
        /// <returns>特定の値</returns>
        private static string GetRegistryValue(string keyname, string valuename)
        {
            // Passing "" as the default means a value missing under an existing key becomes an
            // empty string. A DWORD value such as Release comes back as an int, and ToString turns
            // it into decimal digits.
            return Registry.GetValue(keyname, valuename, "").ToString();
        }

        /// <summary>
        /// クライアントOSに導入されているフレームワークが、対象バージョンに一致しているか
        /// </summary>
        /// <returns>クライアントOSに導入されているフレームワークが対象バージョン以上の場合はtrue</returns>
        public static bool IsDotNetFrameworkVersionMatched()
        {
            // レジストリに取得できる値がないときは、フレームワークが導入されていないとみなす
            string registryRelease = EnvironmentInfo.RegistryFrameworkRelease;
            // An empty string means the Release value was not found, so no framework is assumed to
            // be installed.
            if(string.IsNullOrEmpty(registryRelease))
            {
                return false;
            }

            // 対象バージョン以上でない場合はFALSE
            if (Convert.ToInt32(registryRelease) < 461808)
            {
                // Example: a release of 461814 is at least 461808 and passes, while 461308 falls
                // below it and returns false here.
                return false;
            }

            // Reached only when the value is present, numeric and at or above the threshold.
            return true;
        }
        #endregion
    }
}
