/*
 * Dialog for editing one agent server's attack-detection settings. The constructor loads the
 * server's system settings and its attack-detection settings into the model. Save checks the
 * chosen notification kinds against the mail settings before sending the edited settings back.
 * Cancel compares the edited values with a fresh copy from the server to decide whether to ask
 * before closing. Failures go through ErrorManager; a fatal one closes the window and logs out
 * through the owner, which is cast to MainOperationWindow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using log4net;
using System.Reflection;
using Layout.Utility.Message;
using Layout.Utility;
using Layout.AgentClient;
using Layout.Operation;

namespace Layout.AttackDetection
{
    /// <summary>
    /// AttackDetectionSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class AttackDetectionSettingWindow : Window
    {
        private string ServerID { get; set; }

        private AttackDetectionSettingWindowModel Model
        {
            get
            {
                return (AttackDetectionSettingWindowModel)DataContext;
            }
        }

        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 攻撃検知設定画面のウィンドウクラスのコンストラクタ
        /// </summary>
        /// <param name="serverID"></param>
        public AttackDetectionSettingWindow(string serverID)
        {
            InitializeComponent();
            // ServerID must be set before the model is loaded, because both fetches in
            // SetAttackDetectionSettingWindowModel use it.
            ServerID = serverID;
            SetAttackDetectionSettingWindowModel();
        }

        /// <summary>
        /// 画面表示に必要な情報の取得、判定
        /// </summary>
        private void SetAttackDetectionSettingWindowModel()
        {
            //システム設定の情報取得
            Model.SystemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);

            //攻撃検知設定の情報取得
            Model.AttackDetectionSetting = AgentClientManager.getInstance().GetAttackDetectionCtrlClient().getAttackDetectionSetting(ServerID);
        }

        /// <summary>
        /// 入力内容に対してチェックを行う
        /// </summary>
        /// return bool:再チェック結果
        /// return String:再チェック失敗時の注意事項
        private Tuple<bool, String> VerifySetting()
        {
            // Checks run in order and stop at the first failure. First at least one notification
            // kind must be chosen, then a mail address list is needed when specified mail is
            // chosen, then the mail prerequisites are checked.
            if (!Model.AttackDetectionSetting.trans_kind_event &&
                !Model.AttackDetectionSetting.trans_kind_administrator &&
                !Model.AttackDetectionSetting.trans_kind_specified_mail)
            {
                return Tuple.Create(false, CautionMessages.MakeAboutAttackDetectionNotifiedPartyNoInput());
            }
            else if (Model.AttackDetectionSetting.trans_kind_specified_mail &&
                string.IsNullOrWhiteSpace(Model.AttackDetectionSetting.mail_addrs))
            {
                return Tuple.Create(false, CautionMessages.MakeAboutSpecifiedSenderMailAddressNotInput());
            }
            else
            {
                // mailErrFlg sums two bits. It adds 1 when the administrator kind is chosen but
                // ReportMail.to is empty, and 2 when any mail kind is chosen and
                // VerifyMailServerSetting fails. For example, administrator chosen, no address and
                // a bad server gives 1 + 2 = 3, the combined message. Event-only notification adds
                // nothing and stays 0, which is valid.
                int mailErrFlg = 0;
                if (Model.AttackDetectionSetting.trans_kind_administrator)
                    mailErrFlg += string.IsNullOrEmpty(Model.SystemSetting.ReportMail.to) ? 1 : 0;
                if (Model.AttackDetectionSetting.trans_kind_administrator ||
                    Model.AttackDetectionSetting.trans_kind_specified_mail)
                    mailErrFlg += !VerifyUtil.VerifyMailServerSetting(Model.SystemSetting.Mail) ? 2 : 0;

                switch (mailErrFlg)
                {
                    case 1:
                        return Tuple.Create(false, CautionMessages.MakeAboutAdminMailAddressNotSetting());

                    case 2:
                        return Tuple.Create(false, CautionMessages.MakeAboutSendingMailServerNotSetting());

                    case 3:
                        return Tuple.Create(false, CautionMessages.MakeAboutMailServerAndAddressNotSetting());
                }
                // Success carries an empty message; Save reads Item2 only on failure.
                return Tuple.Create(true, "");
            }
        }

        /// <summary>
        /// 攻撃検知設定を保存する
        /// </summary>
        /// param: なし
        /// return: bool 成功・失敗(メッセージは含んでいません)
        private bool Save()
        {
            // Invalid input shows a caution and returns false without contacting the server.
            var result = VerifySetting();
            if (!result.Item1)
            {
                CautionMessages.MakeCautionMessage(result.Item2);
                return false;
            }
            //通信処理（攻撃検知設定の保存）
            AttackDetectionCtrlClient cli = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
            cli.setAttackDetectionSetting(ServerID, Model.AttackDetectionSetting);
            return true;
        }

        /// <summary>
        /// 保存をクリックするとき
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void Save(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The window stays open after a failed validation so the input can be corrected.
                if (!Save())
                    return;

                //現在のウィンドウを閉じる
                Close();
            }
            catch (Exception e)
            {
                // エラーの判定
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 保存中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }

        /// <summary>
        /// キャンセルをクリックするとき
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void Cancel(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                //設定変更確認
                AttackDetectionSettingWindowModel model = new AttackDetectionSettingWindowModel();
                // A fresh copy is fetched, so the comparison is against the server's current
                // values rather than a kept original.
                model.AttackDetectionSetting = AgentClientManager.getInstance().GetAttackDetectionCtrlClient().getAttackDetectionSetting(ServerID);
                // Only these five fields are compared, mail_addrs by string value. Any difference
                // asks for confirmation, while identical values close at once.
                if (Model.AttackDetectionSetting.effective != model.AttackDetectionSetting.effective ||
                    Model.AttackDetectionSetting.trans_kind_event != model.AttackDetectionSetting.trans_kind_event ||
                    Model.AttackDetectionSetting.trans_kind_administrator != model.AttackDetectionSetting.trans_kind_administrator ||
                    Model.AttackDetectionSetting.trans_kind_specified_mail != model.AttackDetectionSetting.trans_kind_specified_mail ||
                    Model.AttackDetectionSetting.mail_addrs != model.AttackDetectionSetting.mail_addrs)
                {
                    //攻撃検知設定キャンセル確認画面
                    if (!ConfirmationMessages.MakeAboutCheckCancelSave())
                    {
                        //NOをクリックしたときの挙動
                        return;
                    }
                }
                Close();
            }
            catch (Exception e)
            {
                // エラーの判定
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 保存 キャンセル中", e))
                {
                    // エラーが致命的だったらログアウトします。
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }
    }
}
