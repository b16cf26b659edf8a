/*
 * Shows the activation data found at login and lets the user pick the license to register. The
 * constructor keeps the login ID and password and appends the received list to the bound model's
 * collection. On authenticate, the page checks that at least one entry is ticked and takes the
 * first ticked entry in list order. It asks the agent server for that license's mode with the
 * stored credentials and navigates to step 3 with the credentials, code, activation ID and mode.
 */
#region 名前空間のusingディレクティブ

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

using Layout.Operation;

using Layout.License ;

using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;
#endregion

namespace Layout.License
{
    /// <summary>
    /// OnlineRegisterStep2OfLicenseExistPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterStep2OfLicenseExistPage : LicenseRegisterPage
    {
        #region プライベートプロパティ

        /// <summary>
        /// ユーザー ログイン ID
        /// </summary>
        private string LoginID { get; set; }

        /// <summary>
        /// ユーザー ログイン パスワード
        /// </summary>
        private string Password { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ライセンス有のオンラインライセンス登録ページ クラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="loginID">ユーザー ログイン ID</param>
        /// <param name="password">ユーザー ログイン パスワード</param>
        /// <param name="activationDataList">アクティベーション データ リスト</param>
        public OnlineRegisterStep2OfLicenseExistPage(string loginID, string password, List<ActivationData> activationDataList)
        {
            // The model setup below reads DataContext, so it runs after InitializeComponent.
            InitializeComponent();
            // The credentials are kept for the getLicenseMode call and are passed on to step 3.
            LoginID = loginID;
            Password = password;
            // モデルをリクエスト応答で取得したアクティベーション データを使用して初期化
            SetOnlineRegisterStep2OfLicenseExistPageModel(activationDataList);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// オンラインライセンス登録ページ(ライセンス有) モデルをアクティベーション データ リストを使用して設定する。
        /// </summary>
        /// <param name="activationDataList">アクティベーション データ リスト</param>
        private void SetOnlineRegisterStep2OfLicenseExistPageModel(List<ActivationData> activationDataList)
        {
            var model = (OnlineRegisterStep2OfLicenseExistPageModel)DataContext;
            var tempActivationDataList = new List<ActivationData>();
            foreach (var activationData in activationDataList)
            {
                tempActivationDataList.Add(activationData);
            }
            // The entries are appended to the model's existing ObservableCollection rather than
            // replacing it. An empty list adds nothing.
            CollectionUtility.AddRange(model.ActivationDataList, tempActivationDataList);
        }

        #endregion

        #region イベント処理メソッド

        #region オンラインライセンス登録ページ 用
        #region アクセス情報 事前チェック

        /// <summary>
        /// [オンラインライセンス登録ページ(ライセンス有)][認証ボタン]押下イベントのイベント処理：アクティベーション データ 選択チェック。
        /// </summary>
        /// <param name="activationDataList">アクティベーション データ リスト</param>
        /// <returns>アクティベーション データ 選択チェック結果[true：OK，false：NG]</returns>
        bool VerifyActivationData(ObservableCollection<ActivationData> activationDataList)
        {
            var allVerifysPassed = true;

            // 入力チェック用エラー メッセージ
            var allInputMessage = "";

            // [使いたいライセンス]：入力チェック
            var oneVerifyPassed = false;
            // The loop stops at the first ticked entry. For [unticked, ticked, ticked] it passes
            // at the second entry.
            foreach (var activationData in activationDataList)
            {
                if (activationData.IsActivationDataChecked)
                {
                    oneVerifyPassed = true;
                    break;
                }
            }
            // An empty list or one with no ticked entry fails here and the caution message is
            // shown.
            if (!oneVerifyPassed)
            {
                allVerifysPassed = false;
                allInputMessage += CautionMessages.MakeAboutLicenseNotSelected();
            }
            // 相関項目チェック エラーあり
            if (!allVerifysPassed)

                // 入力チェック用エラー メッセージ通知
                CautionMessages.MakeCautionMessage(allInputMessage);

            return allVerifysPassed;
        }

        #endregion

        /// <summary>
        /// [オンラインライセンス登録ページ(ライセンス有)][認証ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        void TryActivationDataAuthentication(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                #region 取得

                // 入力情報取得
                var model = (OnlineRegisterStep2OfLicenseExistPageModel)DataContext;
                // This is the same collection the constructor filled; its ticked flags come from
                // the bound view.
                var activationDataList = model.ActivationDataList;

                #endregion

                #region 事前チェック

                // アクティベーション データ 選択チェック
                if (!VerifyActivationData(activationDataList))
                    return;

                #endregion

                #region 認証

                // Only the first ticked entry is used because of the break. If entries two and
                // three are ticked, entry two is registered.
                foreach (var activationData in activationDataList)
                {
                    if (activationData.IsActivationDataChecked)
                    {
                        var licenseSettingCtrlClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
                        var selectedAgentServerID = GetSelectedAgentServerID();
                        var licenseCode = activationData.licenseCode;
                        var activationID = activationData.activationId;

                        // This runs synchronously on the UI thread, and its result is passed to
                        // step 3 rather than stored here.
                        var licenseMode = licenseSettingCtrlClient.getLicenseMode(selectedAgentServerID, LoginID, Password, licenseCode, activationID);

                        var onlineRegisterStep3Page = new OnlineRegisterStep3Page(LoginID, Password, licenseCode, activationID, licenseMode);
                        NavigationService.Navigate(onlineRegisterStep3Page);

                        break;
                    }
                }

                #endregion
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // This catches server and navigation failures under an activation-data
                // authentication label.
                var isClose = ErrorManager.JudgeSubWindowError(true, "オンラインライセンス登録用 アクティベーション データ 認証", exceptionInstance);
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
