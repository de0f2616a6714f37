/*
 * Exercises one license at a time on a title: adding and reading it, editing it through
 * HandleLicenseChanged, persisting it on its own, renewing and upgrading it, assigning it to
 * assets and filling purchase data from an order number. Each test edits a locked title in memory,
 * stores it with Inventory.Save, then reads it back unlocked to check what was written.
 * HandleLicenseChanged receives the stored license and an edited clone. The tests then check the
 * title's owned count and the clone's expiry flag and status.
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
    public class LicenseTests
    {
        [Fact]
        public void LicenseIsEditedAndReadBackOnItsOwn()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    SoftwareLicense license = Inventory.License(component, session, "Site", 5);
                    // An expiry thirty days ahead keeps the license valid, so its 5 seats count as
                    // owned as soon as it is added.
                    license.ExpirationDate = DateTime.Today.AddDays(30);
                    component.AddSoftwareLicense(session, title, license);
                    Assert.Equal(5, title.LicenseOwned);
                    Inventory.Save(component, session, title);

                    // The save sets the id on the original license object, so it can be used here
                    // without re-reading the title.
                    SoftwareLicenseInfo info = component.GetSoftwareLicenseInfo(session, license.Id);
                    Assert.Equal("Site", info.Description);
                    // Convert turns the info back into a full license whose Title points at the
                    // stored title.
                    Assert.Equal(id, component.Convert(session, info).Title.Id);
                    // An unknown id gives null rather than an exception.
                    Assert.Null(component.GetSoftwareLicense(session, 999));

                    // Eight seats that expired yesterday: 5 + 3 owned, then the 8 leave.
                    title = component.GetSoftwareTitle(session, id, true);
                    SoftwareLicense stored = title.Licenses[0];
                    // The edit goes on a clone, so the stored license keeps the old values that
                    // HandleLicenseChanged receives alongside the new ones.
                    SoftwareLicense edited = (SoftwareLicense)stored.Clone(true, true);
                    edited.LicenseCount = 8;
                    edited.ExpirationDate = DateTime.Today.AddDays(-1);
                    component.HandleLicenseChanged(session, title, stored, edited);
                    // All seats leave the owned count, and the clone is flagged expired with the
                    // Expired status id.
                    Assert.Equal(0, title.LicenseOwned);
                    Assert.True(edited.IsExpired);
                    Assert.Equal((int)SoftwareLicenseStatusEnum.Expired, edited.Status.Id);
                    // The title is unlocked without being persisted, and the edit is stored below
                    // through the license alone.
                    Assert.True(component.UnlockSoftwareTitle(session, title));

                    // A fresh copy read from storage gets the edited count, expiry, expired flag
                    // and status copied over. PersistSoftwareLicense and SaveChanges then write it
                    // without the title.
                    SoftwareLicense alone = component.GetSoftwareLicense(session, license.Id);
                    alone.LicenseCount = edited.LicenseCount;
                    alone.ExpirationDate = edited.ExpirationDate;
                    alone.IsExpired = edited.IsExpired;
                    alone.Status = edited.Status;
                    component.PersistSoftwareLicense(session, alone);
                    session.SaveChanges();

                    SoftwareTitle read = component.GetSoftwareTitle(session, id, false);
                    SoftwareLicense readLicense = Assert.Single(read.Licenses);
                    Assert.Equal(new object[] { 8, true, DateTime.Today.AddDays(-1), "Expired" },
                        new object[] { readLicense.LicenseCount, readLicense.IsExpired, readLicense.ExpirationDate, readLicense.Status.Name });
                    // Read back, the title still owns none of the expired seats.
                    Assert.Equal(0, read.LicenseOwned);

                    // The expired 8 were not owned: renewed as 10 seats, the title owns 10.
                    SoftwareLicense renewed = (SoftwareLicense)readLicense.Clone(true, true);
                    renewed.LicenseCount = 10;
                    renewed.ExpirationDate = DateTime.Today.AddDays(30);
                    // This is called on the unlocked read-back title, and only the in-memory owned
                    // count is checked, going from 0 to 10.
                    component.HandleLicenseChanged(session, read, readLicense, renewed);
                    Assert.Equal(10, read.LicenseOwned);

                    // Only the in-memory stored license is flagged retired, and that alone makes
                    // the next edit fail with CannotEditARetiredLicenseError.
                    readLicense.IsRetired = true;
                    Inventory.Fails(SoftwareLicensingErrorCode.CannotEditARetiredLicenseError, () => component.HandleLicenseChanged(session, read, readLicense, edited));
                }
            }
        }

        [Fact]
        public void LicenseIsRenewedWholeAndUpgradedInPart()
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
                    // Old has 4 seats for workstations 1 and 5, and Big has 10 seats for
                    // workstations 2 and 3. The title has no files or programs, so all four
                    // workstations are on it through licenses.
                    SoftwareLicense renewable = Inventory.License(component, session, "Old", 4);
                    SoftwareLicense upgradable = Inventory.License(component, session, "Big", 10);
                    component.AddSoftwareLicense(session, title, renewable);
                    component.AddSoftwareLicense(session, title, upgradable);
                    component.AddAssetsToLicense(session, renewable, title, Inventory.Ids(1, 5));
                    component.AddAssetsToLicense(session, upgradable, title, Inventory.Ids(2, 3));
                    // A license that was added but not yet saved cannot be renewed, so it is
                    // removed again and is never persisted.
                    SoftwareLicense unsaved = Inventory.License(component, session, "New", 1);
                    component.AddSoftwareLicense(session, title, unsaved);
                    Inventory.Fails(SoftwareLicensingErrorCode.SoftwareTitleNotSaveError, () => component.RenewLicense(session, title, unsaved, "Renewed", 1, new AssociatedAssetCollection()));
                    title.Licenses.Remove(unsaved);
                    Inventory.Save(component, session, title);

                    title = component.GetSoftwareTitle(session, id, true);
                    renewable = title.Licenses[0];
                    upgradable = title.Licenses[1];
                    // Renewing the 4-seat license with 5 seats is expected to throw, whatever the
                    // exception type.
                    Assert.ThrowsAny<Exception>(() => component.RenewLicense(session, title, renewable, "Renewed", 5, renewable.AssociatedAssets));

                    // With the same 4 seats, the old license is retired and its assets stay on it
                    // marked unlicensed. A new Renewal license takes those assets licensed.
                    component.RenewLicense(session, title, renewable, "Renewed", 4, renewable.AssociatedAssets);
                    Assert.True(renewable.IsRetired);
                    Assert.All(renewable.AssociatedAssets, a => Assert.False(a.IsLicensed));
                    // A retired license cannot be upgraded either.
                    Inventory.Fails(SoftwareLicensingErrorCode.CannotEditARetiredLicenseError, () => component.UpgradeLicense(session, title, renewable, "Again", 1, new AssociatedAssetCollection()));

                    // Only Big's first asset is moved, which the read-back shows is workstation 2.
                    AssociatedAssetCollection moved = new AssociatedAssetCollection { upgradable.AssociatedAssets[0] };
                    // Upgrading 3 of Big's 10 seats leaves Big with 7 seats and workstation 3. It
                    // also adds a retired 3-seat Big holding workstation 2 unlicensed, and a new
                    // 3-seat Upgrade license holding workstation 2 licensed.
                    SoftwareLicense upgraded = component.UpgradeLicense(session, title, upgradable, "Upgraded", 3, moved);
                    Inventory.Save(component, session, title);

                    SoftwareTitle read = component.GetSoftwareTitle(session, id, false);
                    // Read-back order is the two original licenses, then the renewal, the upgrade,
                    // and last the retired split of Big.
                    Assert.Equal(new[] { "Old", "Big", "Renewed", "Upgraded", "Big" }, read.Licenses.Select(l => l.Description));
                    SoftwareLicense[] l = read.Licenses.ToArray();
                    Assert.Equal(new[] { 4, 7, 4, 3, 3 }, l.Select(x => x.LicenseCount));
                    Assert.Equal(new[] { true, false, false, false, true }, l.Select(x => x.IsRetired));
                    Assert.Equal(new[] { "Purchased", "Purchased", "Renewal", "Upgrade", "Purchased" }, l.Select(x => x.Origin.Name));
                    // The renewal and the upgrade point back at the licenses they replaced, while
                    // the retired split has no previous id.
                    Assert.Equal(new int?[] { null, null, renewable.Id, upgradable.Id, null }, l.Select(x => x.PreviousLicenseId));
                    // Each license is shown as its asset ids joined by commas, each marked + when
                    // licensed and - when not.
                    Func<SoftwareLicense, string> assets = x => string.Join(",", x.AssociatedAssets.Select(a => a.AssetRelationship.Id + (a.IsLicensed ? "+" : "-")));
                    Assert.Equal(new[] { "1-,5-", "3+", "1+,5+", "2+", "2-" }, l.Select(assets));
                    // Retired licenses do not count: Big 7 + Renewed 4 + Upgraded 3 = 14 owned,
                    // leaving out Old's 4 and the split's 3.
                    Assert.Equal(7 + 4 + 3, read.LicenseOwned);
                }
            }
        }

        [Fact]
        public void LicensesAreAssignedOnlyToTheTitlesAssetsWithinTheirCount()
        {
            using (TestDatabase db = new TestDatabase())
            {
                Inventory.Insert(db);
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    int other = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Viewer" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    // File 1 brings workstation 1 onto the title and program 1 brings workstation
                    // 2.
                    component.AddFilesToSoftwareTitle(session, title, Inventory.Ids(1));
                    component.AddProgramsToSoftwareTitle(session, title, Inventory.Ids(1));
                    component.AddSoftwareLicense(session, title, Inventory.License(component, session, "One seat", 1));
                    component.AddSoftwareLicense(session, title, Inventory.License(component, session, "Five seats", 5));
                    Inventory.Save(component, session, title);

                    title = component.GetSoftwareTitle(session, id, true);
                    SoftwareLicense one = title.Licenses[0];
                    SoftwareLicense five = title.Licenses[1];
                    AssetRepresentation first = title.AssociatedAssets.FindAssetRepresentation(1);
                    AssetRepresentation second = title.AssociatedAssets.FindAssetRepresentation(2);
                    // Assignment works on the title's own asset representations and sets
                    // AssignedLicense to the license's description.
                    component.AssignLicense(session, title, new AssetRepresentationCollection { first }, one);
                    Assert.Equal("One seat", first.AssignedLicense);
                    // Workstation 2 is unlicensed, workstation 1 is authorized with a license, and
                    // one asset is authorized in all.
                    Assert.Equal(new[] { 1, 1, 1 }, new[] { title.AssetsWithoutLicenseCount, title.AuthorizedWithLicense, title.AuthorizedCount });

                    // The one-seat license is full, so a second asset is refused.
                    Inventory.Fails(SoftwareLicensingErrorCode.InsufficientLicenseCountError, () => component.AssignLicense(session, title, new AssetRepresentationCollection { second }, one));
                    // An asset already holding a license of this title cannot take another of its
                    // licenses.
                    Inventory.Fails(SoftwareLicensingErrorCode.AssetIsAlreadyAssociatedWithALicenseOfThisTitle, () => component.AssignLicense(session, title, new AssetRepresentationCollection { first }, five));
                    // A representation built by hand for workstation 5, which is not on the title,
                    // is refused by AssignLicense.
                    AssetRepresentation stranger = new AssetRepresentation { AssetId = 5, AssetName = "PC-FIVE" };
                    Inventory.Fails(SoftwareLicensingErrorCode.AssetIsNotAssociatedWithTitleError, () => component.AssignLicense(session, title, new AssetRepresentationCollection { stranger }, five));

                    // AddAssetsToLicense refuses an empty list, and also refuses more ids than
                    // seats: six ids, with 5 among them twice, against five seats.
                    Inventory.Fails(SoftwareLicensingErrorCode.ListOfAssetsToAddIsEmptyError, () => component.AddAssetsToLicense(session, five, title, new IdCollection()));
                    Inventory.Fails(SoftwareLicensingErrorCode.InsufficientLicenseCountError, () => component.AddAssetsToLicense(session, five, title, Inventory.Ids(1, 2, 3, 4, 5, 5)));
                    // Unlike AssignLicense, AddAssetsToLicense brings workstation 5 onto the title
                    // by its id.
                    component.AddAssetsToLicense(session, five, title, Inventory.Ids(5));
                    Inventory.Save(component, session, title);

                    // Workstation 5 has nothing installed: it is on the title through its license only.
                    SoftwareTitle read = component.GetSoftwareTitle(session, id, false);
                    Assert.Equal(new[] { 1, 2, 5 }, Inventory.AssetIds(read));
                    AssetRepresentation licensedOnly = read.AssociatedAssets.FindAssetRepresentation(5);
                    Assert.False(licensedOnly.HasSoftwareTitle);
                    Assert.Equal(five.Id, licensedOnly.AssignedLicenseId);
                    Assert.Equal(one.Id, read.AssociatedAssets.FindAssetRepresentation(1).AssignedLicenseId);
                    Assert.Null(read.AssociatedAssets.FindAssetRepresentation(2).AssignedLicenseId);
                    // Workstation 2 is the one unlicensed asset, and workstations 1 and 5 are
                    // authorized with licenses.
                    Assert.Equal(new[] { 3, 1, 2 }, new[] { read.LicenseUsed, read.AssetsWithoutLicenseCount, read.AuthorizedWithLicense });

                    // These lookups follow license assignments, not installs. Workstation 2 is on
                    // the title through its program, yet on its own it finds no title, and the
                    // title's asset ids are only 1 and 5. A title with no licenses gives an empty
                    // result.
                    Assert.Equal(new[] { id }, component.GetSoftwareTitleIdsAssociatedWithAssets(session, Inventory.Ids(5, 2)));
                    Assert.Empty(component.GetSoftwareTitleIdsAssociatedWithAssets(session, Inventory.Ids(2)));
                    Assert.Equal(new[] { 1, 5 }, component.GetAssetIdsAssociatedWithSoftwareTitles(session, Inventory.Ids(id, other)));
                    Assert.Empty(component.GetAssetIdsAssociatedWithSoftwareTitles(session, Inventory.Ids(other)));
                }
            }
        }

        [Fact]
        public void PurchaseOrderNumberChangeCopiesTheOrdersDateAndVendor()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // PO-42 exists twice: the first order has a date and vendor 7, the second has a
                // different date and no vendor. The test expects the first order's values.
                db.Sql("insert into VENDOR (VENDOR_ID, NAME) values (7, 'Acme Supply')");
                db.Sql("insert into PURCHASE_ORDER (PO_ID, PO_NUMBER, CREATED_DATE, VENDOR_ID) values (1, 'PO-42', '2024-03-05', 7), (2, 'PO-42', '2024-04-01', null)");
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    int id = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor" }).Id;
                    SoftwareTitle title = component.GetSoftwareTitle(session, id, true);
                    SoftwareLicense license = Inventory.License(component, session, "Site", 5);
                    license.PurchaseInformation = new PurchaseInformation { PurchaseOrderNumber = "PO-99" };
                    // A number with no matching order leaves both the date and the vendor null.
                    component.HandlePurchaseOrderNumberChange(session, license);
                    Assert.Null(license.PurchaseInformation.PurchaseOrderDate);
                    Assert.Null(license.Vendor);

                    license.PurchaseInformation.PurchaseOrderNumber = "PO-42";
                    // The lookup runs before the license joins the title, and the copied date and
                    // vendor survive the save.
                    component.HandlePurchaseOrderNumberChange(session, license);
                    component.AddSoftwareLicense(session, title, license);
                    Inventory.Save(component, session, title);

                    SoftwareLicense read = component.GetSoftwareLicense(session, license.Id);
                    Assert.Equal("PO-42", read.PurchaseInformation.PurchaseOrderNumber);
                    Assert.Equal(new DateTime(2024, 3, 5), read.PurchaseInformation.PurchaseOrderDate);
                    Assert.Equal("Acme Supply", read.Vendor.Name);
                }
            }
        }
    }
}
