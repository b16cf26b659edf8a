/*
 * Edits the VA server proxy settings stored in the viewer settings file. The constructor loads the
 * saved ProxySetting into a VAServerProxySettingWindowModel and into the UserPassword PasswordBox,
 * so the password exists both in the box and in model.Password. The adjust handler copies it from
 * whichever side is visible to the other, and saving reads it from the visible side. Saving builds
 * a new ProxySetting from the model and validates it; only on success does it write it to the
 * settings file and close the window. ConnectionWindow re-reads the file after this window
 * returns.
 */
using System;
using System.Reflection;
using System.Windows;

using log4net;

using Layout.AgentClient;
using Layout.Setting;
using Layout.Utility.Setting;
using Layout.Utility.Message;

namespace Layout.Connection
{
    /// <summary>
    /// VAServerProxySettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class VAServerProxySettingWindow : Window
    {
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VAServerProxySettingWindow()
        {
            InitializeComponent();

            this.SetVAServerProxySettingWindowModel();
        }

        /// <summary>
        /// VAサーバープロキシ設定画面にモデルを設定する
        /// </summary>
        private void SetVAServerProxySettingWindowModel()
        {
            ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();
            ProxySetting vaServerProxy = viewerSetting.VAServerProxy;

            //Model設定
            VAServerProxySettingWindowModel model = (VAServerProxySettingWindowModel)this.DataContext;
            model.IsUseProxy = vaServerProxy.Use_Proxy;
            model.ServerAddress = vaServerProxy.Server;
            model.ServerPort = vaServerProxy.Port;
            model.IsUseUserInfo = vaServerProxy.Use_Account;
            model.UserName = vaServerProxy.UserName;
            model.Password = vaServerProxy.UserPass;
            // PasswordBox.Password is not a bindable dependency property, so the box is filled
            // directly in addition to the model.
            this.UserPassword.Password = vaServerProxy.UserPass;
        }


        //============================================================  
        private void DeleteUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                VAServerProxySettingWindowModel model = (VAServerProxySettingWindowModel)this.DataContext;
                // Clearing the model and the box together keeps the two password copies equal.
                // IsUseUserInfo is left as it is.
                model.UserName = "";
                model.Password = "";
                this.UserPassword.Password = "";
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "ユーザー情報 削除中", causeOfProblem: exception);
            }
        }
        
        /// <summary>
        /// パスワード入力領域 調整イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void AdjustPasswordInpputArea(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                VAServerProxySettingWindowModel model = (VAServerProxySettingWindowModel)this.DataContext;
                // Whichever field is visible holds the current text. A visible PasswordBox is
                // copied into model.Password; otherwise model.Password is copied into the box.
                // Either way, the field that takes over starts with the same value.
                if (this.UserPassword.Visibility == Visibility.Visible)
                {
                    //パスワードを非表示にする→パスワードを表示する
                    model.Password = this.UserPassword.Password;
                }
                else
                {
                    this.UserPassword.Password = model.Password;
                }
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "パスワード 入力 領域 調整中", causeOfProblem: exception);
            }
        }


        //============================================================
        /// <summary>
        /// VAサーバープロキシ設定の検証
        /// </summary>
        /// <param name="vaServerProxy"></param>
        /// <param name="vaServerProxyUserPass"></param>
        private bool VerifyVAServerProxySetting(ProxySetting vaServerProxy, string vaServerProxyUserPass)
        {
            bool result = true;
            // Checks run when proxy use is on, or when any of server, port, user name or password
            // is filled. With proxy use off and all four empty, the setting is accepted as is,
            // which allows clearing it.
            if (!(String.IsNullOrEmpty(vaServerProxy.Server) && String.IsNullOrEmpty(vaServerProxy.Port) && String.IsNullOrEmpty(vaServerProxy.UserName) && String.IsNullOrEmpty(vaServerProxyUserPass))
                                || vaServerProxy.Use_Proxy)
            {
                string resultMessage = "";
                // Every failed check appends its message, so several problems are shown in one
                // caution. For example, proxy use on with only a server filled reports the missing
                // port.
                if(String.IsNullOrEmpty(vaServerProxy.Server))
                {
                    result = false;
                    resultMessage += CautionMessages.MakeAboutServerNameNotInput();
                }
                if(String.IsNullOrEmpty(vaServerProxy.Port))
                {
                    result = false;
                    resultMessage += CautionMessages.MakeAboutPortNumberNotInput();
                }
                // User name and password must be filled together or both left empty. A password
                // without a user name, or a user name without a password, fails.
                if(!String.IsNullOrEmpty(vaServerProxyUserPass) && String.IsNullOrEmpty(vaServerProxy.UserName))
                {
                    result = false;
                    resultMessage += CautionMessages.MakeAboutUserNameNotInput();
                }
                if(!String.IsNullOrEmpty(vaServerProxy.UserName) && String.IsNullOrEmpty(vaServerProxyUserPass))
                {
                    result = false;
                    resultMessage += CautionMessages.MakeAboutPasswordNotInput();
                }

                if(!result)
                {
                    CautionMessages.MakeCautionMessage(message: resultMessage);
                }
            }

            return result;
        }

        /// <summary>
        /// VAサーバープロキシ設定を保存する
        /// </summary>
        private bool SaveVAServerProxySetting()
        {
            bool result = false;

            VAServerProxySettingWindowModel model = (VAServerProxySettingWindowModel)this.DataContext;

            string vaServerProxyUserPass = "";
            // A fresh ProxySetting is built from the model. The password is set on it only after
            // validation passes, right before saving.
            ProxySetting vaServerProxy = new ProxySetting();
            vaServerProxy.Use_Proxy = model.IsUseProxy;
            vaServerProxy.Server = model.ServerAddress;
            vaServerProxy.Port = model.ServerPort;
            vaServerProxy.Use_Account = model.IsUseUserInfo;
            vaServerProxy.UserName = model.UserName;

            // The password is read from the visible field, because the hidden one holds only what
            // the adjust handler last copied into it.
            if (this.UserPassword.Visibility == Visibility.Visible)
            {
                vaServerProxyUserPass = this.UserPassword.Password;
            }
            else
            {
                vaServerProxyUserPass = model.Password;
            }

            //検証 及び 保存
            if (this.VerifyVAServerProxySetting(vaServerProxy, vaServerProxyUserPass))
            {
                // The settings file is re-read and its VAServerProxy is replaced as a whole,
                // leaving the other settings as loaded.
                ViewerSetting viewerSetting = ViewerSettingManager.GetViewerSettingFile();
                vaServerProxy.UserPass = vaServerProxyUserPass;
                viewerSetting.VAServerProxy = vaServerProxy;
                ViewerSettingManager.SaveViewerSettingFile(viewerSetting);

                result = true;
            }

            return result;
        }

    
        /// <summary>
        /// VAサーバープロキシ設定 保存イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void SaveVAServerProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // If validation fails, the window stays open so the entries can be corrected.
                if (this.SaveVAServerProxySetting())
                {
                    //Windowを終了
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "VAサーバープロキシ設定 保存中", causeOfProblem: exception);
            }
        }

        /// <summary>
        /// VAサーバープロキシ設定保存 キャンセルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void CancelSaveVAServerProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Closes without saving, so the settings file keeps the previous proxy values.
                this.Close();
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeConnectionWindowError(isShowDialog: true, occurrenceLocation: "VAサーバープロキシ設定 保存 キャンセル中", causeOfProblem: exception);
            }
        }
    }
}
