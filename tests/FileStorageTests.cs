/*
 * Checks that deleting licenses removes each deleted license's attachment folder, named by its id
 * under files/SoftwareLicenseRepository in the test database folder, and leaves other folders
 * alone. Three purchased licenses are added to a locked title, persisted and saved. The title is
 * then read back so the paths can be built from the stored license ids. Only the first two
 * licenses get a folder holding one file, and the first and third are deleted in one call, so a
 * license with no folder must be tolerated.
 */
using System.IO;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class FileStorageTests
    {
        [Fact]
        public void DeletingLicensesRemovesTheirAttachmentFoldersOnly()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // Credentials for a technician named tech; the component and the session below are
                // both built from them, so both act as the same user.
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // Creation returns the stored title, which is then fetched again with true,
                    // giving the locked copy that the editing calls work on.
                    SoftwareTitle created = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" });
                    SoftwareTitle title = component.GetSoftwareTitle(session, created.Id, true);
                    foreach (string description in new[] { "Deleted", "Kept", "No folder" })
                    {
                        SoftwareLicense license = new SoftwareLicense { Description = description, LicenseCount = 1 };
                        // Each license needs an origin, so the Purchased one is looked up from the
                        // session's origin list.
                        license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
                        component.AddSoftwareLicense(session, title, license);
                    }
                    // The title is persisted and saved but never unlocked in this test.
                    component.PersistSoftwareTitle(session, title);
                    session.SaveChanges();
                    title = component.GetSoftwareTitle(session, created.Id, true);
                    string repository = Path.Combine(db.Folder, "files", "SoftwareLicenseRepository");
                    // Licenses keep their insertion order on read-back, so index 0 is "Deleted"
                    // and index 1 is "Kept"; the final description check relies on this.
                    string deleted = Path.Combine(repository, title.Licenses[0].Id.ToString());
                    string kept = Path.Combine(repository, title.Licenses[1].Id.ToString());
                    foreach (string folder in new[] { deleted, kept })
                    {
                        Directory.CreateDirectory(folder);
                        File.WriteAllText(Path.Combine(folder, "contract.txt"), "signed");
                    }

                    // The third license has no folder: that is no error.
                    component.DeleteSoftwareLicenses(session, title, new SoftwareLicenseCollection { title.Licenses[0], title.Licenses[2] });

                    // The deleted license's folder is removed with its contents, while the kept
                    // license's folder still holds its file.
                    Assert.False(Directory.Exists(deleted));
                    Assert.True(File.Exists(Path.Combine(kept, "contract.txt")));
                    // The delete also removes both licenses from title.Licenses in memory, with no
                    // save, so only "Kept" is left.
                    Assert.Equal("Kept", Assert.Single(title.Licenses).Description);
                }
            }
        }
    }
}
