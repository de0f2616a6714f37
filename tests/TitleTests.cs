using System;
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
                SecurityCredentials credentials = db.Technician("tech", true);
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    Publisher publisher = component.CreatePublisher(session, new Publisher { Name = "Acme" });
                    SoftwareTitle created = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = "Editor", Publisher = publisher });

                    SoftwareTitle title = component.GetSoftwareTitle(session, created.Id, true);
                    Assert.True(title.WasLocked);
                    SoftwareLicense license = new SoftwareLicense { Description = "Site", LicenseCount = 5 };
                    license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
                    component.AddSoftwareLicense(session, title, license);
                    component.PersistSoftwareTitle(session, title);
                    session.SaveChanges();
                    Assert.True(component.UnlockSoftwareTitle(session, title));

                    SoftwareTitle read = component.GetSoftwareTitle(session, created.Id, false);
                    Assert.Equal("Acme", read.Publisher.Name);
                    Assert.Equal(5, read.LicenseOwned);
                    Assert.Equal("Site", Assert.Single(read.Licenses).Description);
                    Assert.Same(read, read.Licenses[0].Title);
                }
            }
        }
    }
}
