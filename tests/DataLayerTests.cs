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
                    Publisher first = component.CreatePublisher(session, new Publisher { Name = "First" });
                    Publisher second = component.CreatePublisher(session, new Publisher { Name = "Second" });
                    first.Name = "Changed";
                    second.Name = null;
                    component.PersistPublisher(session, first);
                    component.PersistPublisher(session, second);
                    Assert.ThrowsAny<Exception>(() => session.SaveChanges());
                    Assert.Equal("First", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", first.Id));

                    DBSession child = session.OpenChild();
                    dataAccess.Execute(session, "create temp table Scratch (X INT)");
                    dataAccess.Execute(child, "insert into Scratch (X) values (1)");
                    Assert.Single(dataAccess.Query(session, "select X from Scratch"));

                    session.Detach(first);
                    session.Detach(second);
                    Publisher third = component.CreatePublisher(session, new Publisher { Name = "Third" });
                    third.Name = "Third changed";
                    component.PersistPublisher(child, third);
                    session.SaveChanges();
                    Assert.Equal("Third", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", third.Id));
                    child.SaveChanges();
                    Assert.Equal("Third changed", db.Scalar("select Name from SL_Publisher where PublisherId = @p0", third.Id));
                }
            }
        }

        [Fact]
        public void DateAddAndGetUtcDateRunAndRowsComeBackTypedByDeclaredColumnType()
        {
            using (TestDatabase db = new TestDatabase())
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                DateTime now = DateTime.UtcNow;
                db.Sql("insert into SL_License (LicenseId, TitleId, WOforPendingExpiry, ExpirationDate) values (1, 1, 1, @p0), (2, 1, 1, @p1)",
                    now.AddDays(20), now.AddDays(5));
                Assert.Equal(1, dataAccess.Execute(null, "Update SL_License Set WOforPendingExpiry = 0 " +
                    "Where WOforPendingExpiry = 1 and ExpirationDate > DateAdd(\"Day\", 10, GetUTCDate())"));
                dataAccess.Execute(null, "Update SL_License Set Description = 'd', CreatedDate = DateAdd(\"Day\", -3, GetUTCDate()) where LicenseId = 1");

                object[] row = (object[])dataAccess.Query(null, "select LicenseId, WOforPendingExpiry, ExpirationDate, CreatedDate, Description, " +
                    "RetiredDate from SL_License order by LicenseId")[0];
                Assert.Equal(1, Assert.IsType<int>(row[0]));
                Assert.False(Assert.IsType<bool>(row[1]));
                Assert.Equal(now.AddDays(20), Assert.IsType<DateTime>(row[2]));
                Assert.InRange(Assert.IsType<DateTime>(row[3]), now.AddDays(-3).AddMinutes(-1), now.AddDays(-3).AddMinutes(1));
                Assert.Equal("d", row[4]);
                Assert.Null(row[5]);
            }
        }
    }
}
