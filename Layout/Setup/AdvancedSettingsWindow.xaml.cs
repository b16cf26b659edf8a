/*
 * Edits per-server advanced settings in a WPF dialog: the temp directory and its compression flag,
 * the full-text index type, an export share, and the attack-detection thresholds with
 * auto-blocking. On open, SetModel loads the license, agent settings and attack-detection settings
 * for ServerID and assigns them to AdvancedSettingsWindowModel.Source, which hands parts of them
 * to BasicSettingModel and AttackDetectionSettingModel; those sub-models write their bound values
 * straight back into the same objects. StartEdit snapshots Source into Origin, and CheckEdit
 * compares the two. Save validates, asks for confirmations, sends Source back, then compares the
 * temp directory with Origin. Handler failures go to ErrorManager, which may close the dialog and
 * log the owner out.
 */
using System;
using System.Linq;
using System.Windows;
using log4net;
using System.Reflection;
using Layout.Utility;
using Layout.Operation;
using Layout.AgentClient;
using Layout.Utility.Message;
using Layout.AttackDetection;

namespace Layout.Setup
{
    /// <summary>
    /// AdvancedSettingsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingsWindow : Window
    {
        // ロガー
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // 初期化
        public AdvancedSettingsWindow(string serverID)
        {
            // Model casts DataContext, so the model object must exist before SetModel runs.
            // ServerID is assigned before SetModel because every agent call in SetModel is keyed
            // by it.
            InitializeComponent();
            ServerID = serverID;
            SetModel();
        }
        /// <summary>
        /// サーバーID
        /// </summary>
        private string ServerID { get; set; }
        // モデル
        private AdvancedSettingsWindowModel Model { get { return (AdvancedSettingsWindowModel)DataContext; } }
        // バックアップ(編集キャンセルで使用する)
        private AdvancedSettingsWindowModel BeforeEditModel { get; set; }
        /// <summary>
        /// 編集ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void Edit(object sender, RoutedEventArgs routedEvent)
        {
            // 編集しますか
            if(!ConfirmationMessages.MakeAboutCheckEditingAttackDetection())
            {
                // Declining leaves CanEdit false, so no snapshot is taken and CheckEdit keeps
                // reporting no change.
                return;
            }
            //エラーチェックは保存時にする
            // 編集開始
            Model.StartEdit();
        }
        /// <summary>
        /// 保存ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void Save(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // 保存
                if (!Save())
                    return;
                // Reached only when Save returned true; a failed check or a declined prompt
                // returns above and keeps the dialog open for correction.
                Close();
            }
            catch (Exception e)
            {
                // When ErrorManager judges the error fatal for this sub-window, the dialog closes
                // and the owning MainOperationWindow logs out; otherwise the dialog stays open
                // with the model as it was.
                if(ErrorManager.JudgeSubWindowError(true, "攻撃検知 保存中", e))
                {
                    // エラーなので画面[ログイン]へ
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void Cancel(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                //メッセージ表示判定
                if (Model.CheckEdit())
                {
                    // The discard prompt appears only when CheckEdit finds Source differs from the
                    // Origin snapshot; a dialog that was never put into edit mode closes at once,
                    // and closing sends nothing to the agent.
                    if (!ConfirmationMessages.MakeAboutCheckCancelSave())
                        return;
                }
                Close();

            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 保存 キャンセル中", e))
                {
                    // エラーなので画面[ログイン]へ
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
            
        }

        /// <summary>
        /// After confirmation, fetches the server's default attack-detection values and runs them
        /// through Initialize. This overwrites the fields of the bean already held in Model.Source
        /// instead of replacing it, so the defaults reach the agent only when Save runs.
        /// </summary>
        private void ResetAttackDetection(object sender, RoutedEventArgs routedEvent)
        {
            if (!ConfirmationMessages.MakeAboutCheckResetAttackDetectionSetting())
                return;
            var defaultSetting = AgentClientManager.getInstance().GetAttackDetectionCtrlClient().getAttackDetectionDefaultSetting(ServerID);
            Model.AttackDetection.Initialize(defaultSetting);
        }

        /// <summary>
        /// Opens the auto-block exclusion window for the same server as a sub-window of this one; a
        /// fatal error closes this dialog and logs out the owner.
        /// </summary>
        private void CallAttackDetectionNotBlockSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                var window = new AttackDetectionNotBlockSettingWindow(ServerID);
                WindowUtility.ShowSubWindow(this, window);
            }
            catch (Exception e)
            {
                // キャスト
                // [エラーメッセージ]ダイアログ、又は[お問い合わせ]ダイアログからは、画面[履歴]のみ呼び出される可能性がある
                var mainWindow = (MainOperationWindow)Owner;

                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 自動ブロック 除外設定設定画面 呼び出し中", e))
                {
                    this.Close();
                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 画面の項目を初期化する
        /// </summary>
        private void SetModel()
        {
            // ライセンス情報取得
            var licenseClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
            // The license flag is only stored on the model for binding.
            var licenseInfo = licenseClient.getRegisteredLicenseInfo(ServerID);

            // サーバ管理ライセンスのチェック結果を設定
            Model.CanAccessMonitoring = licenseInfo.access_monitoring;

            // 設定ファイル一換算
            var service = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            var setting = service.getAgentSetting(ServerID);
            // The compression flag comes from its own call and is copied into Basic before the
            // model sees it, so HasTmpDirCompressed shows it from the start.
            setting.Basic.TmpDirCompressed = service.GetTmpDirCompressed(ServerID);

            // The bean is attached before Source is assigned, because the Source setter passes it
            // to AttackDetection, whose Initialize reads every field of it.
            setting.AttackDetectionSettingBean = AgentClientManager.getInstance().GetAttackDetectionCtrlClient().getAttackDetectionSetting(ServerID);
            Model.Source = setting;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private Tuple<bool, string> VerifySettings()
        {
            //未入力チェック
            if (string.IsNullOrWhiteSpace(Model.AttackDetection.JobInterval) ||
                string.IsNullOrWhiteSpace(Model.AttackDetection.ContinuousCount))
            {
                // Returns a pair of (passed, message). A non-empty message is a caution to show;
                // false with an empty message means the user declined a confirmation, and Save
                // stays silent. Empty strings here also catch bad entries, since
                // AdjustNumberString clears the text of any unparsable or out-of-range value.
                return Tuple.Create(false, CautionMessages.MakeAboutAttackDetectionIntervalNoInput());
            }
            else if (string.IsNullOrWhiteSpace(Model.AttackDetection.ReadMinutes) ||
                     string.IsNullOrWhiteSpace(Model.AttackDetection.ReadCount) ||
                     string.IsNullOrWhiteSpace(Model.AttackDetection.WriteCount) ||
                     string.IsNullOrWhiteSpace(Model.AttackDetection.WriteMinutes) ||
                     string.IsNullOrWhiteSpace(Model.AttackDetection.DeleteCount) ||
                     string.IsNullOrWhiteSpace(Model.AttackDetection.DeleteMinutes))
            {
                return Tuple.Create(false, CautionMessages.MakeAboutAttackDetectionRuleNoInput());
            }
            else
            {
                // These checks read the int fields of the bean, which the string setters keep in
                // step. Example: job_interval 10 with read_minute 5 gives 10 > 5, so the user is
                // asked whether to continue; declining returns false with no message.
                var jobInterval = Model.AttackDetection.Source.job_interval;
                if ((jobInterval > Model.AttackDetection.Source.read_minute || jobInterval > Model.AttackDetection.Source.write_minute || jobInterval > Model.AttackDetection.Source.delete_minute))
                {
                    if (!ConfirmationMessages.MakeAboutCheckJobInterval())
                    {
                        return Tuple.Create(false, "");
                    }
                }

                //自動ブロックの確認
                var attackDetectionSetting = AgentClientManager.getInstance().GetAttackDetectionCtrlClient().getAttackDetectionSetting(ServerID);
                // The server's current setting is fetched fresh, so this prompt appears only when
                // auto-blocking is on at the server and this edit turns it off.
                if ((Model.AttackDetection.Source.auto_blocking == false) && (attackDetectionSetting.auto_blocking == true))
                {
                    if (!ConfirmationMessages.MakeAboutCheckAutoBloking())
                    {
                        return Tuple.Create(false, "");
                    }
                }

                //一時ディレクトリ
                if (string.IsNullOrWhiteSpace(Model.Basic.TempDirectory))
                {
                    // TempDirectory shows placeholder text when Basic has no Source, so this
                    // catches only an empty or blank Tmp_Dir. It runs after the confirmations, so
                    // a user can accept the prompts and still be stopped here.
                    return Tuple.Create(false, CautionMessages.MakeAboutTempDirectoryNoInput());
                }
            }
            return Tuple.Create(true, "");
        }
        /// <summary>
        /// 保存する
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            // Order: validate, warn about an index-type change, write the settings, apply the
            // compression flag, then report files left in the old temp directory. If either of the
            // first two steps stops, false is returned and nothing is sent.
            Tuple<bool, string> result = VerifySettings();
            // 検証に異常があった場合
            if (!result.Item1)
            {
                // 攻撃検知画面でチェックした場合は、この処理キャンセル時にメッセージを表示しない
                if (!string.IsNullOrWhiteSpace(result.Item2))
                {
                    CautionMessages.MakeCautionMessage(result.Item2);
                }
                return false;
            }

            // IsIndexTypeChanged compares against the index type recorded when Basic.Source was
            // assigned at load; only a Yes lets the save continue.
            if (Model.Basic.IsIndexTypeChanged())
            {
                var confirmMsg = ""
                + "インデックスの種別が変更されました。変更はインデックス作成時に適用されるため、一旦インデックスを削除します。よろしいですか？\n"
                + "\n"
                + "【注意】\n"
                + "・続行すると、強制的にVAビューアーからログアウトされます\n"
                + "・インデックス削除中はVAビューアーにログインできません\n"
                + "・ログイン可能になれば、データ管理画面にてインデックスを作成してください";
                var checkResult = WindowUtility.ShowWarnigMessageBox("注意", confirmMsg);
                if (checkResult != MessageBoxResult.Yes)
                {
                    return false;
                }
            }
            // 保存
            var systemSettingService = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            // The whole Source object is sent in one call, including Basic and the
            // attack-detection bean that the sub-models edited in place.
            systemSettingService.setAgentSetting(ServerID, Model.Source);

            //一時ディレクトリの圧縮チェックの変更があったら対象のサーバーのファイルを削除する
            systemSettingService.CompressTmpDir(ServerID, Model.Source.Basic.TmpDirCompressed);

            //一時ディレクトリの変更が行われる際はファイルのチェックを行う
            if (Model.Source.Basic.Tmp_Dir != Model.Origin.Basic.Tmp_Dir)
            {
                // Compared against the Origin snapshot from StartEdit. When the directory changed
                // and the old one still holds files, a caution is shown, but the save still counts
                // as successful.
                if(systemSettingService.ExistsTmpDirFiles(ServerID, Model.Origin.Basic.Tmp_Dir))
                {
                    CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutTempDirectoryFilesExists());
                }
            }
            return true;
        }
        /// <summary>
        /// インデックス強制削除指示ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        private void ForceDelIndex(object sender, RoutedEventArgs e)
        {
            // Only a Yes calls forceRestoration for this server and closes the dialog, and any
            // unsaved edits are not sent. Any other answer leaves the window as it was.
            var confirmMsg = ""
                + "インデックスの削除を実行します。よろしいですか？\n\n"
                + "【注意】\n"
                + "・続行すると、強制的にVAビューアーからログアウトされます\n"
                + "・インデックス削除中はVAビューアーにログインできません\n"
                + "・ログイン可能になれば、データ管理画面にてインデックスを作成してください";
            var result = WindowUtility.ShowWarnigMessageBox("注意", confirmMsg);
            if (result == MessageBoxResult.Yes)
            {
                var restorationCtrl = AgentClientManager.getInstance().GetRestorationCtrlClient();
                restorationCtrl.forceRestoration(ServerID);
                Close();
            }
        }

        /// <summary>
        /// Only shows a caution; it changes no setting and calls no service.
        /// </summary>
        private void ChangeIndexType(object sender, RoutedEventArgs e)
        {
            var confirmMsg = ""
                + "既存のテーブルの全インデックスを削除し、変更後の種類のインデックスを再作成する必要があります\n\n"
                + "【注意】\n"
                + "・決定を実行するとVAビューアーから強制ログアウトします\n"
                + "・削除中はVAビューアーにログインできません\n"
                + "・削除後はログデータのインデックスを作成するまで検索できません";
            WindowUtility.ShowCautionMessageBox("インデックスの種類を変更します", confirmMsg);
        }
    }

    /// <summary>
    /// 画面データモデル
    /// </summary>
    public class AdvancedSettingsWindowModel : ModelBase
    {
        /// <summary>
        /// Set by SetModel from the license info; every assignment raises a change notification.
        /// </summary>
        bool _canAccessMonitoring = false;
        /// <summary>
        /// サーバ管理のライセンスがあるかどうか
        /// </summary>
        public bool CanAccessMonitoring { get { return _canAccessMonitoring; } set { _canAccessMonitoring = value; OnPropertyChanged("CanAccessMonitoring"); } }

        ServiceSetting _source;
        /// <summary>
        /// マスターデータ
        /// </summary>
        public ServiceSetting Source
        {
            get { return _source; }
            // The value is stored first, then its attack-detection bean and Basic part are handed
            // to the sub-models. Edits made through them write into these same objects, so they
            // end up in Source.
            set
            {
                _source = value;
                //マスターデータから各項目を展開するのはこのタイミング
                AttackDetection.Source = Source.AttackDetectionSettingBean;
                Basic.Source = Source.Basic;
                OnPropertyChanged("Source");
            }
        }
        /// <summary>
        /// 編集前のデータ
        /// </summary>
        public ServiceSetting Origin { get; private set; }

        /// <summary>
        /// 編集中かどうかを返す
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                // The equality guard skips redundant notifications.
                if (_canEdit == value)
                    return;
                _canEdit = value;
                OnPropertyChanged("CanEdit");
            }
        }
        private bool _canEdit = false;

        /// <summary>
        /// 攻撃検知モデル
        /// </summary>
        public AttackDetectionSettingModel AttackDetection
        {
            get { return _attackDetection; }
            private set
            {
                _attackDetection = value;
                OnPropertyChanged("AttackDetection");
            }
        }
        private AttackDetectionSettingModel _attackDetection = new AttackDetectionSettingModel();

        /// <summary>
        /// 一般画面モデル
        /// </summary>
        public BasicSettingModel Basic
        {
            get { return _basic; }
            private set
            {
                _basic = value;
                OnPropertyChanged("Basic");
            }
        }
        private BasicSettingModel _basic = new BasicSettingModel();

        /// <summary>
        /// 編集を開始する
        /// </summary>
        public void StartEdit()
        {
            // A second call while editing keeps the first snapshot, so CheckEdit still compares
            // against the state at the start of editing.
            if (CanEdit)
                return;

            // クローン作成
            Origin = this.DeepCopy(Source);

            CanEdit = true;
        }
        /// <summary>
        /// 変更チェック
        /// </summary>
        public bool CheckEdit()
        {
            // Returns false when not editing or when no snapshot exists; otherwise it serializes
            // Source and Origin and reports whether their bytes differ. Example: changing
            // ReadMinutes from 5 to 10 writes read_minute into the bean inside Source, the
            // serialized forms differ, and true is returned.
            if (!CanEdit)
                return false;
            if (Origin == null)
                return false;

            // チェック
            var b1 = this.GetObjectBinary(Source);
            var b2 = this.GetObjectBinary(Origin);
            return !(Enumerable.SequenceEqual(b1, b2));
        }

        /// <summary>
        /// Serializes with DataContractSerializer for the static type T, so both sides of a
        /// comparison should be passed as the same type.
        /// </summary>
        private byte[] GetObjectBinary<T>(T obj)
        {
            // シリアライザ
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
            // データを一時保存場所へ保存する
            using (var mem = new System.IO.MemoryStream())
            {
                serializer.WriteObject(mem, obj);
                return mem.ToArray();
            }
        }
        /// <summary>
        /// Deep copy by serializing and then deserializing, so Origin shares no objects with Source
        /// and later in-place edits do not reach it.
        /// </summary>
        private T DeepCopy<T>(T source)
        {
            byte[] clone = GetObjectBinary(source);

            // メソッド終了時にメモリを自動開放する構文
            using (var memoryStream = new System.IO.MemoryStream(clone))
            {
                var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                return (T)serializer.ReadObject(memoryStream);
            }
        }
    }

    /// <summary>
    /// Wraps one BasicSetting for binding. Each property reads and writes the wrapped object
    /// directly, and the getters fall back to fixed values when no object is set.
    /// </summary>
    public class BasicSettingModel : ModelBase
    {
        /// <summary>
        /// ターゲットデータ
        /// </summary>
        public BasicSetting Source
        {
            get { return _source; }
            set
            {
                _source = value;
                OnPropertyChanged("TempDirectory");
                OnPropertyChanged("HasTmpDirCompressed");
                OnPropertyChanged("IndexType");
                OnPropertyChanged("ExportFilter_Share");
                // The index type at assignment time becomes the baseline for IsIndexTypeChanged.
                _DefaultIndexType = _source.IndexType;
            }
        }
        private BasicSetting _source;

        /// <summary>
        /// LogFTS一時ディレクトリ
        /// </summary>
        public string TempDirectory
        {
            get { return Source == null ? "一時ファイルパス未設定" : Source.Tmp_Dir; }
            set
            {
                // An unchanged value returns early, avoiding a redundant change notification.
                if (Source.Tmp_Dir == value)
                    return;
                Source.Tmp_Dir = value;
                OnPropertyChanged("TempDirectory");
            }
        }

        /// <summary>
        /// 一時フォルダ圧縮
        /// </summary>
        public Effectively HasTmpDirCompressed
        {
            // A missing Source reads as Effective; the setter maps Effective to true and any other
            // value to false.
            get { return ((Source == null) || Source.TmpDirCompressed) ? Effectively.Effective : Effectively.Ineffective; }
            set
            {
                Source.TmpDirCompressed = value == Effectively.Effective;
                OnPropertyChanged("HasTmpDirCompressed");
            }
        }

        private int _DefaultIndexType;
        public FTSIndexType IndexType
        {
            // Without a Source the type shows as BIGN; otherwise the stored int is cast to
            // FTSIndexType.
            get { return (Source == null) ? FTSIndexType.BIGN : (FTSIndexType)Source.IndexType; }
            set
            {
                Source.IndexType = (int)value;
                OnPropertyChanged("IndexType");
            }
        }

        public bool IsIndexTypeChanged()
        {
            // Only the current value is compared with the baseline, so switching away and back
            // again counts as unchanged.
            return _DefaultIndexType != (int)IndexType;
        }

        /// <summary>
        /// 環境情報のエクスポート指示(共有フォルダからエクスポートを選んだ場合の共有フォルダ)
        /// </summary>
        public string ExportFilter_Share
        {
            // Without a Source the fallback text is Share0.
            get { return Source == null ? "Share0" : Source.ExportFilter_Share; }
            set
            {
                Source.ExportFilter_Share = value;
                OnPropertyChanged("ExportFilter_Share");
            }
        }
    }

    /// <summary>
    /// Exposes the bean's numeric fields as strings for text input. Each setter normalizes its
    /// input through AdjustNumberString and writes both the display string and the bean field, so
    /// Source must be set before any of them runs.
    /// </summary>
    public class AttackDetectionSettingModel : ModelBase
    {
        /// <summary>
        /// ターゲットデータ
        /// </summary>
        public AttackDetectionSettingBean Source
        {
            get { return _source; }
            set
            {
                // _source is stored before Initialize because Initialize goes through the setters
                // that write into Source; this also turns any loaded value outside the limits into
                // 0 with an empty string.
                _source = value;
                OnPropertyChanged("Source");
                Initialize(Source);
            }
        }
        private AttackDetectionSettingBean _source;

        public AttackDetectionSettingBean AttackDetectionSetting_orgn = null;

        // 制限値
        public static readonly int MinJobInterval = 1;
        public static readonly int MaxJobInterval = 60;
        public static readonly int MinContinuousCount = 1;
        public static readonly int MaxContinuousCount = 99;
        /// <summary>
        /// The three per-operation windows share the job interval's 1 to 60 range, while the counts
        /// below also allow 0.
        /// </summary>
        public static readonly int MinReadMinutes = 1;
        public static readonly int MaxReadMinutes = 60;
        public static readonly int MinReadCount = 0; // 0はカウントしない
        public static readonly int MaxReadCount = 99999999;
        public static readonly int MinWriteMinutes = 1;
        public static readonly int MaxWriteMinutes = 60;
        public static readonly int MinWriteCount = 0; // 0はカウントしない
        public static readonly int MaxWriteCount = 99999999;
        public static readonly int MinDeleteMinutes = 1;
        public static readonly int MaxDeleteMinutes = 60;
        public static readonly int MinDeleteCount = 0; // 0はカウントしない
        public static readonly int MaxDeleteCount = 99999999;

        public string JobInterval
        {
            get { return _jobInterval; }
            set
            {
                // The notification fires even when the value was rejected, so the box redraws with
                // the normalized text; for example, typing 75 leaves the box empty and
                // job_interval at 0.
                AdjustNumberString(value, MinJobInterval, MaxJobInterval, (s, i) =>
                {
                    _jobInterval = s;
                    Source.job_interval = i;
                });
                OnPropertyChanged("JobInterval");
            }
        }
        private string _jobInterval;

        public string ContinuousCount
        {
            get { return _continuousCount; }
            set
            {
                AdjustNumberString(value, MinContinuousCount, MaxContinuousCount, (s, i) =>
                {
                    _continuousCount = s;
                    Source.continuous_num = i;
                });
                OnPropertyChanged("ContinuousCount");
            }
        }
        private string _continuousCount;

        public string ReadMinutes
        {
            get { return _readMinutes; }
            set
            {
                AdjustNumberString(value, MinReadMinutes, MaxReadMinutes, (s, i) =>
                   {
                       _readMinutes = s;
                       Source.read_minute = i;
                   });
                OnPropertyChanged("ReadMinutes");
            }
        }
        private string _readMinutes;

        public string ReadCount
        {
            get { return _readCount; }
            set
            {
                // The counts accept 0, so an entry of 0 stays as "0" instead of being cleared.
                AdjustNumberString(value, MinReadCount, MaxReadCount, (s, i) =>
                {
                    _readCount = s;
                    Source.read_count = i;
                });
                OnPropertyChanged("ReadCount");
            }
        }
        private string _readCount;

        public string WriteMinutes
        {
            get { return _writeMinutes; }
            set
            {
                AdjustNumberString(value, MinWriteMinutes, MaxWriteMinutes, (s, i) =>
                {
                    _writeMinutes = s;
                    Source.write_minute = i;
                });
                OnPropertyChanged("WriteMinutes");
            }
        }
        private string _writeMinutes;

        public string WriteCount
        {
            get { return _writeCount; }
            set
            {
                AdjustNumberString(value, MinWriteCount, MaxWriteCount, (s, i) =>
                {
                    _writeCount = s;
                    Source.write_count = i;
                });
                OnPropertyChanged("WriteCount");
            }
        }
        private string _writeCount;

        public string DeleteMinutes
        {
            get { return _deleteMinutes; }
            set
            {
                AdjustNumberString(value, MinDeleteMinutes, MaxDeleteMinutes, (s, i) =>
                {
                    _deleteMinutes = s;
                    Source.delete_minute = i;
                });
                OnPropertyChanged("DeleteMinutes");
            }
        }
        private string _deleteMinutes;

        public string DeleteCount
        {
            get { return _deleteCount; }
            set
            {
                AdjustNumberString(value, MinDeleteCount, MaxDeleteCount, (s, i) =>
                {
                    _deleteCount = s;
                    Source.delete_count = i;
                });
                OnPropertyChanged("DeleteCount");
            }
        }
        private string _deleteCount;

        public Effectively AutoBlocking
        {
            get
            {
                // A missing Source reads as Effective, the same as HasTmpDirCompressed.
                return ((Source == null) || Source.auto_blocking) ? Effectively.Effective : Effectively.Ineffective;
            }
            set
            {
                Source.auto_blocking = value == Effectively.Effective;
                OnPropertyChanged("AutoBlocking");
            }
        }

        /// <summary>
        /// Copies the given bean into the current Source through the property setters, so each
        /// value is range-checked on the way in. The argument may be Source itself or another bean,
        /// such as the server defaults.
        /// </summary>
        public void Initialize(AttackDetectionSettingBean source)
        {
            JobInterval = source.job_interval.ToString();
            ContinuousCount = source.continuous_num.ToString();
            ReadMinutes = source.read_minute.ToString();
            ReadCount = source.read_count.ToString();
            WriteMinutes = source.write_minute.ToString();
            WriteCount = source.write_count.ToString();
            DeleteMinutes = source.delete_minute.ToString();
            DeleteCount = source.delete_count.ToString();
            AutoBlocking = source.auto_blocking ? Effectively.Effective : Effectively.Ineffective;
        }

        /// <summary>
        /// 空白は既定値を代入する
        /// 数値に変換できない文字が入力された場合も同じ
        /// 最大値、最小値は制限をかける
        /// </summary>
        /// <param name="value"></param>
        /// <param name="setter"></param>
        private void AdjustNumberString(string value, int minValue, int maxValue, Action<string, int> setter)
        {
            // With no setter the call does nothing; every rejection path below passes an empty
            // string and 0.
            if (setter == null)
                return;

            if (string.IsNullOrWhiteSpace(value))
            {
                setter("", 0);
                return;
            }

            int num;
            // Int32.TryParse accepts surrounding spaces and a sign, so " +7 " parses to 7; a
            // number too large for int fails and is cleared like text.
            if (!Int32.TryParse(value, out num))
            {
                setter("", 0);
                return;
            }

            // Example with the ReadMinutes limits 1 to 60: 0 is cleared here, 61 is cleared by the
            // next check, and 30 passes through as "30".
            if (num < minValue)
            {
                setter("", 0);
                return;
            }

            if (num > maxValue)
            {
                setter("", 0);
                return;
            }

            // The string is rebuilt from the parsed number, so "007" is stored as "7".
            setter(num.ToString(), num);
        }
    }
}
