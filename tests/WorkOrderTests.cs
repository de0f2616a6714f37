/*
 * Integration tests that run the software-licensing component against a TestDatabase and check two
 * things: the license and title rows it changes, and the incidents it stores as work orders with
 * notes. Each test enables templates by key through TemplateOn and builds titles with NewTitle. It
 * then calls one component operation through a fresh component and DBSession. Results are read
 * back with plain SQL through Count and Incidents, and the assertions index into the column order
 * that Incidents returns.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class WorkOrderTests
    {
        /// <summary>Creates a title with one license per (count, expiration) pair; the first license gets the assets.</summary>
        private static int NewTitle(SecurityCredentials credentials, string name, int[] counts, DateTime?[] expirations, params int[] assetIds)
        {
            using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                // The created title is fetched again by id before licenses are added to it, and
                // the returned id is the one from creation.
                SoftwareTitle created = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = name });
                SoftwareTitle title = component.GetSoftwareTitle(session, created.Id, true);
                // expirations is indexed by this loop over counts, so it must be at least as long
                // as counts or an IndexOutOfRangeException is thrown.
                for (int i = 0; i < counts.Length; i++)
                {
                    SoftwareLicense license = new SoftwareLicense { Description = name + " L" + i, LicenseCount = counts[i], ExpirationDate = expirations[i] };
                    // Every license gets the Purchased origin, looked up from the full origin list
                    // on each pass.
                    license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
                    component.AddSoftwareLicense(session, title, license);
                    // Assets go only to the first license, and only after it has been added to the
                    // title, so a title with several licenses has assets on L0 alone.
                    if (i == 0 && assetIds.Length > 0)
                    {
                        IdCollection ids = new IdCollection();
                        ids.AddRange(assetIds);
                        component.AddAssetsToLicense(session, license, title, ids);
                    }
                }
                // The title is persisted and the session saved before the unlock, and the
                // assertion makes every title leave NewTitle unlocked.
                component.PersistSoftwareTitle(session, title);
                session.SaveChanges();
                Assert.True(component.UnlockSoftwareTitle(session, title));
                return created.Id;
            }
        }

        private static void TemplateOn(TestDatabase db, string key, string technician)
        {
            // Fills the template with values the tests match later: summary key + " summary",
            // description key + " text" (which appears in the note), priority 2 and lookups L1 and
            // L2. A null technician stays null, while an empty string is what the revoke test uses
            // to let the assignment policy choose.
            db.Sql("update SLAM_WORKORDER_TEMPLATE set IS_GENERATION_ENABLED = 1, DESCRIPTION = @p1, SUMMARY = @p2, PRIORITY_ID = 2, " +
                "LOOKUP1 = 'L1', LOOKUP2 = 'L2', TECHNICIAN = @p3 where TEMPLATE_KEY = @p0", key, key + " text", key + " summary", technician);
        }

        /// <summary>The stored incidents in order: summary, assigned technician, note text, then the other columns.</summary>
        private static IList Incidents()
        {
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // Row indices are 0 summary, 1 technician, 2 note text, 3 kind, 4 priority, 5 and
                // 6 the two fields, 7 author, 8 type, 9 subtype and 10 category. The inner join
                // leaves out work orders without a note, and ordering by id returns them in
                // creation order.
                return dataAccess.Query(null, "select w.SUMMARY, w.ASSIGNED_TECHNICIAN, n.NOTE_TEXT, w.KIND, w.PRIORITY_ID, w.SLAM_FIELD1, w.SLAM_FIELD2, " +
                    "n.AUTHOR, w.TYPE_ID, w.SUBTYPE_ID, w.CATEGORY_ID from WORKORDER w join WORKORDER_NOTE n on n.WORKORDER_ID = w.WORKORDER_ID order by w.WORKORDER_ID");
            }
        }

        private static int Count(TestDatabase db, string sql, params object[] parameters)
        {
            // Convert.ToInt32 lets one helper serve both count(*) queries and single-value lookups
            // such as a LicenseId or LicenseOwned.
            return Convert.ToInt32(db.Scalar(sql, parameters));
        }

        [Fact]
        public void ExpiredLicenseIsMarkedExpiredCountedOffAndRaisesOneIncident()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                db.Sql("insert into PRIORITY (PRIORITY_ID, NAME) values (2, 'High')");
                TemplateOn(db, "SLaM.LicenseExpired", "Tina Tech");
                // All three titles have a license that expired yesterday. Editor also has a second
                // license of 3 with no expiration date.
                int sharedId = NewTitle(credentials, "Shared", new[] { 4 }, new DateTime?[] { DateTime.Today.AddDays(-1) });
                int titleId = NewTitle(credentials, "Editor", new[] { 5, 3 }, new DateTime?[] { DateTime.Today.AddDays(-1), null });
                int lockedId = NewTitle(credentials, "Locked", new[] { 2 }, new DateTime?[] { DateTime.Today.AddDays(-1) });
                // The Locked title is marked as locked by another user directly in the database.
                db.Sql("update SL_SoftwareTitle set LockedBy = 'other' where TitleId = @p0", lockedId);
                // Shared's master item is the locked title's too, so Shared's counts cannot be saved.
                db.Sql("insert into PRODUCT (PRODUCT_ID, NAME, TYPE) values (1, 'Editor box', 'Software')");
                db.Sql("insert into SL_SoftwareTitle_Product (TitleId, product_id) values (@p0, 1), (@p1, 1)", sharedId, lockedId);
                // The license with count 5 is Editor's expired one, because Editor's other license
                // has count 3.
                int licenseId = Count(db, "select LicenseId from SL_License where TitleId = @p0 and LicenseCount = 5", titleId);
                XDocument settings = XDocument.Load(RampConfiguration.File);
                // The setting named "1001" supplies the label at the start of the expiration note.
                // Single throws unless exactly one such parameter exists, and the file is reloaded
                // so the running configuration sees the new value.
                settings.Descendants("parameter").Single(p => (string)p.Attribute("name") == "1001").SetAttributeValue("Value", "Licence No");
                settings.Save(RampConfiguration.File);
                RampConfiguration.Load(RampConfiguration.File);

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // The handler reports 1 because only Editor's license is expired. Locked's
                    // license is skipped, and Shared's change is not kept.
                    Assert.Equal(1, component.HandleLicenseExpiration(session));
                    session.SaveChanges();
                }

                Assert.Equal(1, Count(db, "select count(*) from SL_License where LicenseId = @p0 and IsExpired = 1 and WOforExpired = 1 and StatusId = 2", licenseId));
                // LicenseOwned drops from 5 + 3 = 8 to 3 once the 5-seat license is expired.
                Assert.Equal(3, Count(db, "select LicenseOwned from SL_SoftwareTitle where TitleId = @p0", titleId));
                Assert.Equal(0, Count(db, "select count(*) from SL_License where TitleId = @p0 and (IsExpired = 1 or WOforExpired = 1)", lockedId));
                // Shared ends with no expired license and with no lock left behind, so the failed
                // save must not leave Shared expired or locked.
                Assert.Equal(new[] { 0, 1 }, new[] { Count(db, "select count(*) from SL_License where TitleId = @p0 and IsExpired = 1", sharedId),
                    Count(db, "select count(*) from SL_SoftwareTitle where TitleId = @p0 and LockedBy is null", sharedId) });
                object[] incident = (object[])Assert.Single(Incidents());
                Assert.Equal("SLaM.LicenseExpired summary", incident[0]);
                Assert.Equal("Tina Tech", incident[1]);
                // The note begins with the configured label, then the license id and description.
                Assert.Contains("Licence No:" + licenseId + " |License Description: Editor L0", (string)incident[2]);
                Assert.Contains("SLaM.LicenseExpired text", (string)incident[2]);
                // Indices 3 to 7 hold kind "Incident", the template's priority 2, the lookups L1
                // and L2, and the technician whose credentials ran the handler as author.
                Assert.Equal(new object[] { "Incident", 2, "L1", "L2", "tech" }, new ArraySegment<object>(incident, 3, 5));
            }
        }

        [Fact]
        public void TemplateOffStoresNothingButStillExpiresTheLicense()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                // No template is enabled here, and no priority row is inserted.
                int titleId = NewTitle(credentials, "Editor", new[] { 5 }, new DateTime?[] { DateTime.Today.AddDays(-1) });

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    Assert.Equal(1, component.HandleLicenseExpiration(session));
                    session.SaveChanges();
                }

                Assert.Equal(1, Count(db, "select count(*) from SL_License where TitleId = @p0 and IsExpired = 1", titleId));
                // The title's only license had 5 seats, so LicenseOwned falls to 0 once it
                // expires.
                Assert.Equal(0, Count(db, "select LicenseOwned from SL_SoftwareTitle where TitleId = @p0", titleId));
                // Expiring still happens with the template off, but no work order is stored.
                Assert.Empty(Incidents());
            }
        }

        [Fact]
        public void PendingOverUsedAndCriticalRaiseOneIncidentEachUntilTheirFlagIsReset()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                db.Sql("insert into PRIORITY (PRIORITY_ID, NAME) values (2, 'High')");
                TemplateOn(db, "SLaM.LicenseExpiring", null);
                TemplateOn(db, "SLaM.UnderLicenseTitle", null);
                TemplateOn(db, "SLaM.LicenseUsage", null);
                // One 10-seat license expiring in 10 days serves all three handlers.
                int titleId = NewTitle(credentials, "Editor", new[] { 10 }, new DateTime?[] { DateTime.Today.AddDays(10) });
                // flags[i] reads the flag that handlers[i] sets: the pending flag is on the
                // license, and the other two are on the title.
                string[] flags = { "select WOforPendingExpiry from SL_License where TitleId = @p0", "select WOforOverUsage from SL_SoftwareTitle where TitleId = @p0",
                    "select WOforCriticalPercentage from SL_SoftwareTitle where TitleId = @p0" };

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    Func<int>[] handlers =
                    {
                        () => component.HandleLicensePendingExpiration(session),
                        () => component.HandleTitleOverUsed(session),
                        () => component.HandleTitleApproachingCriticalUsageLevel(session)
                    };
                    // Expiring within 30 days, 11 used of 10 owned: over-used and above 90 %.
                    db.Sql("update SL_SoftwareTitle set LicenseUsed = 11 where TitleId = @p0", titleId);
                    // Each handler raises exactly one incident on its first call and sets its
                    // flag. A second call returns 0 and adds nothing while the flag stays set.
                    for (int i = 0; i < handlers.Length; i++)
                    {
                        Assert.Equal(1, handlers[i]());
                        Assert.Equal(1, Count(db, flags[i], titleId));
                        Assert.Equal(i + 1, Incidents().Count);
                        Assert.Equal(0, handlers[i]());
                        Assert.Equal(i + 1, Incidents().Count);
                    }
                    // The first incident comes from the pending-expiration handler, and its note
                    // starts with the title name and license id.
                    Assert.Contains("Title Name:Editor |License Id:", (string)((object[])Incidents()[0])[2]);
                    // The template's technician is null here, and the stored incident shows
                    // "Unspecified".
                    Assert.Equal("Unspecified", ((object[])Incidents()[0])[1]);
                    // The over-usage note puts the title id before the title name.
                    Assert.Contains("Title Id:" + titleId + " |Title Name: Editor", (string)((object[])Incidents()[1])[2]);

                    // Out of the 30 days and 5 used of 10: the reset SQL clears every flag.
                    db.Sql("update SL_License set ExpirationDate = @p1 where TitleId = @p0", titleId, DateTime.Today.AddDays(60));
                    db.Sql("update SL_SoftwareTitle set LicenseUsed = 5 where TitleId = @p0", titleId);
                    for (int i = 0; i < handlers.Length; i++)
                    {
                        // With the conditions gone, every handler returns 0 and its flag reads 0
                        // again.
                        Assert.Equal(0, handlers[i]());
                        Assert.Equal(0, Count(db, flags[i], titleId));
                    }

                    // Restoring the triggering values lets each handler raise again, which gives 3
                    // + 3 = 6 incidents in all.
                    db.Sql("update SL_License set ExpirationDate = @p1 where TitleId = @p0", titleId, DateTime.Today.AddDays(10));
                    db.Sql("update SL_SoftwareTitle set LicenseUsed = 11 where TitleId = @p0", titleId);
                    for (int i = 0; i < handlers.Length; i++)
                    {
                        Assert.Equal(1, handlers[i]());
                    }
                    Assert.Equal(6, Incidents().Count);
                }
            }
        }

        [Fact]
        public void RetireAndRevokeRaiseIncidentsAssignedByTemplateElsePolicy()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                db.Sql("insert into PRIORITY (PRIORITY_ID, NAME) values (2, 'High')");
                // "License" exists twice: id 1 at the top level and id 3 under Software. Revoked,
                // id 4, sits under id 3.
                db.Sql("insert into WORKORDER_TYPE (WORKORDER_TYPE_ID, NAME, PARENT_ID) values (1, 'License', null), (2, 'Software', null), (3, 'License', 2), (4, 'Revoked', 3)");
                // Policies exist for the top-level License type (id 1), for Software (id 2) and
                // for the category Revoked (id 4).
                db.Sql("insert into ASSIGNMENT_POLICY (WORKORDER_TYPE_ID, TECHNICIAN) values (1, 'Wrong Tech'), (2, 'Type Tech'), (4, 'Category Tech')");
                TemplateOn(db, "SLaM.LicenseRetired", "Tina Tech");
                TemplateOn(db, "SLaM.AssetLicenseRevoked", "");
                // The revoke template names its type path by text, as Software > License >
                // Revoked.
                db.Sql("update SLAM_WORKORDER_TEMPLATE set TASK_TYPE = 'Software', SUBTASK_TYPE = 'License', CATEGORY = 'Revoked' where TEMPLATE_KEY = 'SLaM.AssetLicenseRevoked'");
                db.Sql("insert into WORKSTATION (WS_NUM, COMPNAME) values (7, 'PC7')");
                // Workstation 7 is attached to the first license, L0 with 2 seats. L1 with 1 seat
                // is the one retired below.
                int titleId = NewTitle(credentials, "Editor", new[] { 2, 1 }, new DateTime?[] { null, null }, 7);

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    SoftwareTitle title = component.GetSoftwareTitle(session, titleId, true);
                    SoftwareLicense retired = title.Licenses[1];
                    // The retire is persisted, saved and the title unlocked before the revoke,
                    // which takes only ids.
                    component.RetireLicense(session, title, retired);
                    component.PersistSoftwareTitle(session, title);
                    session.SaveChanges();
                    Assert.True(component.UnlockSoftwareTitle(session, title));
                    component.RevokeLicense(session, titleId, 7);

                    IList incidents = Incidents();
                    // Incidents come back in creation order, retirement first and revocation
                    // second.
                    Assert.Equal(2, incidents.Count);
                    object[] retiredIncident = (object[])incidents[0];
                    Assert.Contains("License Id:" + retired.Id + " |License Description: Editor L1", (string)retiredIncident[2]);
                    // The retire template names a technician, so Tina Tech is assigned directly.
                    Assert.Equal(new object[] { "SLaM.LicenseRetired summary", "Tina Tech" }, new ArraySegment<object>(retiredIncident, 0, 2));
                    object[] revokedIncident = (object[])incidents[1];
                    Assert.Contains("Title Name:Editor |Asset Id: 7", (string)revokedIncident[2]);
                    // The names resolve to ids 2, 3 and 4 along the Software hierarchy, not to the
                    // top-level License id 1. With an empty template technician, the category's
                    // policy (Category Tech) is chosen over the type's (Type Tech).
                    Assert.Equal(new object[] { "SLaM.AssetLicenseRevoked summary", "Category Tech", 2, 3, 4 },
                        new object[] { revokedIncident[0], revokedIncident[1], revokedIncident[8], revokedIncident[9], revokedIncident[10] });
                }
            }
        }

        [Fact]
        public void DeleteSoftwareLicensesRaisesItsIncident()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                TemplateOn(db, "SLaM.LicenseDeleted", "Tina Tech");
                int titleId = NewTitle(credentials, "Editor", new[] { 2 }, new DateTime?[] { null });

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    SoftwareTitle title = component.GetSoftwareTitle(session, titleId, true);
                    SoftwareLicense deleted = title.Licenses[0];
                    // No SaveChanges follows this call, yet the separate DataAccess query below
                    // already finds the incident.
                    component.DeleteSoftwareLicenses(session, title, new SoftwareLicenseCollection { deleted });

                    object[] incident = (object[])Assert.Single(Incidents());
                    Assert.Contains("License Id:" + deleted.Id + " |License Description: Editor L0", (string)incident[2]);
                    // The delete template's summary and technician are copied onto the incident
                    // unchanged.
                    Assert.Equal(new object[] { "SLaM.LicenseDeleted summary", "Tina Tech" }, new ArraySegment<object>(incident, 0, 2));
                }
            }
        }
    }
}
