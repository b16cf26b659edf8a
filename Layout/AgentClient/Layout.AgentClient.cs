/*
 * Holds one shared connection to an agent server and builds a WCF client for each of its services.
 * ResetConnection closes any earlier manager, and the private constructor then builds the base
 * address and logs in, keeping the access info that the login call returns. Each other Create
 * method joins the base address, the access info's Id and a service path, and passes the user name
 * and the one-time password from that access info as credentials. Get methods cache one client per
 * service, while Abort methods, CloseAll and Dispose release the cached clients. Logout clears the
 * shared instance, so getInstance fails until ResetConnection runs again.
 */
using log4net;
using log4net.Config;
using System;
using System.ComponentModel;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security;
using System.Security.Authentication;
using System.Windows;
using System.Windows.Controls;
using Layout.AgentPrmClient;
using Common.http;

namespace Layout.AgentClient
{
	/// <summary>
	/// Instances are only made through ResetConnection, because the constructor is private; a
	/// manager always finishes its constructor logged in, or it throws.
	/// </summary>
	public class AgentClientManager
	{
		//	System Time Tolerance
		private static readonly TimeSpan SYSTEM_TIME_ERROR_TOLERANCE = new TimeSpan(1, 0, 0);

		// Standard Ws-HttpBinding Timout Time
		private static readonly TimeSpan TRANSFER_TIMEOUT_NORMAL   = new TimeSpan(0, 1, 0);
		private static readonly TimeSpan TRANSFER_TIMEOUT_IMMEDIATELY = new TimeSpan(0, 0, 1);
		private static readonly TimeSpan TRANSFER_TIMEOUT_STANDBY = new TimeSpan(24, 0, 0);

		/// <summary>
		/// The ten-minute timeout is given to the ShareAudit, AccessMonitoring and AttackDetection
		/// bindings; the other bindings use the one-minute normal timeout.
		/// </summary>
		private static readonly TimeSpan TRANSFER_TIMEOUT_AUDIT_LOG = new TimeSpan(0, 10, 0);

		// Connection Protcol
		public static readonly string HTTP = "http://";
		public static readonly string HTTPS = "https://";

		private bool IsSecure { get; set; }

		private string Protocol { get; set; }
		private string IPAddress { get; set; }
		private string PortNumber { get; set; }
		private string ServerName { get; set; }
		private string UserName { get; set; }
		private AppSrvAccessInfo appAccessInf { get; set; }
		/// <summary>
		/// Reads false until login has returned access info with a non-empty one-time password. The
		/// login binding, made in the constructor before appAccessInf is set, is therefore always
		/// built with false.
		/// </summary>
		private bool isUserAuth
		{
			get
			{
				return appAccessInf != null ? !String.IsNullOrEmpty(appAccessInf.Onetime_Passwd) : false;
			}
		}
		private ProxySetting VAServerProxy { get; set; }

		private string AgentClinetAddress { get; set; }

		private LoginCtrlClient LoginCtrl { get; set; }

		private ManagedAgentServerCtrlClient ManagedAgentServerCtrl { get; set; }
		private ManagedAgentServerCtrlClient ManagedAgentServerConnectionTestCtrl { get; set; }
	    private SystemSettingCtrlClient SystemSettincCtrl { get; set; }
        private AccessMonitoringCtrlClient AccessMonitoringCtrl { get; set; }
        private AttackDetectionCtrlClient AttackDetectionCtrl { get; set; }
		private WarnObstacleCtrlClient WarnObstacleCtrl { get; set; }
		private LicenseSettingCtrlClient LicenseSettingCtrl { get; set; }
        private RestorationCtrlClient RestorationCtrl { get; set; }

		/// <summary>
		/// Set by ResetConnection and set back to null by Logout, which runs in CloseAll and
		/// Dispose.
		/// </summary>
		private static AgentClientManager _mgr = null;

		/// <summary>
		/// CloseAll on the old manager logs out, and that already nulls _mgr. If the new
		/// constructor then throws, for example because the login fails, _mgr stays null and
		/// getInstance keeps throwing.
		/// </summary>
		public static void ResetConnection(string protocol, string ipAddress, string portNumber, string serverName, string userName, string password, ProxySetting vaServerProxy)
		{
			if (_mgr != null)
				_mgr.CloseAll();

			_mgr = new AgentClientManager(protocol, ipAddress, portNumber, serverName, userName, password, vaServerProxy);
		}
        public static AgentClientManager getInstance()
		{
			if (_mgr == null) 
                throw new InvalidOperationException("ResetConnectionを行ってから実行して下さい");
			return _mgr;
		}

		/// <summary>
		/// The order matters: SetHttpProxy reads VAServerProxy, and CreateLoginCtrlClient reads
		/// AgentClinetAddress and IsSecure. These must all be set before Login builds the login
		/// client.
		/// </summary>
		private AgentClientManager(string protocol, string ipAddress, string portNumber, string serverName, string userName, string password, ProxySetting vaServerProxy)
        {
			// Copies the one-hour tolerance into a static field of ServiceUtil, so every new
			// manager writes the same process-wide value.
			ServiceUtil.SYSTEM_TIME_ERROR_TOLERANCE	= SYSTEM_TIME_ERROR_TOLERANCE;

            Protocol = protocol;
            IPAddress = ipAddress;
            PortNumber = portNumber;
            ServerName = serverName;
            UserName = userName;
            VAServerProxy = vaServerProxy;
           
            MakeAgentClientAddress();
            Login(password);
        }

		/// <summary>
		/// Logout runs first, because it needs the login client and the current access info. Each
		/// abort that follows only acts on an Opened client, and the login client is aborted last
		/// because Logout may have just created it.
		/// </summary>
		public void Dispose()
        {
			Logout();
			AbortManagedAgentServerCtrlClient();
			AbortManagedAgentServerConnectionTestCtrlClient();
			AbortSystemSettingCtrlClient();
			AbortAccessMonitoringCtrlClient();
			AbortAttackDetectionCtrlClient();
			AbortWarnObstacleCtrlClient();
			AbortLicenseSettingCtrlClient();
            AbortLoginCtrlClient();
        }

		/// <summary>
		/// Logging out first needs a working login client; if the logout call throws, none of the
		/// clients below are closed.
		/// </summary>
		public void CloseAll()
		{
			Logout();

			// Clients are closed and cleared only while Opened; a Created, Faulted or Closed
			// client keeps its field. The Get method replaces a Faulted one and returns the others
			// again.
			if (ManagedAgentServerCtrl != null && ManagedAgentServerCtrl.State == CommunicationState.Opened)
			{
				ManagedAgentServerCtrl.Close();
				ManagedAgentServerCtrl = null;
			}

			if (ManagedAgentServerConnectionTestCtrl != null && ManagedAgentServerConnectionTestCtrl.State == CommunicationState.Opened)
			{
				ManagedAgentServerConnectionTestCtrl.Close();
				ManagedAgentServerConnectionTestCtrl = null;
			}

            if (SystemSettincCtrl != null && SystemSettincCtrl.State == CommunicationState.Opened)
			{
                SystemSettincCtrl.Close();
                SystemSettincCtrl = null;
			}

			if (AccessMonitoringCtrl != null && AccessMonitoringCtrl.State == CommunicationState.Opened)
			{
				AccessMonitoringCtrl.Close();
				AccessMonitoringCtrl = null;
			}

			if (AttackDetectionCtrl != null && AttackDetectionCtrl.State == CommunicationState.Opened)
			{
				AttackDetectionCtrl.Close();
				AttackDetectionCtrl = null;
			}

			if (WarnObstacleCtrl != null && WarnObstacleCtrl.State == CommunicationState.Opened)
			{
				WarnObstacleCtrl.Close();
				WarnObstacleCtrl = null;
			}

			if (LicenseSettingCtrl != null && LicenseSettingCtrl.State == CommunicationState.Opened)
			{
				LicenseSettingCtrl.Close();
				LicenseSettingCtrl = null;
			}

			if (LoginCtrl != null && LoginCtrl.State == CommunicationState.Opened)
			{
				LoginCtrl.Close();
				LoginCtrl = null;
			}
		}

		/// <summary>
		/// The login endpoint is the base address plus "Login". No credentials are set, because the
		/// password goes to login2 as an argument.
		/// </summary>
		private LoginCtrlClient CreateLoginCtrlClient()
		{
			var binding		= ServiceUtil.CreateBind("LoginCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint	= new EndpointAddress(AgentClinetAddress + "Login");
			var client		= new LoginCtrlClient(binding, endpoint);
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		public ManagedAgentServerCtrlClient CreateManagedAgentServerCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("ManagedAgentServerCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/ManagedAgentServer");
			var client = new ManagedAgentServerCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		/// <summary>
		/// Builds the same client as CreateManagedAgentServerCtrlClient, but the result is kept in
		/// a separate field. A connection test therefore never reuses or replaces the main
		/// ManagedAgentServer client.
		/// </summary>
		public ManagedAgentServerCtrlClient CreateManagedAgentServerConnectionTestCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("ManagedAgentServerCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/ManagedAgentServer");
			var client = new ManagedAgentServerCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		public SystemSettingCtrlClient CreateSystemSettingCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("SystemSettingCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/SystemSetting");
			var client = new SystemSettingCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		/// <summary>
		/// No Get method caches this client, so each call returns a new instance that the caller
		/// must close or abort.
		/// </summary>
		public ShareAuditCtrlClient CreateShareAuditCtrlClient()
		{
			ShareAuditCtrlClient client = null;

			var binding		= ServiceUtil.CreateBind("ShareAuditCtrl", TRANSFER_TIMEOUT_AUDIT_LOG, IsSecure, isUserAuth);
			var endpoint	= new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/ShareAudit");

			client = new ShareAuditCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			
			SetHttpProxy(client.Endpoint, client.ChannelFactory);

			return client;
		}

		public AccessMonitoringCtrlClient CreateAccessMonitoringCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("AccessMonitoringCtrl", TRANSFER_TIMEOUT_AUDIT_LOG, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/AccessMonitoring");
			var client = new AccessMonitoringCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
            SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		public AttackDetectionCtrlClient CreateAttackDetectionCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("AttackDetectionCtrl", TRANSFER_TIMEOUT_AUDIT_LOG, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/AttackDetection");
			var client = new AttackDetectionCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		public WarnObstacleCtrlClient CreateWarnObstacleCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("WarnObstacleCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/WarnObstacle");
			var client = new WarnObstacleCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

		public LicenseSettingCtrlClient CreateLicenseSettingCtrlClient()
		{
			var binding = ServiceUtil.CreateBind("LicenseSettingCtrlCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
			var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/LicenseSetting");
			var client = new LicenseSettingCtrlClient(binding, endpoint);
			client.ClientCredentials.UserName.UserName = UserName;
			client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
			SetHttpProxy(client.Endpoint, client.ChannelFactory);
			return client;
		}

        public RestorationCtrlClient CreateRestorationCtrlClient()
        {
            var binding = ServiceUtil.CreateBind("RestorationCtrl", TRANSFER_TIMEOUT_NORMAL, IsSecure, isUserAuth);
            var endpoint = new EndpointAddress(AgentClinetAddress + appAccessInf.Id.ToString() + "/Restoration");
            var client = new RestorationCtrlClient(binding, endpoint);
            client.ClientCredentials.UserName.UserName = UserName;
            client.ClientCredentials.UserName.Password = appAccessInf.Onetime_Passwd;
            SetHttpProxy(client.Endpoint, client.ChannelFactory);
            return client;
        }

		/// <summary>
		/// Login and Logout both get their client here. A client that is Created, Opened or Closed
		/// is returned again; only a missing or Faulted client is replaced.
		/// </summary>
		public LoginCtrlClient GetLoginCtrlClient()
		{
			if (LoginCtrl == null || LoginCtrl.State == CommunicationState.Faulted)
			{
				LoginCtrl = CreateLoginCtrlClient();
			}

			return LoginCtrl;
		}

		/// <summary>
		/// Only an Opened client is aborted and cleared; a Created or Faulted client stays in the
		/// field.
		/// </summary>
		public void AbortLoginCtrlClient()
		{
			if (LoginCtrl != null && LoginCtrl.State == CommunicationState.Opened)
			{
				LoginCtrl.Abort();
				LoginCtrl = null;
			}
		}

		public ManagedAgentServerCtrlClient GetManagedAgentServerCtrlClient()
		{
			if (ManagedAgentServerCtrl == null || ManagedAgentServerCtrl.State == CommunicationState.Faulted)
			{
				ManagedAgentServerCtrl = CreateManagedAgentServerCtrlClient();
			}

			return ManagedAgentServerCtrl;
		}

		public void AbortManagedAgentServerCtrlClient()
		{
			if (ManagedAgentServerCtrl != null && ManagedAgentServerCtrl.State == CommunicationState.Opened)
			{
				ManagedAgentServerCtrl.Abort();
				ManagedAgentServerCtrl = null;
			}
		}

		/// <summary>
		/// Unlike the other Get methods, this one also replaces a Closed or Closing client. A
		/// connection test is therefore not handed a client that can no longer open, only a
		/// Created, Opening or Opened one.
		/// </summary>
		public ManagedAgentServerCtrlClient GetManagedAgentServerConnectionTestCtrlClient()
		{
            if (ManagedAgentServerConnectionTestCtrl == null)
			{
				ManagedAgentServerConnectionTestCtrl = CreateManagedAgentServerConnectionTestCtrlClient();
			}
            else if (ManagedAgentServerConnectionTestCtrl.State == CommunicationState.Closed
                    || ManagedAgentServerConnectionTestCtrl.State == CommunicationState.Closing
                    || ManagedAgentServerConnectionTestCtrl.State == CommunicationState.Faulted)
			{
                ManagedAgentServerConnectionTestCtrl = CreateManagedAgentServerConnectionTestCtrlClient();
			}

			return ManagedAgentServerConnectionTestCtrl;
		}

		public void AbortManagedAgentServerConnectionTestCtrlClient()
		{
			if (ManagedAgentServerConnectionTestCtrl != null && ManagedAgentServerConnectionTestCtrl.State == CommunicationState.Opened)
			{
				ManagedAgentServerConnectionTestCtrl.Abort();
				ManagedAgentServerConnectionTestCtrl = null;
			}
		}

		public SystemSettingCtrlClient GetSystemSettingCtrlClient()
		{
            if (SystemSettincCtrl == null || SystemSettincCtrl.State == CommunicationState.Faulted)
			{
                SystemSettincCtrl = CreateSystemSettingCtrlClient();
			}

            return SystemSettincCtrl;
		}

		public void AbortSystemSettingCtrlClient()
		{
			if (SystemSettincCtrl != null && SystemSettincCtrl.State == CommunicationState.Opened)
			{
                SystemSettincCtrl.Abort();
                SystemSettincCtrl = null;
			}
		}

		public AccessMonitoringCtrlClient GetAccessMonitoringCtrlClient()
		{
			if (AccessMonitoringCtrl == null || AccessMonitoringCtrl.State == CommunicationState.Faulted)
			{
				AccessMonitoringCtrl = CreateAccessMonitoringCtrlClient();
			}

			return AccessMonitoringCtrl;
		}

		public void AbortAccessMonitoringCtrlClient()
		{
			if (AccessMonitoringCtrl != null && AccessMonitoringCtrl.State == CommunicationState.Opened)
			{
				AccessMonitoringCtrl.Abort();
				AccessMonitoringCtrl = null;
			}
		}

		public AttackDetectionCtrlClient GetAttackDetectionCtrlClient()
		{
			if (AttackDetectionCtrl == null || AttackDetectionCtrl.State == CommunicationState.Faulted)
			{
				AttackDetectionCtrl = CreateAttackDetectionCtrlClient();
			}

			return AttackDetectionCtrl;
		}

		public void AbortAttackDetectionCtrlClient()
		{
			if (AttackDetectionCtrl != null && AttackDetectionCtrl.State == CommunicationState.Opened)
			{
				AttackDetectionCtrl.Abort();
				AttackDetectionCtrl = null;
			}
		}

		public WarnObstacleCtrlClient GetWarnObstacleCtrlClient()
		{
			if (WarnObstacleCtrl == null || WarnObstacleCtrl.State == CommunicationState.Faulted)
			{
				WarnObstacleCtrl = CreateWarnObstacleCtrlClient();
			}

			return WarnObstacleCtrl;
		}

		public void AbortWarnObstacleCtrlClient()
		{
			if (WarnObstacleCtrl != null && WarnObstacleCtrl.State == CommunicationState.Opened)
			{
				WarnObstacleCtrl.Abort();
				WarnObstacleCtrl = null;
			}
		}

		public LicenseSettingCtrlClient GetLicenseSettingCtrlClient()
		{
			if (LicenseSettingCtrl == null || LicenseSettingCtrl.State == CommunicationState.Faulted)
			{
				LicenseSettingCtrl = CreateLicenseSettingCtrlClient();
			}

			return LicenseSettingCtrl;
		}

		public void AbortLicenseSettingCtrlClient()
		{
			if (LicenseSettingCtrl != null && LicenseSettingCtrl.State == CommunicationState.Opened)
			{
				LicenseSettingCtrl.Abort();
				LicenseSettingCtrl = null;
			}
		}

        public RestorationCtrlClient GetRestorationCtrlClient()
        {
            if (RestorationCtrl == null || RestorationCtrl.State == CommunicationState.Faulted)
            {
                RestorationCtrl = CreateRestorationCtrlClient();
            }

            return RestorationCtrl;
        }

        public void AbortRestorationCtrlClient()
        {
            if (RestorationCtrl != null && RestorationCtrl.State == CommunicationState.Opened)
            {
                RestorationCtrl.Abort();
                RestorationCtrl = null;
            }
        }

		/// <summary>
		/// Returns the version array from the login result as it is, with no copy; it needs the
		/// login from the constructor to have succeeded.
		/// </summary>
		public int[] GetVersionOfAgent()
		{
			return appAccessInf.Version;
		}

		private void MakeAgentClientAddress()
        {
			AgentClinetAddress = Protocol + IPAddress + ServerName + ":" + PortNumber + "/";
			if (Protocol.Equals(HTTPS)){
				IsSecure = true;
			} else {
				IsSecure = false;
			}
       }

		/// <summary>
		/// Reads VAServerProxy.Use_Proxy, so a manager must be built with a non-null proxy setting.
		/// When no proxy is used, the parameterless ServiceUtil.resetHTTPProxy is called instead,
		/// and it takes no endpoint.
		/// </summary>
		private void SetHttpProxy(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.ChannelFactory channelFactory)
		{
			if (VAServerProxy.Use_Proxy)
			{
				ServiceUtil.setHTTPProxy(serviceEndpoint, channelFactory, VAServerProxy);
			}
			else
			{
				ServiceUtil.resetHTTPProxy();
			}
		}

		/// <summary>
		/// Sends the user name, the password and the running application version to login2. A null
		/// result becomes an AuthenticationException, which makes the constructor and
		/// ResetConnection fail.
		/// </summary>
		private void Login(string password)
		{
			var version = Common.Utility.getCurrentVersion();
			LoginCtrlClient client = GetLoginCtrlClient();
			appAccessInf = client.login2(this.UserName, password, version);
            if (appAccessInf == null)
            {
                throw new AuthenticationException("ログイン認証に失敗しました。");
            }
		}

		/// <summary>
		/// Sends the stored access info to logout and then nulls the static _mgr, whichever manager
		/// calls it. After this, getInstance throws until the next ResetConnection.
		/// </summary>
		private void Logout()
		{
			LoginCtrlClient client = GetLoginCtrlClient();
			client.logout(appAccessInf);
			_mgr = null;
		}
	}
}
