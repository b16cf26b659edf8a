/*
 * Searches audit logs by file path keyword, as a SummarySearchPage whose overrides supply the
 * settings and factories the base class calls: search ID, page size, result cap, CSV outputter,
 * related page and log getter. Pages hold 100 rows and the result cap is 900. A button in a result
 * row starts an advanced search that is narrowed to the clicked user and the page's target agent
 * server, and hands it to the main window. Any exception in a handler goes to the error manager,
 * and the page logs out if the error manager judges it fatal.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation
{
    public partial class ContentsSearchPage : SummarySearchPage
    {
        public ContentsSearchPage(MainOperationWindow targetMainOperationWindow, string accessMachine) : base(targetMainOperationWindow)
        {
            // The XAML tree is built first, and then the inherited helpers set up search
            // conditions, the access machine and the search button, in that order.
            InitializeComponent();

            InitAuditLogSearchConditionsOfSummarySearchPage();

            SetAccessMachine(accessMachine);

            InitSearchButton();
        }

        public ContentsSearchPage(MainOperationWindow targetMainOperationWindow, DateTime startDate, DateTime endDate, string accessMachine)
            : this(targetMainOperationWindow, accessMachine)
        {
            SetSearchPeriod(startDate, endDate);
        }

        public override int GetSearchTotalResultMax()
        {
            // The cap is 1000 minus the page size; with GetPageContentsMax returning 100, it comes
            // to 900.
            int searchTotalResultMax = 1000 - GetPageContentsMax();

            return searchTotalResultMax;
        }
        
        protected override bool VerifySearchAuditLog(AgentClient.SearchConditions searchConditions, ref string cautionMessage)
        {
            // Base checks run first. A missing path keyword also fails the check, and its caution
            // goes in front of any base message: with a base message "B", the result is the
            // missing-file caution followed by "B".
            bool result = base.VerifySearchAuditLog(searchConditions, ref cautionMessage);

            string orgCautionMessage = cautionMessage;

            if (string.IsNullOrEmpty(searchConditions.ALSearchConditions.path_keyword))
            {
                result = false;

                cautionMessage = Utility.Message.CautionMessages.MakeAboutTargetFileNotInput() + orgCautionMessage;
            }

            return result;
        }
        
        protected override AuditLogViewer MakeAuditLogCSVOutputter()
        {
            AuditLogViewer outputter = new ShareFileAuditLogCSVOutputterOfContentsSearch();

            return outputter;
        }

        protected override AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(AgentClient.ManagedAgentServerInfo targetAgentServerInfo)
        {
            // The related page is given the page size and result cap from this class, so changing
            // GetPageContentsMax changes both values it receives.
            AuditLogSearchRelatedIncludedSummaryPage auditLogSearchRelatedPage = new AuditLogSearchRelatedIncludedSummaryPage(TargetMainOperationWindow, this, GetPageContentsMax(), GetSearchTotalResultMax(), targetAgentServerInfo);

            return auditLogSearchRelatedPage;
        }

        protected override string GetSearchID()
        {
            string searchID = "ContentsSearch";

            return searchID;
        }

        protected override int GetPageContentsMax()
        {
            int pageContentsMax = 100;

            return pageContentsMax;
        }

        protected override bool IsGetLatestResultOnly()
        {
            bool isGetLatestResultOnly = false;

            return isGetLatestResultOnly;
        }

        protected override bool IsConfirmMessageDisplay()
        {
            bool isConfirmMessageDisplay = true;

            return isConfirmMessageDisplay;
        }

        protected override AuditLogGetter GetAuditLogGetter()
        {
            AuditLogGetter getter = GetShareFileAuditLogGetter();
            
            return getter;
        }

        private void ContentsSearchPageLoaded(object sender, RoutedEventArgs routedEvent)
        {
            // Refreshes contents through the inherited UpdateOfContents once loaded; an exception
            // that the error manager does not judge fatal is swallowed.
            try
            {
                UpdateOfContents();
            }
            catch (Exception ex)
            {
                if (Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "使用者を探す(コンテンツ検索) 読み込み完了後 処理中", ex))
                {
                    TargetMainOperationWindow.Logout();

                    return;
                }
            }
        }

        private void CallAdvancedSearchContentsOfSpecifiedSearchConditions(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Only a Button whose Content is a TextBlock goes on; the TextBlock text is taken
                // as the user-domain name, and any other sender or content does nothing.
                var targetButton = sender as Button;
                if (targetButton != null)
                {
                    var textBlock = targetButton.Content as TextBlock;
                    if (textBlock != null)
                    {
                        string userDomainName = textBlock.Text;

                        MainOperationWindow parentWindow = (MainOperationWindow)Window.GetWindow(this);

                        var searchPageModel = (SearchPageModel)DataContext;

                        bool isCheckedAllPeriod = searchPageModel.IsCheckedAllPeriod;
                        bool isCheckedDeskOfDate = searchPageModel.IsCheckedDeskOfDate;

                        // Advanced conditions are built from the page model's conditions and then
                        // restricted to an exact match on the clicked user name.
                        var advanced = new AgentClient.AuditLogSearchConditions(searchPageModel.SearchConditions);

                        advanced.user_domain_name = userDomainName;
                        advanced.user_domain_name_detail_condition = AgentClient.DetailCondition.Match;

                        // All server flags are cleared first, and then only the first entry whose
                        // ServerID matches the page's target server is flagged. At most one server
                        // is searched this way, and none at all if no entry matches.
                        foreach (var agentServerInfo in advanced.AgentServerInfoList)
                        {
                            agentServerInfo.IsSerachTarget = false;
                        }

                        foreach (var agentServerInfo in advanced.AgentServerInfoList)
                        {
                            if (agentServerInfo.ServerID == searchPageModel.TargetAgentServerInfo.ServerID)
                            {
                                agentServerInfo.IsSerachTarget = true;

                                break;
                            }
                        }

                        parentWindow.CallAdvancedSearchContentsOfSpecifiedSearchConditions(advanced, isCheckedAllPeriod, isCheckedDeskOfDate);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "指定された検索条件で詳細検索 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                    return;
                }
            }
        }
    }
}
