/*
 * Holds the viewer's settings as public fields with default values, covering site address,
 * regular-run time, connection details, proxy, search limits and window placement. copyObj returns
 * a separate ViewerSetting that carries every field's current value.
 */
using System.Xml.Serialization;
using Common;
using Layout.AgentClient;

namespace Layout.Setting
{
    public class ViewerSetting : IManagedSetting, XMLFile
    {
        #region メンバー
		public bool IsWindowMaximized = false;
        #endregion

        #region コンストラクタ
        public ViewerSetting()
        {
        }
        #endregion

        #region IManagedSettingメンバ
        /// <summary>
        /// Starts from a new instance, whose fields hold their defaults, then overwrites each field
        /// with this instance's value. Any field added to the class must also be copied here, or
        /// the copy keeps the default. The result is typed object, so callers cast it back.
        /// </summary>
        public object copyObj()
        {
            ViewerSetting obj = new ViewerSetting();

            obj.WebSiteUrl = this.WebSiteUrl;
            obj.ExecutionTimeOfRegularRun = this.ExecutionTimeOfRegularRun;
            obj.IsSaveConnectionInfo = this.IsSaveConnectionInfo;
            obj.AccessPoint = this.AccessPoint;
            obj.AccountName = this.AccountName;
            obj.VAServerProxy = this.VAServerProxy;
            obj.NumberOfSimultaneousSearches = this.NumberOfSimultaneousSearches;
            obj.RepetitionWaitTimeOfSimultaneousSearches = this.RepetitionWaitTimeOfSimultaneousSearches;

			obj.IsWindowMaximized = this.IsWindowMaximized;
			obj.WindowLeft = this.WindowLeft;
			obj.WindowTop = this.WindowTop;
			obj.WindowWidth = this.WindowWidth;
			obj.WindowHeight = this.WindowHeight;

			return obj;
	    }
        #endregion
		
		public string WebSiteUrl = "https://viewer-site.example/";
        public int ExecutionTimeOfRegularRun = 90;
        public bool IsSaveConnectionInfo = true;
        public string AccessPoint = "";
        public string AccountName = "";
        public ProxySetting VAServerProxy = new ProxySetting();
		public int NumberOfSimultaneousSearches = 3;
        public int RepetitionWaitTimeOfSimultaneousSearches = 500;
		
		/// <summary>
		/// Window placement and size, copied in copyObj together with IsWindowMaximized.
		/// </summary>
		public double WindowLeft = -1;
		public double WindowTop = -1;
		public double WindowWidth = 1120;
		public double WindowHeight = 700;
    }
}
