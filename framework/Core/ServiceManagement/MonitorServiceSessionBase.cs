using System;
using BrariVan.Core.Credential;

namespace BrariVan.Core.ServiceManagement
{
    /// <summary>The service host's part of a monitor service.</summary>
    public abstract class MonitorServiceSessionBase
    {
        public abstract string ServiceName { get; }
        protected abstract string MonitorLoginName { get; }
        protected abstract string MonitorLoginPassword { get; }
        protected abstract TimeSpan MinimumMonitorCycleSleepInterval { get; }
        public abstract void ExecuteMonitorCycleCore();
        protected string LicenseKey { get; set; }
        protected SecurityCredentials Credentials { get; set; }
        protected static string ServiceLoggingCategory { get { throw new NotImplementedException("Open issue 'Monitor service start'"); } }
    }
}
