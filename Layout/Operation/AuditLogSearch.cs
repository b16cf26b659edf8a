/*
 * Runs paged searches of audit-log or access-monitoring records across a server's event log
 * tables, one table at a time. InitAuditLogSearch takes the main window's latest table list and
 * fits SearchConditionsOriginal to the tables' period. It then keeps the overlapping, searchable
 * tables, sorted, as TargetEventLogTableList, and MakeInitialPosition points at the first of them.
 * StartSearch fetches batches through AuditLogSearchResultGetter, hands each to the picker's
 * worker, and moves to the picker's next table when a table yields nothing. Skipped tables are
 * gathered as text for caution messages. Cancel and progress queries use AsyncTaskProcess, which
 * the constructor leaves null.
 */
using log4net;
using Layout.Utility.Message;
using Layout.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Layout.AgentClient;


namespace Layout.Operation
{
    /// <summary>
    /// X"CJ"
    /// YFo[X"CJ"
    /// </summary>
    public class AuditLogSearch
    {
        /// <summary>
        /// |vKt
        /// </summary>
        private ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// WLQRe[uTRވЂ΂ɁAÓ I Edwid̗e
        /// </summary>
        public enum ResultSearchStatus
        {
            /// <summary>
            /// ʏ
            /// </summary>
            Normal,
            /// <summary>
            /// ŏ̃ŋATRވg
            /// </summary>    
            FirstSearch,
            /// <summary>
            /// ŏ̃ŋATRވ@ߋ`
            /// </summary>
            FirstSearchAndNextMoveBan,
            /// <summary>
            /// ƒڂ@ߋ`
            /// </summary>
            PrevMoveBan,
            /// <summary>
            /// ̃y[W@ߋ`
            /// </summary>
            NextMoveBan,
            /// <summary>
            /// ƌ̗ǂ@ߋ`
            /// </summary>
            PrevAndNextMoveBan,
            /// <summary>
            /// ƒڂłĎwڈڂƕTO͈͓ɑ݂
            /// </summary>
            OutsideRangeFromPrev,
            /// <summary>
            /// ̃y[W[́AwڈڂƕTO͈͓ɑ݂
            /// </summary>
            OutsideRangeFromNext,
            /// <summary>
            /// ^XNs
            /// </summary>
            Cancel,
            /// <summary>
            /// G[/O
            /// </summary>
            Error,
            /// <summary>
            /// ڑs
            /// </summary>
            Disconnection
        }

        /// <summary>
        /// XŐōTXN
        /// </summary>
        protected AsyncTaskProcessor AsyncTaskProcess { get; set; }

        /// <summary>
        /// EΏۂAhX
        /// </summary>
        protected readonly string SearchID;

        /// <summary>
        /// ŏ捀ڐ
        /// </summary>
        protected readonly int SearchContentsMax;

        /// <summary>
        /// ΏۃIuWFNg
        /// </summary>
        protected List<EventLogTable> TargetEventLogTableList = new List<EventLogTable>();

        /// <summary>
        /// SԂAhX
        /// </summary>
        protected string ServerID { get; set; }

        /// <summary>
        /// AgentT[oo[W
        /// </summary>
        protected int[] ServerVersion { get; set; }


        /// <summary>
        /// mFbZ[W\邩
        /// </summary>
        protected bool IsConfirmMessageDisplay { get; set; }

        /// <summary>
        /// ז
        /// </summary>
        protected AuditLogGetter AuditLogSearchResultGetter { get; set; }


        /// <summary>
        /// {ݒf̎ȂΕW
        /// </summary>
        protected SearchConditions SearchConditionsOriginal;

        /// <summary>
        /// TOf[^ԂݒDΏۃ\[X" R[h"
        /// </summary>
        protected bool IsNecessaryToShowDialogAboutSearchTargetNotExist { get; set; }

        /// <summary>
        /// f[^ԂƖίcAe[Ỹf[^݂p\[X̃R[hڂ
        /// </summary>
        protected bool IsNecessaryToShowDialogAboutMissingInTable { get; set; }

        /// <summary>
        /// Ԃ悤ȁǍȂǂ͂TOf[^ԂݒDΏۃ\[X̃R[hڂ̃R[hꗗ
        /// </summary>
        protected List<string> SearchRangeContainsEventLogTableNotSearchTargetList { get; set; }

        /// <summary>
        /// WLQRe[AȂǂ擾񐔐񂩂Ɛڂǂ䂷
        /// </summary>
        protected ResultSearchStatus ResultSearchState { get; set; }


        /// <summary>
        /// R\z
        /// </summary>
        /// <param name="serverID">SԂAhX</param>
        /// <param name="serverVersion">AgentT[oo[W</param>
        /// <param name="searchID">EΏۂAhX</param>
        /// <param name="searchContentsMax">ŏ捀ڐ</param>
        /// <param name="isStopConfirmation">mFbZ[Wrĉ</param>
        /// <param name="auditLogSearchResultGetter">X擾敪ז</param>
        /// <param name="searchConditions">ݒND</param>
        public AuditLogSearch(string serverID, int[] serverVersion, string searchID, int searchContentsMax, bool isStopConfirmation, AuditLogGetter auditLogSearchResultGetter, SearchConditions searchConditions)
        {
            // \[X
            this.AsyncTaskProcess = null;

            // 
            this.ServerID = serverID;
            this.ServerVersion = serverVersion;
            this.SearchID = searchID;
            this.SearchContentsMax = searchContentsMax;
            this.IsConfirmMessageDisplay = isStopConfirmation;
            this.AuditLogSearchResultGetter = auditLogSearchResultGetter;
            // SetSearchConditions later replaces its ALSearchConditions or AMSearchConditions with
            // period-adjusted values, and GetTargetEventLogTableList and the caution-message
            // sorting then read the adjusted conditions from here.
            this.SearchConditionsOriginal = searchConditions;      // {ݒD(X񐔕 AȂǂ֍~͈͂̍쐬Kv)

            // Starts empty. This class only adds to it and sorts it: GetTargetEventLogTableList
            // adds tables in a non-searchable state, and StartSearch adds tables the server
            // reports as restoring or deleted.
            this.SearchRangeContainsEventLogTableNotSearchTargetList = new List<string>();
        }


        /// <summary>
        /// XL}Ă邩
        /// </summary>
        /// <returns>L^́u܂L}Ă܂vԂB</returns>
        public bool IsCancelSearch()
        {
            // Stays false while AsyncTaskProcess is null, as it is from construction, so calling
            // this before a search has a processor returns false instead of dereferencing null.
            bool result = false;

            // NŏIʒuɃL}b`\bhĂяoƗO鎖Ă邽ߊmF
            if (this.AsyncTaskProcess != null)
            {
                // Reflects whether cancellation was requested on the processor's ManageOfCancel
                // source, not whether the task has actually stopped; IsSearchCompleted covers
                // that.
                result = this.AsyncTaskProcess.ManageOfCancel.IsCancellationRequested;
            }

            return result;
        }
        /// <summary>
        /// XL}
        /// </summary>
        public void CancelSearch()
        {
            // NŏIʒuɃL}b`\bhĂяoƗO鎖Ă邽ߊmF
            if (this.TargetEventLogTableList.Count > 0 && this.AsyncTaskProcess != null)
            {
                // XL}́AŏBsSg܂܁B
                this.AsyncTaskProcess.Cancel();
            }
        }
        /// <summary>
        /// XL}wmF͂
        /// </summary>
        public void CancelSearchWithWithoutConfirmation()
        {
            // NŏIʒuɃL}b`\bhĂяoƗO鎖Ă邽ߊmF
            if (this.TargetEventLogTableList.Count > 0 && this.AsyncTaskProcess != null)
            {
                // Cancel܂ł̎ԈɏISearchF[^̎擾
                this.AsyncTaskProcess.CancelWithWithoutConfirmation();
            }
        }

        /// <summary>
        /// SرĂ邩
        /// </summary>
        /// <returns>SāOԂB</returns>
        public bool IsSearchCompleted()
        {
            // Defaults to false, so a search without a processor counts as not completed.
            bool result = false;   // ́uSĂ܂vԂB

            // NŏIʒuɃL}b`\bhĂяoƗO鎖Ă邽ߊmF
            if (this.AsyncTaskProcess != null)
            {
                result = this.AsyncTaskProcess.IsCompleted;
            }

            return result;
        }


        /// <summary>
        /// X svZbgޏꍇ801911p̌ݒDANV
        /// </summary>
        /// <param name="latestEventLogTableList">ŐVC xgfbNX</param>
        protected void SetSearchConditions(List<EventLogTable> latestEventLogTableList)
        {
            // A null list leaves the conditions unchanged. A non-null list must not be empty,
            // because First and Last are called on it; InitAuditLogSearch only calls this with at
            // least one entry.
            if (latestEventLogTableList != null)
            {
                // Audit-log and access-monitoring searches keep separate condition objects, so
                // only the one matching ConditionsKind is rewritten.
                if (this.SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                {
                    // With the whole-period option, the period is reset to run from the first
                    // table's start_date to the last table's end_date. For example, tables
                    // covering days 1 to 3 and 4 to 9 give a period of days 1 to 9.
                    if (this.SearchConditionsOriginal.ALSearchConditions.is_checked_all_period)
                    {
                        // SΊ`FbNĂA801911p̍~Łu90vAujvf[^Ŗ񏉂߂~݂Ȃꍇ͍ǍdQཏԂ荞ނ߁Av
                        // [eBXƎb肵Aܹ^90Ԃ̗earch conditions set up to 90 days.vƃbZ[WAhNgvZbg肷
                        System.DateTime startDate = latestEventLogTableList.First().start_date;
                        System.DateTime endDate = latestEventLogTableList.Last().end_date;
                        this.SearchConditionsOriginal.ALSearchConditions = AuditLogSearchConditions.SetSearchPeriod(this.SearchConditionsOriginal.ALSearchConditions, startDate, endDate);
                    }
                    // YAujvf[^ŐVӏ(̃t@l)TO͈͂߂ŐVdlg
                    // ŏ䒘|OvĂ΁AʃXbhŊȂǊȂ炸frемꂽ̌xԂߋLڂȂɂȂ̒ӁB
                    System.DateTime latestEnd = latestEventLogTableList.Last().end_date;
                    // Audit-log conditions are always rebuilt against the last table's end_date.
                    // This runs after the whole-period reset above when that applied, so the
                    // reset's result feeds in here.
                    this.SearchConditionsOriginal.ALSearchConditions = AuditLogSearchConditions.MakeSearchConditions(this.SearchConditionsOriginal.ALSearchConditions, latestEnd);
                }
                else
                {
                    // Access-monitoring conditions are rebuilt from the span of the whole list,
                    // from the first start_date to the last end_date, with no whole-period check.
                    System.DateTime startDate = latestEventLogTableList.First().start_date;
                    System.DateTime endDate = latestEventLogTableList.Last().end_date;
                    this.SearchConditionsOriginal.AMSearchConditions = AccessMonitoringSearchConditions.MakeSearchConditions(this.SearchConditionsOriginal.AMSearchConditions, startDate, endDate);
                }
            }
        }

        /// <summary>
        /// Ώۃe[uXg쐬(ݒDɍi)
        /// </summary>
        /// <param name="latestEventLogTableList">ŐVC xgfbNX</param>
        protected void SetTargetEventLogTableList(List<EventLogTable> latestEventLogTableList)
        {
            // ŏ̌ݒDANV
            // SΏۃC xgf[uɁAƌڂ̃e[uꍇ͊Ԃ[vAXerXbĥߕ
            List<EventLogTable> latestEventLogTableListTempo = new List<EventLogTable>();
            // [jО̂ߐVCxgfbNXl̂̓lUnулړɓꂷ
            // lXVĂꍇ͑􂦁ŁAΏANV\bh犄蓖悤ڐAgeB
            if (latestEventLogTableList != null)
            {
                // A new list holding the same table objects is passed on, so the caller's list is
                // not the one GetTargetEventLogTableList receives. A null input becomes an empty
                // list, which makes that method flag that no search target exists.
                latestEventLogTableListTempo = new List<EventLogTable>(latestEventLogTableList);
            }

            // T_AhX̃C xgfbNX}[W邩E̖х\A\bh̖߂ĺuKvȃC xgvԂ̂ŁAϐĂ
            this.TargetEventLogTableList = GetTargetEventLogTableList(this.SearchConditionsOriginal, latestEventLogTableListTempo);
        }


        /// <summary>
        /// X
        /// </summary>
        /// <param name="mainOperationWindow"></param>
        protected void InitAuditLogSearch(MainOperationWindow mainOperationWindow)
        {
            // ŏ̌ݒDANV
            List<EventLogTable> latestEventLogTableList = mainOperationWindow.GetLatestEventLogTableList(this.ServerID);
            // Conditions are adjusted before the table list is built because
            // GetTargetEventLogTableList filters by the period SetSearchConditions writes.
            // Swapping the two calls would filter against the unadjusted period.
            if (latestEventLogTableList != null && latestEventLogTableList.Count > 0)
            {
                // ݒDANViX svZbgޏꍇ801911pŗL
                SetSearchConditions(latestEventLogTableList);

                // vZbgꂽ(DANVꂽ)ݒDŃe[uXg쐬
                SetTargetEventLogTableList(latestEventLogTableList);
            }
            else
            {
                // With no tables the target list is simply emptied; the dialog flags that
                // GetTargetEventLogTableList sets keep their previous values on this path.
                this.TargetEventLogTableList = new List<EventLogTable>();
            }
        }

        /// <summary>
        /// vzύXiNXݒD܂񐔁jgpAwϯTOӂꎞiʒu𐶐
        /// </summary>
        /// <param name="targetEventLogTableList">eOӂɂҰ݂邱Ƃ̂Cxgfbν</param>
        /// <returns>쐬ꂽꎞʒu</returns>
        protected AuditLogTargetInfo MakeInitialPosition(List<EventLogTable> targetEventLogTableList)
        {
            // Returned as constructed when the list is empty, so callers get a position with no
            // table chosen rather than null.
            AuditLogTargetInfo setPointInfo = new AuditLogTargetInfo();

            // The search begins at the first target table. GetTargetEventLogTableList sorts the
            // list by start_date in search direction, so this is the newest table for a descending
            // search and the oldest for an ascending one.
            if (targetEventLogTableList.Count > 0)
            {
                // O񂩂ׁA̐擪1̂݁B
                setPointInfo.EventLogTableType = targetEventLogTableList.First().table_type;
                setPointInfo.EventLogTableNumber = targetEventLogTableList.First().table_number;
                // No particular log ID is named and IsAfterSpecifiedID is set, leaving the
                // position within the table to the getter. NumberToGet stays 0 because StartSearch
                // overwrites it. CancelId carries SearchID, the same ID that
                // ImmediatelyAfterCancelOfSearch sends to cancel on the server.
                setPointInfo.AuditLogID = AuditLogTargetInfo.AUDIT_LOG_ID_NONE_SPECIFIED;
                setPointInfo.IsAfterSpecifiedID = true;
                setPointInfo.NumberToGet = 0;
                setPointInfo.CancelId = this.SearchID;
            }

            return setPointInfo;
        }

        /// <summary>
        /// Xs
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="targetServerID">ΏۃT[AhX</param>
        /// <param name="contentsMax">Υ~̎擾</param>
        /// <param name="searchConditions">ݒD</param>
        /// <param name="searchRangeInfo">̍TO͈͏(̍XV）</param>
        /// <param name="auditLogSearchLogicPicker"></param>
        /// <returns></returns>
        protected SearchRangeInfo StartSearch(CancellationToken cancellationToken, string targetServerID, int contentsMax, SearchConditions searchConditions, SearchRangeInfo searchRangeInfo, AuditLogSearchLogicPicker auditLogSearchLogicPicker)
        {
            // tempNumberToGet counts how many records this call still needs. The current point's
            // NumberToGet mirrors it, so each fetch asks only for the remainder.
            int tempNumberToGet = contentsMax;
            var currentPointInfo = searchRangeInfo.CurrentPointInfo;

            // Kv𖞂܂WTɈڂ flag
            currentPointInfo.NumberToGet = tempNumberToGet;

            // Each pass fetches one batch from the current table. Example with contentsMax 50: a
            // table returns 30 records, leaving 20. The next fetch from the same table, with
            // AuditLogID at the last returned ID, returns 20, leaving 0 and ending the loop. A
            // fetch that returns nothing makes the loop move to the next table instead, or stop
            // when none is left.
            while (tempNumberToGet > 0)
            {
                // WST擾(null̏ꍇ遊AWÏtȂŏIȂ畜)
                List<Audit.AuditLog> useAuditLog = null;
                // useAuditLog stays null when a handled fault is caught. The worker turns null
                // into AUDIT_LOG_ID_NO_INFORMATION, so the loop goes on to the next table.
                try
                {
                    // The getter call depends on the kind: audit-log conditions go to GetAuditLog
                    // and access-monitoring conditions to GetAuditLogAtAccessMonitoring, both with
                    // the current table and position.
                    if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                    {
                        // ŕWSAXeǂIƃXXœĂBКA񓯊WÐڑŁAㄼ̏ڍdglƌȂ΂߁A
                        // cConditions.ExecutingASyncURL=sSg뿂ۂȂağňAột
                        SearchConditions tempConditions = searchConditions;
                        useAuditLog = this.AuditLogSearchResultGetter.GetAuditLog(targetServerID, tempConditions.ALSearchConditions, currentPointInfo);
                    }
                    else
                    {
                        SearchConditions tempConditions = searchConditions;
                        useAuditLog = this.AuditLogSearchResultGetter.GetAuditLogAtAccessMonitoring(targetServerID, tempConditions.AMSearchConditions, currentPointInfo);
                    }
                }
                catch (System.ServiceModel.FaultException<ErrorInfo> fe)
                {
                    //qحz핽މĐ

                    ErrorInfo errorInfo = fe.Detail;

                    // Fault SA01/02 is recorded as the table being restored (復元中) and SA01/03 as
                    // deleted (削除済み). In both cases the table is noted for the caution message, a
                    // warning is logged, and the search carries on with the next table instead of
                    // failing.
                    if (errorInfo.MethodCode.Equals("SA01") && errorInfo.Code.Equals("02"))
                    {
                        // [ehꂽTOݒDANEe[uceΏۊO
                        string eventLogTableDataStatus = GetRecordingRangeOfSpecifedEventLogTable(currentPointInfo.EventLogTableNumber, "復元中");
                        // The text comes from the table's RetentionPeriod and the status, with the
                        // table found by number in TargetEventLogTableList.
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Add(eventLogTableDataStatus);

                        // O\yώAGRs
                        VauditUIException exception = ErrorManager.MakeAboutWcfError("検索中", fe);
                        // For these two codes the fault is only logged as a warning, with 検索中
                        // (searching) as its location, and no exception leaves the method.
                        Logger.Warn(ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message), exception);
                    }
                    else if (errorInfo.MethodCode.Equals("SA01") && errorInfo.Code.Equals("03"))
                    {
                        // [ehꂽTOݒDANEe[uceΏۊO
                        string eventLogTableDataStatus = GetRecordingRangeOfSpecifedEventLogTable(currentPointInfo.EventLogTableNumber, "削除済み");
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Add(eventLogTableDataStatus);

                        // O\yώAGRs
                        VauditUIException exception = ErrorManager.MakeAboutWcfError("検索中", fe);
                        Logger.Warn(ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message), exception);
                    }
                    else
                    {
                        // Any other fault, including other SA01 codes, is rethrown with its stack
                        // trace intact and unwinds out of StartSearch.
                        throw;
                    }
                }

                // Xw̗qXḨǕ/CxgHOǕ𔻕ʁAlƂ


                if (cancellationToken.IsCancellationRequested) { cancellationToken.ThrowIfCancellationRequested(); }
                

                // ʓIɁAeACeʒu𐶐
                AuditLogWorker auditLogWorker = auditLogSearchLogicPicker.PickAuditLogWorker();
                // A worker is picked on every pass and decides what a batch means, such as
                // displaying it or only noting its first log, and which ID becomes the next
                // position. A null batch yields AUDIT_LOG_ID_NO_INFORMATION without calling the
                // worker's WorkInAuditLog.
                long lastAuditLogID = auditLogWorker.WorkWithAuditLog(useAuditLog); // IDqиAWTSeɉȂω鏈
                // Any other ID means the batch had records, so the search stays on this table and
                // the next fetch uses that ID as its position. NO_INFORMATION means the table gave
                // nothing or was skipped.
                if (lastAuditLogID != AuditLogTargetInfo.AUDIT_LOG_ID_NO_INFORMATION) // ̃e[uɌڂꍇ
                {
                    // ̍̌Ǎ݊񐔂OɂĂAeʒuIȐqкŎw肵IDŕăe[uނɂȂ旝R‚ꍇ
                    // ȍ~̌ɁAIDhȂׁAWT0ԖڂIDTOݒD̍Ōf[^擪IĢА挋ʂݒCxgfbNX{̂ɂȂ.
                    currentPointInfo.AuditLogID = lastAuditLogID;

                    // A񑩐ӏȂ΍ݒD͈͂𒊏oĂȂ结лׁATOݒD͈͏
                    if (searchRangeInfo.StartPointInfo == null)
                    {
                        // The start point is recorded only once per SearchRangeInfo, from the
                        // first non-empty batch: its table plus the first log's ID. IsSearchResult
                        // relies on this being non-null to tell that anything was found.
                        AuditLogTargetInfo setStartPointInfo = new AuditLogTargetInfo();

                        setStartPointInfo.EventLogTableType = currentPointInfo.EventLogTableType;
                        setStartPointInfo.EventLogTableNumber = currentPointInfo.EventLogTableNumber;

                        // qкŎw肷IDݒD(Ŋ肽ΏۂIDɐ)
                        setStartPointInfo.AuditLogID = useAuditLog.First().ID;

                        // X񐔁AA؂TđOɔozȂ悤Ɂᄋ񂾌hɂoΖɁbN9A9̂Ƃ̒ӁB
                        // e[uŏꍇʏꍇɏoʒuɓꇂB/88490äቺɌł͎擾ꗗ̍쐬Aɒڂɓŝ߂͂̒lƂB
                        // ϒUݒD۲ƕ\ݗDɍ悤B
                        searchRangeInfo.StartPointInfo = setStartPointInfo;
                    }


                    // X擾ہAZB擾bgȂꍇ́AꂽtătH[߂́B
                    tempNumberToGet -= useAuditLog.Count;
                    // Subtracts what was actually returned. With a 50-record page, a 12-record
                    // batch leaves 38 and the next fetch asks for 38. A batch larger than
                    // requested drives the count to zero or below, which also ends the loop.
                    currentPointInfo.NumberToGet = tempNumberToGet;

                    // p(LXvXg)̌p`FbN
                    if (auditLogWorker.IsContinueToWork() && !(tempNumberToGet > 0))
                    {
                        // p̏ꍇPage(̌1)n߂怊߂1́B
                        tempNumberToGet = contentsMax;
                        // A worker whose IsContinueToWork returns true gets a fresh full page once
                        // the count is used up, so the loop keeps going until the tables run out.
                        // The base worker returns false, so there a filled page ends the loop.
                        currentPointInfo.NumberToGet = tempNumberToGet;
                    }

                }
                else
                {
                    // eʒuItƂ΂Ȃe[uɂڍs鏈
                    EventLogTablePicker eventLogTablePicker = auditLogSearchLogicPicker.PickEventLogTablePicker();
                    // The table picker chooses the next table from TargetEventLogTableList; null
                    // means no further table is left to search.
                    EventLogTable targetEventLogTable = eventLogTablePicker.PickEventLogTable(this.TargetEventLogTableList, currentPointInfo);
                    if (targetEventLogTable != null)
                    {
                        // Icׂe[uꍇʂ̕s

                        // Iȕkaͺ݂̂֒î_BYesΏۃe[uIDꗗגBԈȂffB
                        currentPointInfo.EventLogTableType = targetEventLogTable.table_type;
                        currentPointInfo.EventLogTableNumber = targetEventLogTable.table_number;
                        // The log ID is reset when changing tables, so the fetch in the new table
                        // does not continue from the previous table's ID.
                        currentPointInfo.AuditLogID = AuditLogTargetInfo.AUDIT_LOG_ID_NONE_SPECIFIED;// ̃e[uɈڂꍇAIDw菉Z^
                    }
                    else
                    {
                        // ŏItꍇͽޏItǤ

                        // ŏI͎ʂ^Cxgb^̌Wǵĺoxeʂ邩ꍇB~Bꍇ͍ĺo͂ap
                        auditLogWorker.LastWorkWithAuditLog();
                        // With the tables exhausted, the worker gets its final call and the loop
                        // ends even if fewer records were found than requested. searchRangeInfo is
                        // returned with whatever StartPointInfo was set.
                        break;
                    }
                }

            }

            // W̍XV
            return searchRangeInfo;
        }


        /// <summary>
        /// ݔꂽ^Cdw̖TOݒD̃f[^݂邩荞݂ԁ݊bvp(ʂŌ܁܂)废
        /// </summary>
        /// <param name="cancellationToken">^XNL^</param>
        /// <param name="targetServerID">ΏۃT[AhX</param>
        /// <param name="searchConditions">ڍݒD</param>
        /// <param name="specifiedPointInfo">wﺲlb͏oעӡبނ݂͑܂f</param>
        /// <param name="auditLogSearchLogicPicker">ꍇ1񂬂Ȃ߲ޖ@CWe[us</param>
        /// <returns>擾󋵁itrue:܁Afalse:܂荞܂j</returns>
        protected bool IsSearchResult(CancellationToken cancellationToken, string targetServerID, SearchConditions searchConditions, AuditLogTargetInfo specifiedPointInfo, AuditLogSearchLogicPicker auditLogSearchLogicPicker)
        {
            // Stays false unless a record is found from the given point.
            bool result = false;


            // Only an AuditLogFirstLogGetter is accepted; any other worker, or a null one, makes
            // the method throw the error built by ErrorManager.
            AuditLogFirstLogGetter auditLogFirstLogGetter = auditLogSearchLogicPicker.PickAuditLogWorker() as AuditLogFirstLogGetter;
            if (auditLogFirstLogGetter == null)
            {
                throw ErrorManager.MakeAboutIsSearchResultMethodArgumentError();
            }

            // A null starting point returns false without searching.
            if (specifiedPointInfo != null)
            {
                // A fresh SearchRangeInfo is used so that its StartPointInfo starts null and only
                // this probe can set it.
                SearchRangeInfo tempoSearchRangeInfo = new SearchRangeInfo();
                tempoSearchRangeInfo.CurrentPointInfo = specifiedPointInfo;

                // AXŐVDO͈͂擪(1)JniK1Ȃ1݊擾ŏȗ
                // XΐO^Cx1OœɌɓꇂàꂩȂ炸A͓dׂhƎv蔲
                tempoSearchRangeInfo = StartSearch(cancellationToken, targetServerID, 1, searchConditions, tempoSearchRangeInfo, auditLogSearchLogicPicker);
                // StartSearch runs with a count of 1 from the given point, moving through later
                // tables if needed. StartPointInfo is set only when some batch had records, so
                // non-null means at least one matching record exists from that point on.
                if (tempoSearchRangeInfo.StartPointInfo != null)
                {
                    // f[^݂
                    result = true;
                }
            }

            return result;
        }


        /// <summary>
        /// ݔꂽ^Cd݊̃XgꂽꂽꍇAX擾ő̗vʁAʗlɁAʂőꍇRs
        /// ܂PageӂêꏈނȂׂɁAπƂOĂB
        /// O񊄼ΉnƔď, UIO{Lʂ̂ߏ̋؂[֑ҏ݊Aꂽꍇ́AXN|b傤񓯊׃gbvAgbvc݂řgƗOŎ~B
        /// </summary>
        /// <param name="problematicTask">肱Ă^XN</param>
        protected virtual bool OutputExceptionContents(System.Threading.Tasks.Task problematicTask)
        {
            // The remarks carry the current ResultSearchState (現在の検索の状態, current search state)
            // into the error handling. The boolean from
            // ErrorManager.JudgeMainOperationWindowAsyncError is passed straight back to the
            // caller.
            bool result = false;

            // Ȃ̃CxgŁǍݏ삵Ă邩܂L^Ă݂B
            string remarks = string.Format("現在の検索の状態:{0}", this.ResultSearchState.ToString());
            // Ŝꍇ܂ŁAŏ̓XXԈꂽꍇ̎dl̂߁AedlݒD[ƉȂƃuLpɂȂ񂾂낤Ɗm(Q)bZ[ẂĂ͂܂
            result = ErrorManager.JudgeMainOperationWindowAsyncError(true, problematicTask, remarks);

            return result;
        }

        /// <param name="cancellationToken"></param>
        protected virtual void SuccessOfSearch(CancellationToken cancellationToken)
        {
            // DOŗLāږڂɂ͕em͈̓
            // X̏ꍇ͌ʕ\uɁAZbg
            // npݒDɍωĂ
        }

        /// <summary>
        /// L̏ɎgAagitsubwOMĚl͕Kvɉč
        /// Lߎ菈ŎgaL}̃AhX`ɉĎgpĂB
        /// </summary>
        protected virtual void ImmediatelyAfterCancelOfSearch()
        {
            // L}ƂɃASsEnHELCRNVE[܂ていvceؕłB
            // ŏwKȂΕŝŉߏΊ𔼕ɋL
            if (VersionOfAgentCompare.IsThanVersion2_1_1(this.ServerVersion))
            {
                // The server-side cancel is sent only when
                // VersionOfAgentCompare.IsThanVersion2_1_1 holds for ServerVersion; otherwise this
                // method does nothing. The request names this search by SearchID, matching the
                // CancelId set in MakeInitialPosition. It goes to the audit-log or
                // access-monitoring cancel according to the original conditions' kind.
                if (this.SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                {
                    this.AuditLogSearchResultGetter.CancelGetAuditLog(this.ServerID, this.SearchID);
                }
                else
                {
                    this.AuditLogSearchResultGetter.CancelGetAuditLogAtAccessMonitoring(this.ServerID, this.SearchID);
                }
            }
        }


        /// <param name="problematicTask"></param>
        /// <param name="cancellationToken"></param>
        protected virtual void FaultOfSearch(Task problematicTask, CancellationToken cancellationToken)
        {
            // DOŗLāږڂɂ͕em͈̓
        }


        /// <summary>
        /// XL}̃L^
        /// </summary>
        /// <param name="thisAsyncTaskProcessor"></param>
        protected virtual void CancelOfSearch(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            // DOŗLāږڂɂ͕em͈̓
        }


        /// <summary>
        /// ݔꂽꍇ͎ȂǒđݒDɌ݂Ȃ
        /// INSPECTORɋ半ߒlɗ̂͂肷
        /// </summary>
        protected void MakeAboutNotSearchTargetStateInSearchRange()
        {
            // Nothing is produced when no table was skipped.
            if (this.SearchRangeContainsEventLogTableNotSearchTargetList.Count > 0)
            {
                // $ĂԂB

                // pէ
                // (t@l)͉ߋ݂̑ޏꍇԏɂȂ͋~ðݒDňŝ邵߁A
                // l܂Ɍ݂̂ϯݒDފɂ悤ɂȂׁA}Ȃ3Űё͏Ԃɂ
                // Ԃɂ͋ď~ӏꍇ̍


                SearchConditions tempSearchConditions = this.SearchConditionsOriginal;
                // The skipped-table texts are sorted by string comparison to follow the search
                // direction: descending for a descending audit-log search, ascending for other
                // audit-log searches, and always descending for access monitoring. Each text
                // begins with the table's RetentionPeriod, so this orders them by that text rather
                // than by a date value.
                if (tempSearchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                {
                    if (tempSearchConditions.ALSearchConditions.is_desc_of_time_created)
                    {
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(compareDate, targetDate));
                    }
                    else
                    {
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(targetDate, compareDate));
                    }
                }
                else
                {
                    this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(compareDate, targetDate));
                }


                // The list is sorted in place, so later readers see the sorted order. The message
                // is built with the getter's DataTypeCaption.
                CautionMessages.MakeAboutNotSearchTargetStateInSearchRange(
                    this.AuditLogSearchResultGetter.DataTypeCaption,
                    this.SearchRangeContainsEventLogTableNotSearchTargetList);
            }
        }

        /// <summary>
        /// Gives the same caution as text, from
        /// CautionMessages.GetAboutNotSearchTargetStateInSearchRange, after the same in-place
        /// sorting. An empty string means no table was skipped.
        /// </summary>
        protected string GetAboutChangeStateInSearchRange()
        {
            string result = ""; 
            
            if (this.SearchRangeContainsEventLogTableNotSearchTargetList.Count > 0)
            {

                SearchConditions tempSearchConditions = this.SearchConditionsOriginal;
                if (tempSearchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                {
                    if (tempSearchConditions.ALSearchConditions.is_desc_of_time_created)
                    {
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(compareDate, targetDate));
                    }
                    else
                    {
                        this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(targetDate, compareDate));
                    }
                }
                else
                {
                    this.SearchRangeContainsEventLogTableNotSearchTargetList.Sort((string targetDate, string compareDate) => string.Compare(compareDate, targetDate));
                }

                result =
                    CautionMessages.GetAboutNotSearchTargetStateInSearchRange(
                    this.AuditLogSearchResultGetter.DataTypeCaption,
                    this.SearchRangeContainsEventLogTableNotSearchTargetList);
            }

            return result;
    
        }


        /// <summary>
        /// T_AhX̃C xgfbNX}[WԂ(Øݒ܂Af[^p\bhZbg)
        /// </summary>
        /// <param name="searchConditions">ڍݒD</param>
        /// <param name="eventLogTableList">Ώۂ܂񂾍쐬ꂽC xgfbNX</param>
        /// <returns>xgfbNX</returns>
        private List<EventLogTable> GetTargetEventLogTableList(SearchConditions searchConditions, List<EventLogTable> eventLogTableList)
        {
            // Filters and sorts the given tables against the search period. It also resets and
            // sets the two dialog flags and can add entries to
            // SearchRangeContainsEventLogTableNotSearchTargetList.
            List<EventLogTable> result = new List<EventLogTable>();

            // ԏꍇxgfbNXIBu׍Ala쐬ꂽꍇ͕ςB
            DateTime createdStartOfTarget;
            DateTime createdEndOfTarget;

            // The period bounds come from whichever condition set matches ConditionsKind.
            if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
            {
                AuditLogSearchConditions tempSearchConditions = searchConditions.ALSearchConditions;
                createdStartOfTarget = tempSearchConditions.time_created_start;
                createdEndOfTarget = tempSearchConditions.time_created_end;
            }
            else
            {
                AccessMonitoringSearchConditions tempSearchConditions = searchConditions.AMSearchConditions;
                createdStartOfTarget = tempSearchConditions.time_created_start;
                createdEndOfTarget = tempSearchConditions.time_created_end;
            }


            // 񏉊
            this.IsNecessaryToShowDialogAboutSearchTargetNotExist = false;
            // Both flags are reset on each call, so they describe only this table list.
            this.IsNecessaryToShowDialogAboutMissingInTable = false;


            // ^CeΏۂɂȂ錟LClfbNX
            if (eventLogTableList.Count <= 0)
            {
                // An empty input sets the no-target flag and returns an empty list before any
                // filtering.
                this.IsNecessaryToShowDialogAboutSearchTargetNotExist = true;
                return result;
            }


            // eLClfbNXdԕ
            foreach (EventLogTable currentEventLogTable in eventLogTableList)
            {
                // A table is a candidate when its span overlaps the search period, bounds
                // included: its start or its end lies inside the period, or the period's start
                // lies inside the table. Example: a table covering days 1 to 10 and a period of
                // days 5 to 7 fail the first two tests but pass the third, so the table is kept.
                DateTime start = currentEventLogTable.start_date;
                DateTime end = currentEventLogTable.end_date;

                EventLogTableDataStatus eventLogTableDataStatus;
                // Audit-log searches read DataStatus and access-monitoring searches read
                // MonitoringDataStatus, so one table can be searchable for one kind and not for
                // the other.
                if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
                {
                    eventLogTableDataStatus = currentEventLogTable.DataStatus;
                }
                else
                {
                    eventLogTableDataStatus = currentEventLogTable.MonitoringDataStatus;
                }

                // ^CԆׂƁAOӗl܂ƁA[ꍇ-1͔Lڕs\ȌᾁƂւ̒̏Ɋ܂܂1Ƃ̌If[^Lצ黂Ɋ܂܂2lg


                // fL\ȍLN}X
                if (((createdStartOfTarget <= start && start <= createdEndOfTarget)
                        || (createdStartOfTarget <= end && end <= createdEndOfTarget)
                        || (start <= createdStartOfTarget && createdStartOfTarget <= end)
                    )
                 )
                { // Ώۃe[u
                    // Only tables that are recording, recorded or restored are searched; any other
                    // state marks the table as missing from the search.
                    if (eventLogTableDataStatus == EventLogTableDataStatus.DuringRecording // I[ȏł́A܁ɌvȊm
                        || eventLogTableDataStatus == EventLogTableDataStatus.Recorded // x f[^
                        || eventLogTableDataStatus == EventLogTableDataStatus.Restored // L\ȂׁAƂЂ
                        )
                    {
                        result.Add(currentEventLogTable);
                    }
                    else
                    {
                        // The missing-in-table flag is set for every overlapping but unsearchable
                        // table. Caution text is added only for restoring (復元中), restore error
                        // (復元エラー) and deleted (削除済み); any other status sets just the flag.
                        this.IsNecessaryToShowDialogAboutMissingInTable = true;
                        if (eventLogTableDataStatus == EventLogTableDataStatus.DuringRestore) // 
                        {
                            string eventLogTableDataStatusForCautionMessages = GetRecordingRangeOfSpecifedEventLogTable(currentEventLogTable, "復元中");
                            this.SearchRangeContainsEventLogTableNotSearchTargetList.Add(eventLogTableDataStatusForCautionMessages);
                        }
                        else if (eventLogTableDataStatus == EventLogTableDataStatus.RestoreError)// 
                        {
                            string eventLogTableDataStatusForCautionMessages = GetRecordingRangeOfSpecifedEventLogTable(currentEventLogTable, "復元エラー");
                            this.SearchRangeContainsEventLogTableNotSearchTargetList.Add(eventLogTableDataStatusForCautionMessages);
                        }
                        else if (eventLogTableDataStatus == EventLogTableDataStatus.Deleted) // 폜
                        {
                            string eventLogTableDataStatusForCautionMessages = GetRecordingRangeOfSpecifedEventLogTable(currentEventLogTable, "削除済み");
                            this.SearchRangeContainsEventLogTableNotSearchTargetList.Add(eventLogTableDataStatusForCautionMessages);
                        }
                    }
                }
            }


            // Ώۃe[uꍇAZ͈݊͂KvȎO̗҂ݒD̕btNOɊӂŖ񏉂ߗv邽AɕhȂ悤ɕłrEq
            if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
            {
                // The list is sorted by start_date in search order: newest first for a descending
                // audit-log search, oldest first otherwise. Swapping the Compare arguments gives
                // the descending order. MakeInitialPosition takes its starting table from this
                // order.
                if (searchConditions.ALSearchConditions.is_desc_of_time_created)
                {
                    result.Sort((EventLogTable targetDate, EventLogTable compareDate) => DateTime.Compare(compareDate.start_date, targetDate.start_date));
                }
                else
                {
                    result.Sort((EventLogTable targetDate, EventLogTable compareDate) => DateTime.Compare(targetDate.start_date, compareDate.start_date));
                }
            }
            else
            {
                // Access-monitoring tables are always sorted newest first.
                result.Sort((EventLogTable targetDate, EventLogTable compareDate) => DateTime.Compare(compareDate.start_date, targetDate.start_date));
            }


            return result;
        }


        /// <summary>
        /// f[^擾悜wild
        /// Ԃ悤Ƃ센ʕGɗĂꍇ́Aͳe[u​́uoՋ̋N͎A܂X\낭񐦂sŕۑA悤ŁAOe[uۑȂB
        /// </summary>
        /// <param name="eventLogTableNumber">Ώ^C[^u</param>
        /// <returns>蓖Ă\C xgfbNXAԈꍇ͗O</returns>
        private EventLogTable GetSpecifiedEventLogTable(int eventLogTableNumber)
        {
            EventLogTable result = null;

            // Linear scan that returns the first table with a matching table_number, or null when
            // none matches.
            for (int i = 0; i < this.TargetEventLogTableList.Count; i++)
            {
                EventLogTable currentEventLogTable = this.TargetEventLogTableList[i];
                if (currentEventLogTable.table_number == eventLogTableNumber)
                {
                    result = currentEventLogTable;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// w肵̋Ĺ͈A`A@e[uXe[^XԂ)
        /// </summary>
        /// <param name="eventLogTableNumber">Ώ^C[^u</param>
        /// <returns>񏉂ߗvȁuN[J[͎AJnNAIXe[^XJńAvƕ</returns>
        private string GetRecordingRangeOfSpecifedEventLogTable(int eventLogTableNumber, string eventLogTableDataStatus)
        {
            string result = null;

            // The table is looked up in TargetEventLogTableList, so only tables kept by the filter
            // can be described through this overload.
            EventLogTable tempTargetEventLogTable = GetSpecifiedEventLogTable(eventLogTableNumber);
            string retentionPeriod = tempTargetEventLogTable.RetentionPeriod;
            // Builds text of the form RetentionPeriod followed by 状態： (status) and the status
            // word. Because the text starts with the period, it also sets the caution-message sort
            // order.
            result = retentionPeriod + " 状態：" + eventLogTableDataStatus;

            return result;
        }
        private string GetRecordingRangeOfSpecifedEventLogTable(EventLogTable eventLogTable, string eventLogTableDataStatus)
        {
            string result = null;

            string retentionPeriod = eventLogTable.RetentionPeriod;
            // Same text format as the number-based overload, but taken directly from the given
            // table, so it also covers tables the filter left out of TargetEventLogTableList.
            result = retentionPeriod + " 状態：" + eventLogTableDataStatus;

            return result;
        }
    }
}
