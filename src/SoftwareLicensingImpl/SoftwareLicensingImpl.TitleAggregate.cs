using System;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.Security;
using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region SoftwareTitle aggregate methods

        /// <summary>
        /// Loads a title, or returns null when there is none with the id. When asked, the title is
        /// locked for the session's principal first: WasLocked tells whether this call got the
        /// lock and LockedBy names another holder. The title's associated assets and counts are
        /// rebuilt from the inventory, and saved only when this call holds the lock.
        /// </summary>
        public override SoftwareTitle GetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle)
        {
            ValueUtility.AssertNotNullObject("session", session);

            try
            {
                SoftwareTitle softwareTitle = SoftwareTitleDAO.Instance().Retrieve(session, id);

                if (softwareTitle != null)
                {
                    if (lockSoftwareTitle)
                    {
                        SoftwareTitleDAO.Instance().Lock(session, softwareTitle);
                    }

                    HydrateSoftwareTitleAssociatedAssetsAndCounts(session, softwareTitle, softwareTitle.WasLocked);
                }

                return softwareTitle;
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(ServiceLoggingCategory, ex);
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Deletes a title by id with its licenses, rules, files and programs. The title is
        /// locked first, as the other id overloads do, and unlocked afterwards.
        /// </summary>
        public override void DeleteSoftwareTitle(DBSession session, int softwareTitleId)
        {
            ValueUtility.AssertNotNullObject("session", session);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(DataAccessErrorCode.EntityLockError, SoftwareTitle, softwareTitle.Id, softwareTitle.LockedBy);
            }

            try
            {
                // The title was attached to the session while its counts were saved; once deleted
                // it must not be written again.
                session.Detach(softwareTitle);
                SoftwareTitleDAO.Instance().Delete(session, softwareTitle);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(ServiceLoggingCategory, ex);
                throw new SoftwareLicensingException(ex);
            }
            finally
            {
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(DataAccessErrorCode.EntityUnlockError, SoftwareTitle, softwareTitle.Id);
                }
            }
        }

        /// <summary>
        /// Locks each title for the session's principal. Ids of titles that do not exist or that
        /// another principal holds come back in failedToLockIds.
        /// </summary>
        public override void BatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitleIds", softwareTitleIds);

            failedToLockIds = new IdCollection();

            foreach (int softwareTitleId in softwareTitleIds)
            {
                SoftwareTitle softwareTitle = SoftwareTitleDAO.Instance().Retrieve(session, softwareTitleId);

                if (softwareTitle == null || !SoftwareTitleDAO.Instance().Lock(session, softwareTitle))
                {
                    failedToLockIds.Add(softwareTitleId);
                }
            }
        }

        /// <summary>
        /// Unlocks each title the session's principal holds. Ids of titles that do not exist or
        /// that another principal holds come back in failedToUnlockIds.
        /// </summary>
        public override void BatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitleIds", softwareTitleIds);

            failedToUnlockIds = new IdCollection();

            foreach (int softwareTitleId in softwareTitleIds)
            {
                SoftwareTitle softwareTitle = SoftwareTitleDAO.Instance().Retrieve(session, softwareTitleId);

                if (softwareTitle == null || !SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    failedToUnlockIds.Add(softwareTitleId);
                }
            }
        }

        /// <summary>
        /// Attaches the title, with its licenses, rules, files and programs, to the session; the
        /// session's SaveChanges stores it. A master item, file or program belongs to one title
        /// only: when another title has taken one of this title's since it was loaded, the title
        /// is refused.
        /// </summary>
        public override void PersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);

            try
            {
                ProductReceiveRuleCollection alreadyAssociatedProducts = ProductReceiveRuleDAO.Instance().FindProductsFromIdsThatAreAlreadyAssociated(session, GetListOfProductIdsAssociatedWithThisTitle(lockedSoftwareTitle));
                if (IsTitleAssociatedWithProductDifferentThanThisTitle(lockedSoftwareTitle, alreadyAssociatedProducts))
                {
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.MasterItemsAlreadyAssociatedWithSoftwareTitle, GetCommaDelimetedListOfProductIds(alreadyAssociatedProducts));
                }

                AssociatedFileCollection alreadyAssociatedFiles = AssociatedFileDAO.Instance().FindFilesFromIdsThatAreAlreadyAssociated(session, GetListOfFileIdsAssociatedWithThisTitle(lockedSoftwareTitle));
                if (IsTitleAssociatedWithFileDifferentThanThisTitle(lockedSoftwareTitle, alreadyAssociatedFiles))
                {
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.FilesAlreadyAssociatedWithSoftwareTitle, GetCommaDelimetedListOfFileIds(alreadyAssociatedFiles));
                }

                AssociatedProgramCollection alreadyAssociatedPrograms = AssociatedProgramDAO.Instance().FindProgramsFromIdsThatAreAlreadyAssociated(session, GetListOfProgramIdsAssociatedWithThisTitle(lockedSoftwareTitle));
                if (IsTitleAssociatedWithProgramDifferentThanThisTitle(lockedSoftwareTitle, alreadyAssociatedPrograms))
                {
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.ProgramsAlreadyAssociatedWithSoftwareTitle, GetCommaDelimetedListOfProgramIds(alreadyAssociatedPrograms));
                }

                SoftwareTitleDAO.Instance().Persist(session, lockedSoftwareTitle);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Retires a title the caller has locked: each license not yet retired is retired through
        /// RetireLicense, then the title is marked retired and stamped. Nothing is persisted here.
        /// </summary>
        public override void RetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            try
            {
                foreach (SoftwareLicense license in lockedSoftwareTitle.Licenses)
                {
                    if (!license.IsRetired)
                    {
                        RetireLicense(session, lockedSoftwareTitle, license);
                    }
                }

                lockedSoftwareTitle.IsRetired = true;
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(ServiceLoggingCategory, ex);
                throw new SoftwareLicensingException(ex);
            }
        }

        #endregion SoftwareTitle aggregate methods
    }
}
