/*
 * Covers the reference lists that licenses draw on (publishers, license types, statuses and
 * origins) and the read-only lookups into inventory rows. Each list test creates rows, reads one
 * by id, as info and through Convert, lists all and searches by name. It then marks one inactive
 * with Delete, persists and saves it, and checks from a second session that both the edit and the
 * inactive flag were stored. Finally it removes rows for good with the matching delete call.
 */
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class ReferenceDataTests
    {
        [Fact]
        public void PublishersAreCreatedReadFoundChangedSoftDeletedAndDeleted()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // Two publishers are created, the second with an accented first letter for the
                    // name searches below.
                    Publisher created = component.CreatePublisher(session, new Publisher { Name = "Contoso Software" });
                    Publisher second = component.CreatePublisher(session, new Publisher { Name = "Éditions Fabrikam" });
                    Assert.Equal("Contoso Software", component.GetPublisher(session, created.Id).Name);
                    PublisherInfo info = component.GetPublisherInfo(session, created.Id);
                    Assert.Equal("Contoso Software", info.Name);
                    Assert.Equal(created.Id, component.Convert(session, info).Id);
                    // GetAllPublishers gives the full objects and GetAllPublisherInfos gives the
                    // info form of the same two rows.
                    Assert.Equal(new[] { "Contoso Software", "Éditions Fabrikam" }, component.GetAllPublishers(session).Select(p => p.Name));
                    Assert.Equal(2, component.GetAllPublisherInfos(session).Count);
                    // Name search matches part of a name regardless of case, so "TOSO" finds the
                    // first publisher.
                    Assert.Equal(new[] { created.Id }, component.FindPublishersByName(session, "TOSO").Select(p => p.Id));
                    // Case is ignored for accented letters too, so "éDITIONS" finds the name
                    // starting with "É".
                    Assert.Equal(new[] { second.Id }, component.FindPublishersByName(session, "éDITIONS").Select(p => p.Id));

                    created.Name = "Contoso";
                    // Delete only marks the publisher inactive, and PersistPublisher and
                    // SaveChanges then write that flag together with the rename.
                    component.Delete(session, created);
                    component.PersistPublisher(session, created);
                    session.SaveChanges();
                    // A second session reads what the first one saved.
                    using (DBSession other = DBSession.OpenNew(credentials).Connect())
                    {
                        Publisher stored = component.GetPublisher(other, created.Id);
                        Assert.Equal("Contoso", stored.Name);
                        Assert.False(stored.IsActive);
                        // DeletePublisher removes the row: reading its id gives null and the list
                        // keeps only the other publisher.
                        component.DeletePublisher(other, stored);
                        Assert.Null(component.GetPublisher(other, created.Id));
                        Assert.Equal(new[] { second.Id }, component.GetAllPublishers(other).Select(p => p.Id));
                        // After every publisher is deleted, creating a new one still works.
                        component.DeletePublisher(other, component.GetPublisher(other, second.Id));
                        Assert.Equal("Northwind", component.CreatePublisher(other, new Publisher { Name = "Northwind" }).Name);
                    }
                }
            }
        }

        [Fact]
        public void LicenseTypesAreCreatedReadFoundChangedSoftDeletedAndDeleted()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    SoftwareLicenseType created = component.CreateSoftwareLicenseType(session, new SoftwareLicenseType { Name = "Per Seat" });
                    component.CreateSoftwareLicenseType(session, new SoftwareLicenseType { Name = "Site" });
                    // GetSoftwareLicenseTypes takes an id and returns a single type.
                    Assert.Equal("Per Seat", component.GetSoftwareLicenseTypes(session, created.Id).Name);
                    SoftwareLicenseTypeInfo info = component.GetSoftwareLicenseTypeInfo(session, created.Id);
                    Assert.Equal(created.Id, component.Convert(session, info).Id);
                    Assert.Equal(new[] { "Per Seat", "Site" }, component.GetAllSoftwareLicenseTypes(session).Select(t => t.Name));
                    // Search ignores case, so "seat" finds "Per Seat" and not "Site".
                    Assert.Equal(new[] { created.Id }, component.FindSoftwareLicenseTypesByName(session, "seat").Select(t => t.Id));

                    created.Name = "Per Device";
                    // As with publishers, Delete marks the type inactive, and the rename goes with
                    // it through PersistSoftwareLicenseType and SaveChanges.
                    component.Delete(session, created);
                    component.PersistSoftwareLicenseType(session, created);
                    session.SaveChanges();
                    using (DBSession other = DBSession.OpenNew(credentials).Connect())
                    {
                        SoftwareLicenseType stored = component.GetSoftwareLicenseTypes(other, created.Id);
                        Assert.Equal("Per Device", stored.Name);
                        Assert.False(stored.IsActive);
                        // DeleteSoftwareLicenseType removes the row, so the id then reads back as
                        // null.
                        component.DeleteSoftwareLicenseType(other, stored);
                        Assert.Null(component.GetSoftwareLicenseTypes(other, created.Id));
                    }
                }
            }
        }

        [Fact]
        public void RetiredStatusesAndOriginsAreStoredBySaveChangesWithoutUndoingOtherSessions()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                using (DBSession other = DBSession.OpenNew(credentials).Connect())
                {
                    // A new status is created, and the Manual origin is taken from the seeded
                    // origin list.
                    SoftwareLicenseStatus onHold = component.CreateSoftwareLicenseStatus(session, new SoftwareLicenseStatus { Name = "On hold" });
                    SoftwareLicenseOrigin manual = component.GetAllSoftwareLicenseOrigins(session).Single(o => o.Name == "Manual");
                    // The second session loads both lists before the changes, so it holds the old
                    // active values.
                    component.GetAllSoftwareLicenseStatus(other);
                    component.GetAllSoftwareLicenseOrigins(other);
                    // Delete marks the status and the origin inactive in this session, and the
                    // session's own list shows the change at once.
                    component.Delete(session, onHold);
                    component.Delete(session, manual);
                    Assert.False(component.GetAllSoftwareLicenseStatus(session).Single(s => s.Id == onHold.Id).IsActive);
                    // Reading the origins again before the save is expected to keep the pending
                    // change.
                    component.GetAllSoftwareLicenseOrigins(session);
                    // This session saves first and the other then saves its unchanged copies; a
                    // third session must still see both rows inactive.
                    session.SaveChanges();
                    other.SaveChanges();
                    using (DBSession next = DBSession.OpenNew(credentials).Connect())
                    {
                        Assert.False(component.GetSoftwareLicenseStatus(next, onHold.Id).IsActive);
                        Assert.False(component.GetSoftwareLicenseOrigins(next, manual.Id).IsActive);
                    }
                }
            }
        }

        [Fact]
        public void RelationshipsAreReadFromTheInventoryTablesAndUnknownIdsGiveNull()
        {
            using (TestDatabase db = new TestDatabase())
            {
                db.Sql("insert into PRODUCT (PRODUCT_ID, NAME, TYPE) values (7, 'Office Suite', 'Software')");
                db.Sql("insert into SOFTWARE (SoftwareId, Name) values (8, 'office.exe')");
                db.Sql("insert into In_InstalledProgram (Id, Name) values (9, 'Office 2021')");
                db.Sql("insert into WORKSTATION (WS_NUM, COMPNAME) values (10, 'PC-10')");
                // These credentials are made with false, unlike the other tests, and the lookups
                // are still expected to work.
                SecurityCredentials credentials = db.Technician("tech", false);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // Each lookup reads one inventory table by id: products from PRODUCT, files
                    // from SOFTWARE and programs from In_InstalledProgram.
                    ProductRelationship product = component.GetProductRelationship(session, 7);
                    Assert.Equal(new object[] { 7, "Office Suite", "Software" }, new object[] { product.Id, product.Name, product.Type });
                    FileRelationship file = component.GetFileRelationship(session, 8);
                    Assert.Equal(new object[] { 8, "office.exe" }, new object[] { file.Id, file.Name });
                    ProgramRelationship program = component.GetProgramRelationship(session, 9);
                    Assert.Equal(new object[] { 9, "Office 2021" }, new object[] { program.Id, program.Name });
                    // The workstation row holds only its number and name, and that is enough for
                    // GetAssetRelationship.
                    Assert.Equal(10, component.GetAssetRelationship(session, 10).Id);

                    // Unknown ids give null from every lookup rather than an exception.
                    Assert.Null(component.GetProductRelationship(session, 99));
                    Assert.Null(component.GetFileRelationship(session, 99));
                    Assert.Null(component.GetProgramRelationship(session, 99));
                    Assert.Null(component.GetAssetRelationship(session, 99));
                }
            }
        }
    }
}
