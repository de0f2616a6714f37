using System;
using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region field: asset search tables

        /// <summary>
        /// The tables an asset search names, read by GetAvailableAssetsSearchResults.
        /// </summary>
        private static readonly string WorkstationTable = "WORKSTATION";
        private static readonly string UserTable = "TIUSER";
        private static readonly string ItemTable = "ITEM";

        #endregion

        #region Search

        /// <summary>
        /// Searches titles by their name, their publisher's name, and their licenses' text,
        /// department, location and status.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchTerms">The terms to look for.</param>
        /// <returns>The searched handler, for GetSoftwareTitleSearchResults.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the search fails.</exception>
        public override SearchHandler SearchSoftwareTitles(DBSession session, string searchTerms)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotEmptyOrNullString("searchTerms", searchTerms);

            try
            {
                return Search(session, searchTerms, PublisherTable, DepartmentTable, LocationTable, SoftwareLicenseStatusTable, SoftwareLicenseTable, SoftwareTitleTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Searches licenses by their text, department, location and status.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchTerms">The terms to look for.</param>
        /// <returns>The searched handler, for GetSoftwareLicenseSearchResults.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the search fails.</exception>
        public override SearchHandler SearchSoftwareLicenses(DBSession session, string searchTerms)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotEmptyOrNullString("searchTerms", searchTerms);

            try
            {
                return Search(session, searchTerms, DepartmentTable, LocationTable, SoftwareLicenseStatusTable, SoftwareLicenseTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Searches the audited software files.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchTerms">The terms to look for.</param>
        /// <returns>The searched handler, for GetAvailableSoftwareFilesSearchResults.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the search fails.</exception>
        public override SearchHandler SearchSoftwareFiles(DBSession session, string searchTerms)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotEmptyOrNullString("searchTerms", searchTerms);

            try
            {
                return Search(session, searchTerms, FileTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Searches the installed programs.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchTerms">The terms to look for.</param>
        /// <returns>The searched handler, for GetAvailableProgramsSearchResults.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the search fails.</exception>
        public override SearchHandler SearchPrograms(DBSession session, string searchTerms)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotEmptyOrNullString("searchTerms", searchTerms);

            try
            {
                return Search(session, searchTerms, ProgramTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        #endregion

        #region Search results

        /// <summary>
        /// Returns the titles the handler of SearchSoftwareTitles found.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchHandler">The handler SearchSoftwareTitles returned.</param>
        /// <returns>One table with a row per title.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                return GetSearchResults(session, SoftwareTitleSearchResultsQueryString, searchHandler, PublisherTable, DepartmentTable, LocationTable, SoftwareLicenseStatusTable, SoftwareLicenseTable, SoftwareTitleTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Returns the licenses the handler of SearchSoftwareLicenses found.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="searchHandler">The handler SearchSoftwareLicenses returned.</param>
        /// <returns>One table with a row per license.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                return GetSearchResults(session, SoftwareLicenseSearchResultsQueryString, searchHandler, DepartmentTable, LocationTable, SoftwareLicenseStatusTable, SoftwareLicenseTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Returns the files the handler of SearchSoftwareFiles found that no title is associated with yet.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="softwareTitle">The title the files are offered to.</param>
        /// <param name="searchHandler">The handler SearchSoftwareFiles returned.</param>
        /// <returns>One table with a row per file.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", softwareTitle);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                return GetSearchResults(session, FileSearchResultsQueryString, searchHandler, FileTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Returns the programs the handler of SearchPrograms found that no title is associated with yet.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="softwareTitle">The title the programs are offered to.</param>
        /// <param name="searchHandler">The handler SearchPrograms returned.</param>
        /// <returns>One table with a row per program.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", softwareTitle);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                return GetSearchResults(session, ProgramSearchResultsQueryString, searchHandler, ProgramTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Returns the software master items a caller's handler over the PRODUCT table found that
        /// no title is associated with yet.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="softwareTitle">The title the master items are offered to.</param>
        /// <param name="searchHandler">A searched handler over the PRODUCT table.</param>
        /// <returns>One table with a row per master item.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", softwareTitle);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                return GetSearchResults(session, ProductSearchResultsQueryString, searchHandler, ProductTable);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        /// <summary>
        /// Returns the active workstations a caller's handler over the workstation, user and item
        /// tables found, reached by their own text, their user or their items, less the assets the
        /// license already holds.
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="softwareTitle">The title of the license.</param>
        /// <param name="softwareLicense">The license the assets are offered to.</param>
        /// <param name="searchHandler">A searched handler over the WORKSTATION, TIUSER and ITEM tables.</param>
        /// <returns>One table with a row per workstation.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown if the results cannot be read.</exception>
        public override DataSet GetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", softwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicense", softwareLicense);
            ValueUtility.AssertNotNullObject("searchHandler", searchHandler);

            try
            {
                DataSet results = GetSearchResults(session, InventorySearchResultsQueryString, searchHandler, WorkstationTable, UserTable, ItemTable);

                DataTable assets = results.Tables[0];
                for (int i = assets.Rows.Count - 1; i >= 0; i--)
                {
                    if (softwareLicense.AssociatedAssets.FindAssociatedAsset((int)assets.Rows[i]["WS_NUM"]) != null)
                    {
                        assets.Rows.RemoveAt(i);
                    }
                }
                return results;
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e);
            }
        }

        #endregion

        #region Search helpers

        /// <summary>
        /// Makes a handler over the tables, in a result query's placeholder order, and searches it.
        /// </summary>
        private static SearchHandler Search(DBSession session, string searchTerms, params string[] tables)
        {
            SearchHandler searchHandler = new SearchHandler(searchTerms, tables);
            searchHandler.Search(session);
            return searchHandler;
        }

        /// <summary>
        /// Fills the query's placeholders, in the order of the tables, with the handler's ids of
        /// each table ("0" for a table without hits, as an empty IN () is rejected) and runs it.
        /// </summary>
        private static DataSet GetSearchResults(DBSession session, string query, SearchHandler searchHandler, params string[] tables)
        {
            object[] idLists = new object[tables.Length];
            for (int i = 0; i < tables.Length; i++)
            {
                IdCollection ids = searchHandler.GetIds(tables[i]);
                idLists[i] = ids.Count == 0 ? "0" : String.Join(", ", ids);
            }

            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                return dataAccess.QueryDataSet(session, String.Format(query, idLists));
            }
        }

        #endregion
    }
}
