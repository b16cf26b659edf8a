/*
 * Base class for pages whose contents refresh from the agent server selected in a main window.
 * StartUpdateOfContents and EndUpdateOfContents toggle a flag that gates UpdateWithContents, and
 * each calls an overridable hook. UpdateOfContents refreshes synchronously, and only while the
 * page is hosted in a window. UpdateOfContentsAsync fetches the latest server info on the calling
 * thread and posts it back through the Dispatcher. In their default form, both paths store the
 * server info on the main window.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation
{
    public abstract class ContentsUpdatePage : Page
    {
        /// <summary>
        /// Set only by StartUpdateOfContents and cleared only by EndUpdateOfContents; while it is
        /// false, UpdateWithContents does nothing.
        /// </summary>
        private bool IsEnabledUpdateOfContents { get; set; }

        protected MainOperationWindow TargetMainOperationWindow { get; private set; }
        
        public ContentsUpdatePage(MainOperationWindow targetMainOperationWindow)
        {
            if (targetMainOperationWindow == null) throw new ArgumentNullException("targetMainOperationWindow");

            TargetMainOperationWindow = targetMainOperationWindow;
        }

        public void StartUpdateOfContents()
        {
            IsEnabledUpdateOfContents = true;

            UpdateContentsStartProcess();
        }

        public void EndUpdateOfContents()
        {
            IsEnabledUpdateOfContents = false;

            UpdateContentsEndProcess();
        }

        public void UpdateWithContents()
        {
            if (IsEnabledUpdateOfContents)
            {
                UpdateOfContents();
            }
        }
        
        public void UpdateOfContentsAsync(object selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // The argument is cast to ManagedAgentServerInfo. A wrong type, a cancellation or any
            // other failure is reported to the async error handler and not rethrown.
            try
            {
                UpdateContentsAsync((AgentClient.ManagedAgentServerInfo)selectedAgentServerInfo, cancellationToken);
            }
            catch(Exception ex)
            {
                Utility.Message.ErrorManager.JudgeMainOperationWindowAsyncError("内容の更新 非同期中", ex);
            }
        }
        
        protected virtual void UpdateContentsStartProcess()
        {
        }

        protected virtual void UpdateContentsEndProcess()
        {
        }

        protected virtual void UpdateContents(AgentClient.ManagedAgentServerInfo selectedAgentServerInfo)
        {
            TargetMainOperationWindow.SetLatestAgentServerInfo(selectedAgentServerInfo);
        }

        protected void UpdateOfContents()
        {
            // Window.GetWindow returns null when the page is not in any window, and then no
            // refresh happens.
            if(Window.GetWindow(this) != null)
            {
                AgentClient.ManagedAgentServerInfo selectedAgentServerInfo = TargetMainOperationWindow.GetSelectedAgentServerInfo();
            
                UpdateContents(selectedAgentServerInfo);
            }
        }

        protected virtual void UpdateContentsAsync(AgentClient.ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // The server lookup runs on the calling thread, and cancellation is checked only after
            // it. A cancellation throws OperationCanceledException, which UpdateOfContentsAsync
            // reports.
            string serverID = selectedAgentServerInfo.ServerID;

            AgentClient.ManagedAgentServerInfo latestAgentServerInfo = TargetMainOperationWindow.GetLatestAgentServerInfo(serverID);

            if(cancellationToken.IsCancellationRequested)
            {
                cancellationToken.ThrowIfCancellationRequested();
            }

            // The fetched info is applied on the page's Dispatcher thread, so the main window is
            // updated from the UI thread; errors there may log the user out.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    TargetMainOperationWindow.SetLatestAgentServerInfo(latestAgentServerInfo);
                }
                catch(Exception ex)
                {
                    if(Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "内容 更新 非同期中", ex))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }
    }
}
