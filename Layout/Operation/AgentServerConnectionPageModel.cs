/*
 * Holds the connection page's display state as bindable properties, and each setter stores the
 * value and then raises a change notification through ModelBase so bound views re-read it.
 * ServerVersion also drives the derived InRangeVersion string, so setting the version triggers a
 * second notification for that property.
 */
using Layout.AgentClient;
using Layout.Utility;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation {
    /// <summary>
    /// エージェントサービス 接続 ページ モデル
    /// </summary>
    public class AgentServerConnectionPageModel : ModelBase {
        private bool isDuringUpdateContentsAsync = false;
        /// <summary>
        /// エージェントサービス 情報 コンテンツ 更新中か
        /// </summary>
        public bool IsDuringUpdateContentsAsync {
            get {
                return this.isDuringUpdateContentsAsync;
            }
            set {
                this.isDuringUpdateContentsAsync = value;
                base.OnPropertyChanged("IsDuringUpdateContentsAsync");
            }
        }

        /// <summary>
        /// Starts as Disconnection until the page copies in the selected server's real status.
        /// </summary>
        private ManagedAgentServerStatus serverStatus = ManagedAgentServerStatus.Disconnection;
        /// <summary>
        /// エージェントサービス 状態
        /// </summary>
        public ManagedAgentServerStatus ServerStatus {
            get {
                return this.serverStatus;
            }
            set {
                this.serverStatus = value;
                base.OnPropertyChanged("ServerStatus");
            }
        }

        private string serverName = "";
        /// <summary>
        /// エージェントサービス名
        /// </summary>
        public string ServerName {
            get {
                return this.serverName;
            }
            set {
                this.serverName = value;
                base.OnPropertyChanged("ServerName");
            }
        }

        private string serverIPAddress = "";
        /// <summary>
        /// エージェントサービス IPアドレス
        /// </summary>
        public string ServerIPAddress {
            get {
                return this.serverIPAddress;
            }
            set {
                this.serverIPAddress = value;
                base.OnPropertyChanged("ServerIPAddress");
            }
        }

        private Boolean isLicenseOverlap = false;
        /// <summary>
        /// ライセンスの重複が発生してるか
        /// </summary>
        public Boolean IsLicenseOverlap {
            get {
                return this.isLicenseOverlap;
            }
            set {
                this.isLicenseOverlap = value;
                base.OnPropertyChanged("IsLicenseOverlap");
            }
        }

        /// <summary>
        /// Defaults to three zeros so InRangeVersion can read indices 0 and 1 before any version is
        /// assigned, which shows "0.0". Any array assigned later needs at least two elements for
        /// the same reason.
        /// </summary>
        private int[] serverVersion = new int[3];
        /// <summary>
        /// エージェントサービスのバージョン
        /// </summary>
        public int[] ServerVersion {
            get {
                return this.serverVersion;
            }
            set {
                this.serverVersion = value;

                // Assigning InRangeVersion below stores nothing. Its setter only raises the
                // notification that makes the binding fetch the new "major.minor" text.
                base.OnPropertyChanged("ServerVersion");
                // XAMLのBinding.Pathプロパティを"ServerVersion"とすればそれだけで十分なはずだが、うまく更新されないので追加で実施
                this.InRangeVersion = "";
            }
        }

        /// <summary>
        /// メジャーバージョンとマイナーレビジョンを"a.b"形式で格納する文字列
        /// </summary>
        public string InRangeVersion {
            get {
                // Uses only the first two elements, so a version of [2, 5, 1] is shown as "2.5"
                // and the third element is ignored.
                return string.Format("{0}.{1}", this.serverVersion[0], this.serverVersion[1]);
            }
            set {
                // The assigned value is discarded, and the property is always recomputed from
                // serverVersion. Assigning any string just acts as a refresh trigger.
                base.OnPropertyChanged("InRangeVersion");
            }
        }
    }
}
