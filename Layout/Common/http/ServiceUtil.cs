/*
 * Builds the WCF client settings for reaching an agent server. CreateBind returns a
 * BasicHttpBinding with one timeout for send, receive, open and close, size and string quotas at
 * their maximum, and transport security when isSecure is set, adding Basic authentication when
 * user authentication is also asked for. setHTTPProxy and resetHTTPProxy switch the process-wide
 * default web proxy, so a proxy set for one connection applies to every request that uses the
 * default until it is reset.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using Layout.AgentClient;

namespace Common.http
{
    /// <summary>
    /// エージェントサーバーへの接続(バインディングとプロキシ)を作る
    /// </summary>
    public static class ServiceUtil
    {
        /// <summary>
        /// サーバーとの時刻のずれの許容値
        /// </summary>
        public static TimeSpan SYSTEM_TIME_ERROR_TOLERANCE { get; set; }

        /// <summary>
        /// 起動時の既定のプロキシ(プロキシを使わない接続で戻す)
        /// </summary>
        private static readonly IWebProxy systemDefaultProxy = WebRequest.DefaultWebProxy;

        /// <summary>
        /// SOAP(BasicHttpBinding)のバインディングを作る。httpsでは通信を暗号化し、サインイン後は
        /// ユーザー名とワンタイムパスワードで認証する。
        /// </summary>
        public static BasicHttpBinding CreateBind(string name, TimeSpan timeout, bool isSecure, bool isUserAuth)
        {
            // Transport mode means https; None sends plain HTTP without message security.
            BasicHttpBinding binding = new BasicHttpBinding(isSecure ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.Name = name;
            binding.SendTimeout = timeout;
            binding.ReceiveTimeout = timeout;
            binding.OpenTimeout = timeout;
            binding.CloseTimeout = timeout;
            // In buffered transfer MaxBufferSize must equal MaxReceivedMessageSize, so both are
            // raised together to let large responses through.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 64;
            // Over plain HTTP no credential type is set, so isUserAuth has no effect unless
            // isSecure is also true.
            if (isSecure && isUserAuth)
            {
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            return binding;
        }

        /// <summary>
        /// 指定のプロキシサーバー経由で接続するように設定する
        /// </summary>
        public static void setHTTPProxy(ServiceEndpoint serviceEndpoint, ChannelFactory channelFactory, ProxySetting proxySetting)
        {
            // Bindings of other types are left alone and the default proxy is not touched.
            BasicHttpBinding binding = serviceEndpoint.Binding as BasicHttpBinding;
            if (binding == null)
            {
                return;
            }
            // Passing false for bypass-on-local sends local addresses through the proxy as well; a
            // server or port that does not form a valid URI makes this constructor throw.
            WebProxy proxy = new WebProxy(new Uri("http://" + proxySetting.Server + ":" + proxySetting.Port), false);
            if (proxySetting.Use_Account)
            {
                proxy.Credentials = new NetworkCredential(proxySetting.UserName, proxySetting.UserPass);
            }
            // 資格情報付きのプロキシはWCFのバインディングに持たせられないため、既定のプロキシとして使う
            WebRequest.DefaultWebProxy = proxy;
            // With this flag the binding uses WebRequest.DefaultWebProxy instead of a proxy
            // address of its own.
            binding.UseDefaultWebProxy = true;
        }

        /// <summary>
        /// 以前の接続で設定したプロキシをやめ、起動時の既定のプロキシに戻す
        /// </summary>
        public static void resetHTTPProxy()
        {
            // Affects every later request in the process that uses the default proxy.
            WebRequest.DefaultWebProxy = systemDefaultProxy;
        }
    }
}
