/*
 * A bindable model that adds the summary page's values to SearchPageModel. Each setter stores its
 * value and then raises OnPropertyChanged with the property's name, so bound controls update.
 * SummaryPage writes these values after each service read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Resources;

using System.ServiceModel;


using Layout.AgentClient;
using Layout.DataManage;
using Layout.Setting;
using Common;

namespace Layout.Operation {
    public class SummaryPageModel : SearchPageModel {

        // 管理DBデータ
        private ManagedDBDataInfo managedDBDataInfo = null;
        /// <summary>
        /// When the DB folder cannot be reached, SummaryPage reuses the object already stored here
        /// instead of replacing it.
        /// </summary>
        public ManagedDBDataInfo ManagedDBData {
            get { return (this.managedDBDataInfo); }
            set {
                this.managedDBDataInfo = value;
                OnPropertyChanged("ManagedDBData");
            }
        }

        // 管理アーカイブデータ
        private ManagedArchiveInfo managedArchiveData = null; 
        public ManagedArchiveInfo ManagedArchiveData {
            get { return (this.managedArchiveData); }
            set {
                this.managedArchiveData = value;
                OnPropertyChanged("ManagedArchiveData");
            }
        }

        // 監査ログ情報 表示用
        private DateTime specifiedDate = DateTime.Today;
        /// <summary>
        /// Starts at today's date. When the user picks another day, SummaryPage reads this value
        /// and copies it to the selected server info.
        /// </summary>
        public DateTime SpecifiedDate {
            get { return (this.specifiedDate); }
            set {
                this.specifiedDate = value;
                this.OnPropertyChanged("SpecifiedDate");
            }
        }

        // 監査ログ情報 表示用
        private string eventTotalNumber = "-";
        /// <summary>
        /// Counts are kept as preformatted strings. They show "-" until SetDataCountLog writes a
        /// number such as "1,234".
        /// </summary>
        public string EventTotalNumber {
            get { return (this.eventTotalNumber); }
            set {
                this.eventTotalNumber = value;
                this.OnPropertyChanged("EventTotalNumber");
            }
        }

        // 監査ログ情報 表示用
        private string successfulEventNumber = "-";
        public string SuccessfulEventNumber {
            get { return (this.successfulEventNumber); }
            set {
                this.successfulEventNumber = value;
                this.OnPropertyChanged("SuccessfulEventNumber");
            }
        }

        // 監査ログ情報 表示用
        private string failedEventNumber = "-";
        public string FailedEventNumber {
            get { return (this.failedEventNumber); }
            set {
                this.failedEventNumber = value;
                this.OnPropertyChanged("FailedEventNumber");
            }
        }

    }

}
