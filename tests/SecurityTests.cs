/*
 * Checks that permission lookups and guarded operations follow the grant flag given to
 * db.Technician, and that authentication refuses a wrong password or an unknown user. The same
 * seeded titles and license are queried once with the grant and once without it. Refusals surface
 * as BaseException, and their ErrorCode is compared by reference with the shared
 * CredentialsErrorCode instances.
 */
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;
using Xunit;

namespace BrariVan.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void PermissionsForExistingIdsFollowTheTechniciansGrant()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Sql("insert into SL_SoftwareTitle (TitleId, Name) values (1, 'A'), (2, 'B')");
                db.Sql("insert into SL_License (LicenseId, TitleId) values (5, 1)");
                foreach (bool granted in new[] { true, false })
                {
                    // A distinct principal name for each pass keeps the two technicians apart in
                    // one database.
                    SecurityCredentials credentials = db.Technician(granted ? "granted" : "plain", granted);
                    using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                    using (DBSession session = DBSession.OpenNew(credentials).Connect())
                    {
                        // Id 99 exists in no table, so the result is expected to hold one entry
                        // per existing id and to skip the missing one without failing.
                        SoftwareTitlePermissionCollection titles = component.GetSoftwareTitlePermissions(session, new IdCollection { 1, 2, 99 });
                        Assert.Equal(new[] { 1, 2 }, titles.Select(p => p.Id).OrderBy(i => i));
                        Assert.All(titles, p => Assert.Equal(granted, p.CanModify));
                        SoftwareLicensePermissionCollection licenses = component.GetSoftwareLicensePermissions(session, new IdCollection { 5, 99 });
                        // Assert.Single checks that only license 5 came back and returns it for
                        // the id check.
                        Assert.Equal(5, Assert.Single(licenses).Id);
                        Assert.Equal(granted, licenses[0].CanModify);
                    }
                }
            }
        }

        [Fact]
        public void ATechnicianWithoutModifyTitleAndAWrongPasswordAreRefused()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("plain", false);
                // The full name is expected to be the principal name plus " Full"; TitleTests
                // relies on this when it checks LastModifiedBy.
                Assert.Equal(new[] { "plain", "plain Full" }, new[] { credentials.PrincipalName, credentials.FullName });
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    SoftwareTitle title = new SoftwareTitle { Name = "Title" };
                    // Without the grant the add is refused before anything changes, so the title's
                    // license list stays empty.
                    BaseException denied = Assert.ThrowsAny<BaseException>(() =>
                        component.AddSoftwareLicense(session, title, new SoftwareLicense { Description = "L" }));
                    Assert.Same(CredentialsErrorCode.SecurableOperationDenied, denied.ErrorCode);
                    Assert.Empty(title.Licenses);
                }
                using (Security security = SecurityFactory.GetInstance())
                {
                    // Assert.Throws demands exactly BaseException; the unknown user must also
                    // throw, but its error code is not pinned.
                    BaseException refused = Assert.Throws<BaseException>(() => security.Authenticate("plain", "wrong"));
                    Assert.Same(CredentialsErrorCode.InvalidCredentials, refused.ErrorCode);
                    Assert.Throws<BaseException>(() => security.Authenticate("nobody", "pw"));
                }
            }
        }
    }
}
