using System;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// Times a traced call, from Log.TraceIn to Log.TraceOut.
    /// </summary>
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch _watch = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Starts timing a call to the named method.</summary>
        public Stopwatch(string method)
        {
            Method = method;
        }

        /// <summary>The timed method.</summary>
        public string Method { get; private set; }

        /// <summary>The time since the call started.</summary>
        public TimeSpan Elapsed
        {
            get { return _watch.Elapsed; }
        }
    }
}
