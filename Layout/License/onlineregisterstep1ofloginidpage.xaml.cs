/*
 * Handles the login step of online license registration. The login ID comes from the bound model
 * and the password from the PasswordBox; both must be non-empty. The agent server is then asked
 * for the user's activation data. A non-empty list opens the license-exists page, which gets the
 * credentials and the list. An empty list opens the license-not-exists page. Errors are judged by
 * ErrorManager, which may close the window and log out.
 */
#region 名前空間のusingディレクティブ

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

using Layout.Operation ;

using Layout.License ;
using Layout.Utility;
using Layout.Utility.Message;

using Layout.AgentClient ;
#endregion

namespace Layout.License
{
    /// <summary>
    /// OnlineRegisterStep1Page.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterStep1Page : OnlineRegisterLoginPage
    {
        public OnlineRegisterStep1Page()
        {
            InitializeComponent();                          
        }
        #region イベント処理メソッド

        #region オンラインライセンス登録ページ 用

        /// <summary>
        /// [オンラインライセンス登録ページ][認証ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        void TryLoginAuthentication(object sender , RoutedEventArgs routedEvent)
        {
            try
            {
                #region 取得

                var licenseSettingCtrlClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient() ;

                // 入力情報取得
                var model = (OnlineRegisterStep1PageModel)DataContext;
                var loginID = model.LoginID ;
                // The password is read from the PasswordBox control directly; the model holds only
                // the login ID.
                var password = Password.Password ;

                #endregion

                #region 認証

                // 入力チェック
                if (VerifyLoginInfo(loginID , password) == false)
                    return;

                // 認証実施
                var selectedAgentServerID = GetSelectedAgentServerID();
                // The result is copied into a new List. A null result makes the List constructor
                // throw ArgumentNullException, which is handled by the catch below.
                var activationDataList = new List<ActivationData>(licenseSettingCtrlClient.getActivationDataList(selectedAgentServerID, loginID, password));

                if (activationDataList != null)
                {
                    // With three entries the exists page is shown and receives them; with zero the
                    // not-exists page is shown.
                    if (activationDataList.Count > 0)
                    {
                        //========================================
                        // オンラインライセンス登録ページ(ライセンス有) 遷移
                        //========================================
                        var onlineRegisterStep2OfLicenseExistPage = new OnlineRegisterStep2OfLicenseExistPage(loginID , password , activationDataList);
                        NavigationService.Navigate(onlineRegisterStep2OfLicenseExistPage) ;
                    }
                    else
                    {
                        //========================================
                        // オンラインライセンス登録ページ(ライセンス無) 遷移
                        //========================================
                        var onlineRegisterStep2OfLicenseNotExistPage = new OnlineRegisterStep2OfLicenseNotExistPage();
                        NavigationService.Navigate(onlineRegisterStep2OfLicenseNotExistPage);
                    }
                }
                else
                    throw new InvalidOperationException("オンラインライセンス登録用 アクティベーション データ リストがnullです。");

                #endregion
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // This catches input, server and navigation failures under a login-authentication
                // label.
                var isClose = ErrorManager.JudgeSubWindowError(true , "ライセンス オンライン登録 ログイン認証中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }
        #endregion

        #endregion
    }
}
