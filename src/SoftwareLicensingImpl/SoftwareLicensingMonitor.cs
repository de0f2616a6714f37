using System;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.ServiceManagement;
using BrariVan.Utility.Common;
using Logging = BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    ///<summary>
    ///Service monitoring the software licensing component.
    ///</summary>
    ///<doc:summary>
    ///The software licensing monitor monitors assets being licensed and ensures that licenses
    ///are properly handled as they expire and assets stop being licensed or titles become 
    ///overused.
    ///</doc:summary>
    ///<remarks>
    ///The software licensing monitor monitors assets being licensed and ensures that licenses
    ///are properly handled as they expire and assets stop being licensed or titles become 
    ///overused.
    ///</remarks>
    public class SoftwareLicensingMonitor : MonitorServiceSessionBase
    {
        #region Monitor service authentication
        // NOTE: These fields must match the credentials stored at the database.
        private static readonly string _loginName = "SoftwareLicenseMonitor";
        private static readonly string _loginPassword = "<ENCRYPTED_MONITOR_PASSWORD>";
        #endregion

        public override string ServiceName
        {
            get { return ServicesNames.SoftwareLicensingMonitor; }
        }

        protected override string MonitorLoginName
        {
            get { return _loginName; }
        }

        protected override string MonitorLoginPassword
        {
            get { return _loginPassword; }
        }

        /// <summary>
        /// The monitor cycle sleep interval can be no shorter than this many seconds.
        /// </summary>
        private const int MinimumMonitorCycleSleepSecondsValue = 60;

        protected override TimeSpan MinimumMonitorCycleSleepInterval
        {
            get { return TimeSpan.FromSeconds(MinimumMonitorCycleSleepSecondsValue); }
        }

        ///<summary>
        ///Default constructor.
        ///</summary>
        public SoftwareLicensingMonitor()
        {
            // Both constructors set this key, since the overload taking credentials chains to this
            // one.
            base.LicenseKey = "SLAM";
        }

        ///<summary>
        ///Constructor overload taking credentials.
        ///</summary>
        ///<param name="credentials">the credentials to use</param>
        public SoftwareLicensingMonitor(SecurityCredentials credentials)
            : this()
        {
            base.Credentials = credentials;
        }

        /// <summary>
        /// Each handler runs in its own try block, so a failure in one is logged and the remaining
        /// handlers still run, and the changes are still saved.
        /// </summary>
        public override void ExecuteMonitorCycleCore()
        {
            // Keep track of the total count of titles and licenses processed
            int actionableItemsCount = 0;

            // The session is opened outside the try so the finally can close it; dbSession is then
            // reassigned to the connected session that the using disposes.
            DBSession dbSession = DBSession.OpenNew(base.Credentials);
            try
            {
                using (dbSession = dbSession.Connect())
                {
                    // The license service is disposed before SaveChanges, so the save runs after
                    // every handler has finished.
                    using (var licenseService = SoftwareLicensingFactory.GetInstance(dbSession.Credentials))
                    {
                        // Licenses
                        try
                        {
                            // A handler that throws adds nothing to the count, so the logged total
                            // covers only handlers that completed.
                            actionableItemsCount += licenseService.HandleLicenseExpiration(dbSession);
                        }
                        catch (Exception ex)
                        {
                            Logging.Log.Error(ServiceLoggingCategory, ex,
                                "A problem occured processing expired licenses");
                        }

                        try
                        {
                            actionableItemsCount += licenseService.HandleLicensePendingExpiration(dbSession);
                        }
                        catch (Exception ex)
                        {
                            Logging.Log.Error(ServiceLoggingCategory, ex,
                                "A problem occured processing pending expirations");
                        }

                        try
                        {
                            actionableItemsCount += licenseService.HandleTitleOverUsed(dbSession);
                        }
                        catch (Exception ex)
                        {
                            Logging.Log.Error(ServiceLoggingCategory, ex,
                                "A problem occured processing titles overuse");
                        }

                        try
                        {
                            actionableItemsCount += licenseService.HandleTitleApproachingCriticalUsageLevel(dbSession);
                        }
                        catch (Exception ex)
                        {
                            Logging.Log.Error(ServiceLoggingCategory, ex,
                                "A problem occured processing title critical usage");
                        }
                    }

                    // One save commits the work of all four handlers together; if it throws, the
                    // completion message is not logged and the finally still closes the session.
                    dbSession.SaveChanges();

                    Logging.Log.Info(ServiceLoggingCategory, "Completed processing {0} software licenses and titles",
                        actionableItemsCount);
                }
            }
            finally
            {
                // Close runs even after the using block has disposed the session, and also when
                // Connect throws.
                if (dbSession != null)
                    dbSession.Close();
            }
        }

    }
}
