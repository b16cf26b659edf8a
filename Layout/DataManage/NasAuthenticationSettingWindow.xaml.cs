/*
 * Lets the user choose the credentials used for NAS authentication. The window is built with a
 * user name and password, loads them into a NasAuthenticationSettingWindowModel held in
 * DataContext, and keeps the password in step between that model and the UserPassword box. On
 * confirm it copies the chosen values into its public UserName, Password and isUseUserInfo
 * properties and closes, so the caller reads those properties after the window closes; cancel
 * closes without copying. Every handler reports failures through ErrorManager, and when that call
 * returns true the window closes and the main window, found two owners up, logs out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using Layout.Utility;
using Layout.Utility.Message;
using log4net;
using Layout.Operation;

namespace Layout.DataManage
{
    /// <summary>
    /// Bindable holder for the dialog's inputs; each setter stores the value and raises
    /// OnPropertyChanged with its name, and none checks its input.
    /// </summary>
    public class NasAuthenticationSettingWindowModel : ModelBase
    {

        private bool isUseUserInfo = false;

        public bool IsUseUserInfo
        {
            get { return isUseUserInfo; }
            set
            {
                isUseUserInfo = value;
                OnPropertyChanged("IsUseUserInfo");
            }
        }

        private string userName = "";

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        private string password = "";
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }
    }

    /// <summary>
    /// Interaction logic for NasAuthenticationSettingWindow.xaml
    /// </summary>
    public partial class NasAuthenticationSettingWindow : Window
    {
        // ログ出力用
        private ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Guestの情報
        private readonly string GuestUserName = "Guest";
        private readonly string GuestPassword = "";

        /// <summary>
        /// UserName, Password and isUseUserInfo are the dialog's results; they start as the
        /// constructor arguments and false, and afterwards only the model setup (for isUseUserInfo)
        /// and DetermineUserInfo change them.
        /// </summary>
        public string UserName { get; set; }

        public string Password { get; set; }

        public bool isUseUserInfo{ get; set;}

        /// <summary>
        /// InitializeComponent runs first because the model setup reads DataContext and writes into
        /// the UserPassword control.
        /// </summary>
        public NasAuthenticationSettingWindow(string userName, string password)
        {
            InitializeComponent();

            UserName = userName;
            Password = password;

            isUseUserInfo = false;

            SetNasAuthenticationSettingWindowModel(userName, password);

        }

        /// <summary>
        /// 入力するモデルを準備する
        /// </summary>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        private void SetNasAuthenticationSettingWindowModel(string userName, string password)
        {
            // The cast requires DataContext to hold a NasAuthenticationSettingWindowModel. Three
            // cases follow: both values empty, the guest pair, and anything else, which is treated
            // as saved credentials.
            NasAuthenticationSettingWindowModel windowModel = (NasAuthenticationSettingWindowModel)this.DataContext;

            // ユーザ情報を使用しない場合
            if (string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(password))
            {
                //　ユーザ情報 初期化
                InitUserInfo(null, null);
            }
            // ユーザ情報を入力する場合
            else if (userName.Equals(GuestUserName) && password.Equals(GuestPassword))
            {
                // The guest pair is shown as it is, but IsUseUserInfo stays false in both the
                // model and the window.
                windowModel.UserName = userName;
                windowModel.Password = password;
                UserPassword.Password = password;
            }
            // ユーザ情報を保存している場合
            else
            {
                // チェックボックスを必須
                windowModel.IsUseUserInfo = true;
                // The window's flag is raised along with the model's, so a caller whose user
                // cancels still sees saved credentials reported as in use. Example: ("admin",
                // "pw") lands here, while ("", "") goes to InitUserInfo and ends up as the guest
                // pair.
                isUseUserInfo = true;

                windowModel.UserName = userName;
                windowModel.Password = password;
                // PasswordBox.Password is not a bindable dependency property, so the box is filled
                // by hand next to the model.
                UserPassword.Password = password;
            }

        }

        /// <summary>
        /// ユーザ情報を初期化する
        /// </summary>
        private void DeleteUserInfo(object sender, RoutedEventArgs routedEvent)
        {

            // Clears name and password to empty text in both the model and the password box,
            // unlike InitUserInfo, which restores the guest pair; IsUseUserInfo is left as it was.
            try
            {

                // モデルに設定
                NasAuthenticationSettingWindowModel windowModel = (NasAuthenticationSettingWindowModel)this.DataContext;

                // 初期化処理
                windowModel.UserName = "";
                windowModel.Password = "";
                UserPassword.Password = "";

            }
            catch (Exception e)
            {
                // The owner is DataSettingWindow, whose owner is the MainOperationWindow. When
                // ErrorManager judges the error to need it, the dialog closes and the main window
                // logs out; the other handlers follow the same rule.
                MainOperationWindow mw = (MainOperationWindow)(Owner.Owner);
                if (ErrorManager.JudgeSubWindowError(true, "ユーザー情報 削除中", e))
                {
                    Close();
                    mw.Logout();
                }
            }
        }

        /// <summary>
        /// ユーザ情報を初期化する
        /// </summary>
        private void InitUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            // Also called directly by the model setup with null sender and event arguments, which
            // it never reads.
            try
            {
                // モデルに設定
                NasAuthenticationSettingWindowModel windowModel = (NasAuthenticationSettingWindowModel)this.DataContext;

                // 初期化処理
                windowModel.UserName = GuestUserName;
                windowModel.Password = GuestPassword;
                UserPassword.Password = GuestPassword;

            }
            catch (Exception e)
            {
                MainOperationWindow mw = (MainOperationWindow)(Owner.Owner);
                if (ErrorManager.JudgeSubWindowError(true, "ユーザー情報 初期化中", e))
                {
                    Close();
                    mw.Logout();
                }
            }

        }

        /// <summary>
        /// ユーザ情報パスワードが非表示あるいは表示
        /// </summary>      
        private void AdjustPasswordInpputArea(object sender, RoutedEventArgs routedEvent)
        {
            // Visibility decides the direction of the copy: while UserPassword is shown its
            // content goes into the model, and while it is hidden the model's value goes into the
            // box.
            try
            {

                // モデルに設定
                NasAuthenticationSettingWindowModel windowModel = (NasAuthenticationSettingWindowModel)this.DataContext;

                // チェックありの場合
                if (UserPassword.Visibility == Visibility.Visible)
                {
                    // TextBoxの値をモデルに設定
                    windowModel.Password = UserPassword.Password;
                }
                // チェックなしの場合
                else
                {
                    // モデルの値をPasswoerdBoxに設定
                    UserPassword.Password = windowModel.Password;
                }

            }
            catch (Exception e)
            {
                MainOperationWindow mw = (MainOperationWindow)(Owner.Owner);
                if (ErrorManager.JudgeSubWindowError(true, "パスワード 入力 領域 調整中", e))
                {
                    Close();
                    mw.Logout();
                }
            }

        }

        /// <summary>
        /// ユーザ情報を決定する
        /// </summary>
        private void DetermineUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            // The name always comes from the model, while the password source follows the same
            // visibility test as AdjustPasswordInpputArea: the UserPassword box when shown,
            // otherwise the model's Password.
            try
            {
                // モデルに設定
                NasAuthenticationSettingWindowModel windowModel = (NasAuthenticationSettingWindowModel)this.DataContext;

                // ユーザ情報使用有無を取得 親表示に Trueで渡す
                isUseUserInfo = windowModel.IsUseUserInfo;

                // ユーザ名に入力した値を親表示に渡す
                UserName = windowModel.UserName;

                // パスワードに入力した値を親表示に渡す
                if (UserPassword.Visibility == Visibility.Visible)
                {
                    Password = UserPassword.Password;
                }
                else
                {
                    Password = windowModel.Password;
                }

                // ユーザ情報 ページに戻る
                Close();
            }
            catch(Exception e)
            {
                MainOperationWindow mw = (MainOperationWindow)(Owner.Owner);
                if (ErrorManager.JudgeSubWindowError(true, "ユーザー情報 決定中", e))
                {
                    Close();
                    mw.Logout();

                }
            }
        }

        /// <summary>
        /// ユーザ情報をキャンセルする
        /// </summary>
        private void CancelDetermineUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            // Only closes, so UserName, Password and isUseUserInfo keep the values set by the
            // constructor and the model setup.
            try
            {
                // ユーザ情報ページに戻る
                Close();
            }
            catch(Exception e)
            {
                MainOperationWindow mw = (MainOperationWindow)(Owner.Owner);
                if (ErrorManager.JudgeSubWindowError(true, "ユーザー情報 キャンセル中", e))
                {
                    Close();
                    mw.Logout();

                }
            }

        }
    }
}
