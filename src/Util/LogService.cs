/*
 * Keeps log lines in a process-wide in-memory list, each stamped with the local time and the
 * caller's method name and tagged with a LogType. Callers add entries with SetLog or SetLineLog,
 * then read them back by number, by count or as one text, and ClearLog empties the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

namespace QUADARIO.Payroll.eSocial.Import.Util
{
    public static class LogService
    {
        static List<(long, string, LogType)> Log { get; set; }

        /// <summary>
        /// The list is created on the first write. Entry numbers start at 1 and follow list order,
        /// so after ClearLog the numbering starts again at 1.
        /// </summary>
        static void WriteLog(string msg_log, LogType logType)
        {
            if (Log == null)
                Log = new List<(long, string, LogType)>();

            Log.Add((Log.Count + 1, msg_log, logType));
        }

        public static void SetLog(string part1, string part2 = "", LogType logType = LogType.Informational)
        {
            // Frame 1 of the stack trace is the method that called SetLog, so that caller's name
            // goes into the entry.
            var logMsg = $"{DateTime.Now.ToString()} | {new StackTrace().GetFrame(1).GetMethod().Name} - {part1} : {part2}";
            WriteLog(logMsg, logType);
        }

        public static void SetLineLog(Exception ex, LogType logType, string message = "")
        {
            var logMsg = $"{DateTime.Now.ToString()} | {new StackTrace().GetFrame(1).GetMethod().Name} | {ex.Message} | {ex.StackTrace} | {message}";
            WriteLog(logMsg, logType);
        }

        public static long GetCountLog()
        {
            return Log?.Count ?? 0;
        }

        public static string GetLineLog(long line)
        {
            if (line <= Log?.Count)
                return Log?.Find(x => x.Item1 == line).Item2;
            else
                return string.Empty;
        }

        public static string GetAllLog()
        {
            var st = new StringBuilder();

            try
            {
                // Each entry's text is written on its own line, in the order it was added.
                Log?.ForEach(x => st.AppendLine(x.Item2));

                return st.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }


        }

        public static void ClearLog()
        {
            Log?.Clear();
        }
    }
}
