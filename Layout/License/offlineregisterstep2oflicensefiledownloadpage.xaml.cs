/*
 * Asks the agent server for an offline license request file for the license code on this page and
 * saves it where the user chooses. The click handler reads the code from the bound model and
 * checks it with the base class's VerifyLicenseCord. It then opens a save dialog, requests the
 * data stream from the license client and copies it to disk, then shows a confirmation. Any
 * exception goes to ErrorManager, which decides whether to close this sub window and log out the
 * owning main window.
 */
#region 名前空間のusingディレクティブ

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using Layout.Operation;

using Layout.License ;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;
#endregion

namespace Layout.License
{
    /// <summary>
    /// OfflineRegisterStep2OfLicenseFileDownloadPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterStep2OfLicenseFileDownloadPage : LicenseCordInputPage
    {
        public OfflineRegisterStep2OfLicenseFileDownloadPage()
        {
            InitializeComponent();
        }
        #region イベント処理メソッド

        #region オフラインライセンス登録ページ 用

        /// <summary>
        /// [オフラインライセンス登録ページ][認証申請用ファイル生成ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        void MakeLicenseFile(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                #region 取得

                // The cast needs DataContext to be a LicenseCordInputPageModel; any other type
                // throws InvalidCastException, which the catch below handles.
                var model = (LicenseCordInputPageModel)DataContext;
                var licenseCord = model.LicenseCord;

                #endregion

                #region 事前チェック

                // A failed check returns before any dialog opens or any server call is made;
                // VerifyLicenseCord comes from the base class.
                if (!(VerifyLicenseCord(licenseCord)))
                    return;
                  
                #endregion

                #region ファイル ダウンロード保存先 選択

                var fileDownloadFilePath = FileSystemUtility.GetSaveFilePath("LicenseRequest", ".bin", "すべてのファイル (*.*)|*.*");

                // A null path means the save dialog was cancelled, so nothing is requested from
                // the server and no file is created.
                if (fileDownloadFilePath == null)
                    return;
               
                #endregion

                #region オフラインライセンス登録ページ 認証申請用ファイル生成

                var selectedAgentServerID = GetSelectedAgentServerID();
                var licenseSettingCtrlClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
                // The server ID is passed by ref, so the client call may replace it; the variable
                // is not read after this call.
                var licenseFileStream = licenseSettingCtrlClient.getLicenseFileData(licenseCord, ref selectedAgentServerID);

                #region 認証申請用ファイル生成 保存

                // FileMode.Create overwrites any existing file at the chosen path.
                using (FileStream fileWriteStream = new FileStream(fileDownloadFilePath, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[1024];
                    int readLength;
                    // Read returns 0 at end of stream, which ends the loop. Only readLength bytes
                    // are written from each chunk: a 2500-byte stream gives writes of 1024, 1024
                    // and 452.
                    while ((readLength = licenseFileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileWriteStream.Write(buffer, 0, readLength);
                    }
                }

                #endregion

                #endregion

                #region 認証申請用ファイル ダウンロード完了・ライセンスサーバ別で送信案内 表示

                // This is reached only after the whole stream has been copied and the output file
                // closed.
                ConfirmationMessages.MakeAboutCheckMakedLicenseFile();
                
                #endregion
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // The first argument is true and the label names the step that failed. When
                // ErrorManager returns true, the sub window is closed first and the owner then
                // logs out.
                var isClose = ErrorManager.JudgeSubWindowError(true, "識別ファイル 生成中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }
        #endregion

        #endregion
    }
}
