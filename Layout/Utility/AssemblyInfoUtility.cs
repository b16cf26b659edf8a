/*
 * Reads this code's assembly version and formats it as a three-part string. The viewer method adds
 * a fixed title prefix to the plain version string.
 */
using System;
using System.Reflection;
using System.Windows;


namespace Layout.Utility {
    #region class AssemblyInfoUtility
    /// <summary>
    /// アセンブリのファイルバージョン情報を扱うクラス
    /// </summary>
    public class AssemblyInfoUtility {

        #region パブリックメソッド
        #region public static string GetVersionInfo()　- System Version Info を取得
        /// <summary>
        /// バージョン情報を返す <br />
        /// <para> Ver.4.5.5 </para>
        /// </summary>
        /// <returns></returns>
        public static string GetVersionInfo() {
            string versionInfo = "";

            // GetExecutingAssembly returns the assembly holding this class, so the version is this
            // library's, not necessarily the host program's.
            Assembly assembly = Assembly.GetExecutingAssembly();
            Version ver = assembly.GetName().Version;

            versionInfo = ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString(); ;

            return (versionInfo);
        }
        #endregion
        #region public static string GetViewerVersionInfo()　- ビューワー Version Info を取得
        /// <summary>
        /// バージョン情報を返す <br />
        /// <para> Ver.4.5.5 </para>
        /// </summary>
        /// <returns></returns>
        public static string GetViewerVersionInfo() {
            string versionInfo = "";

            // The title prefix ends with a space, so the result reads as the title followed by,
            // for example, "4.5.5".
            versionInfo = "VVAULT AUDIT Viewer " + GetVersionInfo();

            return (versionInfo);
        }
        #endregion
        #endregion

    }
    #endregion


}
