/*
 * View model for the settings dialog. It holds the server's system settings and attack-detection
 * settings and exposes the bean's effective flag as an Effectively value for binding.
 */
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.AttackDetection
{
    /// <summary>
    /// 攻撃検知設定 画面 Model
    /// </summary>
    public class AttackDetectionSettingWindowModel : ModelBase
    {
        private ServiceSetting systemSetting = new ServiceSetting();
        /// <summary>
        /// システム設定
        /// </summary>
        public ServiceSetting SystemSetting
        {
            get
            {
                return systemSetting;
            }
            set
            {
                systemSetting = value;
                OnPropertyChanged("SystemSetting");
            }
        }

        private AttackDetectionSettingBean _attackDetectionSetting = new AttackDetectionSettingBean();
        /// <summary>
        /// 攻撃検知設定
        /// </summary>
        public AttackDetectionSettingBean AttackDetectionSetting
        {
            get
            {
                return _attackDetectionSetting;
            }
            set
            {
                _attackDetectionSetting = value;
                OnPropertyChanged("AttackDetectionSetting");
                // Effectively is derived from the bean just replaced, so its binding must also be
                // told to re-read.
                OnPropertyChanged("Effectively");
            }
        }

        /// <summary>
        /// 攻撃検知設定の有効・無効
        /// </summary>
        public Effectively Effectively
        {
            get
            {
                // Maps true to Effective and false to Ineffective. The setter writes straight into
                // the current bean, so a later replacement of AttackDetectionSetting discards that
                // value.
                return AttackDetectionSetting.effective ? Effectively.Effective : Effectively.Ineffective;
            }
            set
            {
                AttackDetectionSetting.effective = (value == Effectively.Effective);
                OnPropertyChanged("Effectively");
            }
        }
    }
}
