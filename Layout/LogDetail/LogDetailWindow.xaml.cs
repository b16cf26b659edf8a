/*
 * Shows the fields of one selected audit log as a list of label/value rows. The constructor builds
 * the rows and appends them to the collection of the window's LogDetailWindowModel, which is bound
 * in XAML. Only ShareFileAuditLog is converted; any other kind of log leaves the list empty. A
 * context-menu copy handler runs the standard Copy command. A close handler closes the window, and
 * a failed copy may also log out of the owning main window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Layout.Audit;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.LogDetail
{
    /// <summary>
    /// LogDetailWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LogDetailWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetAuditLog">選択された単一の監査ログ</param>
        public LogDetailWindow(AuditLog targetAuditLog)
        {
            InitializeComponent();

            this.SetLogDetailWindowModel(targetAuditLog);
        }

        /// <summary>
        /// 監査ログ一覧から呼び出された専用のウィンドウについて、対応するサーバ向けモデルを設定する
        /// </summary>
        /// <param name="targetAuditLog">選択された単一の監査ログ</param>
        private void SetLogDetailWindowModel(AuditLog targetAuditLog)
        {
            // ログ詳細一覧に表示する為のリストを作成開始【オブジェクトの種類でクライアント/サーバを識別】
            List<AuditLogDetail> auditLogDetailList = null;

            // The type test is false for null and for every other AuditLog subclass, so those
            // cases leave the list null and nothing is added.
            if (targetAuditLog is ShareFileAuditLog)
            {
                auditLogDetailList =
                        this.ConvertToAuditLogDetailList((ShareFileAuditLog)targetAuditLog);
            }

            // Both checks are needed: null means no conversion took place, and an empty list would
            // add nothing anyway.
            if (auditLogDetailList != null)
            {
                // 詳細データが存在した場合のみ設定を行う
                if (auditLogDetailList.Count > 0)
                {
                    // The model comes from DataContext, so the XAML must set it to a
                    // LogDetailWindowModel; any other type makes this cast throw.
                    LogDetailWindowModel targetModel = (LogDetailWindowModel)this.DataContext;
                    // Rows are appended to the existing ObservableCollection rather than replacing
                    // it, so the bound list receives change notifications and shows them.
                    CollectionUtility.AddRange(targetModel.TargetAuditLogDetail, auditLogDetailList);
                }
            }
        }

        /// <summary>
        /// ファイルサーバー監査ログからログ詳細一覧を構成するデータに変換する
        /// </summary>
        /// <param name="targetShareFileAuditLog">選択された単一のファイルサーバー監査ログ</param>
        /// <returns>ログ詳細一覧を構成するデータ(変換に失敗した場合はnull)</returns>
        private List<AuditLogDetail> ConvertToAuditLogDetailList(ShareFileAuditLog targetShareFileAuditLog)
        {
            // Stays null for a null argument, which the caller treats as no details.
            List<AuditLogDetail> auditLogDetailList = null;

            if (targetShareFileAuditLog != null)
            {
                auditLogDetailList = new List<AuditLogDetail>();

                // Rows are added in display order; moving an Add call moves that row in the
                // window.
                auditLogDetailList.Add(
                        new AuditLogDetail("レコードID", targetShareFileAuditLog.EventRecordID));
                // The format gives year/month/day, 24-hour time and six fractional-second digits.
                // In a custom format "/" and ":" are replaced by the current culture's date and
                // time separators.
                auditLogDetailList.Add(
                        new AuditLogDetail("操作日時",
                                targetShareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss.ffffff")));
                auditLogDetailList.Add(
                        new AuditLogDetail("ステータス", targetShareFileAuditLog.Level));
                auditLogDetailList.Add(
                        new AuditLogDetail("成功/失敗", targetShareFileAuditLog.Keywords));
                auditLogDetailList.Add(
                        new AuditLogDetail("ユーザードメイン", targetShareFileAuditLog.SubjectDomainName));
                auditLogDetailList.Add(
                        new AuditLogDetail("ユーザーSID", targetShareFileAuditLog.SubjectUserSid));
                auditLogDetailList.Add(
                        new AuditLogDetail("アカウントID", targetShareFileAuditLog.SubjectUserName));
                auditLogDetailList.Add(
                        new AuditLogDetail("グループID", targetShareFileAuditLog.GroupID));
                auditLogDetailList.Add(
                        new AuditLogDetail("ログオンID", targetShareFileAuditLog.SubjectLogonId));
                auditLogDetailList.Add(
                        new AuditLogDetail("オブジェクトの種類", targetShareFileAuditLog.ObjectType));
                auditLogDetailList.Add(
                        new AuditLogDetail("接続元", targetShareFileAuditLog.IpAddress));
                auditLogDetailList.Add(
                        new AuditLogDetail("ソースポート", targetShareFileAuditLog.IpPort));
                auditLogDetailList.Add(
                        new AuditLogDetail("共有名", targetShareFileAuditLog.ShareName));
                auditLogDetailList.Add(
                        new AuditLogDetail("共有パス", targetShareFileAuditLog.ShareLocalPath));
                auditLogDetailList.Add(
                        new AuditLogDetail("相対ターゲット名", targetShareFileAuditLog.RelativeTargetName));
                auditLogDetailList.Add(
                        new AuditLogDetail("アクセス要求", targetShareFileAuditLog.AccessList));
                auditLogDetailList.Add(
                        new AuditLogDetail("アクセス結果", targetShareFileAuditLog.AccessReason));
                // This is the last row, so the list always has eighteen entries when the input is
                // not null.
                auditLogDetailList.Add(
                        new AuditLogDetail("アクセスマスク", targetShareFileAuditLog.AccessMask));
            }

            return auditLogDetailList;
        }

        /// <summary>
        /// [コピー]メニュー　クリック時のイベント 
        /// </summary>
        /// <param name="sender">MenuItem</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void CopyContents(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // A sender that is not a FrameworkElement is ignored without error.
                FrameworkElement element = sender as FrameworkElement;

                if (element != null)
                {
                    // Copy runs with the sender as its target, so the copy is done by whichever
                    // handler on that element's route handles the command.
                    ApplicationCommands.Copy.Execute(null, element);
                }
            }
            catch (Exception exception)
            {
                // This window's own Owner is used here, because the window is opened directly from
                // the main window.
                MainOperationWindow mainWindow = (MainOperationWindow)base.Owner;

                // Uses the main-window variant of the error check; on true, this window closes and
                // then the owner logs out.
                if (ErrorManager.JudgeMainOperationWindowError(
                        true, "選択されたログ詳細 コピー中", exception))
                {
                    this.Close();

                    mainWindow.Logout();
                }
            }
        }
        
        /// <summary>
        /// [閉じる]ボタン　クリック時のイベント
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
