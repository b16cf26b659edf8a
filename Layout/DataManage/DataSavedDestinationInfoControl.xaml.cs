/*
 * Shows the monitoring data saved-destination info and handles its button, which opens the warning
 * and failure report page through the hosting main window.
 */
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Layout.DataManage
{
    /// <summary>
    /// 監視のデータ保存先情報を表示するコントロールの相互作用ロジック
    /// </summary>
    public partial class DataSavedDestinationInfoControl : UserControl
    {
        public DataSavedDestinationInfoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 警告・障害レポートページを呼ぶ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="routedEvent">ボタンクリックイベント</param>
        private void CallWarningAndFailureReportPage(object sender, RoutedEventArgs routedEvent)
        {
            // The host window is resolved before the try so the catch can log it out; the cast
            // requires this control to sit inside a MainOperationWindow.
            MainOperationWindow mow = (MainOperationWindow)Window.GetWindow(this);

            try
            {
                mow.CallWarningAndFailureReportPageAsync();
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート ページ 呼び出し中", ex))
                {
                    mow.Logout();
                }
            }
        }
    }
}
