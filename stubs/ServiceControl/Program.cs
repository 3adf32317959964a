// Stand-in for cmd.exe and sc.exe with the Windows service manager: "cmd.exe /c <script>" reads the script and
// runs each "sc.exe start <name> [args]" / "sc.exe stop <name>" line. The one service it knows is the backup
// service stand-in, BackupService.exe beside this program; its process id is kept in a file in the temp folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ServiceControl
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !args[0].Equals("/c", StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("Usage: cmd /c <script>");
                return 1;
            }

            var exitCode = 0;
            foreach (var line in File.ReadAllLines(args[1].Trim('"')))
            {
                var words = Split(line);
                if (words.Count < 3 || !words[0].Equals("sc.exe", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                switch (words[1].ToLowerInvariant())
                {
                    case "start":
                        exitCode = Start(words[2], words.GetRange(3, words.Count - 3));
                        break;
                    case "stop":
                        exitCode = Stop(words[2]);
                        break;
                    default:
                        Console.Error.WriteLine("Unsupported sc.exe command: " + words[1]);
                        exitCode = 1;
                        break;
                }
            }

            return exitCode;
        }

        private static int Start(string serviceName, List<string> serviceArgs)
        {
            if (GetRunningProcess(serviceName) != null)
            {
                Console.Error.WriteLine("The service is already running: " + serviceName);
                return 1056;
            }

            var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupService.exe");
            var arguments = new StringBuilder();
            foreach (var arg in serviceArgs)
            {
                arguments.Append(" \"").Append(arg).Append('"');
            }

            var onMono = Type.GetType("Mono.Runtime") != null;
            var startInfo = new ProcessStartInfo
            {
                FileName = onMono ? "mono" : program,
                Arguments = (onMono ? "\"" + program + "\"" : string.Empty) + arguments,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            var process = Process.Start(startInfo);
            File.WriteAllText(GetPidFile(serviceName), process.Id.ToString());
            return 0;
        }

        private static int Stop(string serviceName)
        {
            var process = GetRunningProcess(serviceName);
            if (process == null)
            {
                Console.Error.WriteLine("The service is not running: " + serviceName);
                return 1062;
            }

            process.Kill();
            process.WaitForExit();
            File.Delete(GetPidFile(serviceName));
            return 0;
        }

        private static Process GetRunningProcess(string serviceName)
        {
            var pidFile = GetPidFile(serviceName);
            if (!File.Exists(pidFile))
            {
                return null;
            }

            try
            {
                var process = Process.GetProcessById(int.Parse(File.ReadAllText(pidFile)));
                return process.HasExited ? null : process;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static string GetPidFile(string serviceName)
        {
            return Path.Combine(Path.GetTempPath(), serviceName.Replace(' ', '_') + ".pid");
        }

        /// <summary>
        /// Splits a script line into words; a quoted word may hold spaces, and an unclosed quote runs to the end.
        /// </summary>
        private static List<string> Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            var quoted = false;
            foreach (var c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                }
                else
                {
                    word.Append(c);
                }
            }

            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }

            return words;
        }
    }
}
