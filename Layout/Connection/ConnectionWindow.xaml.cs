/*
 * Drives the login window: it fills a ConnectionWindowModel from the viewer settings file, tracks
 * the window's normal-state position and size, and connects to the management server on request. A
 * connection attempt copies the bound model and hands the copy to an AsyncTaskProgressWindow. Its
 * work callback, TryConnection, splits the access point into host and port, resets
 * AgentClientManager for HTTPS with the account name and PasswordBox text, and stores the returned
 * MA server list on the copy. When Execution returns true, the window saves its geometry, opens
 * MainOperationWindow with values from the copy, checks the server's major version, saves the
 * access point and account name, and closes. Proxy settings are edited in a separate dialog and
 * re-read from the settings file afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

using log4net;

using Layout.AgentClient;
using Layout.Setting;
using Layout.Utility;
using Layout.Utility.Setting;
using Layout.Utility.Message;
using Layout.Operation;

namespace Layout.Connection
{
    /// <summary>
    /// ConnectionWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ConnectionWindow : Window
    {
        /// <summary>
        /// The logger is named after the declaring type found through reflection, so its entries
        /// are logged under ConnectionWindow.
        /// </summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        //　画面位置とサイズ
        private double WindowLeft { get; set; }

        /// <summary>
        /// WindowLeft, this property and the next two hold the last bounds seen while the window
        /// was not maximized. SaveWindowSize writes these instead of the live values, so a
        /// maximized window still stores the size it returns to when restored.
        /// </summary>
        private double WindowTop { get; set; }

        private double WindowWidth { get; set; }

        private double WindowHeight { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConnectionWindow()
        {
            // SetConnectionInfo casts this.DataContext to ConnectionWindowModel, so it has to
            // follow InitializeComponent, which loads the window's XAML content.
            InitializeComponent();

            SetConnectionInfo();
        }

        /// <summary>
        /// 画面のサイズを設定する
        /// </summary>
        private void SetWindowSize()
        {
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();

            // Stored bounds are applied only when both the stored Left and Top are zero or more.
            // Otherwise the window keeps its current placement.
            if (viewerSetting.WindowLeft >= 0 && viewerSetting.WindowTop >= 0)
            {
                this.Left = viewerSetting.WindowLeft;
                this.Top = viewerSetting.WindowTop;
                this.Width = viewerSetting.WindowWidth;
                this.Height = viewerSetting.WindowHeight;

                this.WindowLeft = viewerSetting.WindowLeft;
                this.WindowTop = viewerSetting.WindowTop;
                this.WindowWidth = viewerSetting.WindowWidth;
                this.WindowHeight = viewerSetting.WindowHeight;
            }
            else
            {
                // Seeding the tracked bounds from the current window means a save before any move
                // or resize writes real bounds rather than the property defaults of 0.
                this.WindowLeft = this.Left;
                this.WindowTop = this.Top;
                this.WindowWidth = this.Width;
                this.WindowHeight = this.Height;
            }

            // The state is set after the bounds, so in the maximized case the stored bounds become
            // the size the window returns to when restored.
            if (viewerSetting.IsWindowMaximized)
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
            else
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        /// <summary>
        /// 画面のサイズを保存する
        /// </summary>
        private void SaveWindowSize()
        {
            // The settings object is re-read, and only the geometry and the maximized flag are
            // changed before saving. Every other setting in the file is written back as it was
            // loaded.
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();

            viewerSetting.WindowLeft = this.WindowLeft;
            viewerSetting.WindowTop = this.WindowTop;
            viewerSetting.WindowWidth = this.WindowWidth;
            viewerSetting.WindowHeight = this.WindowHeight;

            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                viewerSetting.IsWindowMaximized = true;
            }
            else
            {
                viewerSetting.IsWindowMaximized = false;
            }

            ViewerSettingManager.SaveViewerSettingFile(viewerSetting);
        }


        /// <summary>
        /// ログイン画面 読み込み完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void ConnectionWindowLoaded(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                //画面サイズを設定する
                SetWindowSize();
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "マシンへの接続 読み込み完了後 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// ログイン画面 サイズ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void ConnectionWindowSizeChanged(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Sizes seen while maximized are skipped, so WindowWidth and WindowHeight keep the
                // normal-state size.
                if (this.WindowState != System.Windows.WindowState.Maximized)
                {
                    this.WindowWidth = this.Width;
                    this.WindowHeight = this.Height;
                }
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "マシンへの接続 サイズ変更 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// ログイン画面 場所変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void ConnectionWindowLocationChanged(object sender, EventArgs routedEvent)
        {
            try
            {
                if (this.WindowState != System.Windows.WindowState.Maximized)
                {
                    // Negative coordinates are stored as 0; for example, a Left of -8 is tracked
                    // as 0. This keeps the stored values inside the range SetWindowSize accepts on
                    // the next start.
                    if (this.Left >= 0)
                    {
                        this.WindowLeft = this.Left;
                    }
                    else
                    {
                        this.WindowLeft = 0;
                    }

                    if (this.Top >= 0)
                    {
                        this.WindowTop = this.Top;
                    }
                    else
                    {
                        this.WindowTop = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "マシンへの接続 場所変更 処理中", causeOfProblem: exception);
            }
        }

        #region 接続処理

        /// <summary>
        /// Copies stored settings into the model bound as DataContext. The proxy summary fields
        /// IsUseProxy and ProxyServerAddress come from the same VAServerProxy object that the model
        /// keeps for connecting.
        /// </summary>
        private void SetConnectionInfo()
        {
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();
            ProxySetting vaServerProxy = viewerSetting.VAServerProxy;

            ConnectionWindowModel model = (ConnectionWindowModel)this.DataContext;
            model.VersionInfo = AssemblyInfoUtility.GetViewerVersionInfo();
            model.ExecutionTimeOfRegularRun = viewerSetting.ExecutionTimeOfRegularRun;
            model.AccessPoint = viewerSetting.AccessPoint;
            model.AccountName = viewerSetting.AccountName;

            model.VAServerProxy = vaServerProxy;
            model.IsUseProxy = vaServerProxy.Use_Proxy;
            model.ProxyServerAddress = vaServerProxy.Server;
            model.WebSiteUrl = viewerSetting.WebSiteUrl;
            model.NumberOfSimultaneousSearches = viewerSetting.NumberOfSimultaneousSearches;
            model.RepetitionWaitTimeOfSimultaneousSearches = viewerSetting.RepetitionWaitTimeOfSimultaneousSearches;
        }

        /// <summary>
        /// Refreshes only the proxy part of the model from the settings file. The typed access
        /// point and account name are left untouched.
        /// </summary>
        private void UpdateVAServerProxy()
        {
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();
            ProxySetting vaServerProxy = viewerSetting.VAServerProxy;

            ConnectionWindowModel model = (ConnectionWindowModel)this.DataContext;
            model.VAServerProxy = vaServerProxy;
            model.IsUseProxy = vaServerProxy.Use_Proxy;
            model.ProxyServerAddress = vaServerProxy.Server;
        }

        /// <summary>
        /// Persists only AccessPoint and AccountName; the password typed into the PasswordBox is
        /// not written.
        /// </summary>
        private void SaveConnectionInfo(ConnectionWindowModel connectionWindowModel)
        {
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();

            viewerSetting.AccessPoint = connectionWindowModel.AccessPoint;
            viewerSetting.AccountName = connectionWindowModel.AccountName;

            ViewerSettingManager.SaveViewerSettingFile(viewerSetting);
        }

        /// <summary>
        /// VAサーバープロキシ設定 画面 呼び出しイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void CallVAServerProxySettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                VAServerProxySettingWindow vaServerProxySettingWindow = new VAServerProxySettingWindow();
                WindowUtility.ShowSubWindow(this, vaServerProxySettingWindow);

                // Runs after ShowSubWindow returns and re-reads the settings file. The model then
                // holds whatever proxy settings the dialog saved, or the unchanged ones after a
                // cancel.
                this.UpdateVAServerProxy();
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "VAサーバープロキシ設定 画面 呼び出し中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// 接続を試行する
        /// </summary>
        /// <param name="connectionWindowModel"></param>
        /// <param name="cancellationToken"></param>
        private void TryConnection(ConnectionWindowModel connectionWindowModel, CancellationToken cancellationToken)
        {
            //接続先の分割
            string[] machineAndPort = connectionWindowModel.AccessPoint.Split(':');
            // For example, "server01:8443" splits into two parts and is accepted. "server01" gives
            // one part, "server01:" an empty port, and "server01:abc" a port TryParse rejects. An
            // address with more colons gives more than two parts. All of these throw the access
            // point error below.
            int machineAndPortCount = machineAndPort.Count();

            // Any half-width or full-width space anywhere in AccessPoint also rejects it. The port
            // is kept as the original string, and the parsed number serves only as a check.
            if(machineAndPortCount == 2 && machineAndPort[1] != "" && int.TryParse(machineAndPort[1], out int outValue) && connectionWindowModel.AccessPoint.IndexOf(" ") == -1 && connectionWindowModel.AccessPoint.IndexOf("　") == -1)
            {
                connectionWindowModel.AccessMachine = machineAndPort[0];
                connectionWindowModel.AccessPort = machineAndPort[1];
            }
            else
            {
                //不正なアクセスポイント入力エラー
                throw ErrorManager.MakeAboutWrongDescriptionOfAccessPointError(occurrenceLocation: "マシンに接続中");
            }

            //接続先の指定
            string protocol = AgentClientManager.HTTPS;
            // The protocol is always HTTPS, and host and port come from the split above.
            // ResetConnection also takes the account name, the password read directly from the
            // PasswordBox, and the proxy settings held in the model.
            string machine = connectionWindowModel.AccessMachine;
            string port = connectionWindowModel.AccessPort;

            //サーバー認証付き接続
            AgentClientManager.ResetConnection(protocol, machine, port, "", connectionWindowModel.AccountName, UserPassword.Password, connectionWindowModel.VAServerProxy);
            
            //接続試行先のMAサーバ管理サーバとの通信を行うためのProxyや通信経路の生成を行います
            ManagedAgentServerCtrlClient managedAgentServerCtrlClient = AgentClientManager.getInstance().GetManagedAgentServerCtrlClient();
            
            //マシンへの接続中に接続が取り消された場合に処理を中止する
            cancellationToken.Register((client) =>
            {
                // When the token is cancelled, this callback aborts the manager's control client
                // so the pending server list request can stop. If the token is already cancelled,
                // Register runs the callback at once.
                AgentClientManager.getInstance().AbortManagedAgentServerCtrlClient();
            }, managedAgentServerCtrlClient);
            
            //MAサーバ一覧情報を取得します
            connectionWindowModel.AgentServerInfoList = managedAgentServerCtrlClient.getManagedAgentServerInfoList().ToList();
        }
        
        /// <summary>
        /// 接続 実行
        /// </summary>
        /// <param name="connectionWindowModel"></param>
        private void RunOfTryConnection(object connectionWindowModel, CancellationToken cancellationToken)
        {
            // Exceptions from TryConnection, including the access point error, are not rethrown
            // here. They are passed with a location text to JudgeConnectionWindowAsyncError.
            try
            {
                this.TryConnection((ConnectionWindowModel)connectionWindowModel, cancellationToken);
            }
            catch (Exception exception)
            {
                //非同期例外の積み上げ
                ErrorManager.JudgeConnectionWindowAsyncError(occurrenceLocation: "接続 実行 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// 接続 成功
        /// </summary>
        private void SuccessOfTryConnection(CancellationToken cancellationToken)
        {
            // This is the success callback for AsyncTaskProgressWindow. The follow-up to a
            // successful connection is done in TryToConnectionToMachine once Execution returns
            // true.
            try
            {
                
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "接続 成功 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// 接続 取り消し直後
        /// </summary>
        private void ImmediatelyAfterCancelOfTryConnection()
        {
            try
            {
                
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "接続 取り消し直後 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// 接続 取り消し
        /// </summary>
        /// <param name="thisAsyncTaskProcessor"></param>
        private void CancelOfTryConnection(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            try
            {
                
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "接続 取り消し 処理中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// 接続 例外
        /// </summary>
        /// <param name="problematicTask"></param>
        /// <param name="cancellationToken"></param>
        private void FaultOfTryConnection(System.Threading.Tasks.Task problematicTask, CancellationToken cancellationToken)
        {
            try
            {
                // The faulted task itself is handed to the async error handler with a dialog. A
                // failure inside that handler is reported separately below.
                ErrorManager.JudgeConnectionWindowAsyncError(isShowDialog: true, problematicTask: problematicTask);
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "接続 例外 処理中", causeOfProblem: exception);
            }
        }






        /// <summary>
        /// 接続実行を呼び出します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void TryToConnectionToMachine(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The bound model is copied so that TryConnection writes AccessMachine, AccessPort
                // and AgentServerInfoList into a separate object. The copy carries the inputs,
                // while those result fields start at their defaults.
                ConnectionWindowModel connectionWindowModel = new ConnectionWindowModel((ConnectionWindowModel)this.DataContext);

                Logger.Info(connectionWindowModel.AccessPoint + " へのログインを行います");
                
                AsyncTaskProgressWindow asyncTaskProgressWindow = new AsyncTaskProgressWindow(this, this.RunOfTryConnection, connectionWindowModel,
                                                                                                this.SuccessOfTryConnection, this.ImmediatelyAfterCancelOfTryConnection,
                                                                                                this.CancelOfTryConnection, this.FaultOfTryConnection, true);

                // On false, the window stays open and the password text is selected so it can be
                // retyped.
                bool result = asyncTaskProgressWindow.Execution();
                if (result)
                {

                    //ウィンドウサイズを保存
                    this.SaveWindowSize();

                    //接続時の情報から接続開始情報を準備
                    string versionInfo = connectionWindowModel.VersionInfo;
                    int executionTimeOfRegularRun = connectionWindowModel.ExecutionTimeOfRegularRun;
                    string machine = connectionWindowModel.AccessMachine;
                    string port = connectionWindowModel.AccessPort;
                    List<ManagedAgentServerInfo> agentServerInfoList = connectionWindowModel.AgentServerInfoList;
                    string webSiteUrl = connectionWindowModel.WebSiteUrl;
                    int numberOfSimultaneousSearches = connectionWindowModel.NumberOfSimultaneousSearches;
                    int repetitionWaitTimeOfSimultaneousSearches = connectionWindowModel.RepetitionWaitTimeOfSimultaneousSearches;
                    // The main window is created and shown before the version check and before the
                    // connection settings are saved.
                    MainOperationWindow mainWindow = new MainOperationWindow(versionInfo, executionTimeOfRegularRun, 
                                                                            machine, port, agentServerInfoList, webSiteUrl, 
                                                                            numberOfSimultaneousSearches, repetitionWaitTimeOfSimultaneousSearches);
                    mainWindow.Show();

                    //クライアント側のメジャーバージョンがサーバ側のメジャーバージョンより大きい時は警告表示
                    var clinetVersion = typeof(ConnectionWindow).Assembly.GetName().Version.Major;
                    // Takes the major part of the first server's AdjustServerVersion; for example,
                    // "3.2.1" gives 3, and a client major version of 4 then triggers the caution.
                    // An empty list makes First throw into the catch below, after the main window
                    // has already been shown.
                    var serverVersion = agentServerInfoList.First().AdjustServerVersion.Split('.').FirstOrDefault();//アジャストVA
                    // A blank version part counts as 0, so any client major version above 0 leads
                    // to the caution. A non-numeric part makes int.Parse throw.
                    int intServerVersion = string.IsNullOrWhiteSpace(serverVersion) ? 0 : int.Parse(serverVersion);
                    if (clinetVersion > intServerVersion)
                        CautionMessages.MakeAboutSomeOfFunctionsDoNotWorkForAgentVersionOld();
                    Logger.InfoFormat("ログインに成功しました");

                    //接続先情報を保存
                    this.SaveConnectionInfo(connectionWindowModel);

                    //Windowを終了
                    this.Close();
                }
                else
                {
                    UserPassword.Focus();
                    UserPassword.SelectAll();
                }

            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "マシンへの接続中", causeOfProblem: exception);
            }
        }

        #endregion




        //============================================================
        //ウィンドウを閉じるイベント
        private void ConnectionWindowClosingEvent(object sender, System.ComponentModel.CancelEventArgs cancelEvent)
        {
            try
            {
                // Saves the tracked normal-state bounds and the current maximized state when the
                // window is closing.
                this.SaveWindowSize();
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "マシンへの接続 画面 閉じる イベント中", causeOfProblem: exception);
            }
        }
    }
}
