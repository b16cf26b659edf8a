/*
 * Loads and saves the viewer settings kept in a per-user file under the roaming application-data
 * folder, and leaves all reading and writing of the file to the SettingManager singleton. When the
 * per-user file is missing, LoadViewerSettingFile logs an error and, if the machine-wide copy
 * under the common application-data folder exists, seeds a new setting from it. It then writes the
 * result with SaveViewerSettingFile so that later loads find the per-user file.
 * GetViewerSettingFile reads no file and returns only what SettingManager already holds.
 */
using System;
using Layout.Setting;
using System.IO;
using Common;
using Layout.Utility.Message;
using log4net;
using System.Reflection;

namespace Layout.Utility.Setting
{
    public class ViewerSettingManager
    {
        static ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //路器(ベース設定ファイル)
        private static readonly string APPLICATION_DATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static readonly string BASE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        private static readonly string COMPANY_NAME = @"BRAVOLIA";
        private static readonly string PRODUCT_NAME = @"VVAULT AUDIT";
        private static readonly string VIEWER_SETTING_FILE_NAME = "VVAULTAUDITViewer.config";

        //エディタの設定ファイルのフォルダパス＋エディタの設定ファイルの名前
        private static readonly string VIEWER_SETTING_FOLDER_PATH =
           Path.Combine(Path.Combine(APPLICATION_DATA_PATH, COMPANY_NAME), PRODUCT_NAME);
        private static readonly string VIEWER_SETTING_FILE_PATH =
           Path.Combine(VIEWER_SETTING_FOLDER_PATH, VIEWER_SETTING_FILE_NAME);

        //路器(ベース設定ファイルのオリジナル)
        private static readonly string VIEWER_SETTING_ORIGINAL_FILE_ID = "ViewerSettingOriginal";
        /// <summary>
        /// Same folder layout and file name as the per-user file, but rooted in the common
        /// application-data folder shared by all users and only ever read from.
        /// </summary>
        private static readonly string VIEWER_SETTING_ORIGINAL_FOLDER_PATH =
           Path.Combine(Path.Combine(BASE_PATH, COMPANY_NAME), PRODUCT_NAME);
        private static readonly string VIEWER_SETTING_ORIGINAL_FILE_PATH =
           Path.Combine(VIEWER_SETTING_ORIGINAL_FOLDER_PATH, VIEWER_SETTING_FILE_NAME);


        /// <summary>
        /// ファイルよりViewer設定を取得する
        /// ※格納ファイルが見つからない場合は、オリジナルファイルからロードされる
        /// </summary>
        /// <returns></returns>
        public static ViewerSetting LoadViewerSettingFile()
        {
            // When neither file exists this instance is returned with default values, and the save
            // below writes those defaults as the new per-user file.
            ViewerSetting viewerSetting = new ViewerSetting();

            FileInfo fileInfo = new FileInfo(VIEWER_SETTING_FILE_PATH);
            if (!fileInfo.Exists)
            {
                VauditUIException exception = ErrorManager.MakeAboutSettingFileNotFound("設定ファイル取得中", fileInfo.FullName);    //格納ファイル
                Logger.Error(ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message), exception);

                FileInfo fileInfoOriginal = new FileInfo(VIEWER_SETTING_ORIGINAL_FILE_PATH);
                if (fileInfoOriginal.Exists)
                {
                    SettingManager settingManager = SettingManager.getInstance();
                    // The original file is loaded under its own ID, unlike the per-user file, and
                    // only AccessPoint is copied from it; every other value keeps its default.
                    ViewerSetting viewerSettingOriginal = settingManager.loadSettingFile<ViewerSetting>(VIEWER_SETTING_ORIGINAL_FILE_ID, VIEWER_SETTING_ORIGINAL_FILE_PATH);
                    viewerSetting.AccessPoint = viewerSettingOriginal.AccessPoint;
                }
                else
                {
                    VauditUIException exceptionOriginal = ErrorManager.MakeAboutSettingOriginalFileNotFound("設定ファイル取得中", fileInfoOriginal.FullName);    //オリジナルファイル
                    Logger.Error(ErrorMessages.GetErrorMessage("\n" + exceptionOriginal.ErrorCode, exceptionOriginal.OccurrenceLocation + exceptionOriginal.Message), exceptionOriginal);
                }

                // Runs whether or not the original was found, so the next load takes the else
                // branch.
                SaveViewerSettingFile(viewerSetting);
                
            }
            else
            {
                SettingManager settingManager = SettingManager.getInstance();
                // The per-user file exists and SettingManager reads it directly; nothing here
                // catches an exception from that read, so it reaches the caller.
                viewerSetting = settingManager.loadSettingFile<ViewerSetting>(VIEWER_SETTING_FILE_PATH);
            }

            return viewerSetting;
        }

        /// <summary>
        /// SettingManagerに読み込まれている現在のViewer設定を取得する
        /// </summary>
        /// <returns></returns>
        public static ViewerSetting GetViewerSettingFile()
        {
            // This new instance is discarded, and no file is read in this method.
            ViewerSetting viewerSetting = new ViewerSetting();

            SettingManager settingManager = SettingManager.getInstance();
            viewerSetting = settingManager.getSetting<ViewerSetting>();
            return viewerSetting;
        }

        /// <summary>
        /// Viewer設定をファイルに保存する
        /// </summary>
        /// <param name="viewerSetting"></param>
        public static void SaveViewerSettingFile(ViewerSetting viewerSetting)
        {
            // Creating the folder first keeps a first-run save from failing on a missing
            // directory, and the warning records that the folder had to be made.
            if (!Directory.Exists(VIEWER_SETTING_FOLDER_PATH))
            {
                Directory.CreateDirectory(VIEWER_SETTING_FOLDER_PATH);
                Logger.Warn(CautionMessages.MakeAboutViewerSettingFolderNotExist(VIEWER_SETTING_FOLDER_PATH));
            }

            try
            {
                SettingManager settingManager = SettingManager.getInstance();
                // Saved with a null ID, matching how the per-user file is loaded without one.
                settingManager.saveSettingFile<ViewerSetting>(null, VIEWER_SETTING_FILE_PATH, viewerSetting);
            }
            catch (Exception e)
            {
                // Write failures are logged and passed to ErrorMessages but not rethrown, so
                // callers cannot tell that the save failed.
                VauditUIException exception = ErrorManager.MakeAboutSettingFileWriteFailureError("設定ファイル書き込み中", e);   
                Logger.Error(ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message), exception);
                ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
            }
        }
    }
}
