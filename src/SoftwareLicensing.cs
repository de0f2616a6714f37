using System;
using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// The SoftwareLicensing component: software titles, their licenses and the assets that use
    /// them. Callers get it from <see cref="SoftwareLicensingFactory"/>; every operation takes the
    /// caller's <see cref="DBSession"/>.
    /// </summary>
    public abstract class SoftwareLicensing : IDisposable
    {
        private static readonly ComponentConfigurationManager _configurationManager = new ComponentConfigurationManager("SoftwareLicensing");

        /// <summary>The category of the component's log lines.</summary>
        public static string ServiceLoggingCategory
        {
            get { return "SoftwareLicensing"; }
        }

        /// <summary>The component's settings, with its deployment spec.</summary>
        public static ComponentConfigurationManager ConfigurationManager
        {
            get { return _configurationManager; }
        }

        #region Component members

        /// <summary>Notified before and after each operation.</summary>
        public abstract AbstractSoftwareLicensingObserver Observer { get; set; }

        /// <summary>The host the instance runs on.</summary>
        public abstract string Host { get; set; }

        /// <summary>The port of a remote instance.</summary>
        public abstract int Port { get; set; }

        /// <summary>Describes the running instance.</summary>
        public abstract InstanceInformation GetInstanceInformation();

        /// <summary>Initialises the instance with the caller's credentials.</summary>
        public abstract void OnInit(object initData);

        /// <summary>Initialises the instance again.</summary>
        public abstract void OnReinit(object initData);

        /// <summary>Called after OnInit to register the instance.</summary>
        public abstract void OnRegister();

        /// <summary>Called when the instance is disposed.</summary>
        public abstract void OnDispose();

        /// <summary>Called when the process that holds the instance is released.</summary>
        public abstract void OnRelease();

        /// <summary>Releases the instance.</summary>
        public abstract void Dispose();

        #endregion

        #region Operations

        /// <summary>Get software title.</summary>
        public abstract SoftwareTitle GetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle);

        /// <summary>Delete software title.</summary>
        public abstract void DeleteSoftwareTitle(DBSession session, int softwareTitleId);

        /// <summary>Batch lock software titles.</summary>
        public abstract void BatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds);

        /// <summary>Batch unlock software titles.</summary>
        public abstract void BatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds);

        /// <summary>Persist software title.</summary>
        public abstract void PersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle);

        /// <summary>Retire software title.</summary>
        public abstract void RetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle);

        /// <summary>Retire software title.</summary>
        public abstract void RetireSoftwareTitle(DBSession session, int softwareTitleId);

        /// <summary>Add master items to software title.</summary>
        public abstract void AddMasterItemsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds);

        /// <summary>Add master items to software title.</summary>
        public abstract void AddMasterItemsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection productIds);

        /// <summary>Remove master items from software title.</summary>
        public abstract void RemoveMasterItemsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products);

        /// <summary>Remove master items from software title.</summary>
        public abstract void RemoveMasterItemsFromSoftwareTitle(DBSession session, int softwareTitleId, ProductRelationshipCollection products);

        /// <summary>Add files to software title.</summary>
        public abstract void AddFilesToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds);

        /// <summary>Add files to software title.</summary>
        public abstract void AddFilesToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection fileIds);

        /// <summary>Remove files from software title.</summary>
        public abstract void RemoveFilesFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files);

        /// <summary>Add programs to software title.</summary>
        public abstract void AddProgramsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds);

        /// <summary>Add programs to software title.</summary>
        public abstract void AddProgramsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection programIds);

        /// <summary>Remove programs from software title.</summary>
        public abstract void RemoveProgramsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs);

        /// <summary>Find software titles associated with master item.</summary>
        public abstract SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(DBSession session, int masterItemId);

        /// <summary>Get all active software titles.</summary>
        public abstract SoftwareTitleCollection GetAllActiveSoftwareTitles(DBSession session);

        /// <summary>Get software title ids associated with assets.</summary>
        public abstract IdCollection GetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds);

        /// <summary>Get asset ids associated with software titles.</summary>
        public abstract IdCollection GetAssetIdsAssociatedWithSoftwareTitles(DBSession session, IdCollection softwareTitleIds);

        /// <summary>Delete software licenses.</summary>
        public abstract void DeleteSoftwareLicenses(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete);

        /// <summary>Add software license.</summary>
        public abstract void AddSoftwareLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd);

        /// <summary>Retire license.</summary>
        public abstract void RetireLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire);

        /// <summary>Renew license.</summary>
        public abstract SoftwareLicense RenewLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate);

        /// <summary>Upgrade license.</summary>
        public abstract SoftwareLicense UpgradeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate);

        /// <summary>Handle license changed.</summary>
        public abstract void HandleLicenseChanged(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense);

        /// <summary>Revoke license.</summary>
        public abstract void RevokeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations);

        /// <summary>Revoke license.</summary>
        public abstract void RevokeLicense(DBSession session, int softwareTitleId, int assetId);

        /// <summary>Assign license.</summary>
        public abstract void AssignLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense);

        /// <summary>Add assets to license.</summary>
        public abstract void AddAssetsToLicense(DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds);

        /// <summary>Get available assets search results.</summary>
        public abstract DataSet GetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler);

        /// <summary>Search software files.</summary>
        public abstract SearchHandler SearchSoftwareFiles(DBSession session, string searchTerms);

        /// <summary>Get available software files search results.</summary>
        public abstract DataSet GetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Search programs.</summary>
        public abstract SearchHandler SearchPrograms(DBSession session, string searchTerms);

        /// <summary>Get available programs search results.</summary>
        public abstract DataSet GetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Get available master items search results.</summary>
        public abstract DataSet GetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Search software licenses.</summary>
        public abstract SearchHandler SearchSoftwareLicenses(DBSession session, string searchTerms);

        /// <summary>Get software license search results.</summary>
        public abstract DataSet GetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler);

        /// <summary>Search software titles.</summary>
        public abstract SearchHandler SearchSoftwareTitles(DBSession session, string searchTerms);

        /// <summary>Get software title search results.</summary>
        public abstract DataSet GetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler);

        /// <summary>Delete.</summary>
        public abstract void Delete(DBSession session, Publisher publisherToDelete);

        /// <summary>Delete.</summary>
        public abstract void Delete(DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete);

        /// <summary>Delete.</summary>
        public abstract void Delete(DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete);

        /// <summary>Delete.</summary>
        public abstract void Delete(DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete);

        /// <summary>Delete.</summary>
        public abstract void Delete(DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete);

        /// <summary>Handle purchase order number change.</summary>
        public abstract void HandlePurchaseOrderNumberChange(DBSession session, SoftwareLicense license);

        /// <summary>Handle license expiration.</summary>
        public abstract int HandleLicenseExpiration(DBSession session);

        /// <summary>Handle license pending expiration.</summary>
        public abstract int HandleLicensePendingExpiration(DBSession session);

        /// <summary>Handle title over used.</summary>
        public abstract int HandleTitleOverUsed(DBSession session);

        /// <summary>Handle title approaching critical usage level.</summary>
        public abstract int HandleTitleApproachingCriticalUsageLevel(DBSession session);

        /// <summary>Handle license revoked.</summary>
        public abstract void HandleLicenseRevoked(DBSession session, SoftwareLicense license, AssociatedAsset asset);

        /// <summary>Handle license retired.</summary>
        public abstract void HandleLicenseRetired(DBSession session, SoftwareLicense license);

        /// <summary>Handle license deleted.</summary>
        public abstract void HandleLicenseDeleted(DBSession session, SoftwareLicense license);

        /// <summary>Create software title.</summary>
        public abstract SoftwareTitle CreateSoftwareTitle(DBSession session, SoftwareTitle o);

        /// <summary>Lock software title.</summary>
        public abstract bool LockSoftwareTitle(DBSession session, SoftwareTitle lockableObject);

        /// <summary>Get software title info.</summary>
        public abstract SoftwareTitleInfo GetSoftwareTitleInfo(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareTitle Convert(DBSession session, SoftwareTitleInfo info);

        /// <summary>Get all software titles by name.</summary>
        public abstract SoftwareTitleCollection GetAllSoftwareTitlesByName(DBSession session, string titleName);

        /// <summary>Unlock software title.</summary>
        public abstract bool UnlockSoftwareTitle(DBSession session, SoftwareTitle lockableObject);

        /// <summary>Get software title infos for ids.</summary>
        public abstract SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(DBSession session, IdCollection ids);

        /// <summary>Get software title permissions.</summary>
        public abstract SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(DBSession session, IdCollection ids);

        /// <summary>Get software license.</summary>
        public abstract SoftwareLicense GetSoftwareLicense(DBSession session, object id);

        /// <summary>Get software license info.</summary>
        public abstract SoftwareLicenseInfo GetSoftwareLicenseInfo(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareLicense Convert(DBSession session, SoftwareLicenseInfo info);

        /// <summary>Persist software license.</summary>
        public abstract void PersistSoftwareLicense(DBSession session, SoftwareLicense o);

        /// <summary>Create publisher.</summary>
        public abstract Publisher CreatePublisher(DBSession session, Publisher o);

        /// <summary>Get publisher.</summary>
        public abstract Publisher GetPublisher(DBSession session, object id);

        /// <summary>Persist publisher.</summary>
        public abstract void PersistPublisher(DBSession session, Publisher o);

        /// <summary>Convert.</summary>
        public abstract Publisher Convert(DBSession session, PublisherInfo info);

        /// <summary>Get publisher info.</summary>
        public abstract PublisherInfo GetPublisherInfo(DBSession session, object id);

        /// <summary>Get all publisher infos.</summary>
        public abstract PublisherInfoCollection GetAllPublisherInfos(DBSession session);

        /// <summary>Get all publishers.</summary>
        public abstract PublisherCollection GetAllPublishers(DBSession session);

        /// <summary>Find publishers by name.</summary>
        public abstract PublisherCollection FindPublishersByName(DBSession session, string name);

        /// <summary>Delete publisher.</summary>
        public abstract void DeletePublisher(DBSession session, Publisher o);

        /// <summary>Create software license status.</summary>
        public abstract SoftwareLicenseStatus CreateSoftwareLicenseStatus(DBSession session, SoftwareLicenseStatus o);

        /// <summary>Get software license status.</summary>
        public abstract SoftwareLicenseStatus GetSoftwareLicenseStatus(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareLicenseStatus Convert(DBSession session, SoftwareLicenseStatusInfo info);

        /// <summary>Get software license status info.</summary>
        public abstract SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(DBSession session, object id);

        /// <summary>Get all software license status infos.</summary>
        public abstract SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(DBSession session);

        /// <summary>Get all software license status.</summary>
        public abstract SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(DBSession session);

        /// <summary>Create software license type.</summary>
        public abstract SoftwareLicenseType CreateSoftwareLicenseType(DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license types.</summary>
        public abstract SoftwareLicenseType GetSoftwareLicenseTypes(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareLicenseType Convert(DBSession session, SoftwareLicenseTypeInfo info);

        /// <summary>Persist software license type.</summary>
        public abstract void PersistSoftwareLicenseType(DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license type info.</summary>
        public abstract SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(DBSession session, object id);

        /// <summary>Get all software license type infos.</summary>
        public abstract SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(DBSession session);

        /// <summary>Get all software license types.</summary>
        public abstract SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(DBSession session);

        /// <summary>Find software license types by name.</summary>
        public abstract SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(DBSession session, string name);

        /// <summary>Delete software license type.</summary>
        public abstract void DeleteSoftwareLicenseType(DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license permissions.</summary>
        public abstract SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(DBSession session, IdCollection ids);

        /// <summary>Create software license source type.</summary>
        public abstract SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source types.</summary>
        public abstract SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareLicenseSourceType Convert(DBSession session, SoftwareLicenseSourceTypeInfo info);

        /// <summary>Persist software license source type.</summary>
        public abstract void PersistSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source type info.</summary>
        public abstract SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(DBSession session, object id);

        /// <summary>Get all software license source type infos.</summary>
        public abstract SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(DBSession session);

        /// <summary>Get all software license source types.</summary>
        public abstract SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(DBSession session);

        /// <summary>Find software license source types by name.</summary>
        public abstract SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(DBSession session, string name);

        /// <summary>Delete software license source type.</summary>
        public abstract void DeleteSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source type.</summary>
        public abstract SoftwareLicenseSourceType GetSoftwareLicenseSourceType(DBSession session, object id);

        /// <summary>Create software license origin.</summary>
        public abstract SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(DBSession session, SoftwareLicenseOrigin o);

        /// <summary>Get software license origins.</summary>
        public abstract SoftwareLicenseOrigin GetSoftwareLicenseOrigins(DBSession session, object id);

        /// <summary>Convert.</summary>
        public abstract SoftwareLicenseOrigin Convert(DBSession session, SoftwareLicenseOriginInfo info);

        /// <summary>Get software license origin info.</summary>
        public abstract SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(DBSession session, object id);

        /// <summary>Get all software license origin infos.</summary>
        public abstract SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(DBSession session);

        /// <summary>Get all software license origins.</summary>
        public abstract SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(DBSession session);

        /// <summary>Get product relationship.</summary>
        public abstract ProductRelationship GetProductRelationship(DBSession session, object id);

        /// <summary>Get file relationship.</summary>
        public abstract FileRelationship GetFileRelationship(DBSession session, object id);

        /// <summary>Get program relationship.</summary>
        public abstract ProgramRelationship GetProgramRelationship(DBSession session, object id);

        /// <summary>Get asset relationship.</summary>
        public abstract AssetRelationship GetAssetRelationship(DBSession session, object id);

        #endregion
    }
}
