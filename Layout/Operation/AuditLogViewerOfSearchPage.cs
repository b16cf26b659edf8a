/*
 * Viewer base that keeps a search page's result counters in step with paging. Each method queues
 * work on the page's Dispatcher, parses the comma-formatted CurrentResultStart or CurrentResultEnd
 * of the server info, moves it by ContentsMax or by the worked count, and writes it back with
 * thousands separators. Because the work is queued with BeginInvoke, the values change later on
 * the UI thread, not when the method returns.
 */
using System;
using System.Windows;
using Layout.Utility;
using Layout.Audit;
using System.Windows.Threading;
using Layout.AgentClient;


namespace Layout.Operation
{
    /// <summary>
    /// Derived viewers use the Add methods to page forward and the Subtract methods to page back.
    /// </summary>
    public abstract class AuditLogViewerOfSearchPage : AuditLogViewer
    {
        /// <summary>
        /// SL[Z
        /// </summary>
        protected SearchPage TargetSearchPage { get; set; }


        /// <summary>
        /// \
        /// </summary>
        /// <param name="contentsMax"></param>
        /// <param name="targetAgentServerInfo"></param>
        /// <param name="targetSearchPage"></param>
        public AuditLogViewerOfSearchPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo)
        {
            // The page's Dispatcher is what runs every counter update on its UI thread.
            this.TargetSearchPage = targetSearchPage;
        }


        /// <summary>
        /// ݕJn̕ԍ@c010_P51's2D.xlsṽPo߂͓pĂ
        /// </summary>
        protected void AddCurrentResultStart()
        {
            // Ԃ
            // Ԃɂ邾ŁAi}Εsłl}Bۈێ[fBsvƂɋ͒ӁB
            // [jOĂ
            // Ln߂WʒuێĂƁA\uɃACGXg傫ۈړŏˍ~݂΂ꂷBӁBĚǂĂ܂񂾂̍ažA50Wۂ݂ꍇꍞƗp܂B
            // caꍇyUb݂1M܂x\ɎgvŜ͌oΐ^iKȐq1WڈڂgǎOÖ˼낤삪A
            // T[oŗႦ2,000̓Ɍ1Wڍ~鏉\āߏṾ¥飂ɎgᇞꍇɑΉj͕Kv̋y߁BAgCۈێ빂ꍇłłˁj
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
            {
                // Falls back to 1 when the current start text does not parse; otherwise it moves
                // forward one page. Example with ContentsMax 50: 951 becomes 1,001, while an empty
                // string gives 1.
                int resultStart = 1;
                int currentResultStart;
                // ʒuݐɍ~ۂɏāAON
                string targetBeforeAdding = this.TargetAgentServerInfo.CurrentResultStart.Replace(",", "");
                if (int.TryParse(targetBeforeAdding, out currentResultStart))
                {
                    resultStart = currentResultStart;
                    // ǉꂽԁB
                    resultStart += this.ContentsMax;
                }

                // The {0:#,0} format writes group separators and at least one digit, so 0 shows as
                // 0 rather than an empty string.
                this.TargetAgentServerInfo.CurrentResultStart = string.Format("{0:#,0}", resultStart);
            }));
        }

        /// <summary>
        /// ݕJn̕ԍ
        /// </summary>
        protected void SubtractCurrentResultStart()
        {
            // Ԃ
            // Ԃɂ邾ŁAi}Εsłl}Bۈێ[fBsvƂɋ͒ӁB
            // [jOĂ
            // Ln߂WʒuێĂƁA\uɃACGXg傫ۈړŏˍ~݂΂ꂷBӁBĚǂĂ܂񂾂̍ažA50Wۂ݂ꍇꍞƗp܂B
            // caꍇyUb݂1M܂x\ɎgvŜ͌oΐ^iKȐq1WڈڂgǎOÖ˼낤삪A
            // T[oŗႦ2,000̓Ɍ1Wڍ~鏉\āߏṾ¥飂ɎgᇞꍇɑΉj͕Kv̋y߁BAgCۈێ빂ꍇłłˁj
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
            {
                // Unparseable text counts as 1. The start moves back one page only when it is at
                // least ContentsMax, so a start smaller than one page stays as it is. Example with
                // 50: 101 becomes 51, while 30 stays 30.
                int resultStart = 1; 
                int prevResultStart;
                // ʒuݐɍ~ۂɏāANO
                string candidateToSubtract = this.TargetAgentServerInfo.CurrentResultStart.Replace(",", "");
                if (int.TryParse(candidateToSubtract, out prevResultStart))
                {
                    resultStart = prevResultStart;
                }

                // "Ɂ܂r̳āA񔽉f܂B
                if (resultStart >= this.ContentsMax)
                {
                    resultStart -= this.ContentsMax;
                }

                this.TargetAgentServerInfo.CurrentResultStart = string.Format("{0:#,0}", resultStart);
            }));
        }


        /// <summary>
        /// E؂ւ̊J܂Ōꑱ͂
        /// </summary>
        protected void AddCurrentResultEnd()
        {
            // Ԃ
            // Ԃɂ邾ŁAi}Εsłl}Bۈێ[fBsvƂɋ͒ӁB
            // [jOĂ
            // Ln߂WʒuێĂƁA\uɃACGXg傫ۈړŏˍ~݂΂ꂷBӁBĚǂĂ܂񂾂̍ažA50Wۂ݂ꍇꍞƗp܂B
            // caꍇyUb݂1M܂x\ɎgvŜ͌oΐ^iKȐq1WڈڂgǎOÖ˼낤삪A
            // T[oŗႦ2,000̓Ɍ1Wڍ~鏉\āߏṾ¥飂ɎgᇞꍇɑΉj͕Kv̋y߁BAgCۈێ빂ꍇłłˁj
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<int>(delegate (int workedNumber)
            {
                // A failed TryParse also leaves this at 0, so unreadable text counts as nothing
                // shown yet. The worked count arrives as the delegate's argument, read from
                // WorkedNumber when BeginInvoke is called rather than when the delegate runs.
                // Example: 50 with 30 worked records becomes 80.
                int currentResultEnd = 0; // suVOӂύXœɁ́A^CZqgbvlʂꂹ
                // ʒuݐɃ货܂񂾌ally߂ɒʂĂꍇ
                string targetBeforeAdding = this.TargetAgentServerInfo.CurrentResultEnd.Replace(",", "");
                if (int.TryParse(targetBeforeAdding, out currentResultEnd))
                {
                    //nullȂΎwl
                }

                //庛ȂƂĒʒļɂȂ進̂Ƃ͉ނ̂Ŋąual~2l}Bۏꍇ́AoƂ  //clZ
                //hĂ͂OɎL܂񂾌I_~΂νgpĂȂՂpBӁB
                currentResultEnd += workedNumber; // ŉߌ܂񂾌Ŋid
                //\suxϊ\d1,000,000-->"1,000,000XĂ݂c
                //"1,000,000action܂ł̓wb_`ĂB
                // + action += -= * /\Z澂肵ĂڍׂvɎgev܂ł͂܂Ƃڍׂ͂܂̏ʒu܂B
                this.TargetAgentServerInfo.CurrentResultEnd = string.Format("{0:#,0}", currentResultEnd);
                // The end counter is made visible after each forward update.
                this.TargetAgentServerInfo.CurrentResultEndVisibility = Visibility.Visible;

            }), this.WorkedNumber);
        }

        /// <summary>
        /// E؂ւ̊JkɂȂ܂܌ɂ
        /// </summary>
        protected void SubtractCurrentResultEnd()
        {
            // Ԃ
            // Ԃɂ邾ŁAi}Εsłl}Bۈێ[fBsvƂɋ͒ӁB
            // [jOĂ
            // Ln߂WʒuێĂƁA\uɃACGXg傫ۈړŏˍ~݂΂ꂷBӁBĚǂĂ܂񂾂̍ažA50Wۂ݂ꍇꍞƗp܂B
            // caꍇyUb݂1M܂x\ɎgvŜ͌oΐ^iKȐq1WڈڂgǎOÖ˼낤삪A
            // T[oŗႦ2,000̓Ɍ1Wڍ~鏉\āߏṾ¥飂ɎgᇞꍇɑΉj͕Kv̋y߁BAgCۈێ빂ꍇłłˁj
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
            {
                // A parse failure leaves 0, both through TryParse and through the explicit reset
                // below.
                int currentResultEnd = 0;
                // ʒuݐɃ貲܂񂾌ň悤ɒʂĂꍇ
                string targetBeforeSubtracting = this.TargetAgentServerInfo.CurrentResultEnd.Replace(",", "");
                if (int.TryParse(targetBeforeSubtracting, out currentResultEnd))
                {
                    // vZ BACKKEY ϐً@Hgp߂NKAK؂ւɍĎgpvGBܖɂĜ͎げ҉Qĉ˳
                    // }BIʵ˳ăL}[ɂꍇ܂̒ʒu܂Ȃ̂ḨЂB
                    // BACKKEYꍇ͍^ĈʒubNA#referATDI1ŊΟĈʒuB
                    // \̑SKv̂Ă񂾂B
                    // ]_""I_~VbgpĂޖڈŐ׃P[
                    //SʂĂȂꍇł͕^Cɉd
                }
                else
                {
                    currentResultEnd = 0;
                }

                // Only an end of at least one page is moved back. With ContentsMax 50: 130 has
                // remainder 30 and drops to 100, the end of the last full page; 150 has remainder
                // 0 and drops a whole page to 100; 40 is left as it is.
                if (currentResultEnd >= this.ContentsMax)
                {
                    int currentResultEndRemainder = currentResultEnd % this.ContentsMax;

                    // 1ꍇ^K½ʒu邿ꍇ̂݁ʒu̗߂l͕KviقvĎgpj
                    // íДKȒ˂ɏAԂ܂񂾌1OłĂāA@O~徝݊גẕۂ͂halӖȂ͈͂Łiǂ͌޳̒UvF̂܂oDBj
                    if (currentResultEndRemainder != 0)
                    {
                        // vZܰsꍇ͈͌ł邩AWɂƌodl
                        currentResultEnd -= currentResultEndRemainder;
                    }
                    else
                    {
                        // BACKKEYꍇ͏psꍇ
                        currentResultEnd -= ContentsMax;
                    }
                }

                // "1,000,000action܂ł̓wb_`ĂB
                // + action += -= * /\Z澂肵ĂڍׂvɎgev܂ł͂܂Ƃڍׂ͂܂̏ʒu܂B
                this.TargetAgentServerInfo.CurrentResultEnd = string.Format("{0:#,0}", currentResultEnd);
                // Visibility is set again so the end counter also shows after backward paging.
                this.TargetAgentServerInfo.CurrentResultEndVisibility = Visibility.Visible;

            }));
        }
    }
}
