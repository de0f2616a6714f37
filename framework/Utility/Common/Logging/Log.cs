using System;
using System.Diagnostics;
using BrariVan.Core.Configuration;

namespace BrariVan.Utility.Common.Logging
{
    /// <summary>
    /// Writes log lines (time, level, category, message) to standard error. Debug and trace lines
    /// are written only when the Logging section of the settings turns them on.
    /// </summary>
    public static class Log
    {
        private static readonly object SyncRoot = new object();

        /// <summary>Logs an error.</summary>
        public static void Error(string category, Exception exception)
        {
            Write("ERROR", category, exception.ToString());
        }

        /// <summary>Logs an error with a message.</summary>
        public static void Error(string category, Exception exception, string message)
        {
            Write("ERROR", category, message + ": " + exception);
        }

        /// <summary>Logs a warning.</summary>
        public static void Warn(string category, string message)
        {
            Write("WARN", category, message);
        }

        /// <summary>Logs information; the message is a format string for the arguments.</summary>
        public static void Info(string category, string format, params object[] args)
        {
            Write("INFO", category, args == null || args.Length == 0 ? format : String.Format(format, args));
        }

        /// <summary>Logs information that is always written.</summary>
        public static void InfoForce(string category, string message)
        {
            Write("INFO", category, message);
        }

        /// <summary>Logs a debug line when debug logging is on.</summary>
        public static void Debug(string category, string message)
        {
            if (IsOn("Debug"))
            {
                Write("DEBUG", category, message);
            }
        }

        /// <summary>Starts timing a call of the calling method; traced when trace logging is on.</summary>
        public static Stopwatch TraceIn(string category)
        {
            string method = new StackFrame(1).GetMethod().Name;
            if (IsOn("Trace"))
            {
                Write("TRACE", category, "Enter " + method);
            }
            return new Stopwatch(method);
        }

        /// <summary>Ends timing a call; traced with its duration when trace logging is on.</summary>
        public static void TraceOut(string category, Stopwatch stopwatch)
        {
            if (IsOn("Trace"))
            {
                Write("TRACE", category, String.Format("Leave {0} after {1} ms", stopwatch.Method, stopwatch.Elapsed.TotalMilliseconds));
            }
        }

        private static bool IsOn(string level)
        {
            return String.Equals(RampConfiguration.GetSection("Logging").GetValue(level), "true", StringComparison.OrdinalIgnoreCase);
        }

        private static void Write(string level, string category, string message)
        {
            lock (SyncRoot)
            {
                Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}", DateTime.Now, level, category, message);
            }
        }
    }
}
