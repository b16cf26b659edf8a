/*
 * Dialog that edits the proxy used for managed servers. It loads the current ProxySetting from the
 * agent client into a bound model and keeps a PasswordBox in step with the model's Password.
 * Saving validates first, writes back through the same client, and closes the window only on
 * success; Cancel just closes. A handler error judged fatal closes the dialog and logs out the
 * MainOperationWindow that owns this window's owner.
 */
using System;
using System.Windows;
using log4net;

namespace Layout.Operation
{
    /// <summary>
    /// ManagedServerProxySettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ManagedServerProxySettingWindow : Window
    {
        private ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ManagedServerProxySettingWindow()
        {
            InitializeComponent();

            SetManagedServerProxySettingWindowModel();
        }

        private void SetManagedServerProxySettingWindowModel()
        {
            // If the client returns no setting, the model keeps its empty defaults.
            AgentClient.ProxySetting proxySetting = AgentClient.AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentProxy();

            if (proxySetting != null)
            {
                var managedServerProxySetting = (ManagedServerProxySettingWindowModel)DataContext;
                managedServerProxySetting.ServerAddress = proxySetting.Server;
                managedServerProxySetting.ServerPort = proxySetting.Port;
                managedServerProxySetting.IsUseUserInfo = proxySetting.Use_Account;
                managedServerProxySetting.UserName = proxySetting.UserName;
                managedServerProxySetting.Password = proxySetting.UserPass;

                // PasswordBox.Password is not a bindable dependency property, so the box is filled
                // directly.
                UserPassword.Password = proxySetting.UserPass;
            }
        }

        private void DeleteUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            // Clears the name and password in both the model and the box, and leaves IsUseUserInfo
            // unchanged.
            try
            {
                var managedServerProxySetting = (ManagedServerProxySettingWindowModel)DataContext;
                managedServerProxySetting.UserName = "";
                managedServerProxySetting.Password = "";

                UserPassword.Password = "";
            }
            catch (Exception ex)
            {
                // The main window is the owner of this dialog's owner.
                var parentWindow = (MainOperationWindow)(Owner.Owner);

                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "ユーザー情報 削除中", ex))
                {
                    Close();

                    parentWindow.Logout();
                }
            }
        }

        private void AdjustPasswordInpputArea(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Copies the password in the direction set by visibility. A visible box is the
                // source for the model; when the box is hidden, the model is the source and the
                // box is refreshed from it.
                var managedServerProxySetting = (ManagedServerProxySettingWindowModel)DataContext;

                if (UserPassword.Visibility == Visibility.Visible)
                {
                    managedServerProxySetting.Password = UserPassword.Password;
                }
                else
                {
                    UserPassword.Password = managedServerProxySetting.Password;
                }

            }
            catch (Exception ex)
            {
                var parentWindow = (MainOperationWindow)(Owner.Owner);

                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "パスワード 入力 領域 調整中", ex))
                {
                    Close();

                    parentWindow.Logout();
                }
            }
        }

        private bool VerifyManagedServerProxySetting(AgentClient.ProxySetting proxySetting)
        {
            // When all four fields are empty, the check passes, so an empty form can be saved.
            bool isValidConfirmationTargetInput = true;

            if (!string.IsNullOrEmpty(proxySetting.Server)
                || !string.IsNullOrEmpty(proxySetting.Port)
                || !string.IsNullOrEmpty(proxySetting.UserName)
                || !string.IsNullOrEmpty(proxySetting.UserPass))
            {
                // When any field is filled, server and port are required, and user name and
                // password must be both set or both empty. Each rule that fails appends its own
                // caution, so every problem is reported at once: server "x" with an empty port,
                // user "u" and an empty password adds the port and password cautions.
                string cautionMessage = "";

                if (string.IsNullOrEmpty(proxySetting.Server))
                {
                    isValidConfirmationTargetInput = false;

                    cautionMessage += Utility.Message.CautionMessages.MakeAboutServerNameNotInput();
                }

                if (string.IsNullOrEmpty(proxySetting.Port))
                {
                    isValidConfirmationTargetInput = false;

                    cautionMessage += Utility.Message.CautionMessages.MakeAboutPortNumberNotInput();
                }

                if (!string.IsNullOrEmpty(proxySetting.UserPass)
                    && string.IsNullOrEmpty(proxySetting.UserName))
                {
                    isValidConfirmationTargetInput = false;

                    cautionMessage += Utility.Message.CautionMessages.MakeAboutUserNameNotInput();
                }

                if (!string.IsNullOrEmpty(proxySetting.UserName)
                    && string.IsNullOrEmpty(proxySetting.UserPass))
                {
                    isValidConfirmationTargetInput = false;

                    cautionMessage += Utility.Message.CautionMessages.MakeAboutPasswordNotInput();
                }

                if (!isValidConfirmationTargetInput)
                {
                    Utility.Message.CautionMessages.MakeCautionMessage(cautionMessage);
                }
            }

            return isValidConfirmationTargetInput;
        }

        private bool SaveManagedServerProxySetting()
        {
            bool isSavedManagedServerProxySetting = false;

            var managedServerProxySetting = (ManagedServerProxySettingWindowModel)DataContext;

            AgentClient.ProxySetting proxySetting = new AgentClient.ProxySetting();

            // Use_Proxy is set to true on every save, even for an empty form; IsUseUserInfo is
            // passed through and plays no part in validation.
            proxySetting.Use_Proxy = true;
            proxySetting.Server = managedServerProxySetting.ServerAddress;
            proxySetting.Port = managedServerProxySetting.ServerPort;
            proxySetting.Use_Account = managedServerProxySetting.IsUseUserInfo;
            proxySetting.UserName = managedServerProxySetting.UserName;
            proxySetting.UserPass = managedServerProxySetting.Password;

            // The password comes from whichever control AdjustPasswordInpputArea treats as the
            // source.
            if (UserPassword.Visibility == Visibility.Visible)
            {
                proxySetting.UserPass = UserPassword.Password;
            }
            else
            {
                proxySetting.UserPass = managedServerProxySetting.Password;
            }

            // When validation fails, nothing is written and false is returned, so the handler
            // keeps the dialog open.
            if (VerifyManagedServerProxySetting(proxySetting))
            {
                AgentClient.AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().setManagedAgentProxy(proxySetting);

                isSavedManagedServerProxySetting = true;
            }

            return isSavedManagedServerProxySetting;
        }

        private void SaveManagedServerProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                if (SaveManagedServerProxySetting())
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                var parentWindow = (MainOperationWindow)(Owner.Owner);

                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "管理対象サーバープロキシ設定 保存中", ex))
                {
                    Close();

                    parentWindow.Logout();
                }
            }
        }

        private void CancelSaveManagedServerProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                Close();

            }
            catch (Exception ex)
            {
                var parentWindow = (MainOperationWindow)(Owner.Owner);

                if (Utility.Message.ErrorManager.JudgeSubWindowError(true, "管理対象サーバープロキシ設定 保存 キャンセル中", ex))
                {
                    Close();
                    parentWindow.Logout();
                }
            }
        }
    }
}
