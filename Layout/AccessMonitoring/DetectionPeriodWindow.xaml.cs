/*
 * Runs a dialog that picks the time range for a detection-history filter: either the whole period
 * or a start and end date-time. The constructor copies the caller's search conditions into the
 * window's public properties. It then splits each start and end DateTime into date, two-digit hour
 * and two-digit minute strings on the DetectionPeriodWindowModel held in DataContext. Two handlers
 * switch the eight input groups on or off together. On decide, the model strings are rebuilt
 * through AuditLogSearchConditions.MakeDateTime into the public properties, IsDetermine is set and
 * the window closes. Cancel closes without touching them.
 */
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility.Message;
using log4net;
using System;
using System.Reflection;
using System.Windows;

namespace Layout.AccessMonitoring {
    /// <summary>
    /// 検知履歴フィルタ 期間指定 ウィンドウ
    /// </summary>
    public partial class DetectionPeriodWindow : Window {
        /// <summary>
        /// ロガー
        /// </summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 期間指定を決定フラグ
        /// </summary>
        public bool IsDetermine { get; set; }
        /// <summary>
        /// 全期間 チェック
        /// </summary>
        public bool IsCheckedAllPeriod { get; set; }
        /// <summary>
        /// 期間指定 開始日時
        /// </summary>
        public DateTime? time_created_start_value { get; set; }
        /// <summary>
        /// 期間指定 終了日時
        /// </summary>
        public DateTime? time_created_end_value { get; set; }
 
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetectionPeriodWindow(AccessMonitoringSearchConditions accessMonitoringSearchConditions) {
 
            // 各種初期化
            InitializeComponent(); // 画面部品の初期化
            // 期間 初期値 保持
            this.IsCheckedAllPeriod = accessMonitoringSearchConditions.IsCheckedAllPeriod; // 全期間 チェックボックス 初期値
            // These copies are what a cancelled dialog leaves behind, because only
            // DetermineDetectionPriod overwrites them; IsDetermine keeps its default false on that
            // path.
            this.time_created_start_value = accessMonitoringSearchConditions.time_created_start_value; // 申請期間 開始値
            this.time_created_end_value = accessMonitoringSearchConditions.time_created_end_value; // 申請期間 終了値
            // 項目間の初期Set
            SetDetectionPeriodWindowModel(accessMonitoringSearchConditions);
        }
 
        /// <summary>
        /// 項目間の初期Set
        /// </summary>
        private void SetDetectionPeriodWindowModel(AccessMonitoringSearchConditions accessMonitoringSearchConditions) {
 
            // The cast needs DataContext to already hold a DetectionPeriodWindowModel, which is
            // why the constructor calls this method only after InitializeComponent.
            DetectionPeriodWindowModel model = (DetectionPeriodWindowModel)this.DataContext;
            // 期間指定の項目設定
            model.IsCheckedAllPeriod = accessMonitoringSearchConditions.IsCheckedAllPeriod; // 全期間 可否
            // At start the two choice flags are always opposites; after that the model keeps them
            // only as the bound controls set them.
            model.IsCheckedSpecifiedPeriod = !accessMonitoringSearchConditions.IsCheckedAllPeriod; // 期間指定 可否
            // Seconds and milliseconds are not taken from the incoming values, so an incoming
            // start of 12:05:30 is shown as 12:05 and later rebuilt with second "0".
            model.time_created_start_second = "0"; // 期間指定 開始日時 秒 初期値
            model.time_created_start_millisecond = "0"; // 期間指定 開始日時 ミリ秒 初期値
            // The end gets 59 seconds and 999 milliseconds, while the start gets 0 and 0. These
            // strings become the second and millisecond arguments to MakeDateTime when the user
            // decides.
            model.time_created_end_second = "59"; // 期間指定 終了日時 秒 初期値
            model.time_created_end_millisecond = "999"; // 期間指定 終了日時 ミリ秒 初期値
 
            // 期間指定 開始日時
            if (accessMonitoringSearchConditions.time_created_start_value.HasValue) {
                // 期間指定 年月日
                model.time_created_start_date = accessMonitoringSearchConditions.time_created_start_value.Value.ToString();
                // 期間指定 時
                if ((0 <= accessMonitoringSearchConditions.time_created_start_value.Value.Hour) &&
                    (accessMonitoringSearchConditions.time_created_start_value.Value.Hour <= 9)) {
                    // Hour is 0–23, so this branch handles one-digit hours: 7 becomes "07". With
                    // no start value the model keeps its "" defaults for date, hour and minute.
                    model.time_created_start_hour = ("0" + accessMonitoringSearchConditions.time_created_start_value.Value.Hour.ToString());
                } else {
                    // Two-digit hours are used as is, e.g. 14 gives "14".
                    model.time_created_start_hour = accessMonitoringSearchConditions.time_created_start_value.Value.Hour.ToString();
                }
                // 期間指定 分
                if ((0 <= accessMonitoringSearchConditions.time_created_start_value.Value.Minute) &&
                    (accessMonitoringSearchConditions.time_created_start_value.Value.Minute <= 9)) {
                    // Same padding for minutes: 5 becomes "05".
                    model.time_created_start_minute = ("0" + accessMonitoringSearchConditions.time_created_start_value.Value.Minute.ToString());
                } else {
                    // Minutes 10–59 need no padding.
                    model.time_created_start_minute = accessMonitoringSearchConditions.time_created_start_value.Value.Minute.ToString();
                }
            }
 
            // 期間指定 終了日時
            if (accessMonitoringSearchConditions.time_created_end_value.HasValue) {
                // 期間指定 年月日
                model.time_created_end_date = accessMonitoringSearchConditions.time_created_end_value.Value.ToString();
                // 期間指定 時
                if ((0 <= accessMonitoringSearchConditions.time_created_end_value.Value.Hour) &&
                    (accessMonitoringSearchConditions.time_created_end_value.Value.Hour <= 9)) {
                    // The end hour is padded the same way as the start hour: 9 becomes "09".
                    model.time_created_end_hour = ("0" + accessMonitoringSearchConditions.time_created_end_value.Value.Hour.ToString());
                } else {
                    // Hours 10–23 pass through unchanged.
                    model.time_created_end_hour = accessMonitoringSearchConditions.time_created_end_value.Value.Hour.ToString();
                }
                // 期間指定 分
                if ((0 <= accessMonitoringSearchConditions.time_created_end_value.Value.Minute) &&
                    (accessMonitoringSearchConditions.time_created_end_value.Value.Minute <= 9)) {
                    // End minute 0 becomes "00".
                    model.time_created_end_minute = ("0" + accessMonitoringSearchConditions.time_created_end_value.Value.Minute.ToString());
                } else {
                    // A missing end value leaves the end date empty, which DetermineDetectionPriod
                    // turns back into null.
                    model.time_created_end_minute = accessMonitoringSearchConditions.time_created_end_value.Value.Minute.ToString();
                }
            }
        }
 
        /// <summary>
        /// イベント 全期間 選択状態にする
        /// </summary>
        private void ChoseAllPeriod(object sender, RoutedEventArgs routedEvent) {
            // Disables every start and end input group but does not change IsCheckedAllPeriod or
            // IsCheckedSpecifiedPeriod; those come only from the bindings or the constructor.
            DetectionPeriodWindowModel model = (DetectionPeriodWindowModel)this.DataContext;
            // 指定されていない項目を着色/選択不可にする
            model.IsEnabledStartDate = false;
            model.IsEnabledStartHour = false;
            model.IsEnabledStartMinute = false;
            model.IsEnabledStartSecond = false;
            // The end groups are switched off together with the start groups, so no single field
            // stays editable.
            model.IsEnabledEndDate = false;
            model.IsEnabledEndHour = false;
            model.IsEnabledEndMinute = false;
            model.IsEnabledEndSecond = false;
        }
 
        /// <summary>
        /// イベント 期間指定 選択状態にする
        /// </summary>
        protected void ChoseSpecifiedPeriod(object sender, RoutedEventArgs routedEvent) {
            // Re-enables all eight groups. Neither handler is called by the constructor, so the
            // enabled flags keep the model default true until one of them runs.
            DetectionPeriodWindowModel model = (DetectionPeriodWindowModel)this.DataContext;
            // 着色/セレクト可能項目をすべて有効にする
            model.IsEnabledStartDate = true;
            model.IsEnabledStartHour = true;
            model.IsEnabledStartMinute = true;
            model.IsEnabledStartSecond = true;
            model.IsEnabledEndDate = true;
            model.IsEnabledEndHour = true;
            model.IsEnabledEndMinute = true;
            model.IsEnabledEndSecond = true;
        }
 
        /// <summary>
        /// イベント 期間指定 決定ボタン
        /// </summary>
        private void DetermineDetectionPriod(object sender, RoutedEventArgs routedEvent) {
            // Everything from reading the model to Close runs in this try, so a failure in
            // MakeDateTime skips setting IsDetermine and the window stays open unless the error
            // handler closes it.
            try {
                // 期間指定 状態
                DetectionPeriodWindowModel model = (DetectionPeriodWindowModel)this.DataContext;
                // The start and end values below are rebuilt whether or not the whole period is
                // chosen, so both the flag and the dates are handed back.
                this.IsCheckedAllPeriod = model.IsCheckedAllPeriod;
                // 期間指定 申請期間 開始日時 Get
                string time_created_start_date = model.time_created_start_date;
                // The hour and minute strings are the zero-padded text set in the constructor or
                // typed by the user; seconds and milliseconds are the fixed strings from
                // initialisation.
                string time_created_start_hour = model.time_created_start_hour;
                string time_created_start_minute = model.time_created_start_minute;
                string time_created_start_second = model.time_created_start_second;
                string time_created_start_millisecond = model.time_created_start_millisecond;
                // An empty or null date means no start bound; the hour and minute are then
                // ignored, so date "" with hour "10" still gives null.
                if (string.IsNullOrEmpty(time_created_start_date)) {
                    this.time_created_start_value = null;
                } else {
                    // The five strings are combined only here, by
                    // AuditLogSearchConditions.MakeDateTime, into the nullable start value.
                    this.time_created_start_value = AuditLogSearchConditions.MakeDateTime(time_created_start_date, time_created_start_hour,
                        time_created_start_minute, time_created_start_second, time_created_start_millisecond);
                }
                // 期間指定 申請期間 終了日時 Get
                string time_created_end_date = model.time_created_end_date;
                string time_created_end_hour = model.time_created_end_hour;
                string time_created_end_minute = model.time_created_end_minute;
                string time_created_end_second = model.time_created_end_second;
                string time_created_end_millisecond = model.time_created_end_millisecond;
                // The end bound follows the same rule: no date text means null, whatever the time
                // fields hold.
                if (string.IsNullOrEmpty(time_created_end_date)) {
                    this.time_created_end_value = null;
                } else {
                    // The end is built from its own fields, including the "59" and "999" set at
                    // start.
                    this.time_created_end_value = AuditLogSearchConditions.MakeDateTime(time_created_end_date, time_created_end_hour,
                        time_created_end_minute, time_created_end_second, time_created_end_millisecond);
                }
                // 決定フラグ
                this.IsDetermine = true;
                // 親ウィンドウへ決定通知
                this.Close();
            } catch (Exception e) {
                // The owner is read before Close and must be a MainOperationWindow, because Logout
                // is called on it afterwards.
                MainOperationWindow parentWindow = (MainOperationWindow)(this.Owner);
                // When JudgeSubWindowError returns false this handler does nothing more, and the
                // public properties keep whatever was assigned before the exception.
                if (ErrorManager.JudgeSubWindowError(true, "検知履歴 期間指定 決定中", e)) {
                    this.Close();
                    // Logout runs on the owner only after this dialog has closed.
                    parentWindow.Logout();
                    return;
                }
            }
        }
 
        /// <summary>
        /// イベント 期間指定 決定キャンセルボタン
        /// </summary>
        private void CancelDetermineDetectionPriod(object sender, RoutedEventArgs routedEvent) {
            try {
                // Closing here leaves IsDetermine false and the period properties as copied in the
                // constructor.
                this.Close();
            } catch (Exception e) {
                MainOperationWindow parentWindow = (MainOperationWindow)(this.Owner);
                // Cancel errors go through the same judge-then-logout path as decide, under its
                // own context text.
                if (ErrorManager.JudgeSubWindowError(true, "検知履歴 期間指定 決定 キャンセル中", e)) {
                    this.Close();
                    parentWindow.Logout();
                    return;
                }
            }
        }
    }
 
    /// <summary>
    /// 検知履歴フィルタ 期間指定 画面
    /// </summary>
    public class DetectionPeriodWindowModel : Utility.ModelBase {
        /// <summary>
        /// 全期間 チェック 状態
        /// </summary>
        private bool isCheckedAllPeriod = true;
        /// <summary>
        /// 全期間 チェック
        /// </summary>
        public bool IsCheckedAllPeriod {
            // The default field value is true, so a new model starts with the whole period chosen
            // and the specified period off.
            get { return this.isCheckedAllPeriod; }
            // Every assignment raises a notification, even when the value does not change.
            set {
                isCheckedAllPeriod = value;
                // The name passed to OnPropertyChanged must match the property name exactly, or
                // bound controls will not refresh.
                this.OnPropertyChanged("IsCheckedAllPeriod");
            }
        }
        /// <summary>
        /// 年月日 入力可否 状態
        /// </summary>
        private bool isEnabledStartDate = true;
        /// <summary>
        /// 年月日 入力可否
        /// </summary>
        public bool IsEnabledStartDate {
            // The eight IsEnabled properties follow the same pattern: a field that defaults to
            // true and a setter that notifies under its own name.
            get { return this.isEnabledStartDate; }
            set {
                isEnabledStartDate = value;
                this.OnPropertyChanged("IsEnabledStartDate");
            }
        }
        /// <summary>
        /// 時 入力可否 状態
        /// </summary>
        private bool isEnabledStartHour = true;
        /// <summary>
        /// 時 入力可否
        /// </summary>
        public bool IsEnabledStartHour {
            // Only the two handlers in the window write the IsEnabled flags, and they always write
            // all eight at once.
            get { return this.isEnabledStartHour; }
            set {
                isEnabledStartHour = value;
                this.OnPropertyChanged("IsEnabledStartHour");
            }
        }
        /// <summary>
        /// 分 入力可否 状態
        /// </summary>
        private bool isEnabledStartMinute = true;
        /// <summary>
        /// 分 入力可否
        /// </summary>
        public bool IsEnabledStartMinute {
            get { return this.isEnabledStartMinute; }
            set {
                isEnabledStartMinute = value;
                this.OnPropertyChanged("IsEnabledStartMinute");
            }
        }
        /// <summary>
        /// 秒 入力可否 状態
        /// </summary>
        private bool isEnabledStartSecond = true;
        /// <summary>
        /// 秒 入力可否
        /// </summary>
        public bool IsEnabledStartSecond {
            get { return this.isEnabledStartSecond; }
            set {
                isEnabledStartSecond = value;
                this.OnPropertyChanged("IsEnabledStartSecond");
            }
        }
        /// <summary>
        /// 年月日 入力可否 状態
        /// </summary>
        private bool isEnabledEndDate = true;
        /// <summary>
        /// 年月日 入力可否
        /// </summary>
        public bool IsEnabledEndDate {
            // The end enabled flags mirror the start ones; nothing keeps them apart.
            get { return this.isEnabledEndDate; }
            set {
                isEnabledEndDate = value;
                this.OnPropertyChanged("IsEnabledEndDate");
            }
        }
        /// <summary>
        /// 時 入力可否 状態
        /// </summary>
        private bool isEnabledEndHour = true;
        /// <summary>
        /// 時 入力可否
        /// </summary>
        public bool IsEnabledEndHour {
            get { return this.isEnabledEndHour; }
            set {
                isEnabledEndHour = value;
                this.OnPropertyChanged("IsEnabledEndHour");
            }
        }
        /// <summary>
        /// 分 入力可否 状態
        /// </summary>
        private bool isEnabledEndMinute = true;
        /// <summary>
        /// 分 入力可否
        /// </summary>
        public bool IsEnabledEndMinute {
            get { return this.isEnabledEndMinute; }
            set {
                isEnabledEndMinute = value;
                this.OnPropertyChanged("IsEnabledEndMinute");
            }
        }
        /// <summary>
        /// 秒 入力可否 状態
        /// </summary>
        private bool isEnabledEndSecond = true;
        /// <summary>
        /// 秒 入力可否
        /// </summary>
        public bool IsEnabledEndSecond {
            get { return this.isEnabledEndSecond; }
            set {
                isEnabledEndSecond = value;
                this.OnPropertyChanged("IsEnabledEndSecond");
            }
        }
        /// <summary>
        /// 期間指定 チェック 状態
        /// </summary>
        private bool isCheckedSpecifiedPeriod = false;
        /// <summary>
        /// 期間指定 チェック
        /// </summary>
        public bool IsCheckedSpecifiedPeriod {
            // The default false is overwritten by the constructor with the opposite of the
            // incoming all-period flag.
            get { return this.isCheckedSpecifiedPeriod; }
            set {
                isCheckedSpecifiedPeriod = value;
                this.OnPropertyChanged("IsCheckedSpecifiedPeriod");
            }
        }
        /// <summary>
        /// 申請期間 開始日 状態
        /// </summary>
        private string _time_created_start_date = "";
        /// <summary>
        /// 申請期間 開始日
        /// </summary>
        public string time_created_start_date {
            // An empty date string is the "no bound" signal read by DetermineDetectionPriod. The
            // default "" therefore means no start until one is set.
            get { return _time_created_start_date; }
            set {
                _time_created_start_date = value;
                this.OnPropertyChanged("time_created_start_date");
            }
        }
        /// <summary>
        /// 申請期間 開始日 時 状態
        /// </summary>
        private string _time_created_start_hour = "";
        /// <summary>
        /// 申請期間 開始日 時
        /// </summary>
        public string time_created_start_hour {
            // The hour stays text; the window pads it to two digits but puts no range check on
            // what the user types.
            get { return _time_created_start_hour; }
            set {
                _time_created_start_hour = value;
                this.OnPropertyChanged("time_created_start_hour");
            }
        }
        /// <summary>
        /// 申請期間 開始日 分 状態
        /// </summary>
        private string _time_created_start_minute = "";
        /// <summary>
        /// 申請期間 開始日 分
        /// </summary>
        public string time_created_start_minute {
            get { return _time_created_start_minute; }
            set {
                _time_created_start_minute = value;
                this.OnPropertyChanged("time_created_start_minute");
            }
        }
        /// <summary>
        /// 申請期間 開始日 秒 状態
        /// </summary>
        private string _time_created_start_second = "";
        /// <summary>
        /// 申請期間 開始日 秒
        /// </summary>
        public string time_created_start_second {
            // The default "" is replaced by "0" in the constructor before the dialog is shown.
            get { return _time_created_start_second; }
            set {
                _time_created_start_second = value;
                this.OnPropertyChanged("time_created_start_second");
            }
        }
        /// <summary>
        /// 申請期間 開始日 ミリ秒 状態
        /// </summary>
        private string _time_created_start_millisecond = "";
        /// <summary>
        /// 申請期間 開始日 ミリ秒
        /// </summary>
        public string time_created_start_millisecond {
            // The millisecond default "" is likewise replaced by "0" for the start.
            get { return _time_created_start_millisecond; }
            set {
                _time_created_start_millisecond = value;
                this.OnPropertyChanged("time_created_start_millisecond");
            }
        }
        /// <summary>
        /// 申請期間 終了日 状態
        /// </summary>
        private string _time_created_end_date = "";
        /// <summary>
        /// 申請期間 終了日
        /// </summary>
        public string time_created_end_date {
            // The end date follows the same empty-means-null rule as the start date.
            get { return _time_created_end_date; }
            set {
                _time_created_end_date = value;
                this.OnPropertyChanged("time_created_end_date");
            }
        }
        /// <summary>
        /// 申請期間 終了日 時 状態
        /// </summary>
        private string _time_created_end_hour = "";
        /// <summary>
        /// 申請期間 終了日 時
        /// </summary>
        public string time_created_end_hour {
            get { return _time_created_end_hour; }
            set {
                _time_created_end_hour = value;
                this.OnPropertyChanged("time_created_end_hour");
            }
        }
        /// <summary>
        /// 申請期間 終了日 分 状態
        /// </summary>
        private string _time_created_end_minute = "";
        /// <summary>
        /// 申請期間 終了日 分
        /// </summary>
        public string time_created_end_minute {
            get { return _time_created_end_minute; }
            set {
                _time_created_end_minute = value;
                this.OnPropertyChanged("time_created_end_minute");
            }
        }
        /// <summary>
        /// 申請期間 終了日 秒 状態
        /// </summary>
        private string _time_created_end_second = "";
        /// <summary>
        /// 申請期間 終了日 秒
        /// </summary>
        public string time_created_end_second {
            // The constructor sets this to "59".
            get { return _time_created_end_second; }
            set {
                _time_created_end_second = value;
                this.OnPropertyChanged("time_created_end_second");
            }
        }
        /// <summary>
        /// 申請期間 終了日 ミリ秒 状態
        /// </summary>
        private string _time_created_end_millisecond = "";
        /// <summary>
        /// 申請期間 終了日 ミリ秒
        /// </summary>
        public string time_created_end_millisecond {
            // The constructor sets this to "999"; it is the last string handed to MakeDateTime for
            // the end.
            get { return _time_created_end_millisecond; }
            set {
                _time_created_end_millisecond = value;
                // Notification names for the end fields also match their property names, as the
                // bindings require.
                this.OnPropertyChanged("time_created_end_millisecond");
            }
        }
    }
}
