/*
 * Shows the details of one access-monitoring detection in a window: the constructor passes the
 * matched rules and the triggering audit log into the window's model, which the bindings then
 * display. The rules are copied into the model's rule collection, and a share-file audit log is
 * turned into a fixed list of label/value rows by ConvertToAuditLogDetailList. The model's
 * IsLogExist flag records whether that log carries real data. A context-menu copy handler sends
 * the WPF Copy command to the clicked element and, on failure, lets ErrorManager decide whether
 * the owner window must log out.
 */
namespace Layout.AccessMonitoring
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using Layout.AgentClient;
    using Layout.Audit;
    using Layout.Operation;
    using Layout.Utility;
    using Layout.Utility.Message;

    /// <summary>
    /// 検知履歴詳細ウィンドウ
    /// </summary>
    public partial class DetectionHistoryDetailWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ruleList">検知されたルール情報リスト</param>
        /// <param name="targetAuditLog">検知ログ</param>
        public DetectionHistoryDetailWindow(List<AccessMonitoringRuleLog> ruleList, AuditLog targetAuditLog)
        {
            // Must run before SetDetectionHistoryDetailWindowModel, which casts this.DataContext
            // to DetectionHistoryDetailWindowModel; if DataContext were still null the cast would
            // give null and the first property assignment would throw NullReferenceException.
            this.InitializeComponent();

            this.SetDetectionHistoryDetailWindowModel(ruleList, targetAuditLog);
        }

        /// <summary>
        /// ShareFileAuditLog型を、AuditLogDetail型のリストに変換
        /// </summary>
        /// <param name="targetShareFileAuditLog">変換元のShareFileAuditLog</param>
        /// <returns>変換後のリスト</returns>
        private List<AuditLogDetail> ConvertToAuditLogDetailList(ShareFileAuditLog targetShareFileAuditLog)
        {
            // Stays null when the input is null, and the caller treats null as "add no detail
            // rows".
            List<AuditLogDetail> retList = null;

            if (targetShareFileAuditLog != null)
            {
                retList = new List<AuditLogDetail>();

                // A null SubjectUserSid marks a log without real event data; both branches then
                // emit the same 18 labels in the same order, so the displayed grid keeps its shape
                // either way.
                if (targetShareFileAuditLog.SubjectUserSid != null)
                {
                    retList.Add(new AuditLogDetail("レコードID", targetShareFileAuditLog.EventRecordID));
                    // The format gives six fractional-second digits, so two events within the same
                    // second can still be told apart.
                    retList.Add(new AuditLogDetail("操作日時", targetShareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss.ffffff")));
                    retList.Add(new AuditLogDetail("ステータス", targetShareFileAuditLog.Level));
                    retList.Add(new AuditLogDetail("成功/失敗", targetShareFileAuditLog.Keywords));
                    retList.Add(new AuditLogDetail("ユーザードメイン", targetShareFileAuditLog.SubjectDomainName));
                    retList.Add(new AuditLogDetail("ユーザーSID", targetShareFileAuditLog.SubjectUserSid));
                    retList.Add(new AuditLogDetail("アカウントID", targetShareFileAuditLog.SubjectUserName));
                    retList.Add(new AuditLogDetail("ログオンID", targetShareFileAuditLog.SubjectLogonId));
                    retList.Add(new AuditLogDetail("グループID", targetShareFileAuditLog.GroupID));
                    retList.Add(new AuditLogDetail("オブジェクトの種類", targetShareFileAuditLog.ObjectType));
                    retList.Add(new AuditLogDetail("接続元", targetShareFileAuditLog.IpAddress));
                    retList.Add(new AuditLogDetail("ソースポート", targetShareFileAuditLog.IpPort));
                    retList.Add(new AuditLogDetail("共有名", targetShareFileAuditLog.ShareName));
                    retList.Add(new AuditLogDetail("共有パス", targetShareFileAuditLog.ShareLocalPath));
                    retList.Add(new AuditLogDetail("相対ターゲット名", targetShareFileAuditLog.RelativeTargetName));
                    retList.Add(new AuditLogDetail("アクセス要求", targetShareFileAuditLog.AccessList));
                    retList.Add(new AuditLogDetail("アクセス結果", targetShareFileAuditLog.AccessReason));
                    retList.Add(new AuditLogDetail("アクセスマスク", targetShareFileAuditLog.AccessMask));
                }
                else
                {
                    retList.Add(new AuditLogDetail("レコードID", "N/A"));
                    // The operation time is the only real value kept for a log that has no SID;
                    // every other row shows "N/A".
                    retList.Add(new AuditLogDetail("操作日時", targetShareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss.ffffff")));
                    retList.Add(new AuditLogDetail("ステータス", "N/A"));
                    retList.Add(new AuditLogDetail("成功/失敗", "N/A"));
                    retList.Add(new AuditLogDetail("ユーザードメイン", "N/A"));
                    retList.Add(new AuditLogDetail("ユーザーSID", "N/A"));
                    retList.Add(new AuditLogDetail("アカウントID", "N/A"));
                    retList.Add(new AuditLogDetail("ログオンID", "N/A"));
                    retList.Add(new AuditLogDetail("グループID", "N/A"));
                    retList.Add(new AuditLogDetail("オブジェクトの種類", "N/A"));
                    retList.Add(new AuditLogDetail("接続元", "N/A"));
                    retList.Add(new AuditLogDetail("ソースポート", "N/A"));
                    retList.Add(new AuditLogDetail("共有名", "N/A"));
                    retList.Add(new AuditLogDetail("共有パス", "N/A"));
                    retList.Add(new AuditLogDetail("相対ターゲット名", "N/A"));
                    retList.Add(new AuditLogDetail("アクセス要求", "N/A"));
                    retList.Add(new AuditLogDetail("アクセス結果", "N/A"));
                    retList.Add(new AuditLogDetail("アクセスマスク", "N/A"));
                }

            }

            return retList;
        }

        /// <summary>
        /// 履歴詳細ウィンドウData部のNull判定を行う
        /// </summary>
        /// <param name="ruleList">検知されたルール情報リスト</param>
        /// <param name="targetAuditLog">検知ログ</param>
        private void SetDetectionHistoryDetailWindowModel(
            List<AccessMonitoringRuleLog> ruleList,
            AuditLog targetAuditLog)
        {
            // The model is taken from the DataContext rather than created here, so the XAML
            // bindings and this method work on the same instance.
            DetectionHistoryDetailWindowModel dataContext = (DetectionHistoryDetailWindowModel)this.DataContext;

            ShareFileAuditLog targetShareFileAuditLog = targetAuditLog as ShareFileAuditLog;

            // Uses the same test as ConvertToAuditLogDetailList's SubjectUserSid branch, so
            // IsLogExist is true exactly when the rows hold real values; for example, a non-share
            // log or a null log sets it to false.
            if (targetShareFileAuditLog != null && targetShareFileAuditLog.SubjectUserSid != null)
            {
                dataContext.IsLogExist = true;
            }
            else
            {
                dataContext.IsLogExist = false;
            }

            // リストに情報をセット
            CollectionUtility.AddRange(dataContext.RuleList, ruleList);

            List<AuditLogDetail> auditLogDetailList = null;
            // Any other AuditLog subtype produces no detail rows, which leaves
            // TargetAuditLogDetail empty.
            if (targetAuditLog is ShareFileAuditLog)
            {
                auditLogDetailList = this.ConvertToAuditLogDetailList((ShareFileAuditLog)targetAuditLog);
            }

            if (auditLogDetailList != null)
            {
                if (auditLogDetailList.Count > 0)
                {
                    // Rows are handed to CollectionUtility.AddRange against the existing
                    // ObservableCollection instead of being assigned through the property setter.
                    CollectionUtility.AddRange(dataContext.TargetAuditLogDetail, auditLogDetailList);
                }
            }
        }

        /// <summary>
        /// 右クリックメニュー「コピー」選択時の動作。
        /// 表示内容(テキスト)をコピー
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="routedEvent">イベント自体を参照</param>
        private void CopyContents(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement clickedItem = sender as FrameworkElement;
                if (clickedItem != null)
                {
                    // Passing the clicked element as the command target routes Copy to that
                    // element, so it copies whatever that element has selected.
                    ApplicationCommands.Copy.Execute(null, clickedItem);
                }
            }
            catch (System.Exception ex)
            {
                // The owner is captured before Close so that Logout can still be reached after
                // this window closes.
                MainOperationWindow moWin = (MainOperationWindow)this.Owner;

                // JudgeMainOperationWindowErrorでException種別により処理を分け、
                // ログアウトが必要かを判定する。
                if (ErrorManager.JudgeMainOperationWindowError(true, "選択されたログ詳細 コピー中", ex))
                {
                    // The detail window is closed first, and only then is Logout called on the
                    // main operation window.
                    this.Close();
                    moWin.Logout();
                }
            }
        }

        /// <summary>
        /// 「閉じる」ボタン押下時の動作。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">プロパティ</param>
        private void ClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
