using System;
using System.Globalization;
using System.Threading;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.Licensing;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Core.ServiceManagement
{
    /// <summary>
    /// The service host's part of a monitor service: <see cref="Run"/> logs the monitor in, then
    /// runs its cycle (when the product licence grants its <see cref="LicenseKey"/>) and sleeps
    /// for the interval from the settings, until it is asked to stop.
    /// </summary>
    public abstract class MonitorServiceSessionBase
    {
        #region Members the service defines

        /// <summary>The service's name.</summary>
        public abstract string ServiceName { get; }

        /// <summary>The monitor's login, stored in the database.</summary>
        protected abstract string MonitorLoginName { get; }

        /// <summary>The monitor's password, as the database holds it.</summary>
        protected abstract string MonitorLoginPassword { get; }

        /// <summary>The shortest sleep between two cycles, whatever the settings say.</summary>
        protected abstract TimeSpan MinimumMonitorCycleSleepInterval { get; }

        /// <summary>One cycle of the monitor's work.</summary>
        public abstract void ExecuteMonitorCycleCore();

        #endregion

        /// <summary>The key the product licence must grant for a cycle to run.</summary>
        protected string LicenseKey { get; set; }

        /// <summary>The credentials the cycles run with; the monitor's login when none are given.</summary>
        protected SecurityCredentials Credentials { get; set; }

        /// <summary>The category of the service's log lines: its name.</summary>
        protected string ServiceLoggingCategory
        {
            get { return ServiceName; }
        }

        /// <summary>
        /// Runs the service's cycles until the token is cancelled. A cycle that the product licence
        /// refuses, or that fails, is logged and the next one follows after the sleep.
        /// </summary>
        public void Run(CancellationToken stopToken)
        {
            Log.Info(ServiceLoggingCategory, "Service {0} started", ServiceName);
            while (!stopToken.IsCancellationRequested)
            {
                try
                {
                    if (Credentials == null)
                    {
                        using (BrariVan.Core.Security.Security security = BrariVan.Core.Security.SecurityFactory.GetInstance())
                        {
                            Credentials = security.Authenticate(MonitorLoginName, MonitorLoginPassword);
                        }
                        Log.Info(ServiceLoggingCategory, "Logged in as {0}", Credentials.PrincipalName);
                    }
                    if (ProductLicense.IsLicensed(LicenseKey))
                    {
                        ExecuteMonitorCycleCore();
                    }
                    else
                    {
                        Log.Warn(ServiceLoggingCategory, "The product licence refuses the key " + LicenseKey + "; the cycle is skipped");
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ServiceLoggingCategory, ex, "The monitor cycle failed");
                }
                stopToken.WaitHandle.WaitOne(CycleSleepInterval);
            }
            Log.Info(ServiceLoggingCategory, "Service {0} stopped", ServiceName);
        }

        /// <summary>The sleep between cycles: the settings' MonitorCycleSleepSeconds, at least the minimum.</summary>
        private TimeSpan CycleSleepInterval
        {
            get
            {
                int seconds;
                Int32.TryParse(RampConfiguration.GetSection("ServiceManagement").GetValue("MonitorCycleSleepSeconds"), NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds);
                TimeSpan interval = TimeSpan.FromSeconds(seconds);
                return interval < MinimumMonitorCycleSleepInterval ? MinimumMonitorCycleSleepInterval : interval;
            }
        }
    }
}
