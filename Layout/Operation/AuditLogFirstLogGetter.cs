/*
 * Worker that keeps the first log of each fetched batch and returns its ID; a non-null but empty
 * batch makes First throw InvalidOperationException.
 */
using Layout.Audit;
using System.Collections.Generic;
using System.Linq;


namespace Layout.Operation
{
    /// <summary>
    /// ŏ1ENʗp}[WÎxWS擾錸ޏ΂
    /// </summary>
    public class AuditLogFirstLogGetter : AuditLogWorker
    {
        /// <summary>
        /// Set on each WorkInAuditLog call; it stays null until a non-null batch has been handled.
        /// </summary>
        public AuditLog AquwiredAuditLog { get; set; }

        /// <summary>
        /// WST
        /// </summary>
        /// <param name="useAuditLog"></param>
        /// <returns>Ē΂̔AhXԁB</returns>
        protected override long WorkInAuditLog(List<AuditLog> useAuditLog)
        {
            // łring݊Ă悤Ɂᄋ񂾌hɂoΖɁbtɂȂất͂߂WS𔲂Ă܂܂̔AhXԂ
            this.AquwiredAuditLog = useAuditLog.First();
            // ܂܂l^[
            return useAuditLog.First().ID;
        }
    }
}
