// Stand-in for the agent server (エージェントサーバーのスタンドイン): the settings and counts of
// SystemSettingCtrl that the summary report reads: the whole service setting kept per managed server
// (getAgentSetting / setAgentSetting, also used by the setup and data-management windows) and the
// success and failure counts of one day, counted from the server's audit records (getDataCountLog).
using System;
using System.Globalization;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class SystemSettingCtrlService
    {
        private const string METHOD_CODE_GET_AGENT_SETTING = "SS02";
        private const string METHOD_CODE_SET_AGENT_SETTING = "SS03";
        private const string METHOD_CODE_GET_DATA_COUNT_LOG = "SS14";

        /// <summary>
        /// 管理対象サーバーのサービス設定(最後に保存されたもの)
        /// </summary>
        public ServiceSetting getAgentSetting(string MAServerId)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_AGENT_SETTING, data => data.Setting);
        }

        /// <summary>
        /// 管理対象サーバーのサービス設定を丸ごと置き換える(設定がない場合はSS03/02)。インデックスの種類が
        /// 変わればインデックスを削除する(作成時に新しい種類で作り直す)
        /// </summary>
        public void setAgentSetting(string MAServerId, ServiceSetting setting)
        {
            if (setting == null)
            {
                throw StandInFault.Create(METHOD_CODE_SET_AGENT_SETTING, "02", "サービス設定が指定されていません。");
            }
            store.WithServer(MAServerId, METHOD_CODE_SET_AGENT_SETTING, data =>
            {
                if (setting.Basic != null && data.Setting.Basic != null && setting.Basic.IndexType != data.Setting.Basic.IndexType)
                {
                    data.DeleteIndexes();
                }
                data.Setting = setting;
            });
        }

        /// <summary>
        /// 指定日の監査ログの成功・失敗の件数
        /// </summary>
        public DataCountLog getDataCountLog(string MAServerId, DateTime date)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_DATA_COUNT_LOG, data =>
            {
                DataCountLog countLog = new DataCountLog();
                countLog.table_type = AuditRecordMaker.TABLE_TYPE;
                countLog.ymd = int.Parse(date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                foreach (ShareContentAccess record in data.AuditRecords.Where(record => record.time_created.Date == date.Date))
                {
                    if ((record.keywords & AuditRecordMaker.KEYWORD_AUDIT_SUCCESS) != 0)
                    {
                        countLog.count_success++;
                    }
                    else if ((record.keywords & AuditRecordMaker.KEYWORD_AUDIT_FAILURE) != 0)
                    {
                        countLog.count_failure++;
                    }
                }
                return countLog;
            });
        }
    }
}
