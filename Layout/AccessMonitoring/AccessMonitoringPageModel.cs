/*
 * Holds the license flags and the selected tab index for the access monitoring page. Each setter
 * raises OnPropertyChanged with its property name. Every flag starts false and SelectedIndex
 * starts at -1, so until the page's license update runs, the license check refuses and
 * SelectedContent reads as the summary tab.
 */
using Layout.Utility;

namespace Layout.AccessMonitoring
{
    /// <summary>
    /// アクセス監視ページモデル
    /// </summary>
    public class AccessMonitoringPageModel : ModelBase
    {
        #region フィールド
        /// <summary>
        /// Set from the access_monitoring flag of the fetched license.
        /// </summary>
        private bool _License_AM = false;
        #endregion

        #region プロパティ
        public bool License_AM
        {
            get { return _License_AM; }
            set 
            { 
                _License_AM = value;
                OnPropertyChanged("License_AM");
            }
        }

        /// <summary>
        /// Read by the page's license check, where true refuses and shows the invalid-license
        /// caution.
        /// </summary>
        private bool _isLicenseLaps = false;

        public bool isLicenseLaps
        {
            get { return _isLicenseLaps; }
            set
            {
                _isLicenseLaps = value;
                OnPropertyChanged("isLicenseLaps");
            }
        }

        /// <summary>
        /// A false value here also makes the page's license check refuse.
        /// </summary>
        private bool _IsLicenseInExpirationDate = false;

        public bool IsLicenseInExpirationDate
        {
            get { return _IsLicenseInExpirationDate; }
            set
            {
                _IsLicenseInExpirationDate = value;
                OnPropertyChanged("IsLicenseInExpirationDate");
            }
        }

        /// <summary>
        /// -1 selects no tab. The page's SelectedContent reads it as the summary tab.
        /// </summary>
        private int _selectedIndex = -1;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set 
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion
    }
}
