/*
 * Static helpers that show the Win32 save or open file dialog, preset with a name, default
 * extension and filter, and return the chosen path or null when the user does not confirm. Both
 * methods map the nullable dialog result to a MessageBoxResult before deciding.
 */
using System.Windows;
using Microsoft.Win32;

namespace Layout.Utility
{
    /// <summary>
    /// ファイルの選択ユーティリティクラス
    /// </summary>
    public class FileSystemUtility
    {
        /// <summary>
        /// 保存するファイルのパスを取得
        /// </summary>
        /// <param name="fileName">ファイルの名前</param>
        /// <param name="extension">拡張子</param>
        /// <param name="extensionFilter">識別する拡張子フィルター</param>
        /// <returns>保存するファイルのパス保存ファイルされない場合はnullを返す</returns>
        public static string GetSaveFilePath(string fileName, string extension, string extensionFilter)
        {
            //返却用パス
            string resultPath = null;

            //保存選択の生成
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.FileName = fileName;
            dialog.DefaultExt = extension;
            // The filter must use description|pattern pairs; an invalid string makes the setter
            // throw ArgumentException.
            dialog.Filter = extensionFilter;
            // With AddExtension, a name typed without an extension gets DefaultExt appended.
            dialog.AddExtension = true;
            // CreatePrompt asks before a file that does not yet exist is created; OverwritePrompt
            // asks before an existing one is replaced.
            dialog.CreatePrompt = true;
            dialog.OverwritePrompt = true;

            //選択結果
            MessageBoxResult result = MessageBoxResult.Cancel;
            // Blocks until the dialog closes; a null result is handled like Cancel.
            bool? dialogResult = dialog.ShowDialog();

            //Nullチェック
            if (dialogResult != null)
            {
                result = (bool)dialogResult ? MessageBoxResult.OK : MessageBoxResult.Cancel;
            }

            if (result == MessageBoxResult.OK)
            {
                //返却値代入
                resultPath = dialog.FileName;
            }

            //返却
            return resultPath;
        }


        /// <summary>
        /// 読み込むファイルのパスを取得
        /// </summary>
        /// <param name="fileName">ファイルの名前</param>
        /// <param name="extension">拡張子</param>
        /// <param name="extensionFilter">識別する拡張子フィルター</param>
        /// <returns>読み込むファイルのパス、選択ファイルされない場合はnullを返す</returns>
        public static string GetOpenFilePath(string fileName, string extension, string extensionFilter)
        {
            //返却用パス
            string resultPath = null;

            //ファイル選択設定の生成
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.FileName = fileName;
            dialog.DefaultExt = extension;
            dialog.Filter = extensionFilter;
            // Same presets as the save dialog except the create and overwrite prompts, which only
            // SaveFileDialog has.
            dialog.AddExtension = true;

            //選択結果
            MessageBoxResult result = MessageBoxResult.Cancel;
            bool? dialogResult = dialog.ShowDialog();

            //Nullチェック
            if (dialogResult != null)
            {
                result = (bool)dialogResult ? MessageBoxResult.OK : MessageBoxResult.Cancel;
            }

            // A false or null result returns null, not an empty string.
            if (result == MessageBoxResult.OK)
            {
                //返却値代入
                resultPath = dialog.FileName;
            }

            //返却
            return resultPath;
        }
    }
}
