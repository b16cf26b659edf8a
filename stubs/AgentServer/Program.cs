// Stand-in for the agent server (エージェントサーバーのスタンドイン): the console program.
//   AgentServer.exe [--address 127.0.0.1] [--port 8090] [--settings path]
// (under Mono: mono AgentServer.exe ...). The settings default to AgentServer.settings.xml beside
// the program; --address and --port override them. It runs until Enter or Ctrl+C.
using System;
using System.Threading;

namespace AgentServer
{
    /// <summary>
    /// Parses --address, --port and --settings, each of which needs a following value, then loads
    /// the settings file and lets the options override it. It then starts a StandInAgentServer and
    /// blocks until Enter or Ctrl+C. Bad arguments print the usage and return 2; a normal stop
    /// disposes the server and returns 0.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string settingsPath = StandInSettings.DefaultPath;
            string address = null;
            int? port = null;
            for (int i = 0; i < args.Length; i++)
            {
                string option = args[i];
                if (option != "--address" && option != "--port" && option != "--settings")
                {
                    return Usage("不明な引数です: " + option);
                }
                if (i + 1 >= args.Length)
                {
                    return Usage(option + " の値がありません。");
                }
                string value = args[++i];
                if (option == "--address")
                {
                    address = value;
                }
                else if (option == "--settings")
                {
                    settingsPath = value;
                }
                else
                {
                    int parsed;
                    if (!int.TryParse(value, out parsed))
                    {
                        return Usage("--port にはポート番号を指定してください。");
                    }
                    port = parsed;
                }
            }

            StandInSettings settings = StandInSettings.Load(settingsPath);
            if (address != null)
            {
                settings.Address = address;
            }
            if (port.HasValue)
            {
                settings.Port = port.Value;
            }

            using (StandInAgentServer server = new StandInAgentServer(settings))
            {
                server.Start();
                Console.WriteLine("Stand-in agent server listening at " + server.BaseAddress + " (settings: " + settingsPath + ")");
                Console.WriteLine("Press Enter or Ctrl+C to stop.");
                WaitForStop();
                Console.WriteLine("Stopping.");
            }
            return 0;
        }

        /// <summary>
        /// Enter か Ctrl+C まで待つ(標準入力がなければ Ctrl+C か終了シグナルまで)
        /// </summary>
        private static void WaitForStop()
        {
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            Thread reader = new Thread(() =>
            {
                if (Console.ReadLine() != null)
                {
                    stop.Set();
                }
            });
            reader.IsBackground = true;
            reader.Start();
            stop.WaitOne();
        }

        private static int Usage(string message)
        {
            Console.Error.WriteLine(message);
            Console.Error.WriteLine("usage: AgentServer.exe [--address 127.0.0.1] [--port 8090] [--settings path]");
            return 2;
        }
    }
}
