/*
 * Holds the display state of the main operation window as a set of bindable properties: license
 * status, monitor and attack-detection flags, server connection and version text, the searchable
 * audit range, message visibilities, counts, screen-selection flags and the page currently shown.
 * Each property wraps one private field, and its setter stores the value and then calls
 * OnPropertyChanged with the property's name as a string. No property reads or changes another, so
 * callers keep related values consistent by setting several properties themselves. Only
 * StoppingEventSurveillantMonitor skips the notification when the value is unchanged.
 */
using Layout.AgentClient;
using Layout.Utility;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

//******************************************
// VVAULTAUDIT
//    MainOperationWindow のModelクラス
//******************************************

namespace Layout.Operation
{
    /// <summary>
    /// MainOperationWindow のModelクラス
    /// </summary>
    public class MainOperationWindowModel : ModelBase
    {
        #region // 変数

        //ライセンス種別
        private int licenseType = 0;
        //ライセンスが有効期限切れかどうか
        private bool isLicenseInExpirationDate = true;
        //ライセンスが失効しているかどうか
        private bool isLicenseLapse = false;
        //ライセンス失効理由のメッセージ
        private String licenseLapseResonMessage = "";
        //再インデックスが必要かどうか
        private bool isRequireReindex = false;
        //イベントサーベイランス監視プロセスが停止しているかどうか
        private bool stoppingEventSurveillantMonitor = false;
        //イベントサーベイランス監視プロセスでの攻撃検知機能がOFFかどうか
        private bool isAttackDetection = false;
        //イベントサーベイランス監視プロセスでの攻撃検知機能で連携ブロック機能が無効かどうか
        private bool isAttackDetectionBlock = false;
        //イベントサーベイランス監視プロセスでの攻撃検知機能で連携ブロックに失敗したレコードが存在するかどうか
        private bool isAttackDetectionBlockFailure = false;
        //長時間操作なしの攻撃検知が無効かどうか
        private bool isInactiveAttackDetection = false;
        //システム情報
        private String versionInfo = "";
        //監査管理サーバ接続情報
        private String accessMachine = "-";
        /// <summary>
        /// Starts empty while AccessMachine starts as "-", so the port shows nothing until it is
        /// set. The two values are kept separately and never joined or checked here.
        /// </summary>
        private String accessPort = "";
        //エージェントサーバのサーバIDリスト
        private String agentServerID = null;
        //エージェントサーバのバージョン情報
        private String agentVersionInfo = "";
        //表示中のエージェントサーバ情報
        private ObservableCollection<ManagedAgentServerInfo> agentServerInfoList = new ObservableCollection<ManagedAgentServerInfo>();
        //監査表不整合のメッセージの表示状態
        private Visibility searchableRangeMissingVisibility = Visibility.Collapsed;
        //検索可能範囲表示の表示状態
        private Visibility recordingRangeVisibility = Visibility.Visible;
        //検索可能範囲がありませんメッセージの表示状態
        private Visibility searchableRangeNotExistMessageVisibility = Visibility.Collapsed;
        //監査データテーブルが取得できませんメッセージの表示状態
        private Visibility failedToGetTableMessageVisibility = Visibility.Collapsed;
        //監査検索可能範囲の開始日時
        private DateTime searchableStartDate;
        //監査検索可能範囲の終了日時
        private DateTime searchableEndDate;
        //監査警告件数
        private String warningNumber = "0";
        //監査フェールオーバー件数
        private String errorNumber = "0";
        //検知件数
        private String detectionNumber = "0";
        //攻撃検知件数
        private String attackDetectionNumber = "0";
        //操作なしの攻撃検知件数
        private String attackDetectionLogNumber = "0";
        //操作なしの攻撃検知でブロックを行った件数
        private String attackDetectionBlockNumber = "0";
        //操作なしの攻撃検知で連携ブロックに失敗した件数
        private String attackDetectionBlocFailurekNumber = "0";
        //ダッシュボード画面を表示するかどうか
        private bool isDisplayedDashboardContents = true;
        //エージェントサーバ接続管理画面を表示するかどうか
        private bool isDisplayedAgentServerConnectionContents = true;
        //サマリレポート画面を表示するかどうか
        private bool isDisplayedSummaryContents = true;
        //サマリレポートボタンを非活性にするかどうか
        private bool isEnabledSummaryButton = true;
        //データ管理画面を表示するかどうか
        private bool isDisplayedDataManageContents = false;
        //アクセス監視画面を表示するかどうか
        private bool isDisplayedAccessMonitoringContents = false;
        //攻撃検知画面を表示するかどうか
        private bool isDisplayedAttackDetectionContents = false;
        //警告及び障害レポート画面を表示するかどうか
        private bool isDisplayedWarningAndFailureReportContents = false;
        //システム設定画面を表示するかどうか
        private bool isDisplayedSystemSettingContents = false;
        //コンテンツ検索配下の画面を表示するかどうか
        private bool isDisplayedContentsSearchContents = false;
        //ユーザ別操作件数一覧を表示するかどうか
        private bool isDisplayedUserSearchContents = false;
        //詳細検索画面を表示するかどうか
        private bool isDisplayedAdvancedSearchContents = false;
        //コンテンツ検索系の画面のボタンが活性かどうか
        private bool isEnabledEachSearchButton = true;
        //画面の表示情報
        private Page currentContents;

        #endregion

        #region // プロパティ

        /// <summary>
        /// ライセンス種別
        /// </summary>
        public int LicenseType
        {
            // Plain int with no range check; it reads 0 until a caller assigns a type.
            get { return licenseType; }
            // Notifies on every assignment, even when the new value equals the old one. The string
            // passed must match the property name exactly, or listeners keyed on the name will not
            // see the change.
            set { licenseType = value; OnPropertyChanged("LicenseType"); }
        }

        /// <summary>
        /// ライセンスが有効期限切れかどうか
        /// </summary>
        public bool IsLicenseInExpirationDate
        {
            // The only license flag that starts true; IsLicenseLapse starts false. The getter
            // returns the stored field as is, and no member here derives one flag from the other.
            get { return isLicenseInExpirationDate; }
            set { isLicenseInExpirationDate = value; OnPropertyChanged("IsLicenseInExpirationDate"); }
        }

        /// <summary>
        /// ライセンスが失効しているかどうか
        /// </summary>
        public bool IsLicenseLapse
        {
            get { return isLicenseLapse; }
            // Setting this does not change LicenseLapseResonMessage; callers set both when the
            // lapse state and its text should agree.
            set { isLicenseLapse = value; OnPropertyChanged("IsLicenseLapse"); }
        }

        /// <summary>
        /// ライセンスが失効している理由のメッセージ
        /// </summary>
        public String LicenseLapseResonMessage
        {
            // Starts as an empty string and accepts null or any text without a check.
            get { return licenseLapseResonMessage; }
            set { licenseLapseResonMessage = value; OnPropertyChanged("LicenseLapseResonMessage"); }
        }

        /// <summary>
        /// 再インデックスが必要かどうか
        /// </summary>
        public bool IsRequireReindex
        {
            get { return isRequireReindex; }
            // A plain flag with no side effects; nothing in this class reads it.
            set { isRequireReindex = value; OnPropertyChanged("IsRequireReindex"); }
        }

        /// <summary>
        /// イベントサーベイランス監視プロセスが停止しているかどうか
        /// </summary>
        public bool StoppingEventSurveillantMonitor
        {
            // Returns the last assigned value; it reads false until a caller sets it.
            get { return stoppingEventSurveillantMonitor; }
            set
            {
                // Returns before the field write and the notification when the value is the same,
                // so repeated assignments of one state raise no change event. The other setters in
                // this class have no such check.
                if (stoppingEventSurveillantMonitor == value) return;
                // Reached only when the value differs; for example, false then true raises one
                // notification, and a second true raises none.
                stoppingEventSurveillantMonitor = value; OnPropertyChanged("StoppingEventSurveillantMonitor");
            }
        }

        /// <summary>
        /// イベントサーベイランス監視プロセスでの攻撃検知機能がOFFかどうか
        /// </summary>
        public bool IsAttackDetection
        {
            get { return isAttackDetection; }
            // Stored as given, with no link to IsAttackDetectionBlock or
            // IsAttackDetectionBlockFailure; each of the three flags is set on its own.
            set { isAttackDetection = value; OnPropertyChanged("IsAttackDetection"); }
        }

        /// <summary>
        /// イベントサーベイランス監視プロセスでの攻撃検知機能で連携ブロック機能が無効かどうか
        /// </summary>
        public bool IsAttackDetectionBlock
        {
            get { return isAttackDetectionBlock; }
            // Starts false and notifies on every set, like the other flags.
            set { isAttackDetectionBlock = value; OnPropertyChanged("IsAttackDetectionBlock"); }
        }

        /// <summary>
        /// イベントサーベイランス監視プロセスでの攻撃検知機能で連携ブロックに失敗したレコードが存在するかどうか
        /// </summary>
        public bool IsAttackDetectionBlockFailure
        {
            get { return isAttackDetectionBlockFailure; }
            // Independent of AttackDetectionBlocFailurekNumber; setting the count does not change
            // this flag.
            set { isAttackDetectionBlockFailure = value; OnPropertyChanged("IsAttackDetectionBlockFailure"); }
        }

        /// <summary>
        /// 長時間操作なしの攻撃検知が無効かどうか
        /// </summary>
        public bool IsInactiveAttackDetection
        {
            get { return isInactiveAttackDetection; }
            // Starts false; no other property here reads it.
            set { isInactiveAttackDetection = value; OnPropertyChanged("IsInactiveAttackDetection"); }
        }

        /// <summary>
        /// システム情報
        /// </summary>
        public String VersionInfo
        {
            get { return versionInfo; }
            // Starts empty; the text is shown as given, with no format applied here.
            set { versionInfo = value; OnPropertyChanged("VersionInfo"); }
        }

        /// <summary>
        /// 監査管理サーバ接続情報
        /// </summary>
        public String AccessMachine
        {
            get { return accessMachine; }
            // Starts as "-", a placeholder shown before any connection details are set.
            set { accessMachine = value; OnPropertyChanged("AccessMachine"); }
        }

        /// <summary>
        /// 監査管理サーバ接続情報
        /// </summary>
        public String AccessPort
        {
            get { return accessPort; }
            // Kept as a string, so no port-number parsing or range check happens here.
            set { accessPort = value; OnPropertyChanged("AccessPort"); }
        }

        /// <summary>
        /// エージェントサーバのサーバIDリスト
        /// </summary>
        public String AgentServerID
        {
            // Starts null, unlike the other text fields, which start as "". Bound displays may
            // show null and "" the same way, but code that reads this property must handle null.
            get { return agentServerID; }
            set { agentServerID = value; OnPropertyChanged("AgentServerID"); }
        }

        /// <summary>
        /// エージェントサーバのバージョン情報
        /// </summary>
        public String AgentVersionInfo
        {
            get { return agentVersionInfo; }
            // Stored as given; not tied to AgentServerID or AgentServerInfoList.
            set { agentVersionInfo = value; OnPropertyChanged("AgentVersionInfo"); }
        }

        /// <summary>
        /// 表示中のエージェントサーバ情報
        /// </summary>
        public ObservableCollection<ManagedAgentServerInfo> AgentServerInfoList
        {
            // Returns the same collection instance, so callers can add or remove items in place;
            // ObservableCollection raises its own collection-changed events for that, without
            // passing through the setter.
            get { return agentServerInfoList; }
            // Only replacing the whole collection raises the AgentServerInfoList notification.
            // Null is accepted, so readers of the property must allow for it.
            set { agentServerInfoList = value; OnPropertyChanged("AgentServerInfoList"); }
        }

        /// <summary>
        /// 監査検索可能範囲の開始日時
        /// </summary>
        public DateTime SearchableStartDate
        {
            // Reads DateTime.MinValue until assigned, since the field has no initializer.
            get { return searchableStartDate; }
            // No check that the start is on or before SearchableEndDate; callers set both.
            set { searchableStartDate = value; OnPropertyChanged("SearchableStartDate"); }
        }

        /// <summary>
        /// 監査検索可能範囲の終了日時
        /// </summary>
        public DateTime SearchableEndDate
        {
            get { return searchableEndDate; }
            // Set independently of SearchableStartDate; a range where the end precedes the start
            // is stored without complaint.
            set { searchableEndDate = value; OnPropertyChanged("SearchableEndDate"); }
        }

        /// <summary>
        /// 監査表不整合のメッセージの表示状態
        /// </summary>
        public Visibility SearchableRangeMissingVisibility
        {
            // Starts Collapsed; setting it does not touch the other range or message visibilities.
            get { return searchableRangeMissingVisibility; }
            set { searchableRangeMissingVisibility = value; OnPropertyChanged("SearchableRangeMissingVisibility"); }
        }

        /// <summary>
        /// 検索可能範囲表示の表示状態
        /// </summary>
        public Visibility RecordingRangeVisibility
        {
            get { return recordingRangeVisibility; }
            // The only visibility that starts Visible; the two message visibilities start
            // Collapsed, so the range display shows by default.
            set { recordingRangeVisibility = value; OnPropertyChanged("RecordingRangeVisibility"); }
        }

        /// <summary>
        /// 検索可能範囲がありませんメッセージの表示状態
        /// </summary>
        public Visibility SearchableRangeNotExistMessageVisibility
        {
            get { return searchableRangeNotExistMessageVisibility; }
            // Setting this to Visible does not collapse RecordingRangeVisibility; callers switch
            // both.
            set { searchableRangeNotExistMessageVisibility = value; OnPropertyChanged("SearchableRangeNotExistMessageVisibility"); }
        }

        /// <summary>
        /// 監査データテーブルが取得できませんメッセージの表示状態
        /// </summary>
        public Visibility FailedToGetTableMessageVisibility
        {
            get { return failedToGetTableMessageVisibility; }
            // Starts Collapsed and is set on its own, like the other visibility properties.
            set { failedToGetTableMessageVisibility = value; OnPropertyChanged("FailedToGetTableMessageVisibility"); }
        }

        /// <summary>
        /// 監査警告件数
        /// </summary>
        public String WarningNumber
        {
            get { return warningNumber; }
            // Counts are kept as text starting at "0", so a caller formats the number before
            // assigning, and no arithmetic or parsing happens here.
            set { warningNumber = value; OnPropertyChanged("WarningNumber"); }
        }

        /// <summary>
        /// 監査フェールオーバー件数
        /// </summary>
        public String ErrorNumber
        {
            get { return errorNumber; }
            // Stored as given; any string, including null, is accepted.
            set { errorNumber = value; OnPropertyChanged("ErrorNumber"); }
        }

        /// <summary>
        /// 検知件数
        /// </summary>
        public String DetectionNumber
        {
            get { return detectionNumber; }
            // Not derived from AttackDetectionNumber or the other counts; each is set separately.
            set { detectionNumber = value; OnPropertyChanged("DetectionNumber"); }
        }

        /// <summary>
        /// 攻撃検知件数
        /// </summary>
        public String AttackDetectionNumber
        {
            get { return attackDetectionNumber; }
            // Starts at "0" and notifies on every set.
            set { attackDetectionNumber = value; OnPropertyChanged("AttackDetectionNumber"); }
        }

        /// <summary>
        /// 操作なしの攻撃検知件数
        /// </summary>
        public String AttackDetectionLogNumber
        {
            get { return attackDetectionLogNumber; }
            // Stored as given; not summed with AttackDetectionBlockNumber.
            set { attackDetectionLogNumber = value; OnPropertyChanged("AttackDetectionLogNumber"); }
        }

        /// <summary>
        /// 操作なしの攻撃検知でブロックを行った件数
        /// </summary>
        public String AttackDetectionBlockNumber
        {
            get { return attackDetectionBlockNumber; }
            // Not checked against AttackDetectionLogNumber; either value may be larger.
            set { attackDetectionBlockNumber = value; OnPropertyChanged("AttackDetectionBlockNumber"); }
        }

        /// <summary>
        /// 操作なしの攻撃検知で連携ブロックに失敗した件数
        /// </summary>
        public String AttackDetectionBlocFailurekNumber
        {
            // The field and property names are spelled the same, and the notification string must
            // keep that spelling for bindings on this name to update.
            get { return attackDetectionBlocFailurekNumber; }
            // Setting a nonzero count here does not set IsAttackDetectionBlockFailure.
            set { attackDetectionBlocFailurekNumber = value; OnPropertyChanged("AttackDetectionBlocFailurekNumber"); }
        }

        /// <summary>
        /// ダッシュボード画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedDashboardContents
        {
            // Dashboard, agent server connection and summary flags start true; the others start
            // false.
            get { return isDisplayedDashboardContents; }
            set { isDisplayedDashboardContents = value; OnPropertyChanged("IsDisplayedDashboardContents"); }
        }

        /// <summary>
        /// エージェントサーバ接続管理画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedAgentServerConnectionContents
        {
            get { return isDisplayedAgentServerConnectionContents; }
            // Setting one display flag never clears the others, so showing a single screen means
            // the caller also sets the rest to false.
            set { isDisplayedAgentServerConnectionContents = value; OnPropertyChanged("IsDisplayedAgentServerConnectionContents"); }
        }

        /// <summary>
        /// サマリレポート画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedSummaryContents
        {
            get { return isDisplayedSummaryContents; }
            // Starts true; it does not change CurrentContents.
            set { isDisplayedSummaryContents = value; OnPropertyChanged("IsDisplayedSummaryContents"); }
        }

        /// <summary>
        /// サマリレポートボタンを非活性にするかどうか
        /// </summary>
        public bool IsEnabledSummaryButton
        {
            // Separate from IsDisplayedSummaryContents, so the summary screen and its button can
            // differ.
            get { return isEnabledSummaryButton; }
            set { isEnabledSummaryButton = value; OnPropertyChanged("IsEnabledSummaryButton"); }
        }

        /// <summary>
        /// データ管理画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedDataManageContents
        {
            get { return isDisplayedDataManageContents; }
            // Starts false, like the other screen flags after the first three.
            set { isDisplayedDataManageContents = value; OnPropertyChanged("IsDisplayedDataManageContents"); }
        }

        /// <summary>
        /// アクセス監視画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedAccessMonitoringContents
        {
            get { return isDisplayedAccessMonitoringContents; }
            // Stored as given; no other flag changes with it.
            set { isDisplayedAccessMonitoringContents = value; OnPropertyChanged("IsDisplayedAccessMonitoringContents"); }
        }

        /// <summary>
        /// 攻撃検知画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedAttackDetectionContents
        {
            get { return isDisplayedAttackDetectionContents; }
            // Not tied to IsAttackDetection; the screen flag and the feature flag are set
            // separately.
            set { isDisplayedAttackDetectionContents = value; OnPropertyChanged("IsDisplayedAttackDetectionContents"); }
        }

        /// <summary>
        /// 警告及び障害レポート画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedWarningAndFailureReportContents
        {
            get { return isDisplayedWarningAndFailureReportContents; }
            // Starts false and notifies on every set.
            set { isDisplayedWarningAndFailureReportContents = value; OnPropertyChanged("IsDisplayedWarningAndFailureReportContents"); }
        }

        /// <summary>
        /// システム設定画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedSystemSettingContents
        {
            get { return isDisplayedSystemSettingContents; }
            // Stored as given; not checked against the other screen flags.
            set { isDisplayedSystemSettingContents = value; OnPropertyChanged("IsDisplayedSystemSettingContents"); }
        }

        /// <summary>
        /// コンテンツ検索配下の画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedContentsSearchContents
        {
            get { return isDisplayedContentsSearchContents; }
            // The search-related flags (this one, IsDisplayedUserSearchContents and
            // IsDisplayedAdvancedSearchContents) are set separately from one another.
            set { isDisplayedContentsSearchContents = value; OnPropertyChanged("IsDisplayedContentsSearchContents"); }
        }

        /// <summary>
        /// ユーザ別操作件数一覧を表示するかどうか
        /// </summary>
        public bool IsDisplayedUserSearchContents
        {
            get { return isDisplayedUserSearchContents; }
            // Starts false; setting it does not change IsDisplayedContentsSearchContents.
            set { isDisplayedUserSearchContents = value; OnPropertyChanged("IsDisplayedUserSearchContents"); }
        }

        /// <summary>
        /// 詳細検索画面を表示するかどうか
        /// </summary>
        public bool IsDisplayedAdvancedSearchContents
        {
            get { return isDisplayedAdvancedSearchContents; }
            // Stored as given and notifies on every set.
            set { isDisplayedAdvancedSearchContents = value; OnPropertyChanged("IsDisplayedAdvancedSearchContents"); }
        }

        /// <summary>
        /// コンテンツ検索系の画面のボタンが活性かどうか
        /// </summary>
        public bool IsEnabledEachSearchButton
        {
            // Starts true; it is not linked to any of the IsDisplayed search flags.
            get { return isEnabledEachSearchButton; }
            set { isEnabledEachSearchButton = value; OnPropertyChanged("IsEnabledEachSearchButton"); }
        }

        /// <summary>
        /// 画面の表示情報
        /// </summary>
        public Page CurrentContents
        {
            // Reads null until a page is assigned, since the field has no initializer.
            get { return currentContents; }
            // Replaces the page reference and notifies; the display flags are not updated to
            // match, so callers set them alongside this.
            set { currentContents = value; OnPropertyChanged("CurrentContents"); }
        }

        #endregion
    }
}
