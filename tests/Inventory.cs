/*
 * Shared setup for the title tests: raw SQL seeding of the inventory, plus builders for id
 * collections and purchased licenses, the persist-save-unlock step, a sorted view of a title's
 * asset ids and an error-code assertion.
 */
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using Xunit;

namespace BrariVan.Tests
{
    /// <summary>
    /// Inventory rows the title tests share, and small helpers for them.
    /// Workstation 1 has file 1, workstation 2 has program 1, workstation 3 had file 1 removed
    /// (StatusCode 6), workstation 4 is retired with file 1, workstation 5 has nothing.
    /// Products 1 and 3 are software, 2 is hardware.
    /// </summary>
    internal static class Inventory
    {
        /// <summary>
        /// Rows go in before the rows that refer to them: departments and locations come before the
        /// user and the workstations, and files and programs come before the install links.
        /// </summary>
        public static void Insert(TestDatabase db)
        {
            db.Sql("insert into DEPT (DEPT_ID, NAME, DEPT_NUM) values (1, 'Finance', 'F-10'), (2, 'Sales', 'S-20')");
            db.Sql("insert into LOCATION (ID, NAME) values (1, 'Berlin'), (2, 'Oslo')");
            db.Sql("insert into TIUSER (USERID, NAME, DEPT_ID, LOCATION_ID) values (1, 'Ada Byron', 2, 2)");
            // Only workstation 1 has a user and an audit date, and workstations 3 to 5 have no
            // department or location.
            db.Sql("insert into WORKSTATION (WS_NUM, AWS_NUM, COMPNAME, ASSETTYPE, DEPT_ID, LOCATION_ID, USERID, AUDIT_DATE, WorkStationStateId) values " +
                "(1, 'A-001', 'PC-ONE', 'Desktop', 1, 1, 1, '2024-05-01', 0), (2, 'A-002', 'PC-TWO', 'Laptop', 2, 2, null, null, 0), " +
                "(3, 'A-003', 'PC-THREE', 'Desktop', null, null, null, null, 0), (4, 'A-004', 'PC-FOUR', 'Desktop', null, null, null, null, 1), " +
                "(5, 'A-005', 'PC-FIVE', 'Laptop', null, null, null, null, 0)");
            db.Sql("insert into PRODUCT (PRODUCT_ID, NAME, TYPE) values (1, 'Editor box', 'Software'), (2, 'Monitor', 'Hardware'), (3, 'Editor upgrade', 'Software')");
            db.Sql("insert into SOFTWARE (SoftwareId, Name) values (1, 'editor.exe'), (2, 'other.exe')");
            db.Sql("insert into In_InstalledProgram (Id, Name) values (1, 'Editor'), (2, 'Other')");
            // Tests expect a title holding file 1 to list workstation 1 through these links, but
            // not workstation 3 (StatusCode 6) or workstation 4 (state 1).
            db.Sql("insert into Workstation_software (ws_num, softwareid, StatusCode) values (1, 1, 0), (3, 1, 6), (4, 1, 0)");
            db.Sql("insert into in_workstationinstalledprogram (WorkstationId, installedprogramid, StatusCode) values (2, 1, 0)");
        }

        /// <summary>
        /// Ids are added in the given order, and a call with no arguments yields an empty
        /// collection.
        /// </summary>
        public static IdCollection Ids(params int[] ids)
        {
            IdCollection collection = new IdCollection();
            collection.AddRange(ids);
            return collection;
        }

        /// <summary>
        /// Builds an unsaved purchased license that joins a title only through AddSoftwareLicense.
        /// The origin lookup goes through the component, so the session must already be connected.
        /// </summary>
        public static SoftwareLicense License(SoftwareLicensing component, DBSession session, string description, int count)
        {
            SoftwareLicense license = new SoftwareLicense { Description = description, LicenseCount = count };
            license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
            return license;
        }

        /// <summary>Persists, saves and unlocks a locked title.</summary>
        public static void Save(SoftwareLicensing component, DBSession session, SoftwareTitle title)
        {
            component.PersistSoftwareTitle(session, title);
            session.SaveChanges();
            // The assertion fails the test if the unlock reports false, so callers must pass a
            // title that was fetched locked.
            Assert.True(component.UnlockSoftwareTitle(session, title));
        }

        /// <summary>
        /// The ids are sorted ascending, so comparisons do not depend on the order of
        /// AssociatedAssets.
        /// </summary>
        public static int[] AssetIds(SoftwareTitle title)
        {
            return title.AssociatedAssets.Select(a => a.AssetId).OrderBy(id => id).ToArray();
        }

        /// <summary>
        /// ThrowsAny also accepts exceptions derived from BaseException, and Assert.Same then
        /// requires the thrown ErrorCode to be the very object passed in, not just an equal one.
        /// </summary>
        public static void Fails(ErrorCode code, System.Action call)
        {
            Assert.Same(code, Assert.ThrowsAny<BaseException>(call).ErrorCode);
        }
    }
}
