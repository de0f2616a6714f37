/*
 * Runs one monitor cycle on rows written by raw SQL and checks what it stores: incident work
 * orders, the expiry and work-order flags on licenses, and the title's owned count. A trigger
 * makes one handler fail. The test expects that failure to be logged to standard error while the
 * other handlers' results are still stored.
 */
using System;
using System.IO;
using BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl;
using BrariVan.Core.Credential;
using Xunit;

namespace BrariVan.Tests
{
    public class MonitorTests
    {
        [Fact]
        public void CycleStoresTheIncidentsAndTheExpiredLicenseAndLogsAFailingHandler()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                // Enables four templates and copies each key into SUMMARY, so each WORKORDER row
                // shows which template produced it.
                db.Sql("update SLAM_WORKORDER_TEMPLATE set IS_GENERATION_ENABLED = 1, SUMMARY = TEMPLATE_KEY where TEMPLATE_KEY in " +
                    "('SLaM.LicenseExpired', 'SLaM.LicenseExpiring', 'SLaM.UnderLicenseTitle', 'SLaM.LicenseUsage')");
                // The help desk refuses the critical-usage work order, so that handler fails.
                db.Sql("create trigger RefuseUsage before insert on WORKORDER when new.SUMMARY = 'SLaM.LicenseUsage' begin select raise(abort, 'refused'); end");
                // Title 2 is set to use 3 seats while owning only 1.
                db.Sql("insert into SL_SoftwareTitle (TitleId, Name, LicenseOwned) values (1, 'Suite', 10), (2, 'Editor', 1)");
                db.Sql("update SL_SoftwareTitle set LicenseUsed = 3 where TitleId = 2");
                // Title 1 owns 10 seats from two licenses: 4 that expired yesterday and 6 that
                // expire in ten days.
                db.Sql("insert into SL_License (LicenseId, TitleId, Description, LicenseCount, StatusId, OriginId, ExpirationDate) values " +
                    "(1, 1, 'Old', 4, 1, 2, @p0), (2, 1, 'Ending', 6, 1, 2, @p1)", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(10));

                // Console.Error is process-wide, so it is restored in finally even if the cycle
                // throws.
                TextWriter stderr = Console.Error;
                StringWriter log = new StringWriter();
                Console.SetError(log);
                try
                {
                    new SoftwareLicensingMonitor(credentials).ExecuteMonitorCycleCore();
                }
                finally
                {
                    Console.SetError(stderr);
                }

                // Ordered by id, these are the expired, expiring and under-license incidents; no
                // usage work order appears because the trigger aborts its insert.
                Assert.Equal("SLaM.LicenseExpired,SLaM.LicenseExpiring,SLaM.UnderLicenseTitle",
                    db.Scalar("select group_concat(SUMMARY) from (select SUMMARY from WORKORDER where KIND = 'Incident' order by WORKORDER_ID)"));
                // License 1 is flagged expired, its status id changes from 1 to 2 and its expiry
                // work-order flag is set; license 2's pending-expiry flag is also set.
                Assert.Equal("1|2|1|1", db.Scalar("select IsExpired || '|' || StatusId || '|' || WOforExpired || '|' || " +
                    "(select WOforPendingExpiry from SL_License where LicenseId = 2) from SL_License where LicenseId = 1"));
                // The 4 expired seats leave the owned count: 10 - 4 = 6.
                Assert.Equal(6, db.Scalar("select LicenseOwned from SL_SoftwareTitle where TitleId = 1"));
                // The message text is matched exactly as the cycle writes it.
                Assert.Contains("A problem occured processing title critical usage", log.ToString());
            }
        }
    }
}
