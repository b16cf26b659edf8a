using Layout.AgentClient;
using Layout.Audit;
using System.Collections.Generic;


namespace Layout.Operation
{
    /// <summary>
    /// C^[FCgIۋxWST擾񐔂𐔂Aw肵wȂ̗vǉꂽꍇɔɑΉ邽߂AgpĂŜ̒ۂ̏s杂񂾗lԁB
    /// Ȃԏꍇͦ̌ayÂoօQ\ȗprͲ däâɑã].022敪Ƃ荞ldAdl(GvꗗsԕůéassiglUŶU01.doc)攺όv߂
    /// </summary>
    public abstract class AuditLogWorker
    {
        /// <summary>
        /// WST
        /// </summary>
        /// <param name="useAuditLog"></param>
        /// <returns>Ē΂̔AhXԂ</returns>
        protected abstract long WorkInAuditLog(List<AuditLog> useAuditLog);

        /// <summary>
        /// WSƎ̐錟WSĂ鐔ԂA XťY 1JnixvpsɂƁACXɂTCɐꍇATanOݒDňgĂ悤̂Ȃƌlf̂Ń`FbN͂ЁB
        /// </summary>
        public int WorkedNumber { get; protected set; }


        /// <summary>
        /// WSǃbp
        /// </summary>
        /// <param name="useAuditLog">WOST</param>
        /// <returns>Ē΂̔AhXīԁBREe[uIȒlԂB</returns>
        public long WorkWithAuditLog(List<AuditLog> useAuditLog)
        {
            // A null batch gives this marker, which tells StartSearch to move to the next table.
            long result = AuditLogTargetInfo.AUDIT_LOG_ID_NO_INFORMATION;

            if (useAuditLog != null) // "ID"
            {
                result = this.WorkInAuditLog(useAuditLog);
            }

            return result;
        }

        /// <summary>
        /// p 
        /// Page񏈗̏ꍇ An[gςݏɂ悤B
        /// PageӂƂ܂łɂ̍ŏIWSĂ܂ĂȂ߁Ā񏈗хXgɂƂƂȂāA
        /// 1ڂƂȂׁAŏI̖]ɓBĂƎvƂɏITĂїrÖ˼잪B
        /// </summary>
        /// <returns></returns>
        public virtual bool IsContinueToWork()
        {
            // The base stops after one page; subclasses return true to keep filling page after
            // page.
            bool result = false;

            return result;
        }

        /// <summary>
        /// WST̋ɌĂяoᴚpł̏𑱂ꍇ̏ŏIIȏ s
        /// 񏈐ݒDɕgp郏[AglîBLeComɂǉ
        /// </summary>
        public virtual void LastWorkWithAuditLog()
        {

        }


        /// <summary>
        /// ̏
        /// </summary>
        public virtual void Clear()
        {
            // Resets the running count that the result-end display adds to.
            this.WorkedNumber = 0;
        }
    }
}
