using System;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.Security;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.FileStorage;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.BOM;
using BrariVan.Framework.Component;


namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    /// The software licensing implementation.
    /// 
    /// <see cref="SoftwareLicensing"/>
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl, IFrameworkComponent
    {
        /// <summary>
        /// Remove associated programs from a software title
        /// </summary>
        /// <param name="session">A DB session that has an active Connection.</param>
        /// <param name="lockedSoftwareTitle">The software title in which the programs will be removed from.</param>
        /// <param name="programs">Collection of programs to remove.</param>
        /// <exception cref="SoftwareLicensingException">Thrown if an error occurs while removing programs.</exception>
        public override void RemoveProgramsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("programs", programs);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // Removing programs from a retired title is refused before anything is changed, so the
            // title's list stays untouched.
            if (lockedSoftwareTitle.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotActiveError, new object[] { lockedSoftwareTitle.Name });
            }

            try
            {
                AssociatedProgram associatedProgram = null;

                // Programs with no matching association are skipped silently, so a caller can pass
                // duplicates or stale entries without causing an error.
                foreach (ProgramRelationship program in programs)
                {
                    associatedProgram = lockedSoftwareTitle.InstallationVerification.AssociatedPrograms.FindBasedOnProgramId(program.Id);

                    // It shouldn't be null, but the user should be able to remove an assigned program even if it no longer associates with the master item.
                    if (associatedProgram != null)
                    {
                        lockedSoftwareTitle.InstallationVerification.AssociatedPrograms.Remove(associatedProgram);
                    }
                }

                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                // The associated assets and counts are rebuilt after the removal, because the
                // remaining programs decide which assets count as having the title.
                HydrateSoftwareTitleAssociatedAssetsAndCounts(session, lockedSoftwareTitle, false);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.RemoveProgramsError, new object[] { lockedSoftwareTitle.Name });
            }
        }

        /// <summary>
        /// Find the software titles that contain rules with the passed in master item ID.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="masterItemId">The master item Id.</param>
        /// <returns>The software titles that contain rules that match with the passed in masterItemId.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error.</exception>
        public override SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(DBSession session, int masterItemId)
        {
            ValueUtility.AssertNotNullObject("session", session);

            SoftwareTitleCollection result = new SoftwareTitleCollection();

            try
            {
                ProductReceiveRuleCollection productReceiveRules = ProductReceiveRuleDAO.Instance().FindProductReceiveRuleFromProductId(session, masterItemId);

                // Produces one title per matching rule. If several rules point at the same title,
                // that title appears more than once in the result.
                foreach (ProductReceiveRule rule in productReceiveRules)
                {
                    // Each title is loaded one by one, with a separate call per rule.
                    SoftwareTitle title = GetSoftwareTitle(session, rule.SoftwareTitleId, false);
                    result.Add(title);
                }
            }
            catch (SoftwareLicensingException)
            {
                // Rethrow any BrariVan exceptions because
                // the top level caller should have already
                // logged these and would have handled their
                // presentation to the user.
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.FindSoftwareTitleAssociatedWithMasteItemError, new object[] { masterItemId });
            }

            return result;
        }

        /// <summary>
        /// Gets all active software title.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>collection of software titles.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error.</exception>
        public override SoftwareTitleCollection GetAllActiveSoftwareTitles(DBSession session)
        {
            ValueUtility.AssertNotNullObject("session", session);

            SoftwareTitleCollection result = new SoftwareTitleCollection();

            try
            {
                // Loads the full object for every active title info, one call per title.
                SoftwareTitleInfoCollection titleInfos = SoftwareTitleDAO.Instance().FindAllActiveInfos(session);

                foreach (SoftwareTitleInfo titleInfo in titleInfos)
                {
                    result.Add(GetSoftwareTitle(session, titleInfo.Id, false));
                }
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.GetAllActiveSoftwareTitlesError, new object[0]);
            }

            return result;
        }

        /// <summary>
        /// Gets the software title Ids associated with a collection of assets.
        /// </summary>
        /// <remarks>
        /// This method does not use the security framework since this does not
        /// return the entire software title object.  This just returns Ids.
        /// 
        /// The Ids themselves are useless unless used by another method which pulls
        /// the entire software title object and accesses required permissions.
        /// </remarks>
        /// <param name="session">The session.</param>
        /// <param name="assetIds">The asset Ids.</param>
        /// <returns>The collection of Ids for software titles associated with the specified assets.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error.</exception>
        public override IdCollection GetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("assetIds", assetIds);

            IdCollection resultIds = new IdCollection();

            // An empty input returns an empty collection without any database call. The title
            // lookup also runs only when at least one license was found.
            if (assetIds.Count > 0)
            {
                // find license ids
                IdCollection licenseIds = AssociatedAssetDAO.Instance().FindLicenseIdsAssociatedWithAssets(session, assetIds);

                // find software title ids
                if (licenseIds.Count > 0)
                {
                    resultIds = SoftwareLicenseDAO.Instance().FindSoftwareTitleIdsForLicenseIds(session, licenseIds);
                }
            }

            return resultIds;
        }

        /// <summary>
        /// Gets the asset Ids associated with a collection of software titles.
        /// </summary>
        /// <remarks>
        /// This method does not use the security framework since this does not
        /// return the entire software title object.  This just returns Ids.
        /// 
        /// The Ids themselves are useless unless used by another method which pulls
        /// the entire software title object and accesses required permissions.
        /// </remarks>
        /// <param name="session">The session.</param>
        /// <param name="softwareTitleIds">The software title Id's.</param>
        /// <returns>The collection of Ids for assets associated with the specified software titles.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error.</exception>
        public override IdCollection GetAssetIdsAssociatedWithSoftwareTitles(DBSession session, IdCollection softwareTitleIds)
        {
            ValueUtility.AssertNotNullObject("session", session);
            // The parameter name passed here is "assetIds", so a null-argument error will name
            // that parameter rather than softwareTitleIds.
            ValueUtility.AssertNotNullObject("assetIds", softwareTitleIds);

            IdCollection resultAssetIds = new IdCollection();

            // As in the reverse lookup, an empty input or an empty license list short-circuits to
            // an empty collection.
            if (softwareTitleIds.Count > 0)
            {
                // find license ids
                IdCollection licenseIds = SoftwareLicenseDAO.Instance().FindLicenseIdsForSoftwareTitles(session, softwareTitleIds);

                // find asset ids
                if (licenseIds.Count > 0)
                {
                    resultAssetIds = AssociatedAssetDAO.Instance().FindAssetIdsAssociatedWithLicenseIds(session, licenseIds);
                }
            }

            return resultAssetIds;
        }

        /// <summary>
        /// Adds the software license.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedSoftwareTitle">The software title.</param>
        /// <param name="softwareLicenseToAdd">The software license to add.</param>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override void AddSoftwareLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicenseToAdd", softwareLicenseToAdd);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            try
            {
                // The license is stamped with the logged-in technician and today's date before it
                // joins the title. CreatedDate is set here and nowhere else in this class.
                softwareLicenseToAdd.LastModifiedBy = GetLoggedInTechnician(session);
                softwareLicenseToAdd.LastModifiedDate = DateTime.Today;
                softwareLicenseToAdd.CreatedDate = DateTime.Today;

                // The license is added to the title first, then its associations are merged into
                // the title. This is the reverse of the order used when deleting.
                lockedSoftwareTitle.Licenses.Add(softwareLicenseToAdd);
                AddLicenseAssociationsToTitle(lockedSoftwareTitle, softwareLicenseToAdd);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.AddSoftwareLicenseError,
                    new object[] { softwareLicenseToAdd.Description, lockedSoftwareTitle.Name });
            }
        }


        /// <summary>
        /// Deletes the software licenses.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedSoftwareTitle">The software title.</param>
        /// <param name="softwareLicensesToDelete">The software licenses to delete.</param>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override void DeleteSoftwareLicenses(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicensesToDelete", softwareLicensesToDelete);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            try
            {
                IdCollection deletedLicenses = new IdCollection();

                foreach (SoftwareLicense license in softwareLicensesToDelete)
                {
                    // Licenses that do not belong to this title are skipped without an error, and
                    // their attachments are left alone because their Ids never reach
                    // deletedLicenses.
                    if (lockedSoftwareTitle.Licenses.Contains(license))
                    {
                        // HandleLicenseDeleted runs while the license is still in the title's
                        // list. The association cleanup runs after the license has been removed
                        // from that list.
                        HandleLicenseDeleted(session, license);
                        lockedSoftwareTitle.Licenses.Remove(license);
                        RemoveLicenseAssociationsFromTitle(session, lockedSoftwareTitle, license);
                        deletedLicenses.Add(license.Id);
                    }
                }

                // Attachment storage is cleaned up once, after every license has been processed,
                // with all the collected Ids in a single batch.
                DeleteAllLicenseAttachments(deletedLicenses);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.DeleteSoftwareLicensesError, new object[] { lockedSoftwareTitle.Name });
            }
        }

        /// <summary>
        /// Deletes the attachments for all of the passed in licenses.
        /// </summary>
        /// <param name="licenseIds">The license Id collection.</param>
        private void DeleteAllLicenseAttachments(IdCollection licenseIds)
        {
            // FileStorageFactory is called with null here, and the storage is disposed even if the
            // delete fails.
            using(FileStorage repository = FileStorageFactory.GetInstance(null))
            {
                try
                {
                    System.Collections.Generic.ICollection<string> filePaths = FileStoragePath.GetFileStoragePaths(licenseIds);
                    repository.Delete("SoftwareLicenseRepository", filePaths);
                }
                catch (Exception e)
                {
                    // There is no user reporting, for the HD or the technician, for any errors
                    // that occur while attempting to perform delete operations on the file repository.
                    // Log all errors and continue.
                    Log.Error(ServiceLoggingCategory, e);
                }
            }
        }

        /// <summary>
        /// Retires the license.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedSoftwareTitle">The software title.</param>
        /// <param name="softwareLicenseToRetire">The software license to retire.</param>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override void RetireLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicenseToRetire", softwareLicenseToRetire);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // Retiring the same license twice is refused before any association is removed.
            if (softwareLicenseToRetire.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.LicenseAlreadyRetiredError, new object[] { softwareLicenseToRetire.Description });
            }

            try
            {
                // Associations are removed before the retired flag is set, and
                // HandleLicenseRetired runs last, once the license already carries its retired
                // status and modification stamp.
                RemoveLicenseAssociationsFromTitle(session, lockedSoftwareTitle, softwareLicenseToRetire);
                softwareLicenseToRetire.IsRetired = true;

                SoftwareLicenseStatusCollection statusCollection = GetAllSoftwareLicenseStatus(session);
                softwareLicenseToRetire.Status = statusCollection.FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Retired);
                lockedSoftwareTitle.LastModifiedDate = DateTime.Today;
                lockedSoftwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                softwareLicenseToRetire.LastModifiedDate = DateTime.Today;
                softwareLicenseToRetire.LastModifiedBy = GetLoggedInTechnician(session);

                HandleLicenseRetired(session, softwareLicenseToRetire);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.RetireLicenseError, 
                    new object[] { softwareLicenseToRetire.Description, lockedSoftwareTitle.Name });
            }
        }

        /// <summary>
        /// Renews the license.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedSoftwareTitle">The software title.</param>
        /// <param name="softwareLicenseToRenew">The software license to renew.</param>
        /// <param name="newLicenseDescription">The new license description.</param>
        /// <param name="licenseCountToRenew">The license count to renew.</param>
        /// <param name="assetsToReassociate">The assets to reassociate.</param>
        /// <returns>The newly created software license that was created in the renew process.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override SoftwareLicense RenewLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicenseToRenew", softwareLicenseToRenew);
            ValueUtility.AssertNotEmptyOrNullString("newLicenseDescription", newLicenseDescription);
            // The renew count must be at least 1 and no more than the source license's current
            // LicenseCount. A license with zero seats therefore cannot be renewed.
            ValueUtility.AssertValueIsInRange(licenseCountToRenew, 1, softwareLicenseToRenew.LicenseCount);
            ValueUtility.AssertNotNullObject("assetsToReassociate", assetsToReassociate);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            SoftwareLicense result = null;

            try
            {
                // Renew and upgrade share one implementation and differ only in the Origin
                // assigned to the new license afterward. If the origin lookup fails, the renewal
                // work already done on the locked title is not undone here.
                result = UpgradeRenewLicense(session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate);
                SoftwareLicenseOriginCollection originCollection = GetAllSoftwareLicenseOrigins(session);
                result.Origin = originCollection.FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Renewal);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.RenewLicenseError, 
                    new object[] { softwareLicenseToRenew.Description, lockedSoftwareTitle.Name });
            }

            return result;
        }


        /// <summary>
        /// Upgrades the license.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedSoftwareTitle">The software title.</param>
        /// <param name="softwareLicenseToUpgrade">The software license to upgrade.</param>
        /// <param name="newLicenseDescription">The new license description.</param>
        /// <param name="licenseCountToUpgrade">The license count to upgrade.</param>
        /// <param name="assetsToReassociate">The assets to reassociate.</param>
        /// <returns>The newly created software license that was created in the upgrade process.</returns>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override SoftwareLicense UpgradeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicenseToUpgrade", softwareLicenseToUpgrade);
            ValueUtility.AssertNotEmptyOrNullString("newLicenseDescription", newLicenseDescription);
            // The same bounds apply to upgrades: between 1 and the current LicenseCount inclusive.
            ValueUtility.AssertValueIsInRange(licenseCountToUpgrade, 1, softwareLicenseToUpgrade.LicenseCount);
            ValueUtility.AssertNotNullObject("assetsToReassociate", assetsToReassociate);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            SoftwareLicense result = null;

            try
            {
                result = UpgradeRenewLicense(session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate);
                SoftwareLicenseOriginCollection originCollection = GetAllSoftwareLicenseOrigins(session);
                // Origin is set to Upgrade after the shared renew and upgrade routine returns, so
                // that routine does not decide the origin.
                result.Origin = originCollection.FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Upgrade);
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.UpgradeLicenseError,
                    new object[] { softwareLicenseToUpgrade.Description, lockedSoftwareTitle.Name });
            }

            return result;
        }  
 
        /// <summary>
        /// Handles the license changed.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="softwareTitle">The software title.</param>
        /// <param name="softwareLicenseToEdit">The software license to edit.</param>
        /// <param name="editedSoftwareLicense">The edited software license.</param>
        /// <exception cref="SoftwareLicensingException">Thrown when there is an error or the user does not have the permissions.</exception>
        public override void HandleLicenseChanged(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", softwareTitle);
            ValueUtility.AssertNotNullObject("softwareLicenseToEdit", softwareLicenseToEdit);
            ValueUtility.AssertNotNullObject("editedSoftwareLicense", editedSoftwareLicense);

            // A retired license cannot be edited. This check comes before the permission check, so
            // a caller without ModifyTitle gets the retired error rather than a security error.
            if (softwareLicenseToEdit.IsRetired)
            {
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.CannotEditARetiredLicenseError, new object[] { softwareLicenseToEdit.Description });
            }

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            try
            {
                // set Expired and Status Properties with respect to Expiration Date Changes and License Count First
                if (softwareLicenseToEdit.ExpirationDate != editedSoftwareLicense.ExpirationDate)
                {
                    SoftwareLicenseStatusCollection statuses = GetAllSoftwareLicenseStatus(session);
                    // A date equal to today counts as expired. A future date clears the expired
                    // state only when the license was already expired; otherwise IsExpired and
                    // Status are left as they are on the edited license.
                    if (editedSoftwareLicense.ExpirationDate <= DateTime.Today)
                    {
                        editedSoftwareLicense.IsExpired = true;
                        editedSoftwareLicense.Status = statuses.FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Expired);
                    }
                    else if (softwareLicenseToEdit.IsExpired && editedSoftwareLicense.ExpirationDate > DateTime.Today)
                    {
                        editedSoftwareLicense.IsExpired = false;
                        editedSoftwareLicense.Status = statuses.FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Active);
                    }
                }

                // Applies the change in license count to the title's owned total before any expiry
                // adjustment. Example: editing a license from 10 to 15 seats adds 5 to
                // LicenseOwned; the expiry step below then adds or subtracts the edited count of
                // 15 if the expired state flips. An expired license owns no seats, so its change
                // in count adds nothing.
                if (!softwareLicenseToEdit.IsExpired)
                {
                    softwareTitle.LicenseOwned += (editedSoftwareLicense.LicenseCount - softwareLicenseToEdit.LicenseCount);
                }

                // Handling synchronization of software title values with respect to inferred license
                if (softwareLicenseToEdit.LicenseCount == 0 && softwareLicenseToEdit.Origin.Id == System.Convert.ToInt32(SoftwareLicenseOriginEnum.InferredLicense)
                    && softwareLicenseToEdit.AssociatedAssets.Count > 0 && editedSoftwareLicense.LicenseCount > 0)
                {
                    softwareTitle.AuthorizedWithLicense += 1;
                    softwareTitle.AuthorizedCount += 1;
                    // The guard stops AssetsWithoutLicenseCount from going negative when the
                    // counts are already out of step.
                    if (softwareTitle.AssetsWithoutLicenseCount > 0)
                    {
                        softwareTitle.AssetsWithoutLicenseCount -= 1;
                    }
                }

                // This check runs after the count delta, so the two adjustments stack. Example: a
                // 10-seat license edited to 15 seats and an expiration date of today first adds 5,
                // then subtracts 15, for a net change of minus 10, which removes the original 10
                // seats from LicenseOwned.
                if (!softwareLicenseToEdit.IsExpired && editedSoftwareLicense.IsExpired)
                {
                    // becoming expired - decrease license owned count
                    softwareTitle.LicenseOwned -= editedSoftwareLicense.LicenseCount;
                }
                else if (softwareLicenseToEdit.IsExpired && !editedSoftwareLicense.IsExpired)
                {
                    // becoming not expired - increase license owned count
                    softwareTitle.LicenseOwned += editedSoftwareLicense.LicenseCount;
                }

                softwareTitle.LastModifiedDate = DateTime.Today;
                softwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

                editedSoftwareLicense.LastModifiedDate = DateTime.Today;
                editedSoftwareLicense.LastModifiedBy = GetLoggedInTechnician(session);

                // Walks the edited association list against the original one. Assets present only
                // in the edited list are newly licensed; assets present in both are refreshed only
                // if the description or serial number changed. Removals are handled by the loop
                // after this one.
                foreach (AssociatedAsset editedAsset in editedSoftwareLicense.AssociatedAssets)
                {
                    // skip non-asset pseudo associated assets
                    if (editedAsset.AssetRelationship != null)
                    {
                        if (softwareLicenseToEdit.AssociatedAssets.FindAssociatedAsset(editedAsset.AssetRelationship.Id) == null)
                        {
                            // licensed asset has been added to license's associated list
                            AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(editedAsset.AssetRelationship.Id);

                            // When the asset already appears on the title, it moves from the
                            // unlicensed group to the licensed group, so LicenseUsed does not
                            // change. An asset new to the title also adds one to LicenseUsed.
                            if (assetRepresentation != null)
                            {
                                // Asset is associated with software title
                                // Update the representation
                                assetRepresentation.AssignedLicense = editedSoftwareLicense.Description;
                                assetRepresentation.AssignedLicenseId = softwareLicenseToEdit.Id;
                                assetRepresentation.AssignedLicenseSerialNumber = editedSoftwareLicense.SerialNumber;
                                // Copies the title-install flag from the existing representation,
                                // so the removal loop can later tell which kind of unassignment
                                // applies.
                                editedAsset.AssetRelationship.HasSoftwareTitle = assetRepresentation.HasSoftwareTitle;

                                if (softwareTitle.AssetsWithoutLicenseCount > 0)
                                {
                                    softwareTitle.AssetsWithoutLicenseCount -= 1;
                                }

                                softwareTitle.AuthorizedWithLicense += 1;
                                softwareTitle.AuthorizedCount += 1;
                            }
                            else
                            {
                                AssetRepresentation rep = new AssetRepresentation(editedAsset.AssetRelationship);
                                rep.AssignedLicense = editedSoftwareLicense.Description;
                                rep.AssignedLicenseId = softwareLicenseToEdit.Id;
                                rep.AssignedLicenseSerialNumber = editedSoftwareLicense.SerialNumber;
                                softwareTitle.AssociatedAssets.Add(rep);
                                softwareTitle.LicenseUsed += 1;
                                softwareTitle.AuthorizedWithLicense += 1;
                                softwareTitle.AuthorizedCount += 1;
                            }
                        }
                        else if(0 != string.Compare(editedSoftwareLicense.Description, softwareLicenseToEdit.Description, false) ||
                                0 != string.Compare(editedSoftwareLicense.SerialNumber, softwareLicenseToEdit.SerialNumber, false))
                        {
                            // software license description and/or serial number has changed
                            AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(editedAsset.AssetRelationship.Id);

                            if (assetRepresentation != null)
                            {
                                assetRepresentation.AssignedLicenseSerialNumber = editedSoftwareLicense.SerialNumber;
                                assetRepresentation.AssignedLicense = editedSoftwareLicense.Description;
                                assetRepresentation.AssignedLicenseId = editedSoftwareLicense.Id;
                            }
                        }
                    }
                }

                // Assets dropped from the license are undone according to HasSoftwareTitle. An
                // asset that still has the title installed stays on the title as unlicensed.
                // Otherwise the representation is removed and LicenseUsed goes down by one. Either
                // way, the authorized counts go down by one.
                foreach (AssociatedAsset existingAsset in softwareLicenseToEdit.AssociatedAssets)
                {
                    if ((existingAsset.AssetRelationship != null ) && (editedSoftwareLicense.AssociatedAssets.FindAssociatedAsset(existingAsset.AssetRelationship.Id) == null))
                    {
                        AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(existingAsset.AssetRelationship.Id);

                        if (assetRepresentation != null)
                        {
                            // This branch never checks bounds before decrementing, unlike the add
                            // path, so AuthorizedWithLicense and AuthorizedCount can go below zero
                            // if they were already out of step.
                            if (existingAsset.AssetRelationship.HasSoftwareTitle)
                            {
                                assetRepresentation.AssignedLicense = string.Empty;
                                assetRepresentation.AssignedLicenseSerialNumber = string.Empty;
                                assetRepresentation.AssignedLicenseId = null;
                                softwareTitle.AssetsWithoutLicenseCount += 1;
                                softwareTitle.AuthorizedWithLicense -= 1;
                                softwareTitle.AuthorizedCount -= 1;
                            }
                            else
                            {
                                softwareTitle.AssociatedAssets.Remove(assetRepresentation);
                                softwareTitle.LicenseUsed -= 1;
                                softwareTitle.AuthorizedWithLicense -= 1;
                                softwareTitle.AuthorizedCount -= 1;
                            }
                        }
                    }
                }

            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.HandleLicenseChangedError, new object[] { softwareTitle.Name, editedSoftwareLicense.Description });
            }
        }
    }
}
