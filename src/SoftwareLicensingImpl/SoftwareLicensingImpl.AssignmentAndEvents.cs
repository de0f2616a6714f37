/*
 * Keeps software titles, their licenses and the assets tied to them consistent as licenses are
 * assigned to or revoked from assets. It also runs scheduled passes that turn expired,
 * soon-expiring, over-used and near-critical licensing state into help-desk work orders. The
 * assign and revoke methods change a title's counters together with a license's associated assets
 * and the asset representations' license fields, and the id-based revoke overload wraps the
 * collection overload in a lock and unlock of the title. Each pass reads a SLaM work-order
 * configuration for its event, builds one SoftwareLicensingWorkOrderInfo per handled item, hands
 * the list to GenerateWorkOrder and disposes the configuration in a finally block. Revoking raises
 * HandleLicenseRevoked for each asset it detaches, and a failure there aborts the revoke.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.Security;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Framework.Component;
using BrariVan.Business.HelpDesk;

#endregion

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region Overrides

        /// <summary>
        /// Detaches each given asset from whichever license of the title holds it and rolls the
        /// title's counters back to match. The search stops at the first license whose
        /// AssociatedAssets contain the asset id, so at most one license is touched per asset, and
        /// an asset held by no license is passed over without error. No DAO save is called here;
        /// the changes are made on the passed title, its licenses and the representations.
        /// </summary>
        public override void RevokeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle,
                                                                AssetRepresentationCollection assetRepresentations)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("assetRepresentation", assetRepresentations);

            // The ModifyTitle check runs before the loop, so when it throws no object has been
            // changed yet.
            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // Assets are handled one at a time; when one throws, the changes already made for
            // earlier assets stay on the objects and the remaining assets are not reached.
            foreach (AssetRepresentation assetRepresentation in assetRepresentations)
            {
                try
                {
                    #region Finding the License Associated with The Asset
                    foreach (SoftwareLicense license in lockedSoftwareTitle.Licenses)
                    {
                        AssociatedAsset associatedAsset = license.AssociatedAssets.FindAssociatedAsset(assetRepresentation.AssetId);
                        if (associatedAsset != null)
                        {
                            #region Setting All the Needed Values

                            // The asset leaves the license before the counters move, so
                            // HandleLicenseRevoked below sees the license without it.
                            license.AssociatedAssets.Remove(associatedAsset);
                            // When HasSoftwareTitle is true the representation stays on the title
                            // and only its license fields are cleared; when it is false the
                            // representation is removed from the title's AssociatedAssets and
                            // LicenseUsed drops by one.
                            if (assetRepresentation.HasSoftwareTitle)
                            {
                                #region resetting Software License Assigned to The Asset
                                assetRepresentation.AssignedLicense = String.Empty;
                                assetRepresentation.AssignedLicenseSerialNumber = String.Empty;
                                assetRepresentation.AssignedLicenseId = null;
                                
                                // Software Titles That Have a License of Origin None can not have AssetsWithoutLicenseCount
                                if (license.LicenseCount > 0 ||
                                        license.Origin.Id != System.Convert.ToInt32(SoftwareLicenseOriginEnum.None))
                                {
                                    // Example: a license with LicenseCount 0 and origin None
                                    // leaves AssetsWithoutLicenseCount unchanged, while
                                    // LicenseCount 0 with any other origin, or LicenseCount 5 with
                                    // origin None, adds one.
                                    lockedSoftwareTitle.AssetsWithoutLicenseCount++;
                                }
                                #endregion
                            }
                            else
                            {
                                #region resetting Software License counts
                                lockedSoftwareTitle.LicenseUsed--;
                                lockedSoftwareTitle.AssociatedAssets.Remove(assetRepresentation);
                                #endregion
                            }

                            // Software Titles That Have a License of Origin None can not have AssetsWithoutLicenseCount
                            if (license.LicenseCount > 0 ||
                                        license.Origin.Id != System.Convert.ToInt32(SoftwareLicenseOriginEnum.None))
                            {
                                // This is the same test as above, applied after both branches: the
                                // two authorized counters drop by one per revoked asset unless the
                                // license has LicenseCount 0 and origin None.
                                lockedSoftwareTitle.AuthorizedWithLicense--;
                                lockedSoftwareTitle.AuthorizedCount--;
                            }
                            #endregion 
                            
                            #region Handling License Revoked Event
                            // HandleLicenseRevoked wraps its own failures in a
                            // SoftwareLicensingException, which the first catch below rethrows
                            // unchanged, so a failed work order stops the whole revoke after this
                            // asset's counters have already moved.
                            HandleLicenseRevoked(session, license, associatedAsset);
                            #endregion  
                                                      
                            // Leaving after the first match means the counters move only once for
                            // this asset, even if more than one license of the title lists it.
                            break;
                        }
                    }                    
                    #endregion 
                }
                catch (SoftwareLicensingException)
                {
                    // Errors already of the licensing type, including a failed revoke event, pass
                    // through without a second log entry or wrap.
                    throw;
                }
                catch (Exception e)
                {
                    // Any other failure is logged and wrapped with RevokeLicenseError and the
                    // asset and title names, so errors from inside the loop reach the caller as
                    // SoftwareLicensingException.
                    Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                    throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.RevokeLicenseError, 
                                                            assetRepresentation.AssetName, lockedSoftwareTitle.Name);
                }
            }           
        }

        /// <summary>
        /// Revokes one asset by ids. The title is loaded with a lock request, the asset is looked
        /// up among the title's representations, and the collection overload does the work before
        /// the title is unlocked.
        /// </summary>
        public override void RevokeLicense(DBSession session, int softwareTitleId, int assetId)
        {
            SoftwareTitle lockedSoftwareTitle = this.GetSoftwareTitle(session, softwareTitleId, true);
            // GetSoftwareTitle is asked for a lock. If WasLocked is false, nothing is changed and
            // the error carries the title id and its LockedBy value.
            if (!lockedSoftwareTitle.WasLocked)
            {
                throw new SoftwareLicensingException(DataAccessErrorCode.EntityLockError, SoftwareTitle, lockedSoftwareTitle.Id, lockedSoftwareTitle.LockedBy);
            }

            try
            {
                AssetRepresentationCollection assetRepresentations = new AssetRepresentationCollection();
                // FindAssetRepresentation returns nothing for an asset not on the title. The
                // collection then stays empty, and the revoke leaves the title unchanged.
                AssetRepresentation assetRepresentation = lockedSoftwareTitle.AssociatedAssets.FindAssetRepresentation(assetId);
                if (assetRepresentation != null)
                {
                    assetRepresentations.Add(assetRepresentation);
                }
                this.RevokeLicense(session, lockedSoftwareTitle, assetRepresentations);
            }
            finally
            {
                // The unlock sits in finally, so the lock is released whether the revoke succeeds
                // or throws. If the unlock reports false, the EntityUnlockError thrown here
                // replaces any exception already leaving the try block, as a throw from finally
                // does in C#.
                if (!SoftwareTitleDAO.Instance().Unlock(session, lockedSoftwareTitle))
                {
                    throw new SoftwareLicensingException(DataAccessErrorCode.EntityUnlockError, SoftwareTitle, lockedSoftwareTitle.Id);
                }
            }
        }

        /// <summary>
        /// Ties each given asset to softwareLicense and raises the title's authorized counters.
        /// Every asset must already be on the title and on none of its licenses, and
        /// softwareLicense must still have room. The first asset that fails a check stops the loop
        /// with a SoftwareLicensingException, and assets handled before it stay assigned.
        /// </summary>
        public override void AssignLicense(DBSession session, SoftwareTitle lockedSoftwareTitle,
                                                                AssetRepresentationCollection assetRepresentations,
                                                                SoftwareLicense softwareLicense)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("softwareTitle", lockedSoftwareTitle);
            ValueUtility.AssertNotNullObject("assetRepresentation", assetRepresentations);
            ValueUtility.AssertNotNullObject("softwareLicense", softwareLicense);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            foreach (AssetRepresentation assetRepresentation in assetRepresentations)
            {
                try
                {
                    #region Verifying Software Title Usage
                    // Capacity is rechecked for every asset because each pass adds one link to
                    // AssociatedAssets. Example: LicenseCount 3 with 1 asset attached and three
                    // requested: the first two are added, bringing the count to 3, and the third
                    // meets 3 <= 3 and throws InsufficientLicenseCountError.
                    if (softwareLicense.LicenseCount <=
                                        softwareLicense.AssociatedAssets.Count)
                    {
                        throw new SoftwareLicensingException(
                                            SoftwareLicensingErrorCode.InsufficientLicenseCountError);
                    }

                    // Only assets already on the title can be licensed; membership is decided by
                    // the collection's Contains.
                    if (!lockedSoftwareTitle.AssociatedAssets.Contains(assetRepresentation))
                    {
                        throw new SoftwareLicensingException(
                                            SoftwareLicensingErrorCode.AssetIsNotAssociatedWithTitleError,
                                            assetRepresentation.AssetName, lockedSoftwareTitle.Name);
                    }

                    // Every license of the title is scanned, so an asset licensed under any of
                    // them is refused, and that includes softwareLicense if the title lists it.
                    foreach (SoftwareLicense license in lockedSoftwareTitle.Licenses)
                    {
                        if (license.AssociatedAssets.FindAssociatedAsset(
                                                            assetRepresentation.AssetId) != null)
                        {
                            throw new SoftwareLicensingException(
                                            SoftwareLicensingErrorCode.AssetIsAlreadyAssociatedWithALicenseOfThisTitle,
                                            assetRepresentation.AssetName, lockedSoftwareTitle.Name);
                        }
                    }
                    #endregion

                    #region Setting All the Needed Values
                    // Dates are stored as DateTime.Today, so their time part is always midnight.
                    AssociatedAsset newAssociatedAsset = new AssociatedAsset();
                    newAssociatedAsset.IsLicensed = true;
                    newAssociatedAsset.CreatedDate = DateTime.Today;
                    newAssociatedAsset.LastModifiedBy = GetLoggedInTechnician(session);
                    newAssociatedAsset.LastModifiedDate = DateTime.Today;
                    newAssociatedAsset.AssetRelationship = new AssetRelationship(assetRepresentation);
                    // The license gets the new link and the representation gets the license's
                    // description, id and serial number, the same three fields RevokeLicense
                    // clears.
                    softwareLicense.AssociatedAssets.Add(newAssociatedAsset);
                    assetRepresentation.AssignedLicense = softwareLicense.Description;
                    assetRepresentation.AssignedLicenseId = softwareLicense.Id;
                    assetRepresentation.AssignedLicenseSerialNumber = softwareLicense.SerialNumber;
                    // Counters move only for assets with HasSoftwareTitle.
                    // AssetsWithoutLicenseCount is floored at zero, while AuthorizedCount and
                    // AuthorizedWithLicense rise without the count and origin test that
                    // RevokeLicense applies, and LicenseUsed is left unchanged.
                    if (assetRepresentation.HasSoftwareTitle)
                    {
                        if (lockedSoftwareTitle.AssetsWithoutLicenseCount > 0)
                        {
                            lockedSoftwareTitle.AssetsWithoutLicenseCount--;
                        }
                        lockedSoftwareTitle.AuthorizedCount++;
                        lockedSoftwareTitle.AuthorizedWithLicense++;
                    }
                    #endregion
                }
                catch (SoftwareLicensingException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                    // Other failures are logged and wrapped with AssignLicenseError, naming the
                    // license description, the asset and the title.
                    throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.AssignLicenseError,
                                softwareLicense.Description, assetRepresentation.AssetName,
                                    lockedSoftwareTitle.Name);
                }
            }            
        }        

        /// <summary>
        /// Attaches assets to a license by id, building each link from GetAssetRelationship. Unlike
        /// AssignLicense, it changes no title counters and no representation fields. softwareTitle
        /// may be null and is used only to copy HasSoftwareTitle onto the new links.
        /// </summary>
        public override void AddAssetsToLicense(DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("license", license);
            ValueUtility.AssertNotNullObject("assetIds", assetIds);

            UserSecurity.AssertSecurableOperation(session.Credentials, SoftwareLicensingSecurableOperations.ModifyTitle);

            // Capacity is checked once for the whole batch before anything is added. Example:
            // LicenseCount 5 with 3 assets attached allows 2 more, since 5 < 5 is false, but
            // rejects 3, since 5 < 6.
            if (license.LicenseCount < (license.AssociatedAssets.Count + assetIds.Count))
            {
                throw new SoftwareLicensingException(
                                    SoftwareLicensingErrorCode.InsufficientLicenseCountError);
            }

            // This runs after the capacity check, so an empty list on a license already holding
            // more assets than its count reports InsufficientLicenseCountError instead of this
            // error.
            if (assetIds.Count <= 0)
            {
                throw new SoftwareLicensingException(
                                    SoftwareLicensingErrorCode.ListOfAssetsToAddIsEmptyError, license.Description);
            }
            
            try
            {
                #region Setting All the Needed Values
                // The license is marked modified once for the batch, and each new link reuses the
                // same technician value.
                license.LastModifiedBy = GetLoggedInTechnician(session);
                license.LastModifiedDate = DateTime.Today;

                foreach (int assetId in assetIds)
                {
                    // Ids whose relationship comes back null are skipped without error, though
                    // they were counted in the capacity check. Ids are not compared with assets
                    // already on the license.
                    AssetRelationship assetRelationship = GetAssetRelationship(session, assetId);
                    if (assetRelationship != null)
                    {
                        AssociatedAsset newAssociatedAsset = new AssociatedAsset();
                        newAssociatedAsset.AssetRelationship = assetRelationship;
                        newAssociatedAsset.CreatedDate = DateTime.Today;
                        newAssociatedAsset.IsLicensed = true;
                        newAssociatedAsset.LastModifiedBy = license.LastModifiedBy;
                        newAssociatedAsset.LastModifiedDate = DateTime.Today;

                        //
                        // If the software title is not null try to find the assocaited asset within the software title
                        //
                        if (softwareTitle != null)
                        {
                            AssetRepresentation ar = softwareTitle.AssociatedAssets.FindAssetRepresentation(assetId);
                            if (ar != null)
                            {
                                // The flag is written onto the relationship object returned above,
                                // taken from the title's representation when one exists; otherwise
                                // the flag keeps whatever GetAssetRelationship set.
                                newAssociatedAsset.AssetRelationship.HasSoftwareTitle = ar.HasSoftwareTitle;
                            }
                        }

                        license.AssociatedAssets.Add(newAssociatedAsset);
                    }
                }
                #endregion
            }
            catch (SoftwareLicensingException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                // Only failures inside the try are wrapped; the capacity and empty-list errors
                // above are thrown directly.
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.AddAssetsToLicenseError, license.Description);
            }            
        }

        #region Event Handling

        /// <summary>
        /// Daily pass over licenses expired as of today's date. Each title is locked before its
        /// license is handled. Licenses whose title cannot be locked, or whose counts cannot be
        /// updated, are skipped for this run. Returns how many were handled.
        /// </summary>
        public override int HandleLicenseExpiration(DBSession session)
        {
            // overallLicensesProcessed holds how many licenses the query returned and
            // licensesProcessed how many had their counts updated; only licensesProcessed is
            // returned.
            int overallLicensesProcessed = 0;
            int licensesProcessed = 0;
            SlamWorkOrderTemplateConfiguration config = null;
            
            try
            {                
                ValueUtility.AssertNotNullObject("session", session);

                SecurityCredentials credentials = session.Credentials;


                // The LicenseExpired configuration decides below only whether a work order is
                // raised, not whether counts are updated.
                config =
                    HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseExpiredKeys, true);

                // Expiry is judged against today's date with the time stripped, so every run on
                // the same day uses the same cut-off.
                SoftwareLicenseCollection expiredLicenses =
                                    SoftwareLicenseDAO.Instance().FindExpiredSoftwareLicenses(session, DateTime.Now.Date);

                // A null result skips both the loop and the work order, and the method returns 0.
                if (expiredLicenses != null)
                {
                    SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList();
                    overallLicensesProcessed = expiredLicenses.Count;

                    foreach (SoftwareLicense expiredLicense in expiredLicenses)
                    {
                        //
                        // Decrement the licenses count by the number of licenses that have expired also unassign those licenses
                        //
                        if (SoftwareTitleDAO.Instance().Lock(session, expiredLicense.Title))
                        {
                            #region Raise Work Order Event
                            // Reached only when Lock returned true. A license whose title could
                            // not be locked gets no work-order info and is not counted.
                            ILocalizer localizer = Localization.GetDefaultLocalizer();
                            string idLabel = localizer.GetLabelLocalized(LicenseIdMetaDataId, "License Id");
                            string descLabel = localizer.GetLabelLocalized(LicenseDescriptionMetaDataId, "License Description");
                            string info = String.Format(licenseEventInfo, idLabel, expiredLicense.Id,
                                            descLabel, expiredLicense.Description);
                            // The info is queued before the count update, so a failed update can
                            // take it back off the end of the list.
                            wis.Add(new SoftwareLicensingWorkOrderInfo(expiredLicense.Title.Id, expiredLicense.Id, info));
                            #endregion

                            // Counts are updated while the title is held, and the title is
                            // unlocked even when the update fails. A license whose update fails is
                            // logged and skipped for this run, like one whose title is held, so its
                            // work-order info is dropped. The unlock result is not checked, unlike
                            // the revoke overload.
                            try
                            {
                                UpdateLicenseCountDueToExpiration(session, expiredLicense);
                                licensesProcessed++;
                            }
                            catch (Exception e)
                            {
                                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                                // The entry removed is the one added for this license just above,
                                // since nothing else is appended in between.
                                wis.RemoveAt(wis.Count - 1);
                            }
                            finally
                            {
                                SoftwareTitleDAO.Instance().Unlock(session, expiredLicense.Title);
                            }
                        }
                    }

                    // Work orders are raised once for the whole batch and only when enabled, while
                    // the count updates above happen either way. GenerateWorkOrder is called even
                    // when every license was skipped and the list is empty.
                    if (config.IsWorkOrderGenerationEnabled)
                    {
                        this.GenerateWorkOrder(session, credentials,
                                                SoftwareLicensingWorkOrderEventType.LicenseExpired, config, wis);
                    }
                }

                Log.Info(SoftwareLicensing.ServiceLoggingCategory, "Processed {0} of {1} expired licenses",
                                            (overallLicensesProcessed - licensesProcessed).ToString(),
                                                overallLicensesProcessed.ToString());

                return licensesProcessed;
            }
            catch (Exception e)
            {
                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                // Failures outside the per-license try, such as reading the configuration, running
                // the query or GenerateWorkOrder, are wrapped with
                // GenerateLicenseExpiredWorkOrderError.
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.GenerateLicenseExpiredWorkOrderError);
            }
            finally
            {
                // config stays null if GetSLaMConfiguration failed, so the dispose is guarded.
                if (config != null)
                {
                    config.Dispose();
                    config = null;
                }
            }
        }

        /// <summary>
        /// Raises one LicensePendingExpiration work order covering the licenses that expire within
        /// the configured notice window. When work-order generation is off in the configuration,
        /// nothing happens and 0 is returned. Unlike the expired pass, titles are not locked and no
        /// counts change.
        /// </summary>
        public override int HandleLicensePendingExpiration(DBSession session)
        {
            int overallLicensesProcessed = 0;
            int licensesProcessed = 0;
            SlamWorkOrderTemplateConfiguration config = null;
                
            try
            {                
                ValueUtility.AssertNotNullObject("session", session);

                SecurityCredentials credentials = session.Credentials;

                config = 
                         HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseExpiringKeys, true);

                if (config.IsWorkOrderGenerationEnabled)
                { 
                    // The window starts at today's date and ends NotifyDaysPend days later; with
                    // NotifyDaysPend 30 the end is today plus 30 days, and the DAO query decides
                    // how the bounds are compared.
                    DateTime pastDueIndicator = DateTime.Now.Date;
                    DateTime expiringIndicator = pastDueIndicator.AddDays(config.NotifyDaysPend);

                    //
                    // Need to clear out the work order indicator non-expiring software titles.
                    // Unfortunately, we cannot do a smarter batch update based on a join with the OLD.license_expiring table or to
                    // track which software titles have been bad (ends in weird symbols like '|', which breaks our generic batch update)
                    // so we will always update each match with new_license_will_expire = 0 to be safe
                    //
                    ResetPendingExpirationWorkOrderFlagInBatch(session, config.NotifyDaysPend);


                    //
                    // Find all license that are within the days time frame and generate a work order for them
                    //
                    SoftwareLicenseCollection pendingExpirations =
                                                SoftwareLicenseDAO.Instance().
                                                                FindExpiringSoftwareLicenses(session, pastDueIndicator, expiringIndicator);

                    if (pendingExpirations != null)
                    {
                        SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList();
                        overallLicensesProcessed = pendingExpirations.Count;

                        foreach (SoftwareLicense pendingExpiration in pendingExpirations)
                        {
                            #region Raise Work Order Event
                            ILocalizer localizer = Localization.GetDefaultLocalizer();
                            string idLabel = localizer.GetLabelLocalized(LicenseIdMetaDataId, "License Id");
                            string descLabel = localizer.GetLabelLocalized(LicenseDescriptionMetaDataId, "License Description");
                            string expiredDateLabel = localizer.GetLabelLocalized(LicenseExpirationDateMetaDataId, "License Expiration Date");
                            string nameLabel = localizer.GetLabelLocalized(TitleNameMetaDataId, "Title Name");
                            // ExpirationDate is read with .Value, so a license returned without a
                            // date throws InvalidOperationException, which the outer catch wraps
                            // and which ends the whole pass.
                            string info = String.Format(licensePendingExpirationEventInfo, nameLabel, 
                                            pendingExpiration.Title.Name, idLabel, pendingExpiration.Id,
                                            descLabel, pendingExpiration.Description, expiredDateLabel, 
                                            pendingExpiration.ExpirationDate.Value.ToShortDateString());
                            wis.Add(new SoftwareLicensingWorkOrderInfo(pendingExpiration.Title.Id, pendingExpiration.Id, info));
                            #endregion

                            // Every license found is counted, so the return equals the number the
                            // query returned.
                            licensesProcessed++;
                        }
                        
                        // Called whenever the query returned a collection, even an empty one.
                        this.GenerateWorkOrder(session, credentials, 
                                                        SoftwareLicensingWorkOrderEventType.LicensePendingExpiration, config, wis);
                    }

                    Log.Info(SoftwareLicensing.ServiceLoggingCategory, "Processed {0} of {1} licenses pending expiration",
                                            (overallLicensesProcessed - licensesProcessed).ToString(),
                                                                overallLicensesProcessed.ToString());
                }

                return licensesProcessed;
            }
            catch (Exception e)
            {
                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                // Any failure, including the flag reset, the query or a missing expiration date,
                // ends the pass with GenerateLicensePendingExpiratinWorkOrderError.
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.GenerateLicensePendingExpiratinWorkOrderError);
            }
            finally
            {
                if (config != null)
                {
                    config.Dispose();
                    config = null;
                }
            }
        }        

        /// <summary>
        /// Raises one TitleOverUsed work order listing every title the DAO reports as over-used,
        /// after the over-usage flag reset. When generation is off in the configuration, it does
        /// nothing and returns 0.
        /// </summary>
        public override int HandleTitleOverUsed(DBSession session)
        {
            int overallTitlesProcessed = 0;
            int titlesProcessed = 0;
            SlamWorkOrderTemplateConfiguration config = null;
            
            try
            {                
                ValueUtility.AssertNotNullObject("session", session);

                SecurityCredentials credentials = session.Credentials;

                config =
                                 HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.UnderLicenseTitleKeys, true);

                if (config.IsWorkOrderGenerationEnabled)
                {                    
                    //
                    // Need to clear out the work order indicator for all software titles.
                    // Unfortunately, we cannot do a smarter batch update based on a join with the OLD.over_used table or to
                    // track which software titles have been bad (ends in weird symbols like '|', which breaks our generic batch update)
                    // so we will always update each match with new_license_will_expire = 0 to be safe
                    //
                    ResetOverUsageWorkOrderFlagInBatch(session);

                    //
                    // Find all SOftware Titles that are over used and raise the appropriate work order event
                    //                                
                    SoftwareTitleCollection overUsedSoftwareTitles = SoftwareTitleDAO.Instance().FindOverUsedSoftwareTitles(session);
                    if (overUsedSoftwareTitles != null)
                    {
                        SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList();
                        overallTitlesProcessed = overUsedSoftwareTitles.Count;

                        foreach (SoftwareTitle overUsedTitle in overUsedSoftwareTitles)
                        {
                            #region Raise Work Order Event
                            ILocalizer localizer = Localization.GetDefaultLocalizer();
                            string idLabel = localizer.GetLabelLocalized(TitleIdMetaDataId, "Title Id");
                            string nameLabel = localizer.GetLabelLocalized(TitleNameMetaDataId, "Title Name");
                            string info = String.Format(titleEventInfo, idLabel, overUsedTitle.Id,
                                            nameLabel, overUsedTitle.Name);
                            // Title-level events carry -1 in the license slot because no single
                            // license is involved.
                            wis.Add(new SoftwareLicensingWorkOrderInfo(overUsedTitle.Id, -1, info));
                            #endregion

                            // Every title found is counted, so the return equals the number the
                            // query returned.
                            titlesProcessed++;
                        }

                        this.GenerateWorkOrder(session, credentials, 
                                                        SoftwareLicensingWorkOrderEventType.TitleOverUsed, config, wis);
                    }

                    Log.Info(SoftwareLicensing.ServiceLoggingCategory, "Processed {0} of {1} overused titles",
                                            (overallTitlesProcessed - titlesProcessed).ToString(), overallTitlesProcessed.ToString());
                }
                
                return titlesProcessed;
            }
            catch (Exception e)
            {
                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e,SoftwareLicensingErrorCode.GenerateTitleOverUsageWorkOrderError);
            }
            finally
            {
                if (config != null)
                {
                    config.Dispose();
                    config = null;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as HandleTitleOverUsed, with the configuration's NotifyUsageLevel
        /// passed to both the flag reset and the query so both use the same threshold. Titles that
        /// are currently locked are left out of the work order.
        /// </summary>
        public override int HandleTitleApproachingCriticalUsageLevel(DBSession session)
        {
            int overallTitlesProcessed = 0;
            int titlesProcessed = 0;
            SlamWorkOrderTemplateConfiguration config = null;
            
            try
            {                
                ValueUtility.AssertNotNullObject("session", session);

                SecurityCredentials credentials = session.Credentials;

                config =
                                 HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseUsageKeys, true);

                if (config.IsWorkOrderGenerationEnabled)
                {                    
                    //
                    // Need to clear out the work order indicator for all software titles.
                    // Unfortunately, we cannot do a smarter batch update based on a join with the OLD.critical_usage table or to
                    // track which software titles have been bad (ends in weird symbols like '|', which breaks our generic batch update)
                    // so we will always update each match with new_critical_usage = 0 to be safe
                    //
                    ResetCriticalUsageWorkOrderFlagInBatch(session, config.NotifyUsageLevel);

                    //
                    // Find all SwoftwareTitles that are over used and raise the appropriate work order event
                    //                                
                    SoftwareTitleCollection approachingCriticalSoftwareTitles = SoftwareTitleDAO.Instance().FindCriticalUsageSoftwareTitles(session, config.NotifyUsageLevel);                    
                    if (approachingCriticalSoftwareTitles != null)
                    {
                        SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList();
                        overallTitlesProcessed = approachingCriticalSoftwareTitles.Count;
                                                
                        foreach (SoftwareTitle approachingCriticalSoftwareTitle in approachingCriticalSoftwareTitles)
                        {
                            //
                            // Don't bother raising work order on a locked title because
                            // someone is already performing an action, can always be notified later
                            //
                            if (String.IsNullOrEmpty(approachingCriticalSoftwareTitle.LockedBy))
                            {
                                #region Raise Work Order Event
                                ILocalizer localizer = Localization.GetDefaultLocalizer();
                                string idLabel = localizer.GetLabelLocalized(TitleIdMetaDataId, "Title Id");
                                string nameLabel = localizer.GetLabelLocalized(TitleNameMetaDataId, "Title Name");
                                string info = String.Format(titleEventInfo, idLabel, 
                                                approachingCriticalSoftwareTitle.Id,
                                                nameLabel, approachingCriticalSoftwareTitle.Name);
                                wis.Add(new SoftwareLicensingWorkOrderInfo(approachingCriticalSoftwareTitle.Id, -1, info));
                                #endregion

                                // Locked titles are counted in the total but not here, so the
                                // return can be lower than the number found. Example: 5 titles
                                // found with 2 locked gives 3 entries and a return of 3.
                                titlesProcessed++;
                            }                          
                        }

                        // Called even when every title was locked and the list is empty.
                        this.GenerateWorkOrder(session, credentials, 
                                                        SoftwareLicensingWorkOrderEventType.TitleCriticalUsage, config, wis);
                    }

                    Log.Info(SoftwareLicensing.ServiceLoggingCategory, "Processed {0} of {1} titles approaching critical usage level",
                                                (overallTitlesProcessed - titlesProcessed).ToString(), overallTitlesProcessed.ToString());
                }

                return titlesProcessed;
            }
            catch (Exception e)
            {
                Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);
                throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.GenerateTitleCriticalUsageWorkOrderError);
            }
            finally
            {
                if (config != null)
                {
                    config.Dispose();
                    config = null;
                }
            }
        }

        
        /// <summary>
        /// This method is used when revoking a License to a Title. The Event is generated
        /// only if there are no more licenses left for this Title.
        /// </summary>
        /// <param name="session">A <see cref="DBSession"/> object.</param>
        /// <param name="expiredLicense">A <see cref="SoftwareLicense"/> object.</param>
        private void HandleManualLicenseExpiration(DBSession session, SoftwareLicense expiredLicense)
        {
            // A null license does nothing, and a license already flagged WorkOrderForExpired
            // returns before the configuration is read.
            if (expiredLicense != null)
            {
                if (expiredLicense.WorkOrderForExpired)
                {
                    return;
                }
                SlamWorkOrderTemplateConfiguration config = null;

                try
                {
                    // The session check sits inside the try, so a null session is logged and
                    // swallowed like every other failure here, and nothing is thrown to the
                    // caller.
                    ValueUtility.AssertNotNullObject("session", session);

                    SecurityCredentials credentials = session.Credentials;

                    config =
                        HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseExpiredKeys, true);

                    if (config.IsWorkOrderGenerationEnabled)
                    {
                        SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList();
                        ILocalizer localizer = Localization.GetDefaultLocalizer();
                        string idLabel = localizer.GetLabelLocalized(LicenseIdMetaDataId, "License Id");
                        string descLabel = localizer.GetLabelLocalized(LicenseDescriptionMetaDataId, "License Description");
                        string info = String.Format(licenseEventInfo, idLabel, expiredLicense.Id,
                                        descLabel, expiredLicense.Description);
                        wis.Add(new SoftwareLicensingWorkOrderInfo(expiredLicense.Title.Id, expiredLicense.Id, info));

                        this.GenerateWorkOrder(session, credentials,
                                        SoftwareLicensingWorkOrderEventType.LicenseExpired, config, wis);
                    }
                    else
                    {
                        // When generation is off, the license is only marked WorkOrderForExpired,
                        // which makes later calls return at the flag check above; when generation
                        // is on, the flag is not set here.
                        expiredLicense.WorkOrderForExpired = true;
                    }
                }
                catch (Exception e)
                {
                    // Unlike HandleLicenseRevoked, errors here are logged and not rethrown.
                    Log.Error(SoftwareLicensing.ServiceLoggingCategory, e);                    
                }
                finally
                {
                    if (config != null)
                    {
                        config.Dispose();
                        config = null;
                    }
                }
            }
        }

        /// <summary>
        /// Generated a revoke license event.
        /// </summary>
        /// <param name="session">A <see cref="DBSession"/> object.</param>
        /// <param name="license">A <see cref="SoftwareLicense"/> object.</param>
        /// <param name="asset">A <see cref="AssociatedAsset"/> object.</param>
        public override void HandleLicenseRevoked(DBSession session, SoftwareLicense license, AssociatedAsset asset)
        {
            // A null asset or license makes the call do nothing. Otherwise one
            // LicenseRevokedFromAsset work order is raised for the pair when the configuration
            // enables it.
            if (asset != null && license != null)
            {
                SlamWorkOrderTemplateConfiguration config = null;

                try
                {
                    ValueUtility.AssertNotNullObject("session", session);

                    SecurityCredentials credentials = session.Credentials;

                    config =
                        HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.AssetLicenseRevokedKeys, true);

                    if (config.IsWorkOrderGenerationEnabled)
                    {
                        SoftwareLicensingWorkOrderInfoList wis = new SoftwareLicensingWorkOrderInfoList(); 
                        // A license with no Title still produces an event, with title id -1 and an
                        // empty title name.
                        int titleId = license.Title == null ? -1 : license.Title.Id;
                        string titleName = license.Title == null ? "" : license.Title.Name;
                        ILocalizer localizer = Localization.GetDefaultLocalizer();
                        string idLabel = localizer.GetLabelLocalized(AssetIdMetaDataId, "Asset Id");
                        string nameLabel = localizer.GetLabelLocalized(TitleNameMetaDataId, "Title Name");
                        // The asset is identified by its relationship id, so
                        // asset.AssetRelationship must be set; a null relationship throws here and
                        // is wrapped below.
                        string info = String.Format(assetEventInfo, nameLabel, titleName,
                                        idLabel, asset.AssetRelationship.Id);
                        wis.Add(new SoftwareLicensingWorkOrderInfo(titleId, license.Id, info));

                        this.GenerateWorkOrder(session, credentials,
                                        SoftwareLicensingWorkOrderEventType.LicenseRevokedFromAsset, config, wis);
                    }
                }
                catch (Exception e)
                {
                    Log.Error(SoftwareLicensing.ServiceLoggingCategory, e); 
                    // This wrapped error is what RevokeLicense rethrows unchanged, so a failure
                    // here halts a multi-asset revoke.
                    throw new SoftwareLicensingException(e, SoftwareLicensingErrorCode.GenerateLicenseRevokedWorkOrderError);
                }
                finally
                {
                    if (config != null)
                    {
                        config.Dispose();
                        config = null;
                    }
                }
            }
        }
        #endregion
        
        #endregion
    }
}
