/*
 * Collects an optional mail authentication user name and password in a dialog and returns them
 * through the public UserName and Password properties. The constructor preloads those properties,
 * so a cancelled dialog returns the values it was given. The password is held both in the model
 * and in the UserPassword password box, and the handlers copy it one way or the other depending on
 * whether the box is visible. Deciding with IsUseUserInfo off clears both results. Handler
 * failures go to ErrorManager, which may close the dialog and log out the main window two owners
 * up.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows;
using Layout.Operation;
using Layout.Utility;

namespace Layout.Setup
{
    /// <summary>
    /// Interaction logic for MailAuthenticationSettingWindow.xaml
    /// </summary>
    public partial class MailAuthenticationSettingWindow : Window
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        // ロガー
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="userName">メール認証用ユーザー名</param>
        /// <param name="password">メール認証用パスワード</param>
        public MailAuthenticationSettingWindow(string userName, string password)
        {
            this.InitializeComponent();

            // The results start as the inputs, so closing by cancel leaves them unchanged for the
            // caller.
            this.UserName = userName;
            this.Password = password;
            this.SetMailAuthenticationSettingWindowModel(userName, password);
        }

        /// <summary>
        /// 入力値を反映する
        /// </summary>
        /// <param name="userName">メール認証用ユーザー名</param>
        /// <param name="password">メール認証用パスワード</param>
        private void SetMailAuthenticationSettingWindowModel(string userName, string password)
        {
            // モデルを取得
            var model = (MailAuthenticationSettingWindowModel)this.DataContext;

            model.UserName = userName;
            model.Password = password;
            // PasswordBox.Password is not a dependency property and cannot be bound, so the box is
            // filled directly alongside the model.
            this.UserPassword.Password = password;

            // The use-credentials flag turns on when either value is non-empty; with both empty it
            // stays at its default of false.
            if (!string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(password))
            {
                model.IsUseUserInfo = true;
            }
        }

        /// <summary>
        /// ユーザー情報削除ボタン押下時
        /// </summary>
        /// <param name="e"></param>
        private void DeleteUserInfo(object sender, System.Windows.RoutedEventArgs routedEvent)
        {
            try
            {
                // モデルを取得
                var mailAuthenticationSettingWindowModel = (MailAuthenticationSettingWindowModel)this.DataContext;
                // 入力値をクリアする

                mailAuthenticationSettingWindowModel.UserName = "";
                // Clearing touches only the model and the box; IsUseUserInfo and the result
                // properties are left for DetermineUserInfo to set.
                mailAuthenticationSettingWindowModel.Password = "";
                this.UserPassword.Password = "";
            }
            catch (Exception e)
            {
                // キャスト(親画面[メール設定]の親が画面[メイン])
                MainOperationWindow mainWindow = (MainOperationWindow)this.Owner.Owner;
                // When ErrorManager judges the failure fatal, the dialog closes and the main
                // window, taken from Owner.Owner, logs out.
                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "ユーザー情報 削除中", e))
                {
                    //ウィンドウを閉じる
                    this.Close();

                    // エラーメッセージおよび画面[おしらせ]表示
                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 入力領域の調整処理
        /// </summary>
        /// <param name="e"></param>
        private void AdjustPasswordInpputArea(object sender, System.Windows.RoutedEventArgs routedEvent)
        {
            try
            {
                // モデルを取得
                var mailAuthenticationSettingWindowModel = (MailAuthenticationSettingWindowModel)this.DataContext;
                // The box's visibility when the event fires decides the direction: if visible, the
                // typed password goes into the model; if hidden, the model's password goes into
                // the box. Either way both end up equal.
                if (this.UserPassword.Visibility == System.Windows.Visibility.Visible)
                {
                    // 入力値をモデルに送る
                    mailAuthenticationSettingWindowModel.Password = this.UserPassword.Password;
                }
                else
                {
                    this.UserPassword.Password = mailAuthenticationSettingWindowModel.Password;
                }
            }
            catch (Exception e)
            {
                // キャスト(親画面[メール設定]の親が画面[メイン])
                MainOperationWindow mainWindow = (MainOperationWindow)this.Owner.Owner;
                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "パスワード 入力 領域 調整中", e))
                {
                    //ウィンドウを閉じる
                    this.Close();

                    // エラーメッセージおよび画面[おしらせ]表示
                    mainWindow.Logout();
                }
            }

        }

        /// <summary>
        /// ユーザー情報決定処理
        /// </summary>
        /// <param name="e"></param>
        private void DetermineUserInfo(object sender, System.Windows.RoutedEventArgs routedEvent)
        {
            try
            {
                // モデルを取得
                var mailAuthenticationSettingWindowModel = (MailAuthenticationSettingWindowModel)this.DataContext;
                // 入力情報を取得
                this.UserName = mailAuthenticationSettingWindowModel.UserName;
                // The password comes from the box while it is visible and otherwise from the
                // model, the same rule AdjustPasswordInpputArea uses.
                if (this.UserPassword.Visibility == System.Windows.Visibility.Visible)
                {
                    this.Password = this.UserPassword.Password;
                }
                else
                {
                    this.Password = mailAuthenticationSettingWindowModel.Password;
                }
                // With IsUseUserInfo off, the entered values are discarded and empty strings are
                // returned.
                if (!mailAuthenticationSettingWindowModel.IsUseUserInfo)
                {
                    this.UserName = "";
                    this.Password = "";
                }
                this.Close();
            }
            catch (Exception e)
            {
                // キャスト(親画面[メール設定]の親が画面[メイン])
                MainOperationWindow mainWindow = (MainOperationWindow)this.Owner.Owner;
                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "ユーザー情報 決定中", e))
                {
                    //ウィンドウを閉じる
                    this.Close();

                    // エラーメッセージおよび画面[おしらせ]表示
                    mainWindow.Logout();
                }
            }
        }
        /// <summary>
        /// ユーザー情報決定キャンセル処理
        /// </summary>
        /// <param name="e"></param>
        private void CancelDetermineUserInfo(object sender, System.Windows.RoutedEventArgs routedEvent)
        {
            // Cancel closes without touching UserName or Password, so the caller reads back the
            // constructor's values.
            try
            {
                //ウィンドウを閉じる
                this.Close();

            }
            catch (Exception e)
            {
                // キャスト(親画面[メール設定]の親が画面[メイン])
                MainOperationWindow mainWindow = (MainOperationWindow)this.Owner.Owner;
                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "ユーザー情報 決定中", e))
                {
                    //ウィンドウを閉じる
                    this.Close();

                    // エラーメッセージおよび画面[おしらせ]表示
                    mainWindow.Logout();
                }
            }
        }
    }

    /// <summary>
    /// 画面データモデル
    /// </summary>
    public class MailAuthenticationSettingWindowModel : ModelBase
    {
        /// <summary>
        /// ユーザー情報を使用するかどうか
        /// </summary>
        public bool IsUseUserInfo
        {
            get { return isUseUserInfo; }
            set
            {
                isUseUserInfo = value;
                OnPropertyChanged("IsUseUserInfo");
            }
        }

        /// <summary>
        /// メール認証用ユーザー名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// メール認証用パスワード
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// A fresh model starts with credentials off and empty strings rather than null.
        /// </summary>
        private bool isUseUserInfo = false;
        private string userName = "";
        private string password = "";
    }
}
