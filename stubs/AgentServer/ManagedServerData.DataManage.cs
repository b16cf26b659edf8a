// Stand-in for the agent server (エージェントサーバーのスタンドイン): what the data management and the
// warning and failure report keep for one managed agent server. A warning or failure is raised
// once per cause and, when its cause clears, moves to the resolved history. The history starts with
// the record of the stand-in's own start. Read and change it only inside StandInStore.Locked /
// WithServer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class ManagedServerData
    {
        private static long lastWarnObstacleId;

        /// <summary>解決済みの警告・障害(起動の記録から始まる)</summary>
        public List<WarnObstacleLog> WarnObstacleLogs { get; private set; } = new List<WarnObstacleLog> { MakeStartLog() };

        /// <summary>発生中の警告・障害の原因(idごと)</summary>
        private readonly Dictionary<long, string> warnObstacleCauses = new Dictionary<long, string>();

        /// <summary>
        /// 警告・障害を記録する。同じ原因のものが発生中なら重ねて記録しない。
        /// </summary>
        public void RaiseWarnObstacle(string cause, WarnObstacleJobType jobType, WarnObstacleLevel level, string message)
        {
            if (WarnObstacles.Any(warn => IsCausedBy(warn, cause)))
            {
                return;
            }
            WarnObstacle warn = new WarnObstacle();
            warn.id = Interlocked.Increment(ref lastWarnObstacleId);
            warn.JobType = jobType;
            warn.Level = level;
            warn.ret_code = level == WarnObstacleLevel.Error ? 2 : 1;
            warn.code_ext = "";
            warn.message = message;
            warn.occurr_date = DateTime.Now;
            WarnObstacles.Add(warn);
            warnObstacleCauses[warn.id] = cause;
        }

        /// <summary>
        /// 原因が解消した警告・障害を解決済みの履歴に移す
        /// </summary>
        public void SolveWarnObstacle(string cause)
        {
            foreach (WarnObstacle warn in WarnObstacles.Where(warn => IsCausedBy(warn, cause)).ToList())
            {
                WarnObstacles.Remove(warn);
                warnObstacleCauses.Remove(warn.id);
                WarnObstacleLogs.Add(MakeLog(warn, DateTime.Now));
            }
        }

        private bool IsCausedBy(WarnObstacle warn, string cause)
        {
            string warnCause;
            return warnObstacleCauses.TryGetValue(warn.id, out warnCause) && warnCause == cause;
        }

        private static WarnObstacleLog MakeLog(WarnObstacle warn, DateTime solvedDate)
        {
            WarnObstacleLog log = new WarnObstacleLog();
            log.id = warn.id;
            log.JobType = warn.JobType;
            log.Level = warn.Level;
            log.ret_code = warn.ret_code;
            log.code_ext = warn.code_ext;
            log.message = warn.message;
            log.occurr_date = warn.occurr_date;
            log.solved_date = solvedDate;
            return log;
        }

        /// <summary>
        /// スタンドインの起動の記録(起動時に解決済み)
        /// </summary>
        private static WarnObstacleLog MakeStartLog()
        {
            WarnObstacle start = new WarnObstacle();
            start.id = Interlocked.Increment(ref lastWarnObstacleId);
            start.JobType = WarnObstacleJobType.EventSurveillant;
            start.Level = WarnObstacleLevel.Warning;
            start.ret_code = 1;
            start.code_ext = "";
            start.message = "エージェントサーバー(スタンドイン)が起動し、イベント監視を開始しました。";
            start.occurr_date = DateTime.Now;
            return MakeLog(start, start.occurr_date);
        }
    }
}
