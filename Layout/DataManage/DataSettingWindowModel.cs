/*
 * Holds the editable values of a data management settings screen as bindable properties: a
 * ServiceSetting object, a DB retention period, seven weekday flags, archive and CSV on/off flags,
 * an index type choice, archive deletion settings and a maintenance time. Every setter stores the
 * value and then raises OnPropertyChanged with the property's name, so bound controls refresh, and
 * no setter validates or converts its input. ArchiveDeleteCondition is the one setter that also
 * writes other properties, filling in a default archive retention period. Periods and the
 * maintenance hour and minute are kept as strings.
 */
using System.Windows;

using Layout.Utility;
using Layout.AgentClient;
using System.Windows.Controls;
using Layout.Operation;
using log4net;
using System.Windows.Controls.Primitives;

namespace Layout.DataManage
{
	public class DataSettingWindowModel : ModelBase
	{
		/// <summary>
		/// データ管理設定
		/// </summary>
		private ServiceSetting dataSetting = new ServiceSetting();
		/// <summary>
		/// Replacing DataSetting swaps the whole ServiceSetting object and announces it once;
		/// changes made inside the existing object raise no notification from this model.
		/// </summary>
		public ServiceSetting DataSetting
		{
			get
			{
				return dataSetting;
			}

			set
			{
				dataSetting = value;
				OnPropertyChanged("DataSetting");
			}
		}

		/// <summary>
		/// DBのデータ保存 期間
		/// </summary>
		private string dbDataRetentionPeriod = "0";
		/// <summary>
		/// Kept as text and starting at "0"; nothing here checks that the text is a number.
		/// </summary>
		public string DBDataRetentionPeriod
		{
			get
			{
				return dbDataRetentionPeriod;
			}
			set
			{
				dbDataRetentionPeriod = value;
				OnPropertyChanged("DBDataRetentionPeriod");
			}
		}

		/// <summary>
		/// 月曜日 処理の対象
		/// </summary>
		private bool isMonday = true;
		/// <summary>
		/// Monday is the only weekday flag that starts as true; the other six start false, and no
		/// day's setter touches another day.
		/// </summary>
		public bool IsMonday
		{
			get
			{
				return isMonday;
			}
			set
			{
				isMonday = value;
				OnPropertyChanged("IsMonday");
			}
		}

		/// <summary>
		/// 火曜日 処理の対象
		/// </summary>
		private bool isTuesday = false;
		public bool IsTuesday
		{
			get
			{
				return isTuesday;
			}
			set
			{
				isTuesday = value;
				OnPropertyChanged("IsTuesday");
			}
		}

		/// <summary>
		/// 水曜日 処理の対象
		/// </summary>
		private bool isWednesday = false;
		public bool IsWednesday
		{
			get
			{
				return isWednesday;
			}
			set
			{
				isWednesday = value;
				OnPropertyChanged("IsWednesday");
			}
		}

		/// <summary>
		/// 木曜日 処理の対象
		/// </summary>

		private bool isThursday = false;
		public bool IsThursday
		{
			get
			{
				return isThursday;
			}
			set
			{
				isThursday = value;
				OnPropertyChanged("IsThursday");
			}
		}

		/// <summary>
		/// 金曜日 処理の対象
		/// </summary>
		private bool isFriday = false;
		public bool IsFriday
		{
			get
			{
				return isFriday;
			}
			set
			{
				isFriday = value;
				OnPropertyChanged("IsFriday");
			}
		}

		/// <summary>
		/// 土曜日 処理の対象
		/// </summary>

		private bool isSaturday = false;
		public bool IsSaturday
		{
			get
			{
				return isSaturday;
			}
			set
			{
				isSaturday = value;
				OnPropertyChanged("IsSaturday");
			}
		}

		/// <summary>
		/// 日曜日 処理の対象
		/// </summary>
		private bool isSunday = false;
		public bool IsSunday
		{
			get
			{
				return isSunday;
			}
			set
			{
				isSunday = value;
				OnPropertyChanged("IsSunday");
			}
		}

		/// <summary>
		/// チェックの入ったSKIPモードの変更可否
		/// </summary>
		private bool isCanCheckLowMode = false;
		public bool IsCanCheckLowMode
		{
			get
			{
				return isCanCheckLowMode;
			}
			set
			{
				isCanCheckLowMode = value;
				OnPropertyChanged("IsCanCheckLowMode");
			}

		}

		/// <summary>
		/// アーカイブのあり・なし
		/// </summary>
		private bool isCheckedArchiveON = false;
		/// <summary>
		/// The ON and OFF archive flags are separate fields starting false and true; setting one
		/// leaves the other as it was.
		/// </summary>
		public bool IsCheckedArchiveON
		{
			get
			{
				return isCheckedArchiveON;
			}
			set
			{
				isCheckedArchiveON = value;
				OnPropertyChanged("IsCheckedArchiveON");
			}
		}

		private bool isCheckedArchiveOFF = true;
		public bool IsCheckedArchiveOFF
		{
			get
			{
				return isCheckedArchiveOFF;
			}
			set
			{
				isCheckedArchiveOFF = value;
				OnPropertyChanged("IsCheckedArchiveOFF");
			}
		}

		/// <summary>
		/// Plain auto-property that raises no change notification; the two IsCheckedIndexType
		/// properties below read it, 0 meaning the first choice and 1 the second.
		/// </summary>
		public int IndexType { get; set; }

		public bool IsCheckedIndexType1
		{
			get
			{
				return IndexType == 0;
			}
			// Setting true moves IndexType to 0, while setting false leaves IndexType as it was,
			// so unchecking never selects the other type; only this property's own name is
			// announced.
			set
			{
				if(value)
				{
					IndexType = 0;
				}
				OnPropertyChanged("IsCheckedIndexType1");
			}
		}

		public bool IsCheckedIndexType2
		{
			get
			{
				return IndexType == 1;
			}
			set
			{
				if (value)
				{
					IndexType = 1;
				}
				OnPropertyChanged("IsCheckedIndexType2");
			}
		}

		/// <summary>
		/// アーカイブデータ削除への遷移条件
		/// </summary>
		private int archiveDeleteCondition = 0;
		public int ArchiveDeleteCondition
		{
			get
			{
				return archiveDeleteCondition;
			}
			// Example: with ArchiveRetentionPeriod still at its starting empty text, choosing
			// condition 1 fills in "3" with unit 1; if a period such as "6" was already entered,
			// or any other condition is chosen, period and unit stay unchanged. The condition's
			// own notification is raised before these defaults are written.
			set
			{
				archiveDeleteCondition = value;
				OnPropertyChanged("ArchiveDeleteCondition");

				// 選択したら　入力値を入れる

				if (value==1 && string.IsNullOrEmpty(ArchiveRetentionPeriod))
				{
					ArchiveRetentionPeriod = "3";
					ArchiveRetentionPeriodUnit = 1;
				}

			}
		}

		/// <summary>
		/// Starts empty, which is what lets the ArchiveDeleteCondition setter tell that no period
		/// has been entered yet.
		/// </summary>
		private string archiveRetentionPeriod = "";
		public string ArchiveRetentionPeriod
		{
			get
			{

				return archiveRetentionPeriod;
			}
			set
			{
				archiveRetentionPeriod = value;
				OnPropertyChanged("ArchiveRetentionPeriod");
			}
		}

		// アーカイブ保存期間単位
		private int archiveRetentionPeriodUnit = 0;
		public int ArchiveRetentionPeriodUnit
		{
			get
			{
				return archiveRetentionPeriodUnit;
			}
			set
			{
				archiveRetentionPeriodUnit = value;
				OnPropertyChanged("ArchiveRetentionPeriodUnit");
			}
		}


		/// <summary>
		/// CSVへの出力のあり・なし
		/// </summary>
		private bool isCheckedCSVOutputON = false;
		public bool IsCheckedCSVOutputON
		{
			get
			{
				return isCheckedCSVOutputON;
			}
			set
			{
				isCheckedCSVOutputON = value;
				OnPropertyChanged("IsCheckedCSVOutputON");
			}
		}
		/// <summary>
		/// Like the archive pair, the CSV ON and OFF flags start false and true and are set
		/// independently of each other.
		/// </summary>
		private bool isCheckedCSVOutputOFF = true;
		public bool IsCheckedCSVOutputOFF
		{
			get
			{
				return isCheckedCSVOutputOFF;
			}
			set
			{
				isCheckedCSVOutputOFF = value;
				OnPropertyChanged("IsCheckedCSVOutputOFF");
			}
		}

		/// <summary>
		/// Hour and minute are held as two-digit text starting at "01" and "00"; no range is
		/// enforced here.
		/// </summary>
		private string maintenanceHour = "01";
		public string MaintenanceHour
		{
			get
			{
				return maintenanceHour;
			}
			set
			{
				maintenanceHour = value;
				OnPropertyChanged("MaintenanceHour");

			}
		}

		private string maintenanceMinute = "00";
		public string MaintenanceMinute
		{
			get
			{
				return maintenanceMinute;
			}
			set
			{
				maintenanceMinute = value;
				OnPropertyChanged("MaintenanceMinute");
			}
		}

		private bool isEnabledCSVOutput = false;
		public bool IsEnabledCSVOutput
		{
			get
			{
				return isEnabledCSVOutput;
			}
			set
			{
				isEnabledCSVOutput = value;
				OnPropertyChanged("IsEnabledCSVOutput");
			}
		}
	}
}
