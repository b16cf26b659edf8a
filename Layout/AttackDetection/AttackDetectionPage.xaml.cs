/*
 * Code-behind for the attack-detection page. It fills two paged lists from the agent service
 * selected in the main operation window: detections still occurring and the detection history.
 * Both the synchronous and the asynchronous content refresh end in SetOccurring and SetLog, which
 * give each Pagination in the model a fetch delegate for the selected server and then load its
 * first page. Button handlers pick one list by the model's TabSelectedIndex and call
 * AttackDetectionCtrlClient to export CSV, clear history, show details or change IP blocks. Most
 * handlers send exceptions to ErrorManager and log out when it judges the error fatal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Reflection;
using log4net;
using Layout.Operation;
using System.IO;
using System.Windows;
using System.Threading;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;

namespace Layout.AttackDetection
{
    /// <summary>
    /// AttackDetectionPage.xaml の相互作用ロジック
    /// </summary>
    public partial class AttackDetectionPage : ContentsUpdatePage
    {
        private static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Typed view of DataContext. A DataContext of another type makes the cast throw, and a
        /// null one yields null, so every use below relies on the model being set.
        /// </summary>
        private AttackDetectionPageModel Model
        {
            get
            {
                return (AttackDetectionPageModel)DataContext;
            }
        }

        /// <summary>
        /// 攻撃検知 ページのコンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow"></param>
        public AttackDetectionPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンテンツの更新 攻撃検知版
        /// </summary>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // The base refresh runs first, then both paged lists are rebuilt for the same selected
            // server.
            base.UpdateContents(selectedAgentServerInfo);
            UpdateWithAttackDetectionContents(selectedAgentServerInfo);
        }

        /// <summary>
        /// コンテンツの非同期更新 攻撃検知版
        /// </summary>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);
            // This only queues the reload on the dispatcher, so the method returns before the
            // lists are actually refreshed.
            UpdateWithAttackDetectionContentsAsync(selectedAgentServerInfo, cancellationToken);
        }

        private void SetOccurring()
        {
            // The ID is read once and captured by the fetch delegate, so later MoveNext and
            // MovePrev calls keep querying this server until SetOccurring runs again.
            string serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            // Initialize gets three things: a fetch delegate that maps (page, limit) to the rows
            // plus the server's total count, an empty second callback, and an error callback that
            // may log out.
            Model.Occurring.Initialize((int page, int limit) =>
            {
                AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();

                try
                {
                    AttackDetectionList result = cli.getAttackDetectionOccurring(serverID, page, limit);

                    return Tuple.Create(result.list, result.total_count);
                }
                catch(Exception)
                {
                    // Any fetch failure is passed on, so the pagination reports it through the
                    // error callback.
                    throw;
                }
            },
            () =>
            {
            },
            e =>
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "選択されているエージェントサービス 情報の選択中のタブ 更新中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            });

            // Loads the first page through the delegate just registered, so every content refresh
            // resets the list to its start.
            Model.Occurring.MoveFirst();
        }

        private void SetLog()
        {
            // Same pattern as SetOccurring, but against the history endpoint; the server ID is
            // again fixed at setup time.
            string serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            Model.Log.Initialize((int page, int limit) =>
            {
                AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();

                try
                {
                    AttackDetectionList result = cli.getAttackDetectionLog(serverID, page, limit);

                    return Tuple.Create(result.list, result.total_count);
                }
                catch(Exception)
                {
                    // As in SetOccurring, a failure is passed on to the error callback.
                    throw;
                }
            },
            () =>
            {
            },
            e =>
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "選択されているエージェントサービス 情報の選択中のタブ 更新中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            });

            Model.Log.MoveFirst();
        }

        private void UpdateWithAttackDetectionContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // Occurring is rebuilt before Log. An exception while setting up either one propagates
            // to the caller, and the async path catches it in its queued action.
            SetOccurring();
            SetLog();
        }

        private void UpdateWithAttackDetectionContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // Cancellation is checked only here, before queuing; once BeginInvoke has posted the
            // work, the token is not consulted again.
            if (cancellationToken.IsCancellationRequested) cancellationToken.ThrowIfCancellationRequested();

            // BeginInvoke posts the reload to the page's dispatcher without waiting. Exceptions
            // thrown there cannot reach this method's caller, so they are judged inside the queued
            // action.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
            {
                try
                {
                    UpdateWithAttackDetectionContents(selectedAgentServerInfo);
                }
                catch (Exception e)
                {
                    // エラーの判定
                    if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 内容 更新 非同期中", e))
                    {
                        // エラーが致命的だったらログアウトします。
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }

        /// <summary>
        /// 次の検知日時データ呼び出し
        /// </summary>
        private void MoveNextPage(object sender, RoutedEventArgs e)
        {
            // Tab 0 is the occurring list; any other index pages the history list.
            if (Model.TabSelectedIndex == 0) Model.Occurring.MoveNext();
            else Model.Log.MoveNext();
        }

        /// <summary>
        /// 前の検知日時データ呼び出し
        /// </summary>
        private void MovePrevPage(object sender, RoutedEventArgs e)
        {
            // Same tab rule as MoveNextPage: 0 pages back through occurring, anything else through
            // history.
            if (Model.TabSelectedIndex == 0) Model.Occurring.MovePrev();
            else Model.Log.MovePrev();
        }

        /// <summary>
        /// 検知履歴消去
        /// </summary>
        private void ClearLog()
        {
            //通信処理
            AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
            // Clears the history of the currently selected server only; the button handler below
            // refreshes the view afterwards.
            cli.clearAttackDetectionLog(TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID);
        }

        /// <summary>
        /// 履歴消去ボタンクリック
        /// </summary>
        private void ClearLog(object sender, RoutedEventArgs routedEvent)
        {
            // A sender that is not a FrameworkElement is ignored without any prompt.
            FrameworkElement element = sender as FrameworkElement;
            if (element == null)
                return;
            // Confirmation, clear and refresh run in order inside one try. A declined prompt sends
            // nothing, and a failed clear skips the refresh.
            try
            {
                //履歴消去確認画面
                if (!ConfirmationMessages.MakeAboutCheckClearLog())
                    return;

                //検知履歴消去
                ClearLog();

                //画面更新
                UpdateOfContents();
            }
            catch (Exception e)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 履歴 削除中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 攻撃検知リストをCSV保存する
        /// </summary>
        /// <param name="serverId"></param>
        /// <param name="path">出力先のフルパス</param>
        /// <param name="code">出力する検知データを示すコード</param>
        /// 1:発生中
        /// 2:検知履歴
        protected void SaveCSV(string serverId, string path, int code, CancellationToken token)
        {
            try
            {
                // Runs on the progress window's task; a cancel requested before the download means
                // no request and no file.
                if (token.IsCancellationRequested) return;

                //通信処理
                AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
                Stream body;
                // The CSV data arrives through the out stream body.
                long codeExport = cli.getAttackDetectionCSV(serverId, code, out body);

                using (var memStream = new MemoryStream())
                using (var reader = new BinaryReader(memStream, System.Text.Encoding.UTF8))
                using (var sw = File.CreateText(path))
                {
                    // The whole response is buffered in memory first, then read back from position
                    // 0 as UTF-8 characters.
                    body.CopyTo(memStream);
                    memStream.Position = 0;
                    // Copies up to 1000 characters per pass until PeekChar reports the end (-1) or
                    // cancellation is requested. For example, 2500 characters are written as 1000,
                    // 1000 and 500.
                    while (!token.IsCancellationRequested && (reader.PeekChar() != -1))
                    {
                        //CSVに書き込み
                        sw.Write(reader.ReadChars(1000));
                    }
                }
                // A cancelled export can leave a partial file, so it is deleted once the using
                // block has closed the writer.
                if (token.IsCancellationRequested) File.Delete(path);
            }
            catch (Exception e)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 CSVに保存中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 攻撃検知リストをCSV保存するためのパスをビューから取得して、データを取って保存する
        /// </summary>
        private void SaveCSV(object sender, RoutedEventArgs e)
        {
            try
            {
                // Code 1 selects occurring and 2 history, matching SaveCSV's contract. For any
                // other tab index, code stays 0 and the tab label stays empty.
                int code = 0;
                String tab = "";
                //ファイル名初期化
                switch (Model.TabSelectedIndex)
                {
                    case 0: //発生中
                        code = 1;
                        tab = "攻撃検知（発生中）";
                        break;
                    case 1: //検知履歴
                        code = 2;
                        tab = "検知履歴（終息）";
                        break;
                }

                // Captured here so the background export uses the server that was selected at the
                // time of the click.
                ManagedAgentServerInfo serverInfo = TargetMainOperationWindow.GetSelectedAgentServerInfo();

                // ダイアログを表示してパスを取得する
                string fileName = string.Format("{0}_{1}_{2}", serverInfo.ServerName, tab, DateTime.Now.ToString("yyyyMMddHHmmss"));
                // The suggested name joins the server name, the tab label and a 14-digit local
                // timestamp with underscores.
                string targetPath = FileSystemUtility.GetSaveFilePath(fileName, ".csv", "csvファイル (*.csv)|*.csv");
                // A blank path from the dialog ends the handler with nothing saved and no progress
                // window.
                if (string.IsNullOrWhiteSpace(targetPath)) return;

                //パスを使って、該当エージェントサービスのデータを取得して、ファイルを出力
                new AsyncTaskProgressWindow(TargetMainOperationWindow, ct => SaveCSV(serverInfo.ServerID, targetPath, code, ct), ct => { }, atp => atp.Cancel(), false).Execution();
            }
            catch (Exception exception)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 CSVに保存中", exception))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 攻撃検知設定 画面 新規作成 呼び出し
        /// </summary>
        private void CallAttackDetectionSettingWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                //エージェントサービス情報取得
                ManagedAgentServerInfo serverInfo = TargetMainOperationWindow.GetSelectedAgentServerInfo();

                //ライセンス情報取得
                LicenseSettingCtrlClient licenseSettingCtrlCli = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
                // Only access_monitoring is checked here; unlike CheckLicense, the lapse and
                // expiry flags on serverInfo are not consulted before the settings window opens.
                LicenseInfo licenseInfo = licenseSettingCtrlCli.getRegisteredLicenseInfo(serverInfo.ServerID);
                if (!licenseInfo.access_monitoring)
                {
                    // 稼働監視機能が使用出来ない。
                    WindowUtility.ShowCautionMessageBox("注意", CautionMessages.MakeAboutCanNotAttackDetectionLicense());
                    return;
                }

                //通信処理
                AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();

                //画面に送るオブジェクトの作成（画面表示情報）
                AttackDetectionSettingWindow window = new AttackDetectionSettingWindow(serverInfo.ServerID);

                //攻撃検知設定画面呼び出し
                WindowUtility.ShowSubWindow(Window.GetWindow(this), window);

                //画面更新
                TargetMainOperationWindow.UpdateContents();
            }
            catch (Exception ex)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知設定 画面 新規作成で呼び出し中", ex))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 攻撃検知 履歴 詳細 画面 呼び出し
        /// </summary>
        /// param: なし
        /// return: なし
        private void CallAttackDetectionDetailWindow(object sender, RoutedEventArgs routedEvent)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element == null) return;

            // The clicked row's DataContext supplies the detection; rows whose context is not an
            // AttackDetectionBean are ignored.
            AttackDetectionBean data = element.DataContext as AttackDetectionBean;
            if (data == null) return;

            try
            {
                //通信処理
                AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();

                //画面に送るオブジェクトの作成（画面表示情報）
                AttackDetectionDetailsBean[] datas;
                String serverId = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                // The details call follows the active tab, and an index other than 0 or 1 returns
                // without opening a window. Both calls pass 0 for the last two arguments.
                switch (Model.TabSelectedIndex)
                {
                    case 0: //発生中
                        datas = cli.getAttackDetectionOccurringDetails(serverId, data.detect_id, 0, 0);
                        break;
                    case 1: //検知履歴
                        datas = cli.getAttackDetectionLogDetails(serverId, data.detect_id, 0, 0);
                        break;
                    default: return;
                }

                // After ShowSubWindow, the main window is refreshed only when the detail window's
                // DialogResult is true.
                AttackDetectionDetailWindow window = new AttackDetectionDetailWindow(data, datas, serverId);

                //画面呼び出し
                WindowUtility.ShowSubWindow(Window.GetWindow(this), window);

                //OKを選択したとき
                if (window.DialogResult == true)
                {
                    //画面更新
                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 履歴 詳細 画面 呼び出し中", ex))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Returns false, after showing a caution, in two cases: the cached license is lapsed or
        /// outside its dates, or the server's registered license lacks access_monitoring. The local
        /// flags are checked first, so a lapsed license never triggers the server call.
        /// </summary>
        private bool CheckLicense()
        {
            ManagedAgentServerInfo serverInfo = TargetMainOperationWindow.GetSelectedAgentServerInfo();

            //ライセンス期限切れまたは有効期限外
            if (serverInfo.IsLicenseLapse || !serverInfo.IsLicenseInExpirationDate)
            {
                //警告画面を表示
                WindowUtility.ShowCautionMessageBox("注意", CautionMessages.MakeAboutLicenseIsInvalid());
                return false;
            }

            //稼働監視の使用可否を確認
            LicenseSettingCtrlClient client = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
            LicenseInfo licenseInfo = client.getRegisteredLicenseInfo(serverInfo.ServerID);
            if (!licenseInfo.access_monitoring)
            {
                // 稼働監視機能が使用出来ない。
                WindowUtility.ShowCautionMessageBox("注意", CautionMessages.MakeAboutCanNotAttackDetectionLicense());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 除外設定を行ったアドレスのブロック解除を依頼
        /// </summary>
        /// param: なし
        /// return: なし
        private void CancelAttackBlock(AttackDetectionBean target)
        {
            try
            {
                // && short-circuits: a null target returns before any confirmation, and a refused
                // licence or a declined prompt sends nothing.
                if (target != null && CheckLicense() && ConfirmationMessages.MakeAboutCheckCancelBlock())
                {
                    // The server ID is read after confirmation, so the request targets the server
                    // selected at that moment.
                    String serverId = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                    //通信処理
                    AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
                    cli.cancelAttackBlock(serverId, target);
                    // After a successful request the whole main window is refreshed so the shown
                    // block state is read again.
                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 履歴 ブロック解除中", ex))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// IPアドレスのブロックを依頼
        /// </summary>
        /// param: なし
        /// return: なし
        private void SetAttackBlock(AttackDetectionBean target)
        {
            try
            {
                // Same order as CancelAttackBlock: a null target, a refused licence or a declined
                // prompt means no request.
                if (target != null && CheckLicense() && ConfirmationMessages.MakeAboutCheckSetBlock())
                {
                    String serverId = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                    //通信処理
                    AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
                    cli.setAttackBlock(serverId, target);
                    // Same refresh as CancelAttackBlock, so the new block appears in the lists.
                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                // エラーの判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知 履歴 ブロック設定中", ex))
                {
                    // エラーが致命的だったらログアウトします。
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        private void Click_CancelBlock(object sender, RoutedEventArgs e)
        {
            // Row button handler: the sender's DataContext must be an AttackDetectionBean,
            // otherwise the click does nothing.
            var element = sender as FrameworkElement;
            if (element != null)
            {
                var data = element.DataContext as AttackDetectionBean;
                if (data != null)
                {
                    CancelAttackBlock(data);
                }
            }
        }

        private void Click_SetBlock(object sender, RoutedEventArgs e)
        {
            // Same filtering as Click_CancelBlock before asking to set a block.
            var element = sender as FrameworkElement;
            if (element != null)
            {
                var data = element.DataContext as AttackDetectionBean;
                if (data != null)
                {
                    SetAttackBlock(data);
                }
            }
        }

        /// <summary>
        /// Returns true when the server's not-block list has an enabled entry whose ip_address
        /// equals ad.IpAddress as an exact string match. Any failure, such as a null list or a null
        /// entry address, is logged and reported as false.
        /// </summary>
        public static bool isExitsNotBlockSetting(AttackDetectionBean ad, String serverId)
        {
            bool result = false;
            try
            {
                AttackDetectionCtrlClient proxy = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
                List<AttackDetectionNotBlockBean> lst =
                    new List<AttackDetectionNotBlockBean>(proxy.getAttackDetectionNotBlockList(serverId));
                result = lst.Any(b => b.ip_address.Equals(ad.IpAddress) && b.IsEnabled);
            }
            catch (Exception e)
            {
                Logger.Error("除外設定の確認中にエラーが発生しました。", e);
            }

            return result;
        }
    }
}
