/*
 * Builds a title from the shared inventory (file 1 plus licenses of 2, 3 and 1 seats) and checks
 * its owned, used and unlicensed counts after revoking and after retiring. The second test deletes
 * a license and checks that the assets it alone brought onto the title leave with it. Each step
 * edits a locked title in memory. Inventory.Save then persists, saves and unlocks it before the
 * next locked fetch.
 */
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    /// <summary>Jobs that raise work-order events through the help desk (templates off: no work order).</summary>
    public class LicenseEventTests
    {
        [Fact]
        public void LicensesAreRevokedAndRetiredAndARetiredTitleRetiresTheRest()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    // File 1 brings workstation 1 onto the title; workstations 3 and 4 also link
                    // to file 1 but are not expected on the title.
                    component.AddFilesToSoftwareTitle(session, title, Inventory.Ids(1));
                    // Licenses are added in the order L2, L3, L1, so the title owns 2 + 3 + 1 = 6
                    // seats.
                    foreach (int count in new[] { 2, 3, 1 })
                    {
                        component.AddSoftwareLicense(session, title, Inventory.License(component, session, "L" + count, count));
                    }
                    // The 2-seat license takes workstations 1 and 5, its full count. The 3-seat
                    // license takes workstation 2, which joins the title through that license
                    // only.
                    component.AddAssetsToLicense(session, title.Licenses[0], title, Inventory.Ids(1, 5));
                    component.AddAssetsToLicense(session, title.Licenses[1], title, Inventory.Ids(2));
                    Inventory.Save(component, session, title);

                    // Workstation 1 has the file and stays unlicensed; workstation 5 leaves the title.
                    title = component.GetSoftwareTitle(session, id, true);
                    // Three assets hold licenses, none is unlicensed, and three are authorized
                    // with a license.
                    Assert.Equal(new[] { 3, 0, 3 }, new[] { title.LicenseUsed, title.AssetsWithoutLicenseCount, title.AuthorizedWithLicense });
                    AssetRepresentationCollection revoked = new AssetRepresentationCollection { title.AssociatedAssets.FindAssetRepresentation(1), title.AssociatedAssets.FindAssetRepresentation(5) };
                    // Revoking takes both assets off the first license, and the title's asset list
                    // is changed in place.
                    component.RevokeLicense(session, title, revoked);
                    Assert.Empty(title.Licenses[0].AssociatedAssets);
                    // Workstation 5 leaves with its license, while workstation 1 stays through its
                    // file and workstation 2 through the second license.
                    Assert.Equal(new[] { 1, 2 }, Inventory.AssetIds(title));
                    Assert.Null(title.AssociatedAssets.FindAssetRepresentation(1).AssignedLicenseId);
                    // Workstation 1 is now the one unlicensed asset, and only workstation 2 stays
                    // authorized with a license.
                    Assert.Equal(new[] { 2, 1, 1 }, new[] { title.LicenseUsed, title.AssetsWithoutLicenseCount, title.AuthorizedWithLicense });

                    SoftwareLicense retired = title.Licenses[2];
                    // Retiring the 1-seat license marks it retired with the Retired status and
                    // takes its seat off the title: 6 - 1 = 5 owned.
                    component.RetireLicense(session, title, retired);
                    Assert.Equal(new object[] { true, "Retired", 5 }, new object[] { retired.IsRetired, retired.Status.Name, title.LicenseOwned });
                    // A second retire of the same license is refused.
                    Inventory.Fails(SoftwareLicensingErrorCode.LicenseAlreadyRetiredError, () => component.RetireLicense(session, title, retired));
                    Inventory.Save(component, session, title);

                    // The id overload saves with the session: the locked title is attached to it.
                    component.RevokeLicense(session, id, 2);
                    session.SaveChanges();
                    title = component.GetSoftwareTitle(session, id, true);
                    Assert.Equal(new[] { 1 }, Inventory.AssetIds(title));
                    Assert.All(title.Licenses, l => Assert.Empty(l.AssociatedAssets));

                    // The fetch above was locked and nothing else unlocks it, so the test unlocks
                    // it before retiring the title by id.
                    Assert.True(component.UnlockSoftwareTitle(session, title));

                    // Retiring the whole title retires every license, so none of its seats stay
                    // owned; the unlocked read-back shows the flags and the zero count were
                    // stored.
                    component.RetireSoftwareTitle(session, id);
                    session.SaveChanges();
                    SoftwareTitle read = component.GetSoftwareTitle(session, id, false);
                    Assert.True(read.IsRetired);
                    Assert.All(read.Licenses, l => Assert.True(l.IsRetired));
                    Assert.Equal(0, read.LicenseOwned);
                    Assert.Equal(0, db.Scalar("select count(*) from WORKORDER"));
                }
            }
        }

        [Fact]
        public void DeletedLicensesLeaveTheTitleWithTheirAssets()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    // "Kept" has 2 seats and no assets; "Gone" has 3 seats and workstation 5,
                    // which has nothing installed.
                    component.AddSoftwareLicense(session, title, Inventory.License(component, session, "Kept", 2));
                    component.AddSoftwareLicense(session, title, Inventory.License(component, session, "Gone", 3));
                    component.AddAssetsToLicense(session, title.Licenses[1], title, Inventory.Ids(5));
                    Inventory.Save(component, session, title);

                    title = component.GetSoftwareTitle(session, id, true);
                    int deleted = title.Licenses[1].Id;
                    // This license belongs to no title; including it in the delete list must
                    // neither fail nor change the result.
                    SoftwareLicense foreign = Inventory.License(component, session, "Other", 1);
                    component.DeleteSoftwareLicenses(session, title, new SoftwareLicenseCollection { title.Licenses[1], foreign });
                    Assert.Equal(new[] { "Kept" }, title.Licenses.Select(l => l.Description));
                    // Only the 2 seats of "Kept" stay owned, and with workstation 5 gone no seat
                    // is used.
                    Assert.Equal(new[] { 2, 0 }, new[] { title.LicenseOwned, title.LicenseUsed });
                    Inventory.Save(component, session, title);

                    // After the save, the deleted id reads back as null and the license-asset link
                    // table is empty.
                    Assert.Null(component.GetSoftwareLicense(session, deleted));
                    Assert.Equal(0, db.Scalar("select count(*) from SL_License_Asset"));
                    // Workstation 5 was on the title only through the deleted license, so the
                    // stored title has no assets.
                    Assert.Empty(component.GetSoftwareTitle(session, id, false).AssociatedAssets);
                }
            }
        }
    }
}
