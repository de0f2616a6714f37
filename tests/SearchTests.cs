/*
 * Each test seeds a throwaway database with raw SQL, runs a search over one or more tables, and
 * then asks the licensing component to turn that search into a DataSet of matching rows. The Ids
 * helper reduces each result to a sorted int array, so the assertions compare sets of ids and not
 * the order of rows. Title and license searches are expected to hit through their own text and
 * through the rows they reference. The "available" lookups are expected to leave out items that
 * some title already holds, and the asset lookup also leaves out retired workstations and those
 * already on the license.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using Xunit;

namespace BrariVan.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Reads only the first table of the result and casts the named column to int, so that
        /// column must hold non-null ints. Sorting makes rows returned as 3, 1 compare equal to the
        /// expected [1, 3].
        /// </summary>
        private static int[] Ids(DataSet results, string idColumn)
        {
            return results.Tables[0].Rows.Cast<DataRow>().Select(row => (int)row[idColumn]).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void TitlesAndLicensesAreFoundByTheirTextAndByWhatTheyReference()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", false);
                db.Sql("insert into SL_Publisher (PublisherId, Name) values (1, 'Quillworks')");
                db.Sql("insert into DEPT (DEPT_ID, NAME) values (1, 'Finance'), (2, 'Sales')");
                db.Sql("insert into LOCATION (ID, NAME) values (1, 'Berlin'), (2, 'Oslo')");
                // Titles 2 and 3 have no publisher, so a search for the publisher's name can reach
                // title 1 only through that reference.
                db.Sql("insert into SL_SoftwareTitle (TitleId, Name, PublisherId) values (1, 'Writer Pro', 1), (2, 'Paint Studio', null), (3, 'Mail Hub', null)");
                // License 1 belongs to title 2 and points at department 1, location 1 and status
                // 2. License 2 points at the other department and location, so each term in the
                // loop below picks out license 1 only if the search follows that reference.
                db.Sql("insert into SL_License (LicenseId, TitleId, Description, DeptId, LocId, StatusId) values (1, 2, 'Volume deal', 1, 1, 2), (2, 3, 'Site license', 2, 2, 1)");

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // The lowercase term finds a name that starts with a capital, so the test
                    // expects matching to ignore case.
                    Assert.Equal(new[] { 1 }, Ids(component.GetSoftwareTitleSearchResults(session, component.SearchSoftwareTitles(session, "writer")), "TitleId"));
                    Assert.Equal(new[] { 1 }, Ids(component.GetSoftwareTitleSearchResults(session, component.SearchSoftwareTitles(session, "Quillworks")), "TitleId"));
                    // The term appears only in license 1's description, and that license belongs
                    // to title 2, so titles are also found through the text of their licenses.
                    Assert.Equal(new[] { 2 }, Ids(component.GetSoftwareTitleSearchResults(session, component.SearchSoftwareTitles(session, "Volume")), "TitleId"));
                    // A search with no hits gives an empty first table, not a null result or a
                    // missing table.
                    Assert.Empty(component.GetSoftwareTitleSearchResults(session, component.SearchSoftwareTitles(session, "nothing like it")).Tables[0].Rows);

                    // No inserted row contains "Expired", so that hit can only come through the
                    // status that license 1 references, while the other three terms come through
                    // its description, department and location.
                    foreach (string term in new[] { "Volume", "Finance", "Berlin", "Expired" })
                    {
                        Assert.Equal(new[] { 1 }, Ids(component.GetSoftwareLicenseSearchResults(session, component.SearchSoftwareLicenses(session, term)), "LicenseId"));
                    }

                    // A handler over other tables than the query's is refused, not read as no hits.
                    SearchHandler programs = component.SearchPrograms(session, "Volume");
                    Assert.Throws<SoftwareLicensingException>(() => component.GetSoftwareLicenseSearchResults(session, programs));
                }
            }
        }

        /// <summary>
        /// Every available lookup gets title 1's links (file 2, program 2, product 2) taken away
        /// from its hits. The title passed in is a new, unsaved object, so those links must be
        /// dropped because some title holds them, not because the passed title does.
        /// </summary>
        [Fact]
        public void AvailableFilesProgramsAndMasterItemsAreTheMatchesNoTitleHolds()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", false);
                db.Sql("insert into SL_SoftwareTitle (TitleId, Name) values (1, 'Viewer')");
                db.Sql("insert into SOFTWARE (SoftwareId, Name) values (1, 'viewer.exe'), (2, 'viewer-old.exe'), (3, 'editor.exe')");
                db.Sql("insert into SL_SoftwareTitle_Software (TitleId, SoftwareId) values (1, 2)");
                db.Sql("insert into In_InstalledProgram (Id, Name) values (1, 'Viewer'), (2, 'Viewer Classic'), (3, 'Editor')");
                db.Sql("insert into SL_SoftwareTitle_InstPrgm (TitleId, PrgmId) values (1, 2)");
                // Product 3 matches the term but is hardware, so the expected [1] also shows that
                // only software products count as master items.
                db.Sql("insert into PRODUCT (PRODUCT_ID, NAME, TYPE) values (1, 'Viewer licence', 'Software'), (2, 'Viewer box', 'Software'), (3, 'Viewer cable', 'Hardware')");
                db.Sql("insert into SL_SoftwareTitle_Product (TitleId, product_id) values (1, 2)");
                SoftwareTitle title = new SoftwareTitle();

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    Assert.Equal(new[] { 1 }, Ids(component.GetAvailableSoftwareFilesSearchResults(session, title, component.SearchSoftwareFiles(session, "viewer")), "SoftwareId"));
                    Assert.Equal(new[] { 1 }, Ids(component.GetAvailableProgramsSearchResults(session, title, component.SearchPrograms(session, "viewer")), "Id"));

                    // No product search method is called here, so the handler is built over the
                    // product table directly, and Search must run before its results are read.
                    SearchHandler products = new SearchHandler("viewer", "PRODUCT");
                    products.Search(session);
                    Assert.Equal(new[] { 1 }, Ids(component.GetAvailableMasterItemsSearchResults(session, title, products), "PRODUCT_ID"));
                }
            }
        }

        [Fact]
        public void AvailableAssetsAreFoundByComputerUserAndItemLessHeldAndRetiredOnes()
        {
            using (TestDatabase db = new TestDatabase())
            {
                SecurityCredentials credentials = db.Technician("tech", false);
                db.Sql("insert into TIUSER (USERID, NAME) values (1, 'Jane Doe')");
                // Three workstation names contain "alpha". Workstation 4 has state 1 and
                // workstation 5 is already linked to license 1, so only workstation 1 is expected
                // for that term.
                db.Sql("insert into WORKSTATION (WS_NUM, COMPNAME, USERID, WorkStationStateId) values " +
                    "(1, 'PC-ALPHA', null, 0), (2, 'PC-BETA', 1, 0), (3, 'PC-GAMMA', null, 0), (4, 'PC-ALPHA-OLD', null, 1), (5, 'PC-ALPHA-HELD', null, 0)");
                db.Sql("insert into ITEM (ITEM_ID, WS_NUM, NAME) values (1, 3, 'Docking station')");
                db.Sql("insert into SL_SoftwareTitle (TitleId, Name) values (1, 'Viewer')");
                db.Sql("insert into SL_License (LicenseId, TitleId, Description, LicenseCount) values (1, 1, 'Seats', 5)");
                db.Sql("insert into SL_License_Asset (LicenseId, WS_NUM) values (1, 5)");

                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    // The stored license is loaded so that both it and its title can be passed in;
                    // assets already attached to this license are what the lookup leaves out.
                    SoftwareLicense license = component.GetSoftwareLicense(session, 1);
                    Dictionary<string, int[]> expected = new Dictionary<string, int[]>
                    {
                        { "alpha", new[] { 1 } },
                        { "Jane", new[] { 2 } },
                        { "Docking", new[] { 3 } }
                    };
                    foreach (KeyValuePair<string, int[]> search in expected)
                    {
                        // One handler spans three tables, and a hit in any of them yields a
                        // workstation: the user row leads to workstation 2 through USERID, and the
                        // item row leads to workstation 3 through WS_NUM.
                        SearchHandler assets = new SearchHandler(search.Key, "WORKSTATION", "TIUSER", "ITEM");
                        assets.Search(session);
                        Assert.Equal(search.Value, Ids(component.GetAvailableAssetsSearchResults(session, license.Title, license, assets), "WS_NUM"));
                    }
                }
            }
        }
    }
}
