using System;
using System.Threading;
using BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl;

namespace BrariVan.Monitor
{
    /// <summary>
    /// Starts the software licensing monitor as the service host would, and stops it on Ctrl+C.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            using (CancellationTokenSource stop = new CancellationTokenSource())
            {
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Cancel();
                };
                new SoftwareLicensingMonitor().Run(stop.Token);
            }
        }
    }
}
