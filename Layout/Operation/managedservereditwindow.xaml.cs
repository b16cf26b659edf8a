/*
 * ※　プログレスバーは、エージェントサーバの応答が全くない場合のために出しているだけであり、
 *      実際の完了時点を示すメッセージでないので注意のこと
 */

using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

using log4net;

using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.Operation;
namespace Layout.Operation
{
    /// <summary>
    /// ManagedServerEditWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ManagedServerEditWindow : Window
    {
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Populates the model from the agent service before snapshotting it.
        /// InitAllAgentServerList copies whatever SetDestinationServerEditWindowModel has loaded,
        /// so the two calls must stay in this order.
        /// </summary>
        public ManagedServerEditWindow(int licenseType)
        {
            // Later code casts DataContext to ManagedServerEditWindowModel, so it must be that
            // type once InitializeComponent returns; otherwise the cast throws.
            InitializeComponent();

            // Kept for AddAgentServer, which allows adding servers only when this value is 2.
            LicenseType = licenseType;

            // 宛先サーバーの設定
            SetDestinationServerEditWindowModel();

            InitAllAgentServerList();
        }

        /// <summary>
        /// License code given by the caller; AddAgentServer compares it with 2 to decide whether
        /// new servers may be added.
        /// </summary>
        private int LicenseType { get; set; }

        /// <summary>
        /// Returns the version of the agent server selected in the owning MainOperationWindow, or {
        /// 1, 0, 0 } when that server reports no version. Owner must be a MainOperationWindow, or
        /// the cast throws. Callers pass the result to VersionOfAgentCompare.IsThanVersion2_1_0 to
        /// decide whether proxy settings can be used.
        /// </summary>
        private int[] GetSelectedAgentServerVersionAtLocal()
        {
            int[] agentServerVersion = { 1, 0, 0 };

            MainOperationWindow thisOwner = (MainOperationWindow)Owner;
            ManagedAgentServerInfo selectedAgentServerAtLocal = thisOwner.GetAgentServerInfoAtLocal();

            // A null ServerVersion keeps the { 1, 0, 0 } default, so the version gate at the
            // callers returns whatever IsThanVersion2_1_0 gives for that value.
            if (selectedAgentServerAtLocal.ServerVersion != null)
            {
                agentServerVersion = selectedAgentServerAtLocal.ServerVersion;
            }
            return agentServerVersion;
        }

        #region 宛先サーバーの設定

        /// <summary>
        /// Fetches the managed server list from the agent service and appends it to the model's
        /// collection. The list is shown only when at least one entry came back, so an empty result
        /// leaves it collapsed.
        /// </summary>
        private void SetDestinationServerEditWindowModel()
        {
            //管理対象サーバーの情報を取得
            List<ManagedAgentServer> agentServerList =
                    new List<ManagedAgentServer>(AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentServerList());
            ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
            // AddRange is called on an ObservableCollection here, so it must come from an
            // extension or helper available to this code.
            model.AgentServerList.AddRange(agentServerList);
            if (model.AgentServerList.Count > 0)
            {
                model.AgentServerListVisibility = Visibility.Visible;
            }
            else
            {
                model.AgentServerListVisibility = Visibility.Collapsed;
            }
        }

        #endregion

        /// <summary>
        /// When the window has loaded, fills the proxy address from the agent service, but only if
        /// the selected agent's version passes the 2.1.0 check. Any exception goes to ErrorManager;
        /// if that returns true, this window closes and the owner logs out.
        /// </summary>
        private void ManagedServerEditWindowLoaded(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                if(VersionOfAgentCompare.IsThanVersion2_1_0(GetSelectedAgentServerVersionAtLocal()) == true)
                {
                    ProxySetting proxySetting =
                            AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentProxy();
                    ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
                    // A null proxy setting is shown as an empty address rather than keeping the
                    // model's previous value.
                    if (proxySetting != null)
                    {
                        model.ProxyServerAddress = proxySetting.Server;
                    }
                    else
                    {
                        model.ProxyServerAddress = "";
                    }
                }
            }
            catch (Exception exception)
            {
                // Owner is read before Close so the logout call still has a reference to the main
                // window.
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "管理対象サーバー編集 画面 読み込み完了後 処理中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Server entries loaded at open that are still present. They are the same object
        /// references held in the model's collection, so edits made in the grid show up here and
        /// are sent as updates on save.
        /// </summary>
        private List<ManagedAgentServer> UpdateTargetAgentServerList { get; set; }
        /// <summary>
        /// Entries created in this window since it opened; they are sent with addManagedAgentServer
        /// on save.
        /// </summary>
        private List<ManagedAgentServer> AdditionTargetAgentServerList { get; set; }
        /// <summary>
        /// ServerIDs of entries that existed at open and were deleted in this window; they are sent
        /// with deleteManagedAgentServer on save.
        /// </summary>
        private List<string> DeleteTargetAgentServerIDList { get; set; }
        /// <summary>
        /// Sets up the three change-tracking lists. Every loaded entry starts as an update target,
        /// and the addition and deletion lists start empty.
        /// </summary>
        private void InitAllAgentServerList()
        {
            ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;

            // A new list is built so later removals from the tracking list do not change the
            // model's collection, and the reverse. The two lists still share the same entry
            // objects.
            List<ManagedAgentServer> list = new List<ManagedAgentServer>();
            foreach (ManagedAgentServer serverModel in model.AgentServerList)
            {
                list.Add(serverModel);
            }

            UpdateTargetAgentServerList = list;
            AdditionTargetAgentServerList = new List<ManagedAgentServer>();
            DeleteTargetAgentServerIDList = new List<string>();
        }

        #region 管理対象サーバープロキシ設定 画面

        /// <summary>
        /// Re-reads the proxy setting from the agent service after the proxy sub-window closes, so
        /// the model shows what was actually stored.
        /// </summary>
        private void UpdateManagedServerProxy()
        {
            ProxySetting proxySetting = AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentProxy();
            ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
            if (proxySetting != null)
            {
                model.ProxyServerAddress = proxySetting.Server;
            }
            else
            {
                model.ProxyServerAddress = "";
            }
        }

        /// <summary>
        /// Opens the proxy setting sub-window for agents that pass the 2.1.0 version check. Older
        /// agents only get a caution message, and nothing is opened.
        /// </summary>
        private void CallManagedServerProxySettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                if(VersionOfAgentCompare.IsThanVersion2_1_0(GetSelectedAgentServerVersionAtLocal()) == true)
                {
                    ManagedServerProxySettingWindow managedServerProxySettingWindow =
                            new ManagedServerProxySettingWindow();

                    WindowUtility.ShowSubWindow(this, managedServerProxySettingWindow);

                    // Runs after ShowSubWindow returns, so the refreshed address reflects whatever
                    // the sub-window saved.
                    UpdateManagedServerProxy();
                }
                else
                {
                    CautionMessages.MakeAboutCanNotSetForAgentOld();
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "管理対象サーバープロキシ設定 画面 呼び出し中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets IsUseProxy on every entry in the model's collection. The entries are shared with
        /// the tracking lists, so the change is included in the next save.
        /// </summary>
        private void EnableProxyOfAllAgentServer(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
                foreach (ManagedAgentServer targetAgentServer in model.AgentServerList)
                {
                    targetAgentServer.IsUseProxy = true;
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "全てのエージェントサービスのプロキシを有効中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Counterpart of EnableProxyOfAllAgentServer: clears IsUseProxy on every listed entry.
        /// </summary>
        private void DisableProxyOfAllAgentServer(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
                foreach (ManagedAgentServer targetAgentServer in model.AgentServerList)
                {
                    targetAgentServer.IsUseProxy = false;
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "全てのエージェントサービスのプロキシを無効中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #region エージェントサービス 認証設定 画面

        /// <summary>
        /// Opens the credential sub-window for the row whose button was clicked. The row's
        /// ManagedAgentServer is found through the sender's DataContext, and clicks from anything
        /// else are ignored.
        /// </summary>
        private void CallAgentServerAuthenticationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    ManagedAgentServer targetAgentServer = element.DataContext as ManagedAgentServer;
                    if (targetAgentServer != null)
                    {
                        string userName = targetAgentServer.UserName;
                        string password = targetAgentServer.UserPassWord;
                        AgentServerAuthenticationSettingWindow authenticationSettingWindow =
                                new AgentServerAuthenticationSettingWindow(userName, password);

                        WindowUtility.ShowSubWindow(this, authenticationSettingWindow);

                        // Copied back without checking how the sub-window was closed, so whatever
                        // UserName and Password it exposes then become this entry's credentials.
                        targetAgentServer.UserName = authenticationSettingWindow.UserName;
                        targetAgentServer.UserPassWord = authenticationSettingWindow.Password;
                    }
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "エージェントサービス 認証設定 画面 呼び出し中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #endregion

        #region 接続テスト

        /// <summary>
        /// Runs on the worker side of AsyncTaskProgressWindow. It calls checkManagedAgentServer on
        /// the dedicated connection-test client, and the cancellation token is not consulted here.
        /// </summary>
        private void RunOfConnectionTest(ManagedAgentServer targetAgentServer, CancellationToken cancellationToken)
        {
            ManagedAgentServerCtrlClient connectionTestCtrlClient = AgentClientManager.getInstance().GetManagedAgentServerConnectionTestCtrlClient();
            connectionTestCtrlClient.checkManagedAgentServer(targetAgentServer);
        }

        /// <summary>
        /// Entry point handed to AsyncTaskProgressWindow, which passes the server as an object. It
        /// turns an abort caused by cancellation into an OperationCanceledException, and sends
        /// other failures to the async error handler.
        /// </summary>
        private void RunOfConnectionTest(object targetAgentServer, CancellationToken cancellationToken)
        {
            try
            {
                RunOfConnectionTest((ManagedAgentServer)targetAgentServer, cancellationToken);
            }
            catch (CommunicationObjectAbortedException)
            {
                // ImmediatelyAfterCancelOfConnectionTest aborts the client, which shows up here as
                // CommunicationObjectAbortedException. With cancellation requested it is rethrown
                // as a cancellation; with none requested, the method ends with no further action.
                if (cancellationToken.IsCancellationRequested)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeSubWindowAsyncError("接続テスト 実行 処理中", exception);
            }
        }

        /// <summary>
        /// Success callback: shows the connection-succeeded message. A failure while showing it is
        /// sent to ErrorManager, which may close the window and log out.
        /// </summary>
        private void SuccessOfConnectionTest(CancellationToken cancellationToken)
        {
            try
            {
                //接続テストが出来たのでメッセージを出して完了とする
                ConfirmationMessages.MakeAboutCheckSuccessConnect();
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト 成功 処理中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Called right after the user cancels the progress window. Aborting the connection-test
        /// client interrupts the pending checkManagedAgentServer call, which RunOfConnectionTest
        /// then reports as a cancellation.
        /// </summary>
        private void ImmediatelyAfterCancelOfConnectionTest()
        {
            try
            {
                ManagedAgentServerCtrlClient connectionTestCtrlClient = AgentClientManager.getInstance().GetManagedAgentServerConnectionTestCtrlClient();
                connectionTestCtrlClient.Abort();
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト 取り消し直後 処理中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Cancel callback passed to AsyncTaskProgressWindow. Its try block does nothing, so only
        /// the error path could act.
        /// </summary>
        private void CancelOfConnectionTest(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            try
            {
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト キャンセル 処理中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Fault callback: lets ErrorManager inspect the failed task. If that returns true, this
        /// window closes and the main window logs out.
        /// </summary>
        private void FaultOfConnectionTest(Task problematicTask, CancellationToken cancellationToken)
        {
            try
            {
                if (ErrorManager.JudgeSubWindowAsyncError(true, problematicTask, ""))
                {
                    // The owner is read before the window closes, so the logout call still has a
                    // target.
                    MainOperationWindow windowOwner = (MainOperationWindow)Window.GetWindow(this).Owner;
                    Window.GetWindow(this).Close();

                    //画面遷移
                    windowOwner.Logout();
                }
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト 例外 処理中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Validates the single entry first; only a valid entry starts the asynchronous test. The
        /// final true is passed to AsyncTaskProgressWindow along with the five callbacks.
        /// </summary>
        private void ConnectionTest(ManagedAgentServer targetAgentServer)
        {
            if (VerifyAgentServer(targetAgentServer))
            {
                AsyncTaskProgressWindow wait = new AsyncTaskProgressWindow(
                        Window.GetWindow(this),
                        RunOfConnectionTest, targetAgentServer,
                        SuccessOfConnectionTest, ImmediatelyAfterCancelOfConnectionTest,
                        CancelOfConnectionTest, FaultOfConnectionTest,
                        true);

                wait.Execution();
            }
        }

        /// <summary>
        /// Button handler for a row's connection test. The row's ManagedAgentServer comes from the
        /// sender's DataContext, and senders without one are ignored.
        /// </summary>
        private void ConnectionTest(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    ManagedAgentServer targetAgentServer = element.DataContext as ManagedAgentServer;
                    if (targetAgentServer != null)
                    {
                        ConnectionTest(targetAgentServer);
                    }
                }
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        #endregion

        #region エージェントサービス リスト 検証

        /// <summary>
        /// Checks one entry and returns false if any rule fails. All failure texts are gathered
        /// into one message and shown in a single caution box. The rules are: the access point must
        /// be present, must have the form host:port with a numeric port, and must contain no
        /// half-width or full-width spaces; the user name must be present.
        /// </summary>
        private bool VerifyAgentServer(ManagedAgentServer targetAgentServer)
        {
            bool flag = true;
            String message = "";

            if (string.IsNullOrEmpty(targetAgentServer.ServerAccessPoint))
            {
                flag = false;
                message += CautionMessages.MakeAboutDestinationServerNotInput();
            }
            else
            {
                //アクセスポイントの正常性確認
                int portIndex = 1;
                // For example, "srv01:8080" splits into ["srv01", "8080"] and passes. "srv01"
                // gives one part and fails. "srv01:http" fails int.TryParse. An address with more
                // than one colon yields more than two parts and fails.
                string[] accessPointList = targetAgentServer.ServerAccessPoint.Split(':');
                int refPort;
                if (accessPointList.Count() != 2 ||
                    int.TryParse(accessPointList[portIndex], out refPort) == false ||
                    targetAgentServer.ServerAccessPoint.IndexOf(" ") != -1 ||
                    targetAgentServer.ServerAccessPoint.IndexOf("　") != -1)
                {
                    flag = false;
                    message += CautionMessages.MakeAboutWrongDescriptionOfAccessPoint();
                }
            }

            // Checked even when the access point failed, so one message can report both problems
            // at once.
            if (string.IsNullOrEmpty(targetAgentServer.UserName))
            {
                flag = false;
                message += CautionMessages.MakeAboutAccountNameInAuthenticationSettingNotInput(targetAgentServer.ServerAccessPoint);
            }

            if (flag == false)
            {
                //メッセージボックスの出現
                CautionMessages.MakeCautionMessage(message);
            }

            return flag;
        }

        /// <summary>
        /// Rejects the list if two entries have the same access point and the same user name.
        /// String == compares values case-sensitively, and two null values count as equal. The
        /// search stops at the first pair found, so the caution message names only that one
        /// duplicate.
        /// </summary>
        private bool VerifyAgentServerList(ObservableCollection<ManagedAgentServer> agentServerList)
        {
            bool flag = true;
            String message = "";

            // Every ordered pair (countA, countB) with countA != countB is compared. For example,
            // with entries [x:1/admin, y:2/admin, x:1/admin], the pair (0, 2) matches, flag
            // becomes false, and both loops stop.
            for (int countA = 0; countA < agentServerList.Count; countA++)
            {
                for (int countB = 0; countB < agentServerList.Count; countB++)
                {
                    if (countA != countB)
                    {
                        String agentServerAccessPointA = agentServerList[countA].ServerAccessPoint;
                        String agentServerAccountNameA = agentServerList[countA].UserName;

                        String agentServerAccessPointB = agentServerList[countB].ServerAccessPoint;
                        String agentServerAccountNameB = agentServerList[countB].UserName;

                        if (agentServerAccessPointA == agentServerAccessPointB)
                        {
                            if (agentServerAccountNameA == agentServerAccountNameB)
                            {
                                flag = false;
                                message += CautionMessages.MakeAboutSameAgentServerExistInAgentServerList(agentServerAccessPointA, agentServerAccountNameA);
                            }
                        }

                        if (flag == false)
                        {
                            break;
                        }
                    }
                }
                // Needed because the inner break only leaves the inner loop.
                if (flag == false)
                {
                    break;
                }
            }

            if (flag == false)
            {
                //メッセージボックスの出現
                CautionMessages.MakeCautionMessage(message);
            }

            return flag;
        }

        /// <summary>
        /// Validates every entry, then the list as a whole, and only then sends changes to the
        /// agent service. Returns true only when all three steps ran. If any entry fails, no
        /// service call is made.
        /// </summary>
        private bool SaveAgentServerList()
        {
            bool isSuccess = false;

            bool flag = true;
            ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
            ObservableCollection<ManagedAgentServer> agentServerList = model.AgentServerList;

            //エージェントサービスリストに間違えた記述がないか検証
            foreach (ManagedAgentServer targetAgentServer in agentServerList)
            {
                //エージェントサーバーの記述に問題がないかの検証
                if (!VerifyAgentServer(targetAgentServer))
                {
                    // Stops at the first invalid entry, so only that entry's caution message is
                    // shown.
                    flag = false;
                    break;
                }
            }

            //宛先サーバーリストに不備がなければ
            if (flag)
            {
                //同じ値を持ったエージェントサーバーがリストに入っていないか検証
                if (VerifyAgentServerList(agentServerList))
                {
                    //エージェントサーバーを更新
                    foreach (ManagedAgentServer targetAgentServer in agentServerList)
                    {
                        // An entry with no ServerName gets its ServerIPAddress as the name before
                        // it is sent.
                        if (String.IsNullOrEmpty(targetAgentServer.ServerName))
                        {
                            targetAgentServer.ServerName = targetAgentServer.ServerIPAddress;
                        }
                    }

                    //削除
                    if (DeleteTargetAgentServerIDList.Count > 0)
                    {
                        // Deletions are sent first, then additions, then updates, and each call is
                        // made only when its list is non-empty. If a later call throws, the
                        // earlier calls have already been sent, and the exception reaches the
                        // button handler.
                        AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().deleteManagedAgentServer(DeleteTargetAgentServerIDList.ToArray());
                    }
                    //追加
                    if (AdditionTargetAgentServerList.Count > 0)
                    {
                        AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().addManagedAgentServer(AdditionTargetAgentServerList.ToArray());
                    }
                    //更新
                    if (UpdateTargetAgentServerList.Count > 0)
                    {
                        // Update targets are entries that existed at open and were not deleted.
                        // They are sent whether or not they were edited.
                        AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().updateManagedAgentServer(UpdateTargetAgentServerList.ToArray());
                    }

                    isSuccess = true;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Save button: the window closes only when SaveAgentServerList returns true. A validation
        /// failure keeps it open so the user can correct the entries.
        /// </summary>
        private void SaveAgentServerList(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                if (SaveAgentServerList())
                {
                    Close();
                }
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeSubWindowError(true, "エージェントサービス リスト 保存中", exception))
                {
                    Close();
                    MainOperationWindow thisOwner = (MainOperationWindow)Owner;
                    thisOwner.Logout();
                }
            }
        }

        /// <summary>
        /// Reports whether the edits differ from what the agent service now returns. Entries in
        /// UpdateTargetAgentServerList are matched to a freshly fetched list by ServerID, and
        /// ServerName, ServerAccessPoint, UserName and UserPassWord are compared in four separate
        /// passes. Any pending addition or deletion also counts as a change. Each pass runs only
        /// while nothing has been found yet.
        /// </summary>
        private bool IsChangingState()
        {
            bool isChangingState = false;

            List<ManagedAgentServer> agentServerList =
                    new List<ManagedAgentServer>(AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentServerList());

            // Example: an update target with ServerID "s1" named "web" against a fetched "s1"
            // named "web2" sets the flag in this first pass, and the remaining passes are skipped.
            // Fetched entries with no matching ServerID are not compared.
            if (isChangingState == false)
            {
                foreach (ManagedAgentServer targetAgentServerUpdateTargetAgentServerList in UpdateTargetAgentServerList)
                {
                    if (isChangingState == false)
                    {
                        foreach (ManagedAgentServer targetAgentServerAgentServerList in agentServerList)
                        {
                            if (targetAgentServerUpdateTargetAgentServerList.ServerID == targetAgentServerAgentServerList.ServerID)
                            {
                                if (targetAgentServerUpdateTargetAgentServerList.ServerName != targetAgentServerAgentServerList.ServerName)
                                {
                                    isChangingState = true;
                                    // This break leaves only the inner loop; the outer loop stops
                                    // at its next isChangingState check.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (isChangingState == false)
            {
                foreach (ManagedAgentServer targetAgentServerUpdateTargetAgentServerList in UpdateTargetAgentServerList)
                {
                    if (isChangingState == false)
                    {
                        foreach (ManagedAgentServer targetAgentServerAgentServerList in agentServerList)
                        {
                            if (targetAgentServerUpdateTargetAgentServerList.ServerID == targetAgentServerAgentServerList.ServerID)
                            {
                                if (targetAgentServerUpdateTargetAgentServerList.ServerAccessPoint != targetAgentServerAgentServerList.ServerAccessPoint)
                                {
                                    isChangingState = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (isChangingState == false)
            {
                foreach (ManagedAgentServer targetAgentServerUpdateTargetAgentServerList in UpdateTargetAgentServerList)
                {
                    if (isChangingState == false)
                    {
                        foreach (ManagedAgentServer targetAgentServerAgentServerList in agentServerList)
                        {
                            if (targetAgentServerUpdateTargetAgentServerList.ServerID == targetAgentServerAgentServerList.ServerID)
                            {
                                if (targetAgentServerUpdateTargetAgentServerList.UserName != targetAgentServerAgentServerList.UserName)
                                {
                                    isChangingState = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (isChangingState == false)
            {
                foreach (ManagedAgentServer targetAgentServerUpdateTargetAgentServerList in UpdateTargetAgentServerList)
                {
                    if (isChangingState == false)
                    {
                        foreach (ManagedAgentServer targetAgentServerAgentServerList in agentServerList)
                        {
                            if (targetAgentServerUpdateTargetAgentServerList.ServerID == targetAgentServerAgentServerList.ServerID)
                            {
                                if (targetAgentServerUpdateTargetAgentServerList.UserPassWord != targetAgentServerAgentServerList.UserPassWord)
                                {
                                    isChangingState = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // New rows count as a change even if left blank.
            if (isChangingState == false)
            {
                if (AdditionTargetAgentServerList.Count > 0)
                {
                    isChangingState = true;
                }
            }
            
            if (isChangingState == false)
            {
                if (DeleteTargetAgentServerIDList.Count > 0)
                {
                    isChangingState = true;
                }
            }

            return isChangingState;
        }

        /// <summary>
        /// Cancel button: asks for confirmation only when IsChangingState finds differences, and
        /// closes when there are none or the user confirms. Declining keeps the window open.
        /// </summary>
        private void CancelSaveAgentServerList(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                bool isClose = true;

                if (IsChangingState())
                {
                    if (ConfirmationMessages.MakeAboutCheckCancelSave() == false)
                    {
                        isClose = false;
                    }
                }
                if (isClose)
                {
                    Close();
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "エージェントサービス リスト 保存 キャンセル中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #endregion

        #region エージェントサービス 追加

        /// <summary>
        /// Creates an empty entry flagged with IsNewServer = true.
        /// </summary>
        private ManagedAgentServer MakeNewAgentServer()
        {
            ManagedAgentServer targetAgentServer = new ManagedAgentServer();
            targetAgentServer.IsNewServer = true;
            return targetAgentServer;
        }

        /// <summary>
        /// Adds a blank row at the top of the list and records it for addition, but only when
        /// LicenseType equals 2. Any other license shows a caution and changes nothing.
        /// </summary>
        private void AddAgentServer(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                int EXTENDTYPE_PERSONAL = 2;
                if (LicenseType == EXTENDTYPE_PERSONAL)
                {
                    ManagedAgentServer targetAgentServer = MakeNewAgentServer();
                    ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
                    // Inserting at index 0 puts the new row first in the bound collection.
                    model.AgentServerList.Insert(0, targetAgentServer);
                    AdditionTargetAgentServerList.Add(targetAgentServer);
                    // Makes the list visible, since it may have been collapsed while empty.
                    model.AgentServerListVisibility = Visibility.Visible;
                }
                else
                {
                    CautionMessages.MakeAboutCanNotAddServerInCurrentLicense();
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "エージェントサービス 追加中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #endregion

        #region エージェントサービス 削除

        /// <summary>
        /// Removes the clicked row after confirmation; a row with no access point is removed
        /// without asking. Rows loaded at open queue their ServerID for deletion, while rows added
        /// in this window are simply dropped from the addition list.
        /// </summary>
        private void DeleteAgentServer(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    ManagedAgentServer targetAgentServer = element.DataContext as ManagedAgentServer;
                    if (targetAgentServer != null)
                    {
                        if (String.IsNullOrEmpty(targetAgentServer.ServerAccessPoint) ||
                            ConfirmationMessages.MakeAboutCheckDeleteServer(targetAgentServer.ServerAccessPoint))
                        {
                            // Matching is by reference, so only objects that were loaded at open
                            // queue a deletion ID. New rows never appear in
                            // UpdateTargetAgentServerList.
                            foreach (ManagedAgentServer targetAgentServerInForLoop in UpdateTargetAgentServerList)
                            {
                                if (targetAgentServer == targetAgentServerInForLoop)
                                {
                                    DeleteTargetAgentServerIDList.Add(targetAgentServer.ServerID);
                                }
                            }
                            ManagedServerEditWindowModel model = (ManagedServerEditWindowModel)base.DataContext;
                            model.AgentServerList.Remove(targetAgentServer);
                            // Collapses the list once its last row is removed.
                            if (!(model.AgentServerList.Count > 0))
                            {
                                model.AgentServerListVisibility = Visibility.Collapsed;
                            }
                            // Removing from both tracking lists is harmless when the entry is
                            // absent from one of them; List.Remove just returns false.
                            UpdateTargetAgentServerList.Remove(targetAgentServer);
                            AdditionTargetAgentServerList.Remove(targetAgentServer);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow thisOwner = (MainOperationWindow)Owner;

                //エラーメッセージのウインドウを開き、
                //それを閉じた後、このウインドウを閉じる、かつ、画面遷移を行う
                if (ErrorManager.JudgeSubWindowError(true, "エージェントサービス 削除中", exception))
                {
                    Close();
                    thisOwner.Logout();
                }
            }
        }

        #endregion
    }
}
