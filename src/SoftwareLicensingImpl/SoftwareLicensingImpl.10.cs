using System;
using System.Data;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        private const string SearchIssue = "Open issue 'Search: titles, licenses, files, programs, and available master items and assets'";

        public override SearchHandler SearchSoftwareTitles(DBSession session, string searchTerms) { throw new NotImplementedException(SearchIssue); }
        public override SearchHandler SearchSoftwareLicenses(DBSession session, string searchTerms) { throw new NotImplementedException(SearchIssue); }
        public override SearchHandler SearchSoftwareFiles(DBSession session, string searchTerms) { throw new NotImplementedException(SearchIssue); }
        public override SearchHandler SearchPrograms(DBSession session, string searchTerms) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
        public override DataSet GetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler) { throw new NotImplementedException(SearchIssue); }
    }
}
