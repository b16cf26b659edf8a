/*
 * Loads one agent server's service settings into a dialog, lets the user edit DB retention,
 * archive and CSV output destinations and the maintenance schedule, then checks and writes them
 * back to that agent. The constructor fetches a ServiceSetting through AgentClientManager and
 * fills the DataSettingWindowModel held in DataContext and the two storage combo boxes. The NAS
 * authentication buttons write credentials straight into that same ServiceSetting. Saving copies
 * model fields into it, runs VerifyDataSetting, normalizes storage type and credentials, and sends
 * the whole object back. The isUseUserName flags link loading, the authentication sub-windows,
 * checking and saving. Handler failures go to ErrorManager, which may close the dialog and log the
 * owner out.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.DataManage
{
	/// <summary>
	/// DataSettingWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class DataSettingWindow : Window
	{
		private ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These values are used both as combo box SelectedIndex values and as the stored storage
        /// type codes written into Arc_Dir_StorageType and CSVOutputStorageType, so the combo item
        /// order must match the stored codes.
        /// </summary>
        private const int ARCHIVE_STORAGE_TYPE_LOCAL = 0;	// アーカイブ先ストレージ種別：ローカルストレージ
        private const int ARCHIVE_STORAGE_TYPE_NETWORK = 1;	// アーカイブ先ストレージ種別：ネットワークストレージ

        /// <summary>
        /// Identifies the agent for every getAgentSetting, setAgentSetting and controlCSVOutput
        /// call in this window.
        /// </summary>
        private string ServerID { get; set; }

        /// <summary>
        /// Per-destination "use user name" state: set from the stored credentials on load, replaced
        /// by the authentication sub-window, read by VerifyDataSetting and by the network storage
        /// setters on save. When false, saving writes the guest pair instead of the entered
        /// credentials.
        /// </summary>
        private bool isUseUserName_Arch = false;
        private bool isUseUserName_Csv = false;

        /// <summary>
        /// This name and password pair counts as "no user name": loading treats a stored
        /// Guest/empty pair as unchecked, and saving writes it when the check is off.
        /// </summary>
        private readonly string GuestUserName = "Guest";
        private readonly string GuestPassword = "";


		/// <summary>
		/// SetDataSettingWindowModel runs after InitializeComponent because it casts DataContext
		/// and sets combo box indexes, and both need the XAML components in place. The agent
		/// version check is left to the Loaded handler, which reads Owner.
		/// </summary>
		public DataSettingWindow(string serverID)
        {
            InitializeComponent();
            ServerID = serverID;
            SetDataSettingWindowModel();
		}

        /// <summary>
        /// Enables the low-mode checkbox only when VersionOfAgentCompare.IsThanVersion2_2_0 returns
        /// true for the selected agent's version. Any failure goes to
        /// JudgeMainOperationWindowError; when that returns true the dialog closes and the owner
        /// logs out.
        /// </summary>
        private void DataSettingWindowLoaded(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                DataSettingWindowModel model = (DataSettingWindowModel)DataContext;
                if (VersionOfAgentCompare.IsThanVersion2_2_0(GetSelectedAgentServerVersion()))
                {
                    model.IsCanCheckLowMode = true;
                }
                else
                {
                    model.IsCanCheckLowMode = false;
                }

            }
            catch (Exception e)
            {
                // Owner is read before Close so that Logout can still be called on the main window
                // afterward.
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeMainOperationWindowError(true, "データ設定 画面 読み込み完了後 処理中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 選択しているエージェントのバージョン情報を取得します
        /// </summary>
        private int[] GetSelectedAgentServerVersion()
        {
            // Falls back to {1, 0, 0} when the selected server info carries no version, so version
            // comparisons see the lowest value. Owner must be a MainOperationWindow, or the cast
            // throws.
            int[] verOfAgent = { 1, 0, 0 };
            Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
            ManagedAgentServerInfo selectServerInfo = _mainOperationWindow.GetSelectedAgentServerInfo();
            if (selectServerInfo.ServerVersion != null)
            {
                verOfAgent = selectServerInfo.ServerVersion;
            }
            return verOfAgent;
        }

        private void SetDataSettingWindowModel()
		{
            // The returned ServiceSetting is kept in model.DataSetting and edited in place from
            // then on, so the authentication sub-windows and the save path all change this one
            // instance.
            ServiceSetting ss = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            BasicSetting bs = ss.Basic;
            DataSettingWindowModel model = (DataSettingWindowModel)DataContext;
            model.DataSetting = ss;
            model.DBDataRetentionPeriod = bs.Table_Maintenance_W.ToString();
            model.IsCheckedArchiveON = bs.Arc_Maintenance_Exec;
            model.IsCheckedArchiveOFF = !bs.Arc_Maintenance_Exec;
            model.ArchiveDeleteCondition = (int)bs.ArchiveDeleteCondition;
            // A non-positive archive retention period is shown as an empty box. For example, 0
            // gives "" and 12 gives "12". Saving turns an empty box back into 0.
            model.ArchiveRetentionPeriod = (bs.ArchiveRetentionPeriod <= 0) ? "" : bs.ArchiveRetentionPeriod.ToString();
            model.ArchiveRetentionPeriodUnit = (int)bs.ArchiveRetentionPeriodUnit;
            model.IsCheckedCSVOutputON = bs.IsAutoCSVOutput;
            model.IsCheckedCSVOutputOFF = !bs.IsAutoCSVOutput;
            // The CSV output controls start enabled only when automatic CSV output is stored as
            // on.
            model.IsEnabledCSVOutput = bs.IsAutoCSVOutput;

            // MaintenanceJobStartHM is read as four characters HHMM. For example, "0330" splits
            // into hour "03" and minute "30". Null or any other length leaves both boxes empty.
            if ( ss.MaintenanceJobStartHM != null && ss.MaintenanceJobStartHM.Length == 4 )
            { 
                model.MaintenanceHour = ss.MaintenanceJobStartHM.Substring(0, 2);
                model.MaintenanceMinute = ss.MaintenanceJobStartHM.Substring(2, 2);
            }
            else
            {
                model.MaintenanceHour = "";
                model.MaintenanceMinute = "";
            }
            

            // Install_DOW is cast to DayOfWeek, where 0 is Sunday and 6 is Saturday. All seven
            // flags are cleared first, so exactly one is set for values 0 through 6 and none for
            // any other value.
            DayOfWeek dow = (DayOfWeek)ss.Install_DOW;
            model.IsMonday = false;
            model.IsTuesday = false;
            model.IsWednesday = false;
            model.IsThursday = false;
            model.IsFriday = false;
            model.IsSaturday = false;
            model.IsSunday = false;

            switch (dow)
            {
                case DayOfWeek.Monday:
                    model.IsMonday = true;
                    break;
                case DayOfWeek.Tuesday:
                    model.IsTuesday = true;
                    break;
                case DayOfWeek.Wednesday:
                    model.IsWednesday = true;
                    break;
                case DayOfWeek.Thursday:
                    model.IsThursday = true;
                    break;
                case DayOfWeek.Friday:
                    model.IsFriday = true;
                    break;
                case DayOfWeek.Saturday:
                    model.IsSaturday = true;
                    break;
                case DayOfWeek.Sunday:
                    model.IsSunday = true;
                    break;
            }

            // Maps the stored storage type to a combo box index. A value that is neither Local nor
            // Network leaves the combo box selection as it was.
            StorageType archiveStorageType = (StorageType)bs.Arc_Dir_StorageType;
            switch (archiveStorageType)
            {
                case StorageType.Local:
                    ArchiveStorageType.SelectedIndex = ARCHIVE_STORAGE_TYPE_LOCAL;
                    break;
                case StorageType.Network:
                    ArchiveStorageType.SelectedIndex = ARCHIVE_STORAGE_TYPE_NETWORK;
                    break;
            }
          
            // A null password becomes "" on the shared BasicSetting. This lets the guest pair
            // comparison below and the later change detection treat a missing password as empty.
            if (bs.Arc_Dir_NasPassword == null)
            {
                bs.Arc_Dir_NasPassword = "";
            }
            
            // 「ユーザー名を使用する」チェックを設定します
            if ((string.IsNullOrEmpty(bs.Arc_Dir_NasUserName)  && string.IsNullOrEmpty(bs.Arc_Dir_NasPassword))
                    || (bs.Arc_Dir_NasUserName.Equals(GuestUserName) && bs.Arc_Dir_NasPassword.Equals(GuestPassword))
                )
            {
                // The check is off when the user name and password are both empty, or when they
                // are exactly the guest pair. "Guest" with a non-empty password, or any other user
                // name, turns it on.
                isUseUserName_Arch = false;
            }
            else
            {
                isUseUserName_Arch = true;
            }

            // The CSV destination repeats the archive logic and uses the same index constants.
            StorageType csvOutputStorageType = (StorageType)bs.CSVOutputStorageType;
            switch (csvOutputStorageType)
            {
                case StorageType.Local:
                    CSVOutputStorageType.SelectedIndex = ARCHIVE_STORAGE_TYPE_LOCAL;
                    break;
                case StorageType.Network:
                    CSVOutputStorageType.SelectedIndex = ARCHIVE_STORAGE_TYPE_NETWORK;
                    break;
            }

            if (bs.CSVOutputNasPassword == null)
            {
                bs.CSVOutputNasPassword = "";
            }

            // 「ユーザー名を使用する」チェックを設定します
            if ((string.IsNullOrEmpty(bs.CSVOutputNasUserName) && string.IsNullOrEmpty(bs.CSVOutputNasPassword))
                    || (bs.CSVOutputNasUserName.Equals(GuestUserName) && bs.CSVOutputNasPassword.Equals(GuestPassword))
                )
            {
                isUseUserName_Csv = false;
            }
            else
            {
                isUseUserName_Csv = true;
            }

            model.IndexType = bs.IndexType;
        }
 
        /// <summary>
        /// Opens the authentication sub-window with the current archive credentials. When
        /// ShowSubWindow returns, the sub-window's flag, user name and password are copied into the
        /// model's BasicSetting. They reach the agent only when the settings are saved.
        /// </summary>
        private void CallNasAuthenticationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // NASへの認証設定画面を呼び出す
                DataSettingWindowModel model = (DataSettingWindowModel)DataContext;
                ServiceSetting ss = model.DataSetting;
                BasicSetting bs = ss.Basic;
                NasAuthenticationSettingWindow NASAuthenticationSettingWindow = new NasAuthenticationSettingWindow(bs.Arc_Dir_NasUserName, bs.Arc_Dir_NasPassword);
                WindowUtility.ShowSubWindow(this, NASAuthenticationSettingWindow);

                // NASへの認証設定結果を格納
                isUseUserName_Arch = NASAuthenticationSettingWindow.isUseUserInfo;
                bs.Arc_Dir_NasUserName = NASAuthenticationSettingWindow.UserName;
                bs.Arc_Dir_NasPassword = NASAuthenticationSettingWindow.Password;
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                // Sub-window failures use JudgeSubWindowError. A true result closes this dialog
                // and logs out through the owner captured just above.
                if (ErrorManager.JudgeSubWindowError(true, "認証設定 画面 呼び出し中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// The CSV output counterpart of the archive authentication handler, reading and writing
        /// the CSVOutputNas fields and isUseUserName_Csv.
        /// </summary>
        private void CallCSVOutputNasAuthenticationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // NASへの認証設定画面を呼び出す
                DataSettingWindowModel model = (DataSettingWindowModel)DataContext;
                ServiceSetting ss = model.DataSetting;
                BasicSetting bs = ss.Basic;
                NasAuthenticationSettingWindow NASAuthenticationSettingWindow = new NasAuthenticationSettingWindow(bs.CSVOutputNasUserName, bs.CSVOutputNasPassword);
                WindowUtility.ShowSubWindow(this, NASAuthenticationSettingWindow);

                // NASへの認証設定結果を格納
                isUseUserName_Csv = NASAuthenticationSettingWindow.isUseUserInfo;
                bs.CSVOutputNasUserName = NASAuthenticationSettingWindow.UserName;
                bs.CSVOutputNasPassword = NASAuthenticationSettingWindow.Password;
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "認証設定 画面 呼び出し中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, adding each message to one
        /// string that is shown once at the end. The storage type arguments are combo box indexes
        /// compared against the constants, and the credential checks also read the isUseUserName
        /// fields.
        /// </summary>
        private bool VerifyDataSetting(BasicSetting basicSetting, DataSettingWindowModel dataSettingWindowModel, string dbDataRetentionPeriod, int ArchiveStorageType, int CSVOutputStorageType)
        {

            bool isSaveable = true;
            String CotionMessageString = "";

            // DB保存期間の入力チェック
            if (String.IsNullOrEmpty(dbDataRetentionPeriod))
            {
                isSaveable = false;
                CotionMessageString += CautionMessages.MakeAboutDBDataRetentionPeriodNotInput();
            }

            // DB保存期間と削除条件の組み合わせ文言チェック
            if ((dbDataRetentionPeriod == "0") && (dataSettingWindowModel.ArchiveDeleteCondition == (int)ArchiveDeleteCondition.Delete))
            {
                // A retention period of exactly the text "0" combined with the Delete condition is
                // rejected. The comparison is on the string, so input such as "00" does not match
                // here.
                isSaveable = false;
                CotionMessageString += CautionMessages.MakeAboutDBNotDeleteArchiveDelete();
            }

            // 指定期間削除の保存期間入力チェック
            if (dataSettingWindowModel.ArchiveDeleteCondition == (int)ArchiveDeleteCondition.PeriodDesignation)
            { 
                // The period designation condition needs an archive retention period. The range
                // check below runs only when both periods parse as integers, so non-numeric text
                // passes it silently.
                if (String.IsNullOrEmpty(dataSettingWindowModel.ArchiveRetentionPeriod))
                {
                    isSaveable = false;
                    CotionMessageString += CautionMessages.MakeAboutArchiveRetentionPeriodNotInput();
                };

                int value1;
                int value2;
                if ((int.TryParse(dbDataRetentionPeriod, out value1)) &&
                    (int.TryParse(dataSettingWindowModel.ArchiveRetentionPeriod, out value2)))
                {
                    // Both periods become dates counted from today, and the archive period must
                    // not end before the DB period. For example, 8 DB weeks give today plus 56
                    // days. An archive period of 1 month gives about today plus 30 days, which is
                    // earlier, so the input is rejected. A unit that matches no case leaves dt2 at
                    // today.
                    DateTime dt1 = DateTime.Today;
                    DateTime dt2 = DateTime.Today;

                    // DB保存期間1を日付に変換
                    dt1 = dt1.AddDays(value1 * 7);

                    // アーカイブ保存期間2を日付に変換
                    switch (dataSettingWindowModel.ArchiveRetentionPeriodUnit)
                    {
                        case (int)ArchiveRetentionPeriodUnit.Years:
                            dt2 = dt2.AddYears(value2);
                            break;
                        case (int)ArchiveRetentionPeriodUnit.Months:
                            dt2 = dt2.AddMonths(value2);
                            break;
                        case (int)ArchiveRetentionPeriodUnit.Weeks:
                            dt2 = dt2.AddDays(value2 * 7);
                            break;
                    }

                    // 2つの期間範囲チェック
                    if ((value2 <= 0) || (dt2 < dt1))
                    {
                        // A zero or negative archive period is rejected even when its date would
                        // pass the comparison.
                        isSaveable = false;
                        CotionMessageString += CautionMessages.MakeAboutRetentionPeriodOutOfRange();
                    }
                }
            }

            // アーカイブ実施の入力チェック
            if (basicSetting.Arc_Maintenance_Exec && string.IsNullOrEmpty(basicSetting.Arc_Dir))
            {
                // Turning archiving on needs an archive path. The check reads the flag that
                // SaveDataSetting has already written into basicSetting.
                isSaveable = false;
                CotionMessageString += CautionMessages.MakeAboutArchivePathNotInput();
            }

            // The credential pair is checked only for network storage with the user name check on.
            // One field without the other fails, while both empty passes.
            if ( (ArchiveStorageType == ARCHIVE_STORAGE_TYPE_NETWORK) && (isUseUserName_Arch) )
            {
                // ユーザー名とパスワードの組み合わせチェック(ユーザー名・パスワード同時入力OK,ユーザー名のみ入力NG,パスワードのみ入力NG)
                if (!string.IsNullOrEmpty(basicSetting.Arc_Dir_NasPassword) && (string.IsNullOrEmpty(basicSetting.Arc_Dir_NasUserName)))
                {
                    isSaveable = false;
                    CotionMessageString += CautionMessages.MakeAboutUserNameNotInput("アーカイブ保存先ネットワークストレージの");
                }
                if (!string.IsNullOrEmpty(basicSetting.Arc_Dir_NasUserName) && (string.IsNullOrEmpty(basicSetting.Arc_Dir_NasPassword)))
                {
                    isSaveable = false;
                    CotionMessageString += CautionMessages.MakeAboutPasswordNotInput("アーカイブ保存先ネットワークストレージの");
                }
            }


            // CSV出力実施の入力チェック
            if (basicSetting.IsAutoCSVOutput && string.IsNullOrEmpty(basicSetting.CSVOutputPath))
            {
                // Turning automatic CSV output on needs an output path, using the flag
                // SaveDataSetting wrote before calling this method.
                isSaveable = false;
                CotionMessageString += CautionMessages.MakeAboutCSVOutputPathNotInput();
            }

            // The CSV output counterpart of the credential pairing check, using the CSV flag and
            // fields.
            if ((CSVOutputStorageType == ARCHIVE_STORAGE_TYPE_NETWORK) && (isUseUserName_Csv))
            {
                // ユーザー名とパスワードの組み合わせチェック(ユーザー名・パスワード同時入力OK,ユーザー名のみ入力NG,パスワードのみ入力NG)
                if (!string.IsNullOrEmpty(basicSetting.CSVOutputNasPassword) && (string.IsNullOrEmpty(basicSetting.CSVOutputNasUserName)))
                {
                    isSaveable = false;
                    CotionMessageString += CautionMessages.MakeAboutUserNameNotInput("CSV出力先ネットワークストレージの");
                }
                if (!string.IsNullOrEmpty(basicSetting.CSVOutputNasUserName) && (string.IsNullOrEmpty(basicSetting.CSVOutputNasPassword)))
                {
                    isSaveable = false;
                    CotionMessageString += CautionMessages.MakeAboutPasswordNotInput("CSV出力先ネットワークストレージの");
                }
            }


            // NG時はメッセージを表示する
            if (!isSaveable)
            {
                // All collected reasons are shown together in one caution message.
                CautionMessages.MakeCautionMessage(CotionMessageString);
            }

            return isSaveable;
        }

        /// <summary>
        /// Local storage writes the local code into the stored storage type and clears both
        /// credentials, so no NAS user or password is saved for this destination.
        /// </summary>
        private void SetArchiveStorageTypeWithLocal(BasicSetting basicSetting)
        {
            basicSetting.Arc_Dir_StorageType = ARCHIVE_STORAGE_TYPE_LOCAL;
            basicSetting.Arc_Dir_NasUserName = "";
            basicSetting.Arc_Dir_NasPassword = "";
        }

        private void SetCSVOutputStorageTypeWithLocal(BasicSetting basicSetting)
        {
            basicSetting.CSVOutputStorageType = ARCHIVE_STORAGE_TYPE_LOCAL;
            basicSetting.CSVOutputNasUserName = "";
            basicSetting.CSVOutputNasPassword = "";
        }

        /// <summary>
        /// Network storage is stored only when the archive path starts with two backslashes. Any
        /// other path falls back to local storage and clears credentials, whatever the combo box
        /// shows.
        /// </summary>
        private void SetArchiveStorageTypeWithNetwork(BasicSetting basicSetting)
        {
            // アーカイブ先ストレージ種別を同期するとパスの先頭を見て自動的に再設定する
            if (basicSetting.Arc_Dir.StartsWith(@"\\"))
            {
                basicSetting.Arc_Dir_StorageType = ARCHIVE_STORAGE_TYPE_NETWORK;

                // ユーザー名を使用しない場合はゲストユーザーに設定する
                if (!isUseUserName_Arch)
                {
                    basicSetting.Arc_Dir_NasUserName = GuestUserName;
                    basicSetting.Arc_Dir_NasPassword = GuestPassword;
                }
                else if (!basicSetting.Arc_Dir_NasUserName.Equals(GuestUserName)
                // アーカイブ用のユーザーの入力値にネットワークパス内のドメイン名が含まれていない場合にドメイン名を補完する
                        && basicSetting.Arc_Dir_NasUserName.IndexOf(@"\") < 0
                        && basicSetting.Arc_Dir_NasUserName.IndexOf("@") < 0
                    )
                {
                    // The host part of the UNC path becomes the domain prefix. For example, the
                    // path \\srv01\share\arc with user "admin" finds the backslash at index 7
                    // (searching from index 2), takes "\\srv01", drops the first two characters,
                    // and stores "srv01\admin". Names that already contain a backslash or "@", and
                    // the guest name, are left as they are.
                    string domainName = basicSetting.Arc_Dir.Substring(0, basicSetting.Arc_Dir.IndexOf(@"\", 2)).Substring(2);
                    basicSetting.Arc_Dir_NasUserName = domainName + @"\" + basicSetting.Arc_Dir_NasUserName;

                }
            }
            else
            {                    
                // 先頭がローカルの場合
                SetArchiveStorageTypeWithLocal(basicSetting);
            }
        }

        /// <summary>
        /// The CSV output counterpart: a path starting with two backslashes stores network storage
        /// and guest or domain-prefixed credentials, and any other path falls back to local.
        /// </summary>
        private void SetCSVOutputStorageTypeWithNetwork(BasicSetting basicSetting)
        {
            // CSV出力先ストレージ種別を同期するとパスの先頭を見て自動的に再設定する
            if (basicSetting.CSVOutputPath.StartsWith(@"\\"))
            {
                basicSetting.CSVOutputStorageType = ARCHIVE_STORAGE_TYPE_NETWORK;

                // ユーザー名を使用しない場合はゲストユーザーに設定する
                if (!isUseUserName_Csv)
                {
                    basicSetting.CSVOutputNasUserName = GuestUserName;
                    basicSetting.CSVOutputNasPassword = GuestPassword;
                }
                else if (!basicSetting.CSVOutputNasUserName.Equals(GuestUserName)
                // CSV用のユーザーの入力値にネットワークパス内のドメイン名が含まれていない場合にドメイン名を補完する
                        && basicSetting.CSVOutputNasUserName.IndexOf(@"\") < 0
                        && basicSetting.CSVOutputNasUserName.IndexOf("@") < 0
                    )
                {
                    // Same domain prefixing as the archive path, taking the host from
                    // CSVOutputPath.
                    string domainName = basicSetting.CSVOutputPath.Substring(0, basicSetting.CSVOutputPath.IndexOf(@"\", 2)).Substring(2);
                    basicSetting.CSVOutputNasUserName = domainName + @"\" + basicSetting.CSVOutputNasUserName;

                }
            }
            else
            {
                // 先頭がローカルの場合
                SetCSVOutputStorageTypeWithLocal(basicSetting);
            }
        }

        /// <summary>
        /// Writes the archive flag, maintenance time and CSV flag into the shared ServiceSetting
        /// before checking, because VerifyDataSetting reads those flags from it. These writes stay
        /// on the object even when the check fails. The remaining fields are written, and the
        /// setting is sent, only after the check passes.
        /// </summary>
        private bool SaveDataSetting()
        {
            bool isSaved = false;

            // 入力値取得
            DataSettingWindowModel model = (DataSettingWindowModel)DataContext;
            ServiceSetting ss = model.DataSetting;
            BasicSetting basicSetting = ss.Basic;
            basicSetting.Arc_Maintenance_Exec = model.IsCheckedArchiveON;

            // Builds HHMM from the two boxes. For example, hour "" with minute "15" gives "0015",
            // hour "07" with minute "" gives "0700", and both empty gives "", which the load code
            // shows as empty boxes.
            if (model.MaintenanceHour.Equals("") && !model.MaintenanceMinute.Equals(""))
            {
                ss.MaintenanceJobStartHM = "00" + model.MaintenanceMinute;
            }
            else if (model.MaintenanceMinute.Equals("") && !model.MaintenanceHour.Equals(""))
            {
                ss.MaintenanceJobStartHM = model.MaintenanceHour + "00";
            }
            else
            {
                ss.MaintenanceJobStartHM = model.MaintenanceHour + model.MaintenanceMinute;
            }

            basicSetting.IsAutoCSVOutput = model.IsCheckedCSVOutputON;

            // 入力値チェック
            if (VerifyDataSetting(basicSetting, model, model.DBDataRetentionPeriod, ArchiveStorageType.SelectedIndex, CSVOutputStorageType.SelectedIndex))
            {
                // アーカイブ保存期間とアーカイブ単位の格納
                if (model.ArchiveDeleteCondition == (int)ArchiveDeleteCondition.PeriodDesignation)
                {
                    // An empty period is stored as 0, which the load code shows again as an empty
                    // box.
                    basicSetting.ArchiveRetentionPeriod = (model.ArchiveRetentionPeriod == "") ? 0 : int.Parse(model.ArchiveRetentionPeriod);
                    basicSetting.ArchiveRetentionPeriodUnit = (ArchiveRetentionPeriodUnit)model.ArchiveRetentionPeriodUnit;
                }
                else
                {
                    // Any other delete condition resets the period to 0 and the unit to Years.
                    basicSetting.ArchiveRetentionPeriod = 0;
                    basicSetting.ArchiveRetentionPeriodUnit = ArchiveRetentionPeriodUnit.Years;
                }
                // アーカイブ削除条件
                basicSetting.ArchiveDeleteCondition = (ArchiveDeleteCondition)model.ArchiveDeleteCondition;

                // エージェント設定値・アーカイブ先情報格納
                basicSetting.Table_Maintenance_W = int.Parse(model.DBDataRetentionPeriod);

                // アーカイブ先ストレージ種別
                int storageArchiveType = ArchiveStorageType.SelectedIndex;
                // The storage setters run after Table_Maintenance_W and the other values are
                // stored, and they may replace the credentials the user entered with guest or
                // domain-prefixed ones.
                switch (storageArchiveType)
                {
                    case ARCHIVE_STORAGE_TYPE_LOCAL:
                        // ローカルストレージの場合、保存対象のユーザー名とパスワードをクリアする
                        SetArchiveStorageTypeWithLocal(basicSetting);
                        break;

                    case ARCHIVE_STORAGE_TYPE_NETWORK:
                        // ネットワークストレージの場合、アーカイブ保存先ストレージ種別の記録と認証情報の補完をする
                        SetArchiveStorageTypeWithNetwork(basicSetting);
                        break;
                }

                // CSV出力先ストレージ種別
                int storageCSVType = CSVOutputStorageType.SelectedIndex;
                switch (storageCSVType)
                {
                    case ARCHIVE_STORAGE_TYPE_LOCAL:
                        // ローカルストレージの場合、保存対象のユーザー名とパスワードをクリアする
                        SetCSVOutputStorageTypeWithLocal(basicSetting);
                        break;

                    case ARCHIVE_STORAGE_TYPE_NETWORK:
                        // ネットワークストレージの場合、CSV出力先ストレージ種別の記録と認証情報の補完をする
                        SetCSVOutputStorageTypeWithNetwork(basicSetting);
                        break;
                }

                // The whole ServiceSetting is sent, and the method returns true only after this
                // call returns without throwing.
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, ss);
                isSaved = true;
            }
            return isSaved;
        }

        /// <summary>
        /// The agent version is checked only when the archive combo box text is the network storage
        /// label. The CSV combo box is not considered here. This version comes from
        /// AgentClientManager.GetVersionOfAgent, not from the selected server info used on load.
        /// The dialog closes only after a successful save, so a failed check leaves it open with
        /// the caution shown.
        /// </summary>
        private void SaveDataSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // データ設定保存処理
                bool isPassVersionOfAgent = true;

                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;

                // 選択したエージェントのバージョンを取得する
                int[] verOfAgent = AgentClientManager.getInstance().GetVersionOfAgent();

                // ネットワークストレージが設定されている場合はバージョンチェックをする
                if (ArchiveStorageType.Text.Equals("ネットワークストレージ"))
                {
                    if (!VersionOfAgentCompare.IsThanVersion1_2_0(verOfAgent))
                    {
                        isPassVersionOfAgent = false;
                    }
                }
                if (isPassVersionOfAgent)
                {
                    if (SaveDataSetting())
                    {
                        Close();
                    }
                }
                else
                {
                    // Shown instead of saving when network archive storage is chosen and
                    // IsThanVersion1_2_0 returns false for the agent version.
                    CautionMessages.MakeAboutCanNotSetForAgentOld();
                }
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "データ設定 保存中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
           

        }

        /// <summary>
        /// Closes without sending anything to the agent.
        /// </summary>
        private void CancelSaveDataSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                Close();
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "データ設定 保存 キャンセル中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Refuses to run while the dialog differs from what the agent holds. After the user
        /// confirms, it sends controlCSVOutput with 1 for this server and closes.
        /// </summary>
        private void RunCSVOutput(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // 設定変更判定
                if (IsModifiedSettings())
                {
                    CautionMessages.MakeCautionMessage("設定が変更されています。設定を保存してから実行してください。");
                    return;
                }

                // 確認ダイアログ表示
                if (ConfirmationMessages.MakeAboutCheckRunCSVOutput())
                {
                    AgentClientManager.getInstance().GetSystemSettingCtrlClient().controlCSVOutput(ServerID, 1);
                    Close();
                }
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "CSV出力実行確認 画面 呼び出し中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Fetches a fresh ServiceSetting from the agent and compares it field by field with the
        /// dialog, returning true at the first difference. Delete condition, archive retention
        /// period and unit, day of week and IndexType are not compared.
        /// </summary>
        private bool IsModifiedSettings()
        {
            ServiceSetting serviceSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            DataSettingWindowModel model = (DataSettingWindowModel)DataContext;

            //メンテナンス・ジョブ・データ保持期間
            int dbDataRetentionPeriod;
            // Retention text that does not parse counts as a change.
            if (!Int32.TryParse(model.DBDataRetentionPeriod, out dbDataRetentionPeriod) || dbDataRetentionPeriod != serviceSetting.Basic.Table_Maintenance_W)
            {
                return true;
            }

            //長期モード
            if (model.DataSetting.Basic.DBRegDelayMode != serviceSetting.Basic.DBRegDelayMode)
            {
                return true;
            }

            //アーカイブ有効
            if (model.IsCheckedArchiveON != serviceSetting.Basic.Arc_Maintenance_Exec)
            {
                return true;
            }

            // Any combo box index other than local is treated as network when compared with the
            // stored type.
            StorageType ste = (StorageType)serviceSetting.Basic.Arc_Dir_StorageType;
            if (ArchiveStorageType.SelectedIndex == ARCHIVE_STORAGE_TYPE_LOCAL)
            {
                if (ste != StorageType.Local)
                {
                    return true;
                }
            }
            else
            {
                if (ste != StorageType.Network)
                {
                    return true;
                }
            }

            //ネットワークストレージ利用ユーザー
            if (ArchiveStorageType.SelectedIndex == ARCHIVE_STORAGE_TYPE_NETWORK)
            {
                //ネットワークストレージ利用ユーザー
                if (model.DataSetting.Basic.Arc_Dir_NasUserName != null)
                {
                    // Credentials are compared only for network storage. Null on one side and
                    // non-null on the other counts as a change, and otherwise the user names are
                    // compared with Equals.
                    if (serviceSetting.Basic.Arc_Dir_NasUserName == null)
                    {
                        return true;
                    }
                    else
                    {
                        if (!model.DataSetting.Basic.Arc_Dir_NasUserName.Equals(serviceSetting.Basic.Arc_Dir_NasUserName))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (serviceSetting.Basic.Arc_Dir_NasUserName != null)
                    {
                        return true;
                    }
                }

                //ネットワークストレージ利用パスワード
                if (model.DataSetting.Basic.Arc_Dir_NasPassword != null)
                {
                    // The load code turns a null password into "", so a model "" against a fetched
                    // null is not a change, because of the length test and the ?? "" fallback. A
                    // model "x" against a fetched null is a change.
                    if (serviceSetting.Basic.Arc_Dir_NasPassword == null && model.DataSetting.Basic.Arc_Dir_NasPassword.Length != 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (!model.DataSetting.Basic.Arc_Dir_NasPassword.Equals(serviceSetting.Basic.Arc_Dir_NasPassword ?? ""))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // A null model password still counts as a change when the agent has any
                    // password, including "".
                    if (serviceSetting.Basic.Arc_Dir_NasPassword != null)
                    {
                        return true;
                    }

                }
            }

            //アーカイブパス
            if (!model.DataSetting.Basic.Arc_Dir.Equals(serviceSetting.Basic.Arc_Dir))
            {
                // The archive path is compared with case-sensitive Equals, so a change in letter
                // case alone counts.
                return true;
            }

            //CSVの有効
            if (model.IsCheckedCSVOutputON != serviceSetting.Basic.IsAutoCSVOutput)
            {
                return true;
            }

            // The CSV output storage type, credentials and path follow the same comparison rules
            // as the archive fields above.
            StorageType csvste = (StorageType)serviceSetting.Basic.CSVOutputStorageType;
            if (CSVOutputStorageType.SelectedIndex == ARCHIVE_STORAGE_TYPE_LOCAL)
            {
                if (csvste != StorageType.Local)
                {
                    return true;
                }
            }
            else
            {
                if (csvste != StorageType.Network)
                {
                    return true;
                }
            }

            //ネットワークストレージ利用ユーザー
            if (CSVOutputStorageType.SelectedIndex == ARCHIVE_STORAGE_TYPE_NETWORK)
            {
                //ネットワークストレージ利用ユーザー
                if (model.DataSetting.Basic.CSVOutputNasUserName != null)
                {
                    if (serviceSetting.Basic.CSVOutputNasUserName == null)
                    {
                        return true;
                    }
                    else
                    {
                        if (!model.DataSetting.Basic.CSVOutputNasUserName.Equals(serviceSetting.Basic.CSVOutputNasUserName))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (serviceSetting.Basic.CSVOutputNasUserName != null)
                    {
                        return true;
                    }
                }

                //ネットワークストレージ利用パスワード
                if (model.DataSetting.Basic.CSVOutputNasPassword != null)
                {
                    // Same null and empty rule as the archive password: a model "" matches a null
                    // password fetched from the agent.
                    if (serviceSetting.Basic.CSVOutputNasPassword == null && model.DataSetting.Basic.CSVOutputNasPassword.Length != 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (!model.DataSetting.Basic.CSVOutputNasPassword.Equals(serviceSetting.Basic.CSVOutputNasPassword ?? ""))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (serviceSetting.Basic.CSVOutputNasPassword != null)
                    {
                        return true;
                    }

                }
            }

            //CSVパス
            if (!model.DataSetting.Basic.CSVOutputPath.Equals(serviceSetting.Basic.CSVOutputPath))
            {
                return true;
            }

            //定期メンテナンス時刻
            string hour = "";
            string minute = "";
            // The stored time is split the same way as on load, and the box text is compared as
            // strings. For example, stored "0930" with boxes "9" and "30" counts as a change.
            if (serviceSetting.MaintenanceJobStartHM != null && serviceSetting.MaintenanceJobStartHM.Length == 4)
            {
                hour = serviceSetting.MaintenanceJobStartHM.Substring(0, 2);
                minute = serviceSetting.MaintenanceJobStartHM.Substring(2, 2);
            }
            if (!model.MaintenanceHour.Equals(hour))
            {
                return true;
            }
            if (!model.MaintenanceMinute.Equals(minute))
            {
                return true;
            }

            // No compared field differs, so the CSV run can go ahead.
            return false;
        }

        /// <summary>
        /// Unlike RunCSVOutput, this handler does not check for unsaved changes. After confirmation
        /// it sends controlCSVOutput with 2 for this server and closes.
        /// </summary>
        private void CancelCSVOutput(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // 確認ダイアログ表示
                if (ConfirmationMessages.MakeAboutCheckCancelCSVOutput())
                {
                    // エージェント通信で CSV実行(中止)
                    AgentClientManager.getInstance().GetSystemSettingCtrlClient().controlCSVOutput(ServerID, 2);
                    Close();
                }
            }
            catch (Exception e)
            {
                Operation.MainOperationWindow _mainOperationWindow = (Operation.MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "CSV出力中止確認 画面 呼び出し中", e))
                {
                    Close();
                    _mainOperationWindow.Logout();
                }
            }
        }
    }
}
