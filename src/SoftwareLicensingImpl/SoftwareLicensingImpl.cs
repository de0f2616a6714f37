/*
 * Changes what a software title is associated with: it can retire the title, or add and remove
 * master items (product receive rules), installation-verification files and programs. Each
 * overload that takes an id loads the title with a lock request and throws if the lock was not
 * obtained. It then calls the overload that takes the locked title to make the change in memory,
 * persists the title, and unlocks it in a finally block. The overloads that take a locked title
 * check arguments, the ModifyTitle permission and that the title is not retired. They drop ids
 * that are already associated and append new child records stamped with today's date and the
 * logged-in technician. Other exceptions are logged and wrapped in a licensing error code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;

using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Core.Localization;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region Methods

        #region SoftwareTitle Methods

        /// <summary>
        /// Retires a title by id, following the same lock, mutate, persist and unlock sequence as
        /// the other id-based overloads here.
        /// </summary>
        public override void RetireSoftwareTitle(DBSession session, int softwareTitleId)
        {
            // The true argument is passed alongside the id; the WasLocked check right after treats
            // the returned title as a lock attempt whose outcome must be tested.
            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            // If the lock was not obtained, the exception reports the current holder (LockedBy) so
            // the caller can tell who holds the title; nothing is changed or persisted on this
            // path.
            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(
                    DataAccessErrorCode.EntityLockError,
                    SoftwareTitle,
                    softwareTitle.Id,
                    softwareTitle.LockedBy
                    );

            }

            // The change and the persist share one try, so the title is unlocked in the finally
            // block whether or not either step throws.
            try
            {
                RetireSoftwareTitle(session, softwareTitle);

                // Persisting runs only after the in-memory change succeeded; if the change throws,
                // nothing is persisted but the unlock still runs.
                PersistSoftwareTitle(session, softwareTitle);
            }
            finally
            {
                // Because this throw is inside a finally block, an unlock failure replaces any
                // exception already propagating from the try block.
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(
                        DataAccessErrorCode.EntityUnlockError,
                        SoftwareTitle,
                        softwareTitle.Id
                        );
                }
            }
        }

        #region AddMasterItemsToSoftwareTitle Methods

        /// <summary>
        /// Works on a title the caller has already locked and only mutates it in memory; the
        /// id-based overload below does the persisting and unlocking.
        /// </summary>
        public override void AddMasterItemsToSoftwareTitle(
            DBSession session,
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle,
            IdCollection productIds
            )
        {
            // These null checks and the permission check run before anything is read from the
            // title, so a bad argument fails before any lookup is made.
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("productIds", productIds);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                // A retired title rejects new master items before any lookup is made.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            // - need products to add
            if (productIds.Count <= 0)
            {
                // An empty id list is an error here, not a no-op.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.ListOfProductsToAddIsEmptyError, lockedSoftwareTitle.Name);
            }

            // The filtering below removes entries from productIds in place, so the caller's
            // collection is changed even when a later step throws.
            try
            {
                // - Filter whats being sent down through above and remove whats already associates
                ProductReceiveRuleCollection alreadyAssociatedProducts = lockedSoftwareTitle.ProductReceiveRules.FindBasedOnProductIds(productIds);

                // - Check if the Product is already associated and alert the client
                if (alreadyAssociatedProducts != null && alreadyAssociatedProducts.Count == productIds.Count)
                {
                    // Only the counts are compared. If every requested id already has a receive
                    // rule on this title, the whole call fails; for example, ids {5} with a rule
                    // already present for 5 gives 1 == 1.
                    throw new SoftwareLicensingException(
                        SoftwareLicensingErrorCode.MasterItemsAlreadyAssociatedWithSoftwareTitle,
                        GetCommaDelimetedListOfProductIds(alreadyAssociatedProducts)
                        );
                }

                // - Remove the products that are already associated 
                if (alreadyAssociatedProducts != null && alreadyAssociatedProducts.Count > 0)
                {
                    // For a partial overlap, such as ids {5, 7} with only 5 already on the title
                    // (1 != 2), id 5 is removed here and 7 goes on to the DAO check.
                    foreach (ProductReceiveRule receiveRule in alreadyAssociatedProducts)
                    {
                        productIds.Remove(receiveRule.ProductRelationship.Id);
                    }
                }

                // - Filter whats being sent down through above and remove whats already associates
                ProductReceiveRuleCollection alreadyAssociatedAllProducts = ProductReceiveRuleDAO.Instance().FindProductsFromIdsThatAreAlreadyAssociated(session, productIds);

                // - Check if the Product is already associated and alert the client
                if (alreadyAssociatedAllProducts != null && alreadyAssociatedAllProducts.Count == productIds.Count)
                {
                    // The message joins the ids found on this title with the ids the DAO reported,
                    // so the client sees both groups.
                    string messageText = GetCommaDelimetedListOfProductIds(alreadyAssociatedProducts);

                    if (alreadyAssociatedAllProducts != null)
                    {
                        messageText = messageText + GetCommaDelimetedListOfProductIds(alreadyAssociatedAllProducts);
                    }

                    // As with the first check, the call fails only when the DAO's match count
                    // equals the number of ids left after the first filter.
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.MasterItemsAlreadyAssociatedWithSoftwareTitle, messageText);
                }

                // - Remove the products that are already associated 
                if (alreadyAssociatedAllProducts != null && alreadyAssociatedAllProducts.Count > 0)
                {
                    // Ids reported by the DAO are dropped, so only ids that passed both filters
                    // become new receive rules.
                    foreach (ProductReceiveRule receiveRule in alreadyAssociatedAllProducts)
                    {
                        productIds.Remove(receiveRule.ProductRelationship.Id);
                    }
                }

                // DateTime.Today stores the date with no time of day. The title's stamp is set
                // before the loop, regardless of how many products pass the type check below.
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                // Each remaining id becomes a new ProductReceiveRule whose modification stamp is
                // copied from the title, so the title and its new rules carry the same values.
                foreach (Int32 productId in productIds)
                {
                    ProductReceiveRule productReceiveRule = new ProductReceiveRule();
                    productReceiveRule.CreatedDate = DateTime.Today;
                    productReceiveRule.LastModifiedBy = lockedSoftwareTitle.LastModifiedBy;
                    productReceiveRule.LastModifiedDate = lockedSoftwareTitle.LastModifiedDate;
                    // The relationship is looked up before the type test, so an id whose lookup
                    // fails ends in the general catch as an AddMasterItemsError.
                    productReceiveRule.ProductRelationship = GetProductRelationship(session, productId); 

                    // - check if it is the right product type
                    if (string.Compare(productReceiveRule.ProductRelationship.Type, SoftwareProductType, true) == 0)
                    {
                        // Only relationships whose Type equals SoftwareProductType, compared
                        // ignoring case, are added; products of other types are skipped without an
                        // error.
                        lockedSoftwareTitle.ProductReceiveRules.Add(productReceiveRule);
                    }
                }
            }
            catch (SoftwareLicensingException)
            {
                // Licensing exceptions raised above, such as the already-associated errors, pass
                // through unchanged; only other exceptions are logged and wrapped.
                throw;
            }
            catch (Exception ex)
            {
                Utility.Common.Logging.Log.Error(ServiceLoggingCategory, ex);

                // The original exception is kept inside the wrapper, which carries the title name
                // and AddMasterItemsError.
                throw new SoftwareLicensingException(ex, SoftwareLicensingErrorCode.AddMasterItemsError, lockedSoftwareTitle.Name);
            }
        }

        /// <summary>
        /// Locks the title by id, delegates to the locked-title overload, persists, and always
        /// attempts to unlock.
        /// </summary>
        public override void AddMasterItemsToSoftwareTitle(
            DBSession session,
            int softwareTitleId,
            IdCollection productIds
            )
        {
            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(
                    DataAccessErrorCode.EntityLockError,
                    SoftwareTitle,
                    softwareTitle.Id,
                    softwareTitle.LockedBy
                    );

            }

            try
            {
                // Any validation or already-associated exception from the locked overload skips
                // the persist, but the finally block still unlocks the title.
                AddMasterItemsToSoftwareTitle(session, softwareTitle, productIds);

                PersistSoftwareTitle(session, softwareTitle);
            }
            finally
            {
                // As in the other id-based overloads, a failed unlock raises EntityUnlockError,
                // which overrides any exception still propagating.
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(
                        DataAccessErrorCode.EntityUnlockError,
                        SoftwareTitle,
                        softwareTitle.Id
                        );
                }
            }
        }

        #endregion AddMasterItemsToSoftwareTitle Methods

        #region RemoveMasterItemsFromSoftwareTitle Methods

        /// <summary>
        /// Removes receive rules that match the given product relationships by id; products with no
        /// matching rule are ignored rather than reported.
        /// </summary>
        public override void RemoveMasterItemsFromSoftwareTitle(
            DBSession session,
            SoftwareTitle lockedSoftwareTitle,
            ProductRelationshipCollection products
            )
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("products", products);
            // Removal needs the same ModifyTitle permission as adding.
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                // A retired title cannot lose master items either.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            try
            {
                // An empty collection is allowed here, unlike on the add path; the loop then does
                // nothing, but the title's modification stamp is still updated.
                foreach (ProductRelationship productRelationship in products)
                {
                    // The lookup matches on the relationship's Id, so only the Id of each passed
                    // ProductRelationship matters.
                    ProductReceiveRule foundProductReceiveRule = lockedSoftwareTitle.ProductReceiveRules.FindBasedOnProductId(productRelationship.Id);

                    if (foundProductReceiveRule != null)
                    {
                        lockedSoftwareTitle.ProductReceiveRules.Remove(foundProductReceiveRule);
                    }
                }

                // The title is stamped with today's date and the logged-in technician even when no
                // rule was actually removed.
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Utility.Common.Logging.Log.Error(ServiceLoggingCategory, ex);

                // Unexpected failures are logged and wrapped as RemoveMasterItemsError with the
                // title name.
                throw new SoftwareLicensingException(ex, SoftwareLicensingErrorCode.RemoveMasterItemsError, lockedSoftwareTitle.Name);
            }
        }

        /// <summary>
        /// Locks the title by id, delegates the removal, persists, and always attempts to unlock.
        /// </summary>
        public override void RemoveMasterItemsFromSoftwareTitle(
            DBSession session,
            int softwareTitleId,
            ProductRelationshipCollection products
            )
        {
            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(
                    DataAccessErrorCode.EntityLockError,
                    SoftwareTitle,
                    softwareTitle.Id,
                    softwareTitle.LockedBy
                    );

            }

            try
            {
                RemoveMasterItemsFromSoftwareTitle(session, softwareTitle, products);

                PersistSoftwareTitle(session, softwareTitle);
            }
            finally
            {
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(
                        DataAccessErrorCode.EntityUnlockError,
                        SoftwareTitle,
                        softwareTitle.Id
                        );
                }
            }
        }

        #endregion RemoveMasterItemsFromSoftwareTitle Methods

        #region AddFilesToSoftwareTitle Methods

        /// <summary>
        /// Adds file associations to the locked title's installation verification and then
        /// refreshes the assets whose active audited files match the newly added ids.
        /// </summary>
        public override void AddFilesToSoftwareTitle(
            DBSession session,
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle,
            IdCollection fileIds
            )
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("fileIds", fileIds);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            // - need files to add
            if (fileIds.Count <= 0)
            {
                // An empty file id list is rejected before any lookup.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.ListOfFilesToAddIsEmptyError, lockedSoftwareTitle.Name);
            }

            try
            {
                // - Check if the title already has the files and alert the client
                AssociatedFileCollection alreadyAssociatedFiles = lockedSoftwareTitle.InstallationVerification.AssociatedFiles.FindBasedOnFileIds(fileIds);

                // - Check if the file is already associated and alert the client
                if (alreadyAssociatedFiles != null && alreadyAssociatedFiles.Count == fileIds.Count)
                {
                    // If every requested file id is already on this title, the call fails and
                    // lists those ids.
                    throw new SoftwareLicensingException(
                        SoftwareLicensingErrorCode.FilesAlreadyAssociatedWithSoftwareTitle,
                        GetCommaDelimetedListOfFileIds(alreadyAssociatedFiles)
                        );
                }

                // - Remove the files that are already associated 
                if (alreadyAssociatedFiles != null && alreadyAssociatedFiles.Count > 0)
                {
                    // Ids already on this title are removed from fileIds in place, which also
                    // changes the caller's collection.
                    foreach (AssociatedFile associatedFile in alreadyAssociatedFiles)
                    {
                        fileIds.Remove(associatedFile.FileRelationship.Id);
                    }
                }

                // - Check if the file is already associated and alert the client
                AssociatedFileCollection alreadyAssociatedAllFiles = AssociatedFileDAO.Instance().FindFilesFromIdsThatAreAlreadyAssociated(session, fileIds);

                // Unlike the master-item path, the message is built before the DAO check, using
                // the ids found on this title followed by those the DAO reported.
                string messageText = GetCommaDelimetedListOfFileIds(alreadyAssociatedFiles);

                if (alreadyAssociatedAllFiles != null)
                {
                    messageText = messageText + GetCommaDelimetedListOfFileIds(alreadyAssociatedAllFiles);
                }

                // - Check if the file is already associated and alert the client
                if (alreadyAssociatedAllFiles != null && alreadyAssociatedAllFiles.Count == fileIds.Count)
                {
                    // The call fails only when the DAO's match count equals the number of ids left
                    // after the first filter.
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.FilesAlreadyAssociatedWithSoftwareTitle, messageText);
                }

                // - Remove the files that are already associated 
                if (alreadyAssociatedAllFiles != null && alreadyAssociatedAllFiles.Count > 0)
                {
                    // Ids reported by the DAO are dropped, so only files that passed both filters
                    // are added below.
                    foreach (AssociatedFile associatedFile in alreadyAssociatedAllFiles)
                    {
                        fileIds.Remove(associatedFile.FileRelationship.Id);
                    }
                }

                // no files to add
                if (fileIds.Count <= 0)
                {
                    // If no ids remain, the method returns before touching the title's
                    // modification stamp or any asset.
                    return;
                }

                // - Now do the actual title addition since not associated
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                // Each new AssociatedFile copies the title's modification stamp; the file
                // relationship is looked up by id.
                foreach (Int32 fileId in fileIds)
                {

                    AssociatedFile associatedFile = new AssociatedFile();
                    associatedFile.CreatedDate = DateTime.Today;
                    associatedFile.LastModifiedBy = lockedSoftwareTitle.LastModifiedBy;
                    associatedFile.LastModifiedDate = lockedSoftwareTitle.LastModifiedDate;
                    associatedFile.FileRelationship = GetFileRelationship(session, fileId); 

                    // The title's file list must be updated before the asset refresh below,
                    // because the refresh computes totals from this list.
                    lockedSoftwareTitle.InstallationVerification.AssociatedFiles.Add(associatedFile);
                }

                // need to retotal assets because of files added... - used for total computing
                // - need to do after the InstallationVerification changed above to get appropriate totals
                
                AuditedFileCollection remainingAuditedFiles = AuditedFileDAO.Instance().GetActiveByFileIds(session, fileIds);

                // Only audited files for the ids just added are fetched, because fileIds no longer
                // holds the filtered-out ids.
                foreach (AuditedFile remainingAuditedFile in remainingAuditedFiles)
                {
                    // Audited files with no asset, or whose asset is retired, are skipped, so only
                    // active assets are updated.
                    if (remainingAuditedFile.Asset != null && !remainingAuditedFile.Asset.IsRetired)
                    {
                        // One call is made per audited file, so an asset that matches several of
                        // the new file ids is updated once for each of them.
                        UpdateExistingAssetRepresentation(session, lockedSoftwareTitle, remainingAuditedFile.Asset.Id);
                    }
                }
            }
            catch (SoftwareLicensingException)
            {
                // Licensing exceptions pass through unchanged; everything else is logged and
                // wrapped below.
                throw;
            }
            catch (Exception ex)
            {
                Utility.Common.Logging.Log.Error(ServiceLoggingCategory, ex);

                // Wrapped failures use AddFilesError and the title name.
                throw new SoftwareLicensingException(ex, SoftwareLicensingErrorCode.AddFilesError, lockedSoftwareTitle.Name);
            }
        }

        /// <summary>
        /// Locks the title by id, delegates the file addition, persists, and always attempts to
        /// unlock.
        /// </summary>
        public override void AddFilesToSoftwareTitle(
            DBSession session,
            int softwareTitleId,
            IdCollection fileIds
            )
        {
            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(
                    DataAccessErrorCode.EntityLockError,
                    SoftwareTitle,
                    softwareTitle.Id,
                    softwareTitle.LockedBy
                    );

            }

            try
            {
                // When the locked overload returns early because no ids remain, the unchanged
                // title is still persisted.
                AddFilesToSoftwareTitle(session, softwareTitle, fileIds);

                PersistSoftwareTitle(session, softwareTitle);
            }
            finally
            {
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(
                        DataAccessErrorCode.EntityUnlockError,
                        SoftwareTitle,
                        softwareTitle.Id
                        );
                }
            }
        }

        #endregion AddFilesToSoftwareTitle Methods

        #region RemoveFilesFromSoftwareTitle Methods

        /// <summary>
        /// Removes file associations that match the given file relationships by id, then reloads
        /// the title's associated assets and counts to reflect the removal.
        /// </summary>
        public override void RemoveFilesFromSoftwareTitle(
            DBSession session,
            SoftwareTitle lockedSoftwareTitle,
            FileRelationshipCollection files
            )
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("files", files);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            try
            {
                // Files with no matching association are ignored; an empty collection only updates
                // the modification stamp and rehydrates.
                foreach (FileRelationship fileRelationship in files)
                {
                    // The match uses the FileRelationship's Id, just as the add path removes ids
                    // through FileRelationship.Id.
                    AssociatedFile foundAssociatedFile = lockedSoftwareTitle.InstallationVerification.AssociatedFiles.FindBasedOnFileId(fileRelationship.Id);

                    if (foundAssociatedFile != null)
                    {
                        lockedSoftwareTitle.InstallationVerification.AssociatedFiles.Remove(foundAssociatedFile);
                    }
                }

                // The title is stamped with today's date and the current technician whether or not
                // anything was removed.
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                // hydrate the title then with the assets (and counts) because of the file removal
                HydrateSoftwareTitleAssociatedAssetsAndCounts(session, lockedSoftwareTitle, false);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Utility.Common.Logging.Log.Error(ServiceLoggingCategory, ex);

                // Unexpected failures are logged and wrapped as RemoveFilesError with the title
                // name.
                throw new SoftwareLicensingException(ex, SoftwareLicensingErrorCode.RemoveFilesError, lockedSoftwareTitle.Name);
            }
        }

        #endregion RemoveFilesFromSoftwareTitle Methods

        #region AddProgramsToSoftwareTitle Methods

        /// <summary>
        /// Adds program associations to the locked title's installation verification, using the
        /// same two-stage filtering as the file path, then refreshes the assets whose active
        /// audited software matches the new program ids.
        /// </summary>
        public override void AddProgramsToSoftwareTitle(
            DBSession session,
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle,
            IdCollection programIds
            )
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("programIds", programIds);
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // - can't be done on retired title
            if (lockedSoftwareTitle.IsRetired)
            {
                // A retired title cannot gain programs.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, lockedSoftwareTitle.Name);
            }

            // - need programs to add
            if (programIds.Count <= 0)
            {
                // An empty program id list is rejected.
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.ListOfProgramsToAddIsEmptyError, lockedSoftwareTitle.Name);
            }

            // Entries are removed from programIds in place during filtering, so the caller's
            // collection is changed.
            try
            {
                // - Filter whats being sent down through above and remove whats already associates
                AssociatedProgramCollection alreadyAssociatedPrograms = lockedSoftwareTitle.InstallationVerification.AssociatedPrograms.FindBasedOnProgramIds(programIds);

                // - Check if the program is already associated and alert the client
                if (alreadyAssociatedPrograms != null && alreadyAssociatedPrograms.Count == programIds.Count)
                {
                    // If every requested program is already on this title, the call fails and
                    // lists those program ids.
                    throw new SoftwareLicensingException(
                        SoftwareLicensingErrorCode.ProgramsAlreadyAssociatedWithSoftwareTitle,
                        GetCommaDelimetedListOfProgramIds(alreadyAssociatedPrograms)
                        );
                }

                // - Remove the programs that are already associated 
                if (alreadyAssociatedPrograms != null && alreadyAssociatedPrograms.Count > 0)
                {
                    // For a partial overlap, the ids already on this title are dropped and the
                    // rest go on to the DAO check.
                    foreach (AssociatedProgram associatedProgram in alreadyAssociatedPrograms)
                    {
                        programIds.Remove(associatedProgram.ProgramRelationship.Id);
                    }
                }

                // - Filter whats being sent down through above and remove whats already associates
                AssociatedProgramCollection alreadyAssociatedAllPrograms = AssociatedProgramDAO.Instance().FindProgramsFromIdsThatAreAlreadyAssociated(session, programIds);

                // The message holds the ids found on this title followed by those the DAO
                // reported, and it is built before the count check that uses it.
                string messageText = GetCommaDelimetedListOfProgramIds(alreadyAssociatedPrograms);

                if (alreadyAssociatedAllPrograms != null)
                {
                    messageText = messageText + GetCommaDelimetedListOfProgramIds(alreadyAssociatedAllPrograms);
                }

                // - Check if the program is already associated and alert the client
                if (alreadyAssociatedAllPrograms != null && alreadyAssociatedAllPrograms.Count == programIds.Count)
                {
                    // The call fails only when every remaining id is among those the DAO reported.
                    throw new SoftwareLicensingException(SoftwareLicensingErrorCode.ProgramsAlreadyAssociatedWithSoftwareTitle, messageText);
                }

                // - Remove the programs that are already associated 
                if (alreadyAssociatedAllPrograms != null && alreadyAssociatedAllPrograms.Count > 0)
                {
                    foreach (AssociatedProgram associatedProgram in alreadyAssociatedAllPrograms)
                    {
                        // Program ids reported by the DAO are removed, leaving only programs to be
                        // newly associated.
                        programIds.Remove(associatedProgram.ProgramRelationship.Id);
                    }
                }

                // no programs to add
                if (programIds.Count <= 0)
                {
                    // When nothing remains, the method returns with no stamp change and no asset
                    // refresh.
                    return;
                }

                // - Now do the actual title addition since not associated
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                // Each remaining id becomes an AssociatedProgram carrying the title's stamp and
                // the relationship looked up by id.
                foreach (Int32 programId in programIds)
                {
                    AssociatedProgram associatedProgram = new AssociatedProgram();
                    associatedProgram.CreatedDate = DateTime.Today;
                    associatedProgram.LastModifiedBy = lockedSoftwareTitle.LastModifiedBy;
                    associatedProgram.LastModifiedDate = lockedSoftwareTitle.LastModifiedDate;
                    associatedProgram.ProgramRelationship = GetProgramRelationship(session, programId); 

                    lockedSoftwareTitle.InstallationVerification.AssociatedPrograms.Add(associatedProgram);
                }

                // need to retotal assets because of programs added... - used for total computing
                // - need to do after the InstallationVerification changed above to get appropriate totals

                AuditedSoftwareCollection remainingAuditedSoftware = AuditedSoftwareDAO.Instance().GetActiveByProgramIds(session, programIds);

                // The refresh runs after the program list has changed, so totals include the new
                // programs; only active audited software for the added ids is fetched.
                foreach (AuditedSoftware auditedSoftware in remainingAuditedSoftware)
                {
                    // Audited software with no asset, or with a retired asset, is skipped.
                    if (auditedSoftware.Asset != null && !auditedSoftware.Asset.IsRetired)
                    {
                        UpdateExistingAssetRepresentation(session, lockedSoftwareTitle, auditedSoftware.Asset.Id);
                    }
                }
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Utility.Common.Logging.Log.Error(ServiceLoggingCategory, ex);

                // Unexpected failures are logged and wrapped as AddProgramsError with the title
                // name.
                throw new SoftwareLicensingException(ex, SoftwareLicensingErrorCode.AddProgramsError, lockedSoftwareTitle.Name);
            }
        }

        /// <summary>
        /// Locks the title by id, delegates the program addition, persists, and always attempts to
        /// unlock.
        /// </summary>
        public override void AddProgramsToSoftwareTitle(
            DBSession session,
            int softwareTitleId,
            IdCollection programIds
            )
        {
            SoftwareTitle softwareTitle = GetSoftwareTitle(session, softwareTitleId, true);

            if (!softwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(
                    DataAccessErrorCode.EntityLockError,
                    SoftwareTitle,
                    softwareTitle.Id,
                    softwareTitle.LockedBy
                    );

            }

            try
            {
                AddProgramsToSoftwareTitle(session, softwareTitle, programIds);

                PersistSoftwareTitle(session, softwareTitle);
            }
            finally
            {
                // An unlock failure raises EntityUnlockError from the finally block, replacing any
                // exception thrown by the addition or the persist.
                if (!SoftwareTitleDAO.Instance().Unlock(session, softwareTitle))
                {
                    throw new SoftwareLicensingException(
                        DataAccessErrorCode.EntityUnlockError,
                        SoftwareTitle,
                        softwareTitle.Id
                        );
                }
            }
        }

#endregion AddProgramsToSoftwareTitle Methods

        #endregion SoftwareTitle Methods

        #endregion Methods
    }
}
