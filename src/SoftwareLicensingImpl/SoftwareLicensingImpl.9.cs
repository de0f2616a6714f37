using System;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        private const string TitlesIssue = "Open issue 'Software titles and licenses: the title aggregate, locking, master items, files, programs, licenses, assets, PO change'";

        public override SoftwareTitle GetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle)
        {
            throw new NotImplementedException(TitlesIssue);
        }

        public override void DeleteSoftwareTitle(DBSession session, int softwareTitleId)
        {
            throw new NotImplementedException(TitlesIssue);
        }

        public override void BatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds)
        {
            throw new NotImplementedException(TitlesIssue);
        }

        public override void BatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds)
        {
            throw new NotImplementedException(TitlesIssue);
        }

        public override void PersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            throw new NotImplementedException(TitlesIssue);
        }

        public override void RetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            throw new NotImplementedException(TitlesIssue);
        }
    }
}
