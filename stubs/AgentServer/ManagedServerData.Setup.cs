// Stand-in for the agent server (エージェントサーバーのスタンドイン): what the setup windows change
// on one managed agent server beyond its ServiceSetting.
namespace AgentServer
{
    public partial class ManagedServerData
    {
        /// <summary>一時フォルダが圧縮されているか(CompressTmpDirで切り替える)</summary>
        public bool TmpDirCompressed { get; set; }
    }
}
