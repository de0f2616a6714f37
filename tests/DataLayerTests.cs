/*
 * Exercises DBSession's unit of work directly against a TestDatabase. Persist calls only queue
 * changes, and one SaveChanges applies them in a single transaction. So when the second publisher
 * fails on a null name, the first one's rename is not written either; after the name is corrected,
 * a retry writes both. A child session runs on its parent's connection but keeps its own pending
 * changes: saving the parent leaves the child's edit unwritten, while saving the child writes it.
 */
using System;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void SaveChangesIsOneTransactionAndAChildSharesTheConnectionButNotTheAttachedSet()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DataAccess dataAccess = DataAccessFactory.GetInstance())
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // CreatePublisher writes the row at once, which is why the table still shows
                    // First after the failed save, and it assigns the Id used by the checks.
                    Publisher first = component.CreatePublisher(session, new Publisher { Name = "First" });
                    Publisher second = component.CreatePublisher(session, new Publisher { Name = "Second" });
                    first.Name = "Changed";
                    second.Name = null;
                    component.PersistPublisher(session, first);
                    component.PersistPublisher(session, second);
                    // The null name makes the save throw; ThrowsAny accepts any exception type.
                    Assert.ThrowsAny<Exception>(() => session.SaveChanges());
                    Assert.Equal("First", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", first.Id));
                    second.Name = "Second";
                    // The retry works because the queued changes survive the failed save.
                    session.SaveChanges();
                    Assert.Equal("Changed", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", first.Id));

                    DBSession child = session.OpenChild();
                    // A temp table exists only on the connection that created it, so the child's
                    // insert succeeding and the parent seeing one row proves they share a
                    // connection.
                    dataAccess.Execute(session, "create temp table Scratch (X INT)");
                    dataAccess.Execute(child, "insert into Scratch (X) values (1)");
                    Assert.Single(dataAccess.Query(session, "select X from Scratch"));

                    session.Detach(first);
                    session.Detach(second);
                    Publisher third = component.CreatePublisher(child, new Publisher { Name = "Third" });
                    third.Name = "Third changed";
                    component.PersistPublisher(child, third);
                    // The parent's save must not write the child's queued rename, so the stored
                    // name is still the one set at creation.
                    session.SaveChanges();
                    Assert.Equal("Third", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", third.Id));
                    child.SaveChanges();
                    Assert.Equal("Third changed", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", third.Id));
                }
            }
        }
    }
}
