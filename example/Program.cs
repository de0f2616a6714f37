/*
 * Runs the software-licensing component from start to finish. It authenticates, then opens the
 * component and a connected session with the credentials. It creates a publisher and a title,
 * reloads the title locked, and attaches a purchased, active license. It then persists and unlocks
 * the title and commits everything with one SaveChanges. Finally it reads the title back twice: as
 * objects found by exact name, and as rows from a search. The Security object is disposed before
 * the component exists; only the credentials it returned are carried forward.
 */
using System;
using System.Data;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.Security;

namespace BrariVan.Example
{
    /// <summary>
    /// Logs in as the administrator, creates a publisher and a software title, adds a license to
    /// the locked title, saves it, then finds the title by name and by a search.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Declared outside the using block so the credentials outlive the Security instance
            // that produced them.
            SecurityCredentials credentials;
            using (Security security = SecurityFactory.GetInstance())
            {
                credentials = security.Authenticate("admin", "admin");
            }

            // Both resources are disposed in reverse order when the block ends; Connect is called
            // so the session can run statements immediately.
            using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                // The suffix, accurate to the second, makes the name unique per run, so the
                // exact-name lookup and the search below find only this run's title.
                string titleName = "Editor " + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                Publisher publisher = component.CreatePublisher(session, new Publisher { Name = "Acme Software" });
                SoftwareTitle title = component.CreateSoftwareTitle(session, new SoftwareTitle { Name = titleName, Publisher = publisher });

                // The title returned by CreateSoftwareTitle is replaced by a fresh read with the
                // flag set; the license is added to this copy, and this same copy is unlocked
                // afterwards.
                title = component.GetSoftwareTitle(session, title.Id, true);
                SoftwareLicense license = new SoftwareLicense { Description = "Site license", SerialNumber = "SN-0001", LicenseCount = 25 };
                // Origin and status are picked out of the full lists read through the session by
                // their enum values, not built as new objects.
                license.Origin = component.GetAllSoftwareLicenseOrigins(session).FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);
                license.Status = component.GetAllSoftwareLicenseStatus(session).FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Active);
                component.AddSoftwareLicense(session, title, license);
                // Persist and unlock only queue changes; the single SaveChanges is what writes the
                // title and its new license together.
                component.PersistSoftwareTitle(session, title);
                component.UnlockSoftwareTitle(session, title);
                session.SaveChanges();

                foreach (SoftwareTitle found in component.GetAllSoftwareTitlesByName(session, titleName))
                {
                    Console.WriteLine("Title {0} '{1}' by {2}, {3} licenses owned", found.Id, found.Name, found.Publisher.Name, found.LicenseOwned);
                    foreach (SoftwareLicense foundLicense in found.Licenses)
                    {
                        Console.WriteLine("  License {0} '{1}' ({2}), {3} seats", foundLicense.Id, foundLicense.Description, foundLicense.SerialNumber, foundLicense.LicenseCount);
                    }
                }

                SearchHandler search = component.SearchSoftwareTitles(session, titleName);
                // The search result is a DataSet; only its first table is read, and columns are
                // taken by name rather than position.
                foreach (DataRow row in component.GetSoftwareTitleSearchResults(session, search).Tables[0].Rows)
                {
                    Console.WriteLine("Search result: title {0} '{1}' by {2}, {3} licenses owned", row["TitleId"], row["Name"], row["PublisherName"], row["LicenseOwned"]);
                }
            }
        }
    }
}
