/*
 * Drives the data management header page. On each refresh it fetches the selected agent's event
 * log tables, its DB and archive saved-destination info and its CSV output state, then binds them
 * to the two destination panels and to two table lists: the DB tables and their access-detection
 * counterparts. The synchronous refresh binds directly. The asynchronous refresh checks for
 * cancellation between fetches and posts the binding to the dispatcher. Button events raised by
 * the table lists go to handlers that ask the user to confirm, call an agent service client, then
 * ask the main window to refresh, logging out when ErrorManager judges a failure fatal.
 */
using Common;
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Layout.DataManage
{
    /// <summary>
    /// DataManageHeaderPage.xaml の相互作用ロジック
    /// </summary>
    public partial class DataManageHeaderPage : ContentsUpdatePage
    {
        /// <summary>
        /// Logger
        /// </summary>
        private ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// データ管理 ヘッダページのコンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">対象のメイン操作画面</param>
        public DataManageHeaderPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            // The table list controls must exist before handlers are attached to them, so
            // InitializeComponent runs first.
            InitializeComponent();
            // Event wiring happens once, here in the constructor; no handler is detached anywhere
            // in this page.
            setDBTableList();
            setAMTableList();
        }
        
        /// <summary>
        /// Agentの操作ログ(DB)テーブルのコントロールの設定を行う。
        /// </summary>
        private void setDBTableList()
        {
            // Each DB table list action maps to a handler below that works on operation log tables
            // through the system setting client or the restoration client.
            DBTableList.OnStartRestoration += RestoreTableData;
            DBTableList.OnCancelRestoration += CancelRestoreTableData;
            DBTableList.OnDeleteTable += DeleteTableData;
            DBTableList.OnMakeArchive += MakeArchiveData;
            DBTableList.OnShowSettingWindow += ShowSettingWindow;
            // Index creation is subscribed only for the DB list; the access-detection list gets no
            // index handler.
            DBTableList.OnCreateIndex += CreateIndexTableData;
        }


        /// <summary>
        /// Agentのアクセス検知テーブルのコントロールの設定を行う。
        /// </summary>
        private void setAMTableList()
        {
            // The access-detection list uses the AM handlers, which call the access monitoring
            // client instead of the system setting client.
            AMTableList.OnStartRestoration += RestoreTableDataAM;
            AMTableList.OnCancelRestoration += CancelRestoreTableDataAM;
            AMTableList.OnDeleteTable += DeleteTableDataAM;
            AMTableList.OnMakeArchive += MakeArchiveDataAM;
            // Both lists share one settings handler, because the data settings window is opened
            // per server, not per kind of table.
            AMTableList.OnShowSettingWindow += ShowSettingWindow;
        }

        /// <summary>
        /// コンテンツの更新を行う。
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択されている監視エージェントサーバー情報</param>
        /// <remarks>内容の更新を同期して行う場合にオーバーライドする</remarks>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // The base update runs before the page-specific refresh.
            base.UpdateContents(selectedAgentServerInfo);
            UpdateWithDataManageContents(selectedAgentServerInfo);
        }

        /// <summary>
        /// コンテンツの更新を行う。
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択されている監視エージェントサーバー情報</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        /// <remarks>内容の更新を非同期で行う場合にオーバーライドする</remarks>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // As in the synchronous path, the base runs first. The page-specific part then runs on
            // the calling thread and posts its UI work to the dispatcher.
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);
            UpdateWithDataManageContentsAsync(selectedAgentServerInfo, cancellationToken);
        }

        /// <summary>
        /// データ管理の内容の更新を行う。
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択されている監視エージェントサーバー情報</param>
        private void UpdateWithDataManageContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            string targetServerID = selectedAgentServerInfo.ServerID;

            // The table list is fetched once and reused for both size calculations and both table
            // lists, so every part of the page reflects the same snapshot.
            List<EventLogTable> targetEventLogTableList = GetEventLogTableList(targetServerID);

            ManagedDBDataInfo managedDBDataInfo = GetManagedDBDataInfo(targetServerID, targetEventLogTableList);

            // The IsEnabledArchive and IsDataPathAccessSuccess flags from this object drive both
            // the chart visibility and the table list state set below.
            ManagedArchiveInfo managedArchiveDataInfo = GetManagedArchiveInfo(targetServerID, targetEventLogTableList);

            // Called only for its side effect: it returns nothing, and any fault other than the
            // tolerated one propagates out of the refresh.
            CheckManagedCSVOutput(targetServerID);

            DataManagePageModel dataManagePageModel = (DataManagePageModel)this.DataContext;
            // The panels are bound to the new info objects. The fallback in GetManagedDBDataInfo
            // may hand back the object that is already bound.
            DBSavedDestinationInfo.DataContext = managedDBDataInfo;
            ArchiveSavedDestinationInfo.DataContext = managedArchiveDataInfo;
            // The archive chart is shown only when the agent settings enable archiving.
            dataManagePageModel.IsViewArchiveChart = managedArchiveDataInfo.IsEnabledArchive;

            // The AM list gets a parallel list built from each table's monitor record in the same
            // order, so both lists line up row for row.
            AdjustLatestEventLogTable(DBTableList, targetEventLogTableList, managedArchiveDataInfo.IsEnabledArchive, managedArchiveDataInfo.IsDataPathAccessSuccess);
            AdjustLatestEventLogTable(AMTableList, getMonitoringViewList(targetEventLogTableList), managedArchiveDataInfo.IsEnabledArchive, managedArchiveDataInfo.IsDataPathAccessSuccess);
        }

        /// <summary>
        /// Maps each table to the record returned by getMonitorRec, keeping the order and the
        /// count; an empty input gives an empty list.
        /// </summary>
        private List<EventLogTable> getMonitoringViewList(List<EventLogTable> list)
        {
            
            // Capacity is preset to the input count because exactly one entry is added per input.
            List<EventLogTable> applicableData = new List<EventLogTable>(list.Count());
            foreach (EventLogTable rec in list)
            {
                applicableData.Add(rec.getMonitorRec());
            }

            return applicableData;
        }

        /// <summary>
        /// <para>対象のEventLogTableListから対象のTableListControlを設定する。</para>
        /// <para>最後にierでObservableCollectionに変換してtlcに設定します。</para>
        /// 状態管理用のIsLastDataだけ最後のデータをTrueにします。
        /// </summary>
        /// <param name="tlc">対象のTableListControl</param>
        /// <param name="targetEventLogTableList">対象のEventLogTableList</param>
        /// <param name="isEnabledArchive">アーカイブが有効かどうか</param>
        /// <param name="isArchiveDataPathAccess">アーカイブ参照情報がアクセスできるかどうか</param>
        private void AdjustLatestEventLogTable(TableListControl tlc, List<EventLogTable> targetEventLogTableList, bool isEnabledArchive, bool isArchiveDataPathAccess)
        {
            // This is the collection the control currently shows. It is read before setData
            // replaces it, so the user's per-row restoration choices can be carried over.
            ObservableCollection<EventLogTable> eventLogTableList = ((TableListControlModel)tlc.DataContext).EventLogTableList;

            foreach (EventLogTable eventLogTable in targetEventLogTableList)
            {
                // Rows are matched by table_type plus table_number. The first match wins and its
                // simultaneous-restoration flag is copied onto the new row; new rows with no match
                // keep their own flag.
                foreach (EventLogTable e in eventLogTableList)
                {
                    if (e.table_type.Equals(eventLogTable.table_type) && e.table_number == eventLogTable.table_number)
                    {
                        eventLogTable.IsRestorationTargetOfSimultaneousRestoration = e.IsRestorationTargetOfSimultaneousRestoration;
                        break;
                    }
                }

                // IsRestorationTarget is recomputed from scratch on every refresh. It becomes true
                // only when archiving is enabled, the table has archive info with ArchiveDataSize
                // of 0 or more, and its status is RestoreError or Deleted. Example: a Deleted
                // table with ArchiveDataSize 0 and archiving on is a target; the same table with
                // size -1 or archiving off is not.
                eventLogTable.IsRestorationTarget = false;
                if (isEnabledArchive && eventLogTable.ArchiveDataInfo!=null)
                {
                    if (eventLogTable.ArchiveDataInfo.ArchiveDataSize > -1)
                    {
                        if (eventLogTable.DataStatus == EventLogTableDataStatus.RestoreError || eventLogTable.DataStatus == EventLogTableDataStatus.Deleted)
                        {
                            eventLogTable.IsRestorationTarget = true;
                        }
                    }
                }

                // A carried-over selection is dropped when the row is no longer restorable: true
                // &= false gives false, so a table that stops qualifying loses its check mark.
                eventLogTable.IsRestorationTargetOfSimultaneousRestoration &= eventLogTable.IsRestorationTarget;
            }

            // GetEventLogTableList reverses the list, so the last row here is the first one the
            // main window returned. Only that row is flagged, and nothing is flagged when the list
            // is empty.
            EventLogTable last = targetEventLogTableList.LastOrDefault();
            if (last != null)
            {
                last.IsLastData = true;
            }

            // True when any table needs reindexing or its reindex failed. The value is passed to
            // the control as isRequireReindex.
            bool isRequireReindex = targetEventLogTableList.Any((EventLogTable elt) => 
                elt.DataStatus == EventLogTableDataStatus.NecessaryToReindex
                || elt.DataStatus == EventLogTableDataStatus.ErrorReindex);

            // The control gets a new collection rather than edits to the old one, together with
            // the archive, reindex and access flags it uses to decide what to show.
            tlc.setData(new ObservableCollection<EventLogTable>(targetEventLogTableList), isEnabledArchive, isRequireReindex, isArchiveDataPathAccess);
        }

        /// <summary>
        /// <para>データ管理の内容の更新を非同期で行う。</para>
        /// <para>タブのアイテムに直接アクセスしないようにすること。</para>
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択されている監視エージェントサーバー情報</param>
        private void UpdateWithDataManageContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            string targetServerID = selectedAgentServerInfo.ServerID;

            List<EventLogTable> targetEventLogTableList = GetEventLogTableList(targetServerID);
            // Cancellation is checked after each service round trip, so a cancelled refresh stops
            // before its next call. All posting to the dispatcher comes after the last check, so a
            // cancelled refresh posts no UI updates.
            cancellationToken.ThrowIfCancellationRequested();

            ManagedDBDataInfo managedDBDataInfo = GetManagedDBDataInfo(targetServerID, targetEventLogTableList);
            cancellationToken.ThrowIfCancellationRequested();

            ManagedArchiveInfo managedArchiveDataInfo = GetManagedArchiveInfo(targetServerID, targetEventLogTableList);
            cancellationToken.ThrowIfCancellationRequested();

            CheckManagedCSVOutput(targetServerID);
            cancellationToken.ThrowIfCancellationRequested();

            // The UI is touched only inside dispatcher callbacks. The bound objects are fully
            // built before posting, so the callbacks only assign them.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    DBSavedDestinationInfo.DataContext = managedDBDataInfo;
                    ArchiveSavedDestinationInfo.DataContext = managedArchiveDataInfo;
                    DataManagePageModel dataManagePageModel = (DataManagePageModel)this.DataContext;
                    dataManagePageModel.IsViewArchiveChart = managedArchiveDataInfo.IsEnabledArchive;
                }
                catch (Exception ex)
                {
                    // If the error judge returns true, the whole window logs out; otherwise the
                    // error is absorbed here.
                    if (ErrorManager.JudgeMainOperationWindowError(true, "データ管理 内容 更新 非同期中", ex))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));

            // The table lists are updated in a separate callback with its own catch, so a failure
            // while binding the destination panels does not skip the table refresh, and the
            // reverse also holds. Both callbacks are queued at Normal priority in this order.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    AdjustLatestEventLogTable(DBTableList, targetEventLogTableList, managedArchiveDataInfo.IsEnabledArchive, managedArchiveDataInfo.IsDataPathAccessSuccess);
                    AdjustLatestEventLogTable(AMTableList, getMonitoringViewList(targetEventLogTableList), managedArchiveDataInfo.IsEnabledArchive, managedArchiveDataInfo.IsDataPathAccessSuccess);
                }
                catch (Exception ex)
                {
                    if (ErrorManager.JudgeMainOperationWindowError(true, "データ管理 内容 更新 非同期中", ex))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }


        /// <summary>
        /// 監視情報DB保存先情報を取得する。
        /// </summary>
        /// <param name="targetServerID">対象のサーバID</param>
        /// <param name="targetEventLogTableList">イベントログテーブル情報のリスト</param>
        /// <returns>監視情報DB保存先情報</returns>
        private ManagedDBDataInfo GetManagedDBDataInfo(string targetServerID, List<EventLogTable> targetEventLogTableList)
        {
            // The agent settings are fetched outside the try, so a failure there propagates to the
            // caller instead of falling back.
            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            ServiceSetting serviceSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);

            // The info is built from the settings first, so it is still usable if the size lookup
            // below fails.
            ManagedDBDataInfo managedDBDataInfo = new ManagedDBDataInfo(serviceSetting);

            try
            {
                // Only FaultException<ErrorInfo> is caught; any other exception from this lookup
                // or from setSize propagates.
                DBDataSavedDestinationInfo dbDataSavedDestinationInfo = systemSettingCtrlClient.getDBDataSavedDistinationInfo(targetServerID);

                managedDBDataInfo.setSize(dbDataSavedDestinationInfo, targetEventLogTableList);
            }
            catch (FaultException<ErrorInfo> fe)
            {
                // The fault is logged as a warning so the rest of the refresh still runs.
                Logger.Warn("DBフォルダ情報の取得に失敗しましたが、処理を続行します。", fe);

                // This falls back to the info already displayed, updated with the new settings, so
                // the previous sizes stay on screen. If nothing is displayed yet, the new object
                // without sizes is used. The control is read on its own thread (this also runs on
                // the refresh's worker thread).
                ManagedDBDataInfo dbInfo = Dispatcher.Invoke(() => this.DBSavedDestinationInfo.DataContext as ManagedDBDataInfo);
                if (dbInfo != null)
                {
                    managedDBDataInfo = dbInfo;
                    managedDBDataInfo.resetBaseInf(serviceSetting);
                }
                // Whichever object is returned, the failed lookup is recorded as an access
                // failure.
                managedDBDataInfo.IsDataPathAccessSuccess = false;

            }


            return managedDBDataInfo;

        }
        /// <summary>
        /// アーカイブ情報を取得する。
        /// </summary>
        /// <param name="targetServerID">対象のサーバID</param>
        /// <param name="targetEventLogTableList">イベントログテーブル情報のリスト</param>
        /// <returns>アーカイブ情報</returns>
        private ManagedArchiveInfo GetManagedArchiveInfo(string targetServerID, List<EventLogTable> targetEventLogTableList)
        {
            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            ServiceSetting serviceSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);

            ManagedArchiveInfo managedArchiveInfo = new ManagedArchiveInfo(serviceSetting);

            // The archive destination is queried only when the settings enable archiving;
            // otherwise the info is returned as built, with no sizes set.
            if (managedArchiveInfo.IsEnabledArchive)
            {
                try
                {
                    ArchiveSavedDestinationInfo archiveSavedDestinationInfo = systemSettingCtrlClient.getArchiveSavedDestinationInfo(targetServerID);

                    managedArchiveInfo.setSize(archiveSavedDestinationInfo, targetEventLogTableList);
                }
                catch (FaultException<ErrorInfo> fe)
                {
                    managedArchiveInfo.IsDataPathAccessSuccess = false;
                    ErrorInfo ei = fe.Detail;
                    // Only the SS05/01 fault is logged and tolerated, with IsDataPathAccessSuccess
                    // left false. Any other fault is rethrown to the refresh caller.
                    if ((ei.MethodCode.Equals("SS05") && ei.Code.Equals("01")))
                    {
                        Logger.Warn("アーカイブフォルダ情報の取得に失敗しましたが、処理を続行します。", fe);
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            return managedArchiveInfo;

        }

        /// <summary>
        /// CSV出力の保存先状態を確認する。
        /// </summary>
        /// <param name="targetServerID">対象のサーバID</param>
        private void CheckManagedCSVOutput(string targetServerID)
        {
            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            ServiceSetting serviceSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);

            // The CSV destination is checked only when automatic CSV output is enabled.
            if (serviceSetting.Basic.IsAutoCSVOutput)
            {
                try
                {
                    // Nothing this call returns is used; its only effect on this page is whether
                    // it faults.
                    systemSettingCtrlClient.checkCSVOutputSavedDestination(targetServerID);
                }
                catch (FaultException<ErrorInfo> fe)
                {
                    ErrorInfo ei = fe.Detail;
                    // The SS35/01 fault is logged and tolerated; any other fault is rethrown.
                    if ((ei.MethodCode.Equals("SS35") && ei.Code.Equals("01")))
                    {
                        Logger.Warn("CSV出力フォルダの状態に失敗しましたが、処理を続行します。", fe);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// イベントログテーブルリストを取得する。
        /// </summary>
        /// <param name="targetServerID">対象のサーバID</param>
        /// <returns>イベントログテーブルリスト</returns>
        private List<EventLogTable> GetEventLogTableList(string targetServerID)
        {
            // Reverse reorders the returned list in place, so callers see it in the opposite order
            // from GetLatestEventLogTableList. Example: [A, B, C] becomes [C, B, A], and A is
            // later flagged as the last row.
            List<EventLogTable> eventLogTableLists = TargetMainOperationWindow.GetLatestEventLogTableList(targetServerID);
            eventLogTableLists.Reverse();
            return eventLogTableLists;
        }

        /// <summary>
        /// DBパラメータファイルに記録されているデータテーブルの復元を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void RestoreTableData(List<EventLogTable> tableList)
        {
            try
            {
                // The sizes of all selected tables are summed. Example: tables of 100 and 250 give
                // 350, which is shown in the confirmation and checked against free space.
                long recoreSize = 0;
                foreach (EventLogTable ev in tableList)
                {
                    recoreSize += ev.data_size;
                }
                bool isProcess = ConfirmationMessages.MakeAboutCheckRestoreTableData(Common.Utility.ConvertUniSizetFromFileSize(recoreSize));
                if (isProcess)
                {
                    // Free space comes from the DB info currently bound to the panel, so it
                    // reflects the last refresh. A restore larger than that is refused before any
                    // service call.
                    if (((ManagedDBDataInfo)DBSavedDestinationInfo.DataContext)._DataStorageRemainingAmount < recoreSize)
                    {
                        // After the caution the handler returns without calling the service or
                        // refreshing.
                        WindowUtility.ShowCautionMessageBox("注意", "アクティブデータ保存先の空き容量が足りません。");
                        return;
                    }
                    // setRestoreTableData absorbs only the SS10 faults 03 and 04. Any other fault
                    // reaches this catch, which skips the refresh and the button reset.
                    setRestoreTableData(tableList);

                    TargetMainOperationWindow.UpdateContents();

                    // 一度復元を開始したら同時復元を促すボタンは非表示にする。
                    // （一括復元を促すことはできなくなるので初めから消しておく）
                    ((TableListControlModel)DBTableList.DataContext).ResetSimultaneousRestorationButton();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データテーブル 復元中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// DBパラメータファイルに記録されているデータテーブルの復元を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void setRestoreTableData(List<EventLogTable> tableList)
        {
            try
            {
                // The target server is the one currently selected in the main window.
                string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
                // The whole list is sent in one request. The simultaneous-restoration button is
                // disabled only when that request succeeds.
                systemSettingCtrlClient.setRestore(selectedServerID, tableList.ToArray());

                ((TableListControlModel)DBTableList.DataContext).IsEnabledSimultaneousRestorationButton = false;
            }
            catch (FaultException<ErrorInfo> fe)
            {
                ErrorInfo ei = fe.Detail;
                // アーカイブ参照情報にアクセスできないかもしくは、アーカイブ情報ファイルにアクセスできない場合、
                // クライアント側でDB情報からアーカイブ情報を取得する為。
                if ((ei.MethodCode.Equals("SS10") && ei.Code.Equals("03")) || (ei.MethodCode.Equals("SS10") && ei.Code.Equals("04")))
                {
                    WindowUtility.ShowCautionMessageBox("注意", ei.Message);
                }
                else
                {
                    // Other faults are rethrown, so the calling handler's error judge decides
                    // whether to log out.
                    throw;
                }
            }
        }

        /// <summary>
        /// データテーブルの復元キャンセルを行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void CancelRestoreTableData(List<EventLogTable> tableList)
        {
            try
            {
                bool isProcess = ConfirmationMessages.MakeAboutCheckCancelRestoreTableData();
                if (isProcess)
                {
                    // Only the first table in the list is cancelled, and only when that entry is
                    // not null.
                    EventLogTable eventLogTable = tableList[0];
                    if (eventLogTable != null)
                    {
                        string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                        SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
                        systemSettingCtrlClient.cancelRestore(selectedServerID, eventLogTable.table_type, eventLogTable.table_number);

                        // The page is refreshed only when a cancel request was actually sent.
                        TargetMainOperationWindow.UpdateContents();
                    }
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データテーブル 復元キャンセル中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// データテーブルの削除を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void DeleteTableData(List<EventLogTable> tableList)
        {
            try
            {
                // Nothing is sent unless the user confirms.
                bool isDelete = ConfirmationMessages.MakeAboutCheckDeleteTableData();
                if (isDelete)
                {
                    // Deletion also acts on the first table only, identified by its table_type and
                    // table_number.
                    EventLogTable eventLogTable = tableList[0];

                    string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                    SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
                    systemSettingCtrlClient.deleteRestoredTable(selectedServerID, eventLogTable.table_type, eventLogTable.table_number);

                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データテーブル 復元済みのデータテーブル 削除中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// データテーブルのインデックス作成を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void CreateIndexTableData(List<EventLogTable> tableList)
        {
            try
            {
                bool isCreateindex = ConfirmationMessages.MakeAboutCheckCreateindexTableData();
                if (isCreateindex)
                {
                    string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                    
                    RestorationCtrlClient restorationCtrlClient = AgentClientManager.getInstance().GetRestorationCtrlClient();
                    // Index creation goes through the restoration client, unlike the other DB
                    // actions, and sends every selected table in one call.
                    restorationCtrlClient.startCreateIndex(selectedServerID, tableList.ToArray());

                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データテーブル インデックス作成中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// アーカイブの作成を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void MakeArchiveData(List<EventLogTable> tableList)
        {
            try
            {
                // Archive creation is gated on a version check of the selected agent. When the
                // check fails, the user sees a caution and nothing is sent.
                if (VersionOfAgentCompare.IsThanVersion2_0_1(TargetMainOperationWindow.GetSelectedAgentServerVersion()))
                {
                    bool isMakeArchive = ConfirmationMessages.MakeAboutCheckMakeArchive();
                    if (isMakeArchive)
                    {
                        string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                        SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
                        // All selected tables are archived in one request, followed by a page
                        // refresh.
                        systemSettingCtrlClient.makeArchive(selectedServerID, tableList.ToArray());

                        TargetMainOperationWindow.UpdateContents();
                    }
                }
                else
                {
                    CautionMessages.MakeAboutCanNotRunForAgentOld();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データテーブル アーカイブ 作成中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// アクセス検知テーブルの復元を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void RestoreTableDataAM(List<EventLogTable> tableList)
        {
            try
            {
                long recoreSize = 0;
                long deleteSize = 0;

                // Detection tables are matched against the DB table list, because restoring a
                // detection table may also need its DB table restored.
                ObservableCollection<EventLogTable> eventLogTableList = ((TableListControlModel)DBTableList.DataContext).EventLogTableList;
                List<EventLogTable> applicableList = new List<EventLogTable>();

                // Example: detection tables of 100 and 200 give recoreSize 300. If the DB table
                // matching the first one is Deleted with size 500, deleteSize becomes 500 and that
                // DB table joins applicableList.
                foreach (EventLogTable currentEventLogTable in tableList)
                {
                    recoreSize += currentEventLogTable.data_size;

                    // First throws when no DB row has the same table_number and table_type; that
                    // exception ends up in the outer catch.
                    EventLogTable targetEventLogTable = eventLogTableList.First(x => x.table_number == currentEventLogTable.table_number && x.table_type.Equals(currentEventLogTable.table_type));

                    if (targetEventLogTable.DataStatus == EventLogTableDataStatus.Deleted)
                    {
                        deleteSize += targetEventLogTable.data_size;
                        applicableList.Add(targetEventLogTable);
                    }
                }

                // isRestoreConfirmed ends up true when the user agreed to restore the detection
                // tables, whichever dialog was shown.
                bool isRestoreConfirmed = false;
                // When there are Deleted DB tables, the first dialog offers to restore them too
                // and shows the combined size (800 in the example).
                if (applicableList.Count() > 0)
                {
                    isRestoreConfirmed = ConfirmationMessages.MakeAboutCheckRestoreTableMonitor1(Common.Utility.ConvertUniSizetFromFileSize(recoreSize + deleteSize));
                    if (isRestoreConfirmed)
                    {
                        // Free space must cover both kinds of table before the DB tables are
                        // restored; otherwise the whole operation stops here.
                        if (((ManagedDBDataInfo)DBSavedDestinationInfo.DataContext)._DataStorageRemainingAmount < (recoreSize + deleteSize))
                        {
                            WindowUtility.ShowCautionMessageBox("注意", "アクティブデータ保存先の空き容量が足りません。");
                            return;
                        }
                        // The Deleted DB tables are restored first through setRestoreTableData,
                        // and the detection tables follow below.
                        setRestoreTableData(applicableList);
                    }
                    else
                    {
                        // After the combined restore is declined, the user is asked again about
                        // the detection tables alone (300 in the example). Agreeing restores them
                        // without their Deleted DB tables.
                        isRestoreConfirmed = ConfirmationMessages.MakeAboutCheckRestoreTableData(Common.Utility.ConvertUniSizetFromFileSize(recoreSize));
                    }
                }
                else
                {
                    // With no Deleted DB tables, only the detection-only dialog is shown.
                    isRestoreConfirmed = ConfirmationMessages.MakeAboutCheckRestoreTableData(Common.Utility.ConvertUniSizetFromFileSize(recoreSize));
                }

                if (isRestoreConfirmed)
                {
                    try
                    {
                        // This second check compares the detection size alone with the free space
                        // bound from the last refresh.
                        if (((ManagedDBDataInfo)DBSavedDestinationInfo.DataContext)._DataStorageRemainingAmount < recoreSize)
                        {
                            WindowUtility.ShowCautionMessageBox("注意", "アクティブデータ保存先の空き容量が足りません。");
                            return;
                        }
                        string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                        AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();

                        // All selected detection tables are sent in one request. The AM list's
                        // simultaneous-restoration button is disabled only when that request
                        // succeeds.
                        accessMonitoringCtrlClient.setRestoreAtAccessMonitoring(selectedServerID, tableList.ToArray());

                        ((TableListControlModel)AMTableList.DataContext).IsEnabledSimultaneousRestorationButton = false;
                    }
                    catch (FaultException<ErrorInfo> fe)
                    {
                        ErrorInfo ei = fe.Detail;
                        // アーカイブ参照情報にアクセスできないかもしくは、アーカイブ情報ファイルにアクセスできない場合、
                        // クライアント側でDB情報からアーカイブ情報を取得する為。
                        if ((ei.MethodCode.Equals("AM20") && ei.Code.Equals("03")) || (ei.MethodCode.Equals("AM20") && ei.Code.Equals("04")))
                        {
                            WindowUtility.ShowCautionMessageBox("注意", ei.Message);
                        }
                        else
                        {
                            // Other faults are rethrown to the outer catch, which skips the
                            // refresh.
                            throw;
                        }
                    }

                    // The refresh and the button reset also run after an absorbed AM20 fault.
                    TargetMainOperationWindow.UpdateContents();

                    // 一度復元を開始したら同時復元を促すボタンは非表示にする
                    // （一括復元を促すことはできなくなるので初めから消しておく）
                    ((TableListControlModel)AMTableList.DataContext).ResetSimultaneousRestorationButton();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検知テーブル 復元中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// アクセス検知テーブルの復元キャンセルを行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void CancelRestoreTableDataAM(List<EventLogTable> tableList)
        {
            try
            {
                bool isProcess = ConfirmationMessages.MakeAboutCheckCancelRestoreTableData();
                if (isProcess)
                {
                    // As with the DB list, only the first selected table is cancelled.
                    EventLogTable eventLogTable = tableList[0];
                    if (eventLogTable != null)
                    {
                        string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                        AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
                        accessMonitoringCtrlClient.cancelRestoreAtAccessMonitoring(selectedServerID, eventLogTable.table_type, eventLogTable.table_number);

                        TargetMainOperationWindow.UpdateContents();
                    }
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス検知テーブル 復元キャンセル中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// アクセス検知テーブルの削除を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void DeleteTableDataAM(List<EventLogTable> tableList)
        {
            try
            {
                bool isDelete = ConfirmationMessages.MakeAboutCheckDeleteTableData();
                if (isDelete)
                {
                    EventLogTable eventLogTable = tableList[0];

                    string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                    AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
                    accessMonitoringCtrlClient.deleteRestoredTableAtAccessMonitoring(selectedServerID, eventLogTable.table_type, eventLogTable.table_number);

                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス検知テーブル 復元済みのログテーブル 削除中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// アクセス検知テーブルのアーカイブの作成を行う。
        /// </summary>
        /// <param name="tableList">対象のデータテーブルのリスト</param>
        private void MakeArchiveDataAM(List<EventLogTable> tableList)
        {
            try
            {
                bool isMakeArchive = ConfirmationMessages.MakeAboutCheckMakeArchive();
                if (isMakeArchive)
                {
                    string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                    AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
                    // Unlike MakeArchiveData, no agent version check is made before detection
                    // tables are archived.
                    accessMonitoringCtrlClient.makeArchiveAtAccessMonitoring(selectedServerID, tableList.ToArray());

                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス検知テーブル アーカイブ 作成中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// データ設定 画面を呼ぶ。
        /// </summary>
        private void ShowSettingWindow()
        {
            try
            {
                // The settings window is opened for the currently selected server, with this
                // page's window as its owner.
                string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                DataSettingWindow dataSettingWindow = new DataSettingWindow(selectedServerID);
                WindowUtility.ShowSubWindow(Window.GetWindow(this), dataSettingWindow);
                // The page refreshes once ShowSubWindow returns, so settings changed in that
                // window show on the page.
                TargetMainOperationWindow.UpdateContents();
            }
            catch (Exception ex)
            {
                // As in the other handlers, the window logs out only when the error judge says so.
                if (ErrorManager.JudgeMainOperationWindowError(true, "データ設定 画面 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
    }
}
