/*
 * Follows a software title through creation, locked reads, added licenses and links, persisting,
 * retirement, deletion and contention between sessions. Changes go through the component into a
 * DBSession and reach the database only at SaveChanges, so reads that must see stored state come
 * after it. GetSoftwareTitle's bool asks for a lock, and WasLocked and LockedBy report whether it
 * was taken or who holds it. A lock is released by UnlockSoftwareTitle or by the id overloads
 * themselves. The Inventory helpers supply id lists and check failures by their
 * SoftwareLicensingErrorCode.
 */
using System;
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using Xunit;

namespace BrariVan.Tests
{
    public class TitleTests
    {
        [Fact]
        public void TitleWithLicenseIsCreatedLockedPersistedAndReadBack()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // The true flag grants the modify right that SecurityTests shows is needed to add
                // a license.
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    Publisher publisher = component.CreatePublisher(session, new Publisher { Name = "Acme" });
                    SoftwareTitle created = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor", Publisher = publisher });

                    // A locked read is needed before the license is added; WasLocked confirms that
                    // this session now holds the title.
                    SoftwareTitle title = component.GetSoftwareTitle(session, created.Id, true);
                    Assert.True(title.WasLocked);
                    SoftwareLicense license = new SoftwareLicense { Description = "Site", LicenseCount = 5 };
                    // The origin is taken from the stored list of origins rather than built new,
                    // so the license refers to an existing origin row.
                    license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
                    component.AddSoftwareLicense(session, title, license);
                    // Persist stages the title together with its new license, SaveChanges writes
                    // both, and only then is the lock given up; unlocking returns true because
                    // this session holds it.
                    component.PersistSoftwareTitle(session, title);
                    session.SaveChanges();
                    Assert.True(component.UnlockSoftwareTitle(session, title));

                    SoftwareTitle read = component.GetSoftwareTitle(session, created.Id, false);
                    Assert.Equal("Acme", read.Publisher.Name);
                    // LicenseOwned is expected to equal the count of the single license, 5.
                    Assert.Equal(5, read.LicenseOwned);
                    Assert.Equal("Site", Assert.Single(read.Licenses).Description);
                    // Each loaded license points back to the same title instance that owns it.
                    Assert.Same(read, read.Licenses[0].Title);
                }
            }
        }

        [Fact]
        public void TitlesAreFoundByInfoNameActivityAndIds()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    SoftwareTitle editor = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" });
                    SoftwareTitle lite = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor Lite" });
                    SoftwareTitle viewer = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Viewer" });
                    // The retired flag is set directly in the table, so the active-title query
                    // must read that column and not state held by the component.
                    db.Sql("update SL_SoftwareTitle set IsRetired = 1 where TitleId = @p0", viewer.Id);

                    SoftwareTitleInfo info = component.GetSoftwareTitleInfo(session, lite.Id);
                    Assert.Equal("Editor Lite", info.Name);
                    // Convert turns the lightweight info back into a full title with the same id.
                    Assert.Equal(lite.Id, component.Convert(session, info).Id);
                    // An unknown id gives null from both lookups, even when a lock is requested.
                    Assert.Null(component.GetSoftwareTitleInfo(session, 999));
                    Assert.Null(component.GetSoftwareTitle(session, 999, true));

                    // The name search matches both "Editor" titles whatever the case and returns
                    // them in name order.
                    Assert.Equal(new[] { "Editor", "Editor Lite" }, component.GetAllSoftwareTitlesByName(session, "editor").Select(t => t.Name));
                    // Viewer was retired, so only the two editors count as active.
                    Assert.Equal(new[] { "Editor", "Editor Lite" }, component.GetAllActiveSoftwareTitles(session).Select(t => t.Name));
                    // The ids go in as viewer then editor, yet the names come back in name order,
                    // so the order of the id list does not set the order of the results.
                    Assert.Equal(new[] { "Editor", "Viewer" }, component.GetSoftwareTitleInfosForIds(session, Inventory.Ids(viewer.Id, editor.Id)).Select(i => i.Name));
                    // An empty id list gives an empty result, not an error.
                    Assert.Empty(component.GetSoftwareTitleInfosForIds(session, new IdCollection()));
                }
            }
        }

        [Fact]
        public void RetiredTitleIsStampedStoredAndRefusesChanges()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int first = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    int second = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Viewer" }).Id;

                    SoftwareTitle title = component.GetSoftwareTitle(session, first, true);
                    // Retiring the locked title also stamps today's date and the technician's full
                    // name on it in memory, before anything is saved.
                    component.RetireSoftwareTitle(session, title);
                    Assert.True(title.IsRetired);
                    Assert.Equal(DateTime.Today, title.LastModifiedDate);
                    Assert.Equal("tech Full", title.LastModifiedBy.Name);
                    Inventory.Save(component, session, title);
                    // The id overload takes its own lock on the second title, and both retirements
                    // are written by the one SaveChanges that follows.
                    component.RetireSoftwareTitle(session, second);
                    session.SaveChanges();

                    Assert.Empty(component.GetAllActiveSoftwareTitles(session));
                    SoftwareTitle retired = component.GetSoftwareTitle(session, first, true);
                    Assert.True(retired.IsRetired);
                    ErrorCode notActive = SoftwareLicensingErrorCode.SoftwareTitleNotActiveError;
                    // Retiring twice, adding files or programs, and even removing an empty set of
                    // master items all fail with the not-active error, so that check comes before
                    // the lists are looked at.
                    Inventory.Fails(notActive, () => component.RetireSoftwareTitle(session, retired));
                    Inventory.Fails(notActive, () => component.AddFilesToSoftwareTitle(session, retired, Inventory.Ids(1)));
                    Inventory.Fails(notActive, () => component.AddProgramsToSoftwareTitle(session, retired, Inventory.Ids(1)));
                    Inventory.Fails(notActive, () => component.RemoveMasterItemsFromSoftwareTitle(session, retired, new ProductRelationshipCollection()));
                    // Unlock still returns true after the refusals, so the object overloads left
                    // the caller's lock in place.
                    Assert.True(component.UnlockSoftwareTitle(session, retired));
                    // The id overloads release the lock they took when the change is refused.
                    Inventory.Fails(notActive, () => component.AddMasterItemsToSoftwareTitle(session, second, Inventory.Ids(1)));
                    Inventory.Fails(notActive, () => component.RetireSoftwareTitle(session, second));
                    // A null LockedBy shows that the id overloads left no lock behind on the
                    // second title after they were refused.
                    Assert.Null(db.Scalar("select LockedBy from SL_SoftwareTitle where TitleId = @p0", second));
                }
            }
        }

        [Fact]
        public void DeletedTitleTakesItsLicensesRulesFilesAndProgramsAlong()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                // A second technician lets the test hold a lock that belongs to someone else while
                // the first one tries to delete.
                SecurityCredentials other = db.Technician("other", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                using (DBSession otherSession = DBSession.OpenNew(other).Connect())
                {
                    int kept = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Viewer" }).Id;
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    // One master item, file and program plus a license with an asset give each
                    // dependent table a row that the delete must remove.
                    component.AddMasterItemsToSoftwareTitle(session, title, Inventory.Ids(1));
                    component.AddFilesToSoftwareTitle(session, title, Inventory.Ids(1));
                    component.AddProgramsToSoftwareTitle(session, title, Inventory.Ids(1));
                    SoftwareLicense license = Inventory.License(component, session, "Site", 2);
                    component.AddSoftwareLicense(session, title, license);
                    component.AddAssetsToLicense(session, license, title, Inventory.Ids(5));
                    Inventory.Save(component, session, title);

                    // The other session can lock the title, which shows that saving released the
                    // first session's lock.
                    Assert.True(component.GetSoftwareTitle(otherSession, id, true).WasLocked);
                    BaseException refused = Assert.ThrowsAny<BaseException>(() => component.DeleteSoftwareTitle(session, id));
                    Assert.Same(DataAccessErrorCode.EntityLockError, refused.ErrorCode);
                    // The third argument of the lock error names the technician who holds the
                    // title.
                    Assert.Equal("other", refused.Arguments[2]);
                    Assert.True(component.UnlockSoftwareTitle(otherSession, component.GetSoftwareTitle(otherSession, id, false)));

                    // The delete by id succeeds once the other lock is gone and is written by
                    // SaveChanges.
                    component.DeleteSoftwareTitle(session, id);
                    session.SaveChanges();

                    Assert.Null(component.GetSoftwareTitle(session, id, false));
                    Assert.NotNull(component.GetSoftwareTitle(session, kept, false));
                    // The kept title had no links or licenses, so a zero count in each table means
                    // all of the deleted title's rows went with it.
                    foreach (string table in new[] { "SL_License", "SL_SoftwareTitle_Product", "SL_SoftwareTitle_Software", "SL_SoftwareTitle_InstPrgm", "SL_License_Asset" })
                    {
                        Assert.Equal(0, db.Scalar("select count(*) from " + table));
                    }
                }
            }
        }

        [Fact]
        public void TitleLockedInOneSessionIsRefusedToAnother()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials first = db.Technician("first", true);
                SecurityCredentials second = db.Technician("second", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(first))
                using (DBSession firstSession = DBSession.OpenNew(first).Connect())
                using (DBSession secondSession = DBSession.OpenNew(second).Connect())
                {
                    int a = component.CreateSoftwareTitle(firstSession, new SoftwareTitle { Name = "A" }).Id;
                    int b = component.CreateSoftwareTitle(firstSession, new SoftwareTitle { Name = "B" }).Id;

                    // A lock taken by the caller's own session leaves LockedBy without a holder's
                    // name.
                    SoftwareTitle held = component.GetSoftwareTitle(firstSession, a, true);
                    Assert.True(held.WasLocked);
                    Assert.Equal("", held.LockedBy);

                    // A refused lock still returns the title, with WasLocked false and LockedBy
                    // naming the holder, not null or an exception.
                    SoftwareTitle refused = component.GetSoftwareTitle(secondSession, a, true);
                    Assert.False(refused.WasLocked);
                    Assert.Equal("first", refused.LockedBy);
                    // A session that does not hold the lock can neither lock nor unlock the title;
                    // both calls return false.
                    Assert.False(component.LockSoftwareTitle(secondSession, refused));
                    Assert.False(component.UnlockSoftwareTitle(secondSession, refused));
                    // The id overload throws instead, and its message names the holder.
                    BaseException error = Assert.ThrowsAny<BaseException>(() => component.AddMasterItemsToSoftwareTitle(secondSession, a, Inventory.Ids(1)));
                    Assert.Same(DataAccessErrorCode.EntityLockError, error.ErrorCode);
                    Assert.Contains("first", error.Message);

                    IdCollection failed;
                    // The out list collects the ids that could not be locked: a is held by the
                    // first session and 999 does not exist, while b is now locked by the second
                    // session, as the next assertion shows.
                    component.BatchLockSoftwareTitles(secondSession, Inventory.Ids(a, b, 999), out failed);
                    Assert.Equal(new[] { a, 999 }, failed);
                    Assert.Equal("second", component.GetSoftwareTitle(firstSession, b, true).LockedBy);

                    // The first session can release only a; b is held by the second session and
                    // 999 does not exist, so both are reported as failed.
                    component.BatchUnLockSoftwareTitles(firstSession, Inventory.Ids(a, b, 999), out failed);
                    Assert.Equal(new[] { b, 999 }, failed);
                    component.BatchUnLockSoftwareTitles(secondSession, Inventory.Ids(b), out failed);
                    Assert.Empty(failed);
                    // With every lock released, the second session can now take a.
                    Assert.True(component.GetSoftwareTitle(secondSession, a, true).WasLocked);
                }
            }
        }

        [Fact]
        public void PersistRefusesATitleWhoseFileAnotherTitleTookSinceItWasLoaded()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                using (DBSession other = DBSession.OpenNew(credentials).Connect())
                {
                    // File 1 is added to title A only in memory, under the first session's lock.
                    SoftwareTitle title = component.GetSoftwareTitle(session, component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "A" }).Id, true);
                    component.AddFilesToSoftwareTitle(session, title, Inventory.Ids(1));

                    // The other session, with the same technician, links file 1 to a new title B
                    // and saves, so the conflict comes from stored data and not from lock
                    // ownership.
                    component.AddFilesToSoftwareTitle(other, component.CreateSoftwareTitle(other, new SoftwareTitle { Name = "B" }).Id, Inventory.Ids(1));
                    other.SaveChanges();

                    // Persisting checks the file links again against what is stored, so A is
                    // refused even though the add itself succeeded.
                    Inventory.Fails(SoftwareLicensingErrorCode.FilesAlreadyAssociatedWithSoftwareTitle, () => component.PersistSoftwareTitle(session, title));
                }
            }
        }

        [Fact]
        public void MasterItemsAreAddedOnceRemovedAndLeadToTheirTitles()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int a = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "A" }).Id;
                    int b = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "B" }).Id;

                    // The hardware product is skipped.
                    component.AddMasterItemsToSoftwareTitle(session, a, Inventory.Ids(1, 2));
                    session.SaveChanges();
                    // Only product 1 becomes a receive rule on title a.
                    Assert.Equal(new[] { 1 }, component.GetSoftwareTitle(session, a, false).ProductReceiveRules.Select(r => r.ProductRelationship.Id));

                    ErrorCode already = SoftwareLicensingErrorCode.MasterItemsAlreadyAssociatedWithSoftwareTitle;
                    // Product 1 already belongs to a, so b cannot take it alone; the id overload
                    // and the locked object overload both refuse.
                    Inventory.Fails(already, () => component.AddMasterItemsToSoftwareTitle(session, b, Inventory.Ids(1)));
                    SoftwareTitle locked = component.GetSoftwareTitle(session, a, true);
                    Inventory.Fails(already, () => component.AddMasterItemsToSoftwareTitle(session, locked, Inventory.Ids(1)));
                    // An empty list is refused with its own error rather than being ignored.
                    Inventory.Fails(SoftwareLicensingErrorCode.ListOfProductsToAddIsEmptyError, () => component.AddMasterItemsToSoftwareTitle(session, locked, new IdCollection()));
                    Assert.True(component.UnlockSoftwareTitle(session, locked));

                    // A product another title holds is dropped from a list that has new ones.
                    IdCollection ids = Inventory.Ids(1, 3);
                    component.AddMasterItemsToSoftwareTitle(session, b, ids);
                    session.SaveChanges();
                    // The caller's collection is changed in place: product 1 is dropped and only 3
                    // is left, so it shows what was actually added.
                    Assert.Equal(new[] { 3 }, ids);

                    // The reverse lookup leads from each product to the one title that holds it.
                    Assert.Equal(new[] { a }, component.FindSoftwareTitlesAssociatedWithMasterItem(session, 1).Select(t => t.Id));
                    Assert.Equal(new[] { b }, component.FindSoftwareTitlesAssociatedWithMasterItem(session, 3).Select(t => t.Id));

                    // Removal takes relationship objects loaded by id, not bare ids.
                    ProductRelationshipCollection products = new ProductRelationshipCollection { component.GetProductRelationship(session, 1) };
                    component.RemoveMasterItemsFromSoftwareTitle(session, a, products);
                    session.SaveChanges();
                    // After removal a has no rules and product 1 leads to no title, while b's
                    // product 3 is untouched.
                    Assert.Empty(component.GetSoftwareTitle(session, a, false).ProductReceiveRules);
                    Assert.Empty(component.FindSoftwareTitlesAssociatedWithMasterItem(session, 1));
                    Assert.Equal(new[] { b }, component.FindSoftwareTitlesAssociatedWithMasterItem(session, 3).Select(t => t.Id));
                }
            }
        }

        [Fact]
        public void AssetsWithTheTitlesFilesOrProgramsAppearWithTheirCounts()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    // File 1 is linked by the id overload, which saves through the session and
                    // locks nothing the test must release.
                    component.AddFilesToSoftwareTitle(session, id, Inventory.Ids(1));
                    session.SaveChanges();

                    // Workstation 3 lost the file and workstation 4 is retired.
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    AssetRepresentation asset = Assert.Single(title.AssociatedAssets);
                    // Every field of the one asset row is checked, including the user's department
                    // and location next to the asset's own, and HasSoftwareTitle is true.
                    Assert.Equal(new object[] { 1, "A-001", "PC-ONE", "Desktop", "Finance", "F-10", "Berlin", "Ada Byron", "Sales", "Oslo", new DateTime(2024, 5, 1), true },
                        new object[] { asset.AssetId, asset.AssetIdentifier, asset.AssetName, asset.AssetType, asset.AssetDepartment, asset.AssetDepartmentNumber,
                            asset.AssetLocation, asset.UserName, asset.UserDepartment, asset.UserLocation, asset.LastAuditDate, asset.HasSoftwareTitle });
                    // The one asset uses a license, and it is counted as without a license because
                    // the title owns none, so none are authorized.
                    Assert.Equal(new[] { 1, 1, 0 }, new[] { title.LicenseUsed, title.AssetsWithoutLicenseCount, title.AuthorizedWithLicense });
                    // The computed count is also in the stored LicenseUsed column.
                    Assert.Equal(1, db.Scalar("select LicenseUsed from SL_SoftwareTitle where TitleId = @p0", id));

                    ErrorCode already = SoftwareLicensingErrorCode.FilesAlreadyAssociatedWithSoftwareTitle;
                    // A duplicate file is refused, and each kind of empty list has its own error.
                    Inventory.Fails(already, () => component.AddFilesToSoftwareTitle(session, title, Inventory.Ids(1)));
                    Inventory.Fails(SoftwareLicensingErrorCode.ListOfFilesToAddIsEmptyError, () => component.AddFilesToSoftwareTitle(session, title, new IdCollection()));
                    Inventory.Fails(SoftwareLicensingErrorCode.ListOfProgramsToAddIsEmptyError, () => component.AddProgramsToSoftwareTitle(session, title, new IdCollection()));

                    // Adding program 1 brings asset 2 into the list at once, in memory, raising
                    // both counts to 2.
                    component.AddProgramsToSoftwareTitle(session, title, Inventory.Ids(1));
                    Assert.Equal(new[] { 1, 2 }, Inventory.AssetIds(title));
                    Assert.True(title.AssociatedAssets[1].HasSoftwareTitle);
                    Assert.Equal(new[] { 2, 2 }, new[] { title.LicenseUsed, title.AssetsWithoutLicenseCount });
                    Inventory.Fails(SoftwareLicensingErrorCode.ProgramsAlreadyAssociatedWithSoftwareTitle, () => component.AddProgramsToSoftwareTitle(session, title, Inventory.Ids(1)));

                    // Removing file 1 drops asset 1 right away and LicenseUsed falls to 1, still
                    // before any save.
                    component.RemoveFilesFromSoftwareTitle(session, title, new FileRelationshipCollection { component.GetFileRelationship(session, 1) });
                    Assert.Equal(new[] { 2 }, Inventory.AssetIds(title));
                    Assert.Equal(1, title.LicenseUsed);
                    Inventory.Save(component, session, title);

                    // After saving and reading again, no files remain, program "Editor" is kept,
                    // and only asset 2 is counted.
                    SoftwareTitle read = component.GetSoftwareTitle(session, id, true);
                    Assert.Empty(read.InstallationVerification.AssociatedFiles);
                    Assert.Equal("Editor", Assert.Single(read.InstallationVerification.AssociatedPrograms).ProgramRelationship.Name);
                    Assert.Equal(new[] { 2 }, Inventory.AssetIds(read));
                    Assert.Equal(new[] { 1, 1 }, new[] { read.LicenseUsed, read.AssetsWithoutLicenseCount });

                    // Removing the last program empties the asset list and sets LicenseUsed to 0;
                    // after saving, no programs are stored for the title.
                    component.RemoveProgramsFromSoftwareTitle(session, read, new ProgramRelationshipCollection { component.GetProgramRelationship(session, 1) });
                    Assert.Empty(read.AssociatedAssets);
                    Assert.Equal(0, read.LicenseUsed);
                    Inventory.Save(component, session, read);
                    Assert.Empty(component.GetSoftwareTitle(session, id, false).InstallationVerification.AssociatedPrograms);
                }
            }
        }
    }
}
