/*
 * Writes timestamped, level-tagged lines to DLog.log in the program's base directory, through the
 * one shared DLogger that DLog holds.
 */
using System;
using System.IO;

namespace ErrorLogging
{
    public enum DLogEventLevel
    {
        Information,
        Error
    }

    /// <summary>
    /// Appends dated lines to a log file beside the program.
    /// </summary>
    public class DLogger
    {
        public string FilePath { get; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DLog.log");

        public void Write(DLogEventLevel eventLevel, string text)
        {
            // Locking the instance serializes appends from threads sharing this logger, so their
            // lines don't interleave.
            lock (this)
            {
                File.AppendAllText(FilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{eventLevel}] {text}{Environment.NewLine}");
            }
        }
    }

    public static class DLog
    {
        public static DLogger Logger { get; } = new DLogger();
    }
}
