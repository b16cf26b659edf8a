/*
 * Base for workers that show fetched logs on screen. It holds the page size given at construction,
 * the agent server info whose result fields get updated, a sort-direction flag and a CSV writer.
 * The update hooks and MakeCSVHeader do nothing here; derived viewers override the update hooks to
 * move the displayed result range forward or back.
 */
using Orega.Audit.IO;
using System.Windows;
using Layout.Utility;
using Layout.Audit;
using System.Windows.Threading;
using Layout.AgentClient;


namespace Layout.Operation
{
    /// <summary>
    /// CXigŽgpj]ցdWST̖ړItEØ̂߂cX܂ŎgppB
    /// </summary>
    public abstract class AuditLogViewer : AuditLogWorker
    {
        // bws[Ӓ@̏͂ɂߋ̊NGXNC@p{[hASON[VǍآNIꍇۓ߂̒l}

        /// <summary>
        /// ŏd\f[^
        /// </summary>
        public static readonly int CONTENTS_MAX_NOT_SPECIFIED = -1;

        /// <summary>
        /// ŏd\f[^
        /// </summary>
        private readonly int contentsMax;
        /// <summary>
        /// ŏd\f[^
        /// </summary>
        public int ContentsMax
        {
            // Read-only after construction; the paging arithmetic in derived classes adds or
            // subtracts this value.
            get { return this.contentsMax; }
        }

        /// <summary>
        /// AʕKvȐ擪~ʒu\邽߂Ɏ~ʒu茋̏ςݗႦɕK݃`FbNKv
        /// JAʕAŌɍ~Wݖ̏ʒuꍇ[vΎgAfXNgbvŏʒu邽Ƀ}`XbhŒBXbhpӖႦWÍ΂낤B]_ߐsȕۈێ頾B
        /// </summary>
        public bool IsDescOfTimeCreated { get; set; }


        /// <summary>
        /// CSVoÕCX^X
        /// </summary>
        public CSVWriter CSVOutputter { get; set; }

        /// <summary>
        /// WŕKvSĂIuWFNg
        /// </summary>
        public ManagedAgentServerInfo TargetAgentServerInfo { get; set; }


        /// <summary>
        /// RXgN^
        /// </summary>
        public AuditLogViewer(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo)
        {
            this.contentsMax = contentsMax;
            this.TargetAgentServerInfo = targetAgentServerInfo;

            // The worked count starts at 0 for each new viewer, the same value
            // AuditLogWorker.Clear resets it to.
            this.WorkedNumber = 0;
        }


        /// <summary>
        /// Ôiʕ̊Jnhbg\AXL[Z
        /// </summary>
        public virtual void UpdateCurrentResultStart()
        {

        }

        /// <summary>
        /// Ô\JnʒuxĉB
        /// Op͕sĴ(ӏJn͊JnŕےĂ)
        /// </summary>
        public virtual void UpdateCurrentResultEnd()
        {

        }


        /// <summary>
        /// vZʒucgf\(pk傫ꍇ邪Aꏏł)
        /// </summary>
        public virtual void UpdateGreaterThanTotalResultVisibility()
        {

        }


        /// <summary>
        /// }͂܂܌ɂ
        /// </summary>
        public virtual void MakeCSVHeader()
        {

        }
    }
}
