// Stand-in for the agent server (エージェントサーバーのスタンドイン): attack detection
// (AttackDetectionCtrl, base + sessionId + "/AttackDetection").
// The operations are in AttackDetectionCtrlService.AttackDetection.cs; here the host's part and the
// Task-based twins.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class AttackDetectionCtrlService : AttackDetectionCtrl
    {
        private readonly StandInStore store;

        public AttackDetectionCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task<AttackDetectionSettingBean> getAttackDetectionSettingAsync(string MAServerId)
        {
            return StandInTask.Run(() => getAttackDetectionSetting(MAServerId));
        }

        public Task setAttackDetectionSettingAsync(string MAServerId, AttackDetectionSettingBean setting)
        {
            return StandInTask.Run(() => setAttackDetectionSetting(MAServerId, setting));
        }

        public Task<AttackDetectionList> getAttackDetectionOccurringAsync(string MAServerId, int page, int limit)
        {
            return StandInTask.Run(() => getAttackDetectionOccurring(MAServerId, page, limit));
        }

        public Task<AttackDetectionList> getAttackDetectionLogAsync(string MAServerId, int page, int limit)
        {
            return StandInTask.Run(() => getAttackDetectionLog(MAServerId, page, limit));
        }

        public Task clearAttackDetectionLogAsync(string MAServerId)
        {
            return StandInTask.Run(() => clearAttackDetectionLog(MAServerId));
        }

        public Task<AttackDetectionDetailsBean[]> getAttackDetectionOccurringDetailsAsync(string MAServerId, string detect_id, int page, int limit)
        {
            return StandInTask.Run(() => getAttackDetectionOccurringDetails(MAServerId, detect_id, page, limit));
        }

        public Task<AttackDetectionDetailsBean[]> getAttackDetectionLogDetailsAsync(string MAServerId, string detect_id, int page, int limit)
        {
            return StandInTask.Run(() => getAttackDetectionLogDetails(MAServerId, detect_id, page, limit));
        }

        public Task<FileData> getAttackDetectionCSVAsync(AttackDetectionCSVRequest request)
        {
            return StandInTask.Run(() => getAttackDetectionCSV(request));
        }

        public Task<AttackDetectionSettingBean> getAttackDetectionDefaultSettingAsync(string MAServerId)
        {
            return StandInTask.Run(() => getAttackDetectionDefaultSetting(MAServerId));
        }

        public Task setAttackBlockAsync(string MAServerId, AttackDetectionBean target)
        {
            return StandInTask.Run(() => setAttackBlock(MAServerId, target));
        }

        public Task<string> cancelAttackBlockAsync(string MAServerId, AttackDetectionBean target)
        {
            return StandInTask.Run(() => cancelAttackBlock(MAServerId, target));
        }

        public Task<AttackDetectionNotBlockBean[]> getAttackDetectionNotBlockListAsync(string MAServerId)
        {
            return StandInTask.Run(() => getAttackDetectionNotBlockList(MAServerId));
        }

        public Task saveAttackDetectionNotBlockListAsync(string MAServerId, AttackDetectionNotBlockBean[] items)
        {
            return StandInTask.Run(() => saveAttackDetectionNotBlockList(MAServerId, items));
        }
    }
}
