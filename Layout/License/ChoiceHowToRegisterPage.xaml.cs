/*
 * Lets the user pick one of three registration methods with radio buttons and navigates to the
 * first page of the chosen method when [Next] is clicked. Each radio-button handler only
 * overwrites the HowToRegister URI, so the last option clicked wins. The [Next] handler hands that
 * URI to the frame's NavigationService. Every handler uses the same failure path: it finds the
 * main window as the owner of the hosting window, and if ErrorManager judges the error fatal, it
 * closes the sub window and logs out of the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// ChoiceHowToRegisterPage.xaml の相互作用ロジック
    /// </summary>
    public partial class ChoiceHowToRegisterPage : LicenseRegisterPage
    {
        /// <summary>
        /// 次に遷移するページのURI
        /// </summary>
        private System.Uri HowToRegister
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChoiceHowToRegisterPage()
                : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent and gives HowToRegister a default. Without it,
            // pressing [Next] before touching any radio button would navigate to a null URI; with
            // it, that press goes to the license-code page.
            this.InitChoiceHowToRegisterPage();
        }

        /// <summary>
        /// 登録方法指定ページを初期化する
        /// </summary>
        private void InitChoiceHowToRegisterPage()
        {
            // ライセンスコードでの登録（オンライン）を初期表示対象とする
            this.HowToRegister = new System.Uri(
                    "license/LicenseCordRegisterStep1Page.xaml", UriKind.Relative);
        }

        /// <summary>
        /// ライセンスコードでの登録(オンライン)選択クリック時のイベント
        /// </summary>
        /// <param name="sender">RadioButton</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void ChooseLicenseCord(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The relative URI is resolved against the page's base when Navigate runs, so a
                // wrong path fails at [Next], not here.
                this.HowToRegister = new Uri(
                        "license/LicenseCordRegisterStep1Page.xaml", UriKind.Relative);
            }
            catch (Exception exception)
            {
                // The main window is taken from the owner of this page's window before that window
                // is closed, so the reference is still available for Logout.
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                // The first argument and the context label are passed through to ErrorManager.
                // Only when it returns true does the sub window close and the main window log out;
                // otherwise the page stays as it is.
                if (ErrorManager.JudgeSubWindowError(
                        true, "ライセンスコードでの登録(オンライン) 選択中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// オンライン登録選択クリック時のイベント
        /// </summary>
        /// <param name="sender">RadioButton</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void ChooseOnline(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Selecting online registration replaces any earlier choice; nothing is navigated
                // until [Next].
                this.HowToRegister = new Uri(
                        "license/OnlineRegisterStep1Page.xaml", UriKind.Relative);
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(true, "オンライン登録 選択中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// オフライン登録選択クリック時のイベント
        /// </summary>
        /// <param name="sender">RadioButton</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void ChooseOffline(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Selecting offline registration points [Next] at the first offline step.
                this.HowToRegister = new Uri(
                        "license/OfflineRegisterStep1Page.xaml", UriKind.Relative);
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(true, "オフライン登録 選択中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// [次へ]ボタン　クリック時のイベント 
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void MoveChoiceRegisterPage(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Navigating by URI makes WPF build a new instance of the target page with its
                // parameterless constructor, so no data from this page is carried over.
                this.NavigationService.Navigate(this.HowToRegister);
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                        true, "選択した登録ページへ移動中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }
    }
}
