// Stand-in for the agent server (エージェントサーバーのスタンドイン): licence settings
// (LicenseSettingCtrl, base + sessionId + "/LicenseSetting").
// The operations are in LicenseSettingCtrlService.License.cs; here the host's part and the
// Task-based twins.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class LicenseSettingCtrlService : LicenseSettingCtrl
    {
        private readonly StandInStore store;

        public LicenseSettingCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task<bool> isInExpirationDateAsync(string MAServerId)
        {
            return StandInTask.Run(() => isInExpirationDate(MAServerId));
        }

        public Task<LicenseInfo> getRegisteredLicenseInfoAsync(string MAServerId)
        {
            return StandInTask.Run(() => getRegisteredLicenseInfo(MAServerId));
        }

        public Task<bool> isPossibleLoginAsync(string MAServerId, string loginID, string password)
        {
            return StandInTask.Run(() => isPossibleLogin(MAServerId, loginID, password));
        }

        public Task<ActivationData[]> getActivationDataListAsync(string MAServerId, string loginID, string password)
        {
            return StandInTask.Run(() => getActivationDataList(MAServerId, loginID, password));
        }

        public Task<LicenseMode> getLicenseModeAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId)
        {
            return StandInTask.Run(() => getLicenseMode(MAServerId, loginID, password, licenseCode, activationId));
        }

        public Task registerSpecifiedActivationDataAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId)
        {
            return StandInTask.Run(() => registerSpecifiedActivationData(MAServerId, loginID, password, licenseCode, activationId));
        }

        public Task<LicenseFileData> getLicenseFileDataAsync(LicenseFileDataRequest request)
        {
            return StandInTask.Run(() => getLicenseFileData(request));
        }

        public Task<registerSpecifiedLicenseFileDataResponse> registerSpecifiedLicenseFileDataAsync(LicenseFileData request)
        {
            return StandInTask.Run(() => registerSpecifiedLicenseFileData(request));
        }

        public Task<bool> isNextConfirmationDateOverAsync(string MAServerId)
        {
            return StandInTask.Run(() => isNextConfirmationDateOver(MAServerId));
        }

        public Task<bool> checkLicenseServerAccessAsync(string MAServerId, ProxySetting psetting)
        {
            return StandInTask.Run(() => checkLicenseServerAccess(MAServerId, psetting));
        }

        public Task<bool> reloadLicenseAsync(string MAServerId)
        {
            return StandInTask.Run(() => reloadLicense(MAServerId));
        }
    }
}
