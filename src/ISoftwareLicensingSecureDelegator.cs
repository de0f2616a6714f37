using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.Credential;
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// Runs each operation of the component's engine with the caller's credentials set in the
    /// engine's context for the duration of the call.
    /// </summary>
    public interface ISoftwareLicensingSecureDelegator
    {
        /// <summary>Describes the engine instance.</summary>
        InstanceInformation GetInstanceInformation();

        /// <summary>Initialises the delegator.</summary>
        void OnInit(object initData);

        /// <summary>Initialises the engine again.</summary>
        void OnReinit(object initData);

        /// <summary>Registers the engine.</summary>
        void OnRegister();

        /// <summary>Releases the engine when its instance is serviced.</summary>
        void OnDispose();

        /// <summary>Releases the engine's process resources.</summary>
        void OnRelease();

        /// <summary>Get software title.</summary>
        SoftwareTitle GetSoftwareTitle(SecurityCredentials credentials, DBSession session, int id, bool lockSoftwareTitle);

        /// <summary>Delete software title.</summary>
        void DeleteSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId);

        /// <summary>Batch lock software titles.</summary>
        void BatchLockSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds);

        /// <summary>Batch unlock software titles.</summary>
        void BatchUnLockSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds);

        /// <summary>Persist software title.</summary>
        void PersistSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle);

        /// <summary>Retire software title.</summary>
        void RetireSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle);

        /// <summary>Retire software title.</summary>
        void RetireSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId);

        /// <summary>Add master items to software title.</summary>
        void AddMasterItemsToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds);

        /// <summary>Add master items to software title.</summary>
        void AddMasterItemsToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection productIds);

        /// <summary>Remove master items from software title.</summary>
        void RemoveMasterItemsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products);

        /// <summary>Remove master items from software title.</summary>
        void RemoveMasterItemsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, ProductRelationshipCollection products);

        /// <summary>Add files to software title.</summary>
        void AddFilesToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds);

        /// <summary>Add files to software title.</summary>
        void AddFilesToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection fileIds);

        /// <summary>Remove files from software title.</summary>
        void RemoveFilesFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files);

        /// <summary>Add programs to software title.</summary>
        void AddProgramsToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds);

        /// <summary>Add programs to software title.</summary>
        void AddProgramsToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection programIds);

        /// <summary>Remove programs from software title.</summary>
        void RemoveProgramsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs);

        /// <summary>Find software titles associated with master item.</summary>
        SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(SecurityCredentials credentials, DBSession session, int masterItemId);

        /// <summary>Get all active software titles.</summary>
        SoftwareTitleCollection GetAllActiveSoftwareTitles(SecurityCredentials credentials, DBSession session);

        /// <summary>Get software title ids associated with assets.</summary>
        IdCollection GetSoftwareTitleIdsAssociatedWithAssets(SecurityCredentials credentials, DBSession session, IdCollection assetIds);

        /// <summary>Get asset ids associated with software titles.</summary>
        IdCollection GetAssetIdsAssociatedWithSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds);

        /// <summary>Delete software licenses.</summary>
        void DeleteSoftwareLicenses(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete);

        /// <summary>Add software license.</summary>
        void AddSoftwareLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd);

        /// <summary>Retire license.</summary>
        void RetireLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire);

        /// <summary>Renew license.</summary>
        SoftwareLicense RenewLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate);

        /// <summary>Upgrade license.</summary>
        SoftwareLicense UpgradeLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate);

        /// <summary>Handle license changed.</summary>
        void HandleLicenseChanged(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense);

        /// <summary>Revoke license.</summary>
        void RevokeLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations);

        /// <summary>Revoke license.</summary>
        void RevokeLicense(SecurityCredentials credentials, DBSession session, int softwareTitleId, int assetId);

        /// <summary>Assign license.</summary>
        void AssignLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense);

        /// <summary>Add assets to license.</summary>
        void AddAssetsToLicense(SecurityCredentials credentials, DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds);

        /// <summary>Get available assets search results.</summary>
        DataSet GetAvailableAssetsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler);

        /// <summary>Search software files.</summary>
        SearchHandler SearchSoftwareFiles(SecurityCredentials credentials, DBSession session, string searchTerms);

        /// <summary>Get available software files search results.</summary>
        DataSet GetAvailableSoftwareFilesSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Search programs.</summary>
        SearchHandler SearchPrograms(SecurityCredentials credentials, DBSession session, string searchTerms);

        /// <summary>Get available programs search results.</summary>
        DataSet GetAvailableProgramsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Get available master items search results.</summary>
        DataSet GetAvailableMasterItemsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler);

        /// <summary>Search software licenses.</summary>
        SearchHandler SearchSoftwareLicenses(SecurityCredentials credentials, DBSession session, string searchTerms);

        /// <summary>Get software license search results.</summary>
        DataSet GetSoftwareLicenseSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler);

        /// <summary>Search software titles.</summary>
        SearchHandler SearchSoftwareTitles(SecurityCredentials credentials, DBSession session, string searchTerms);

        /// <summary>Get software title search results.</summary>
        DataSet GetSoftwareTitleSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler);

        /// <summary>Delete.</summary>
        void Delete(SecurityCredentials credentials, DBSession session, Publisher publisherToDelete);

        /// <summary>Delete.</summary>
        void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete);

        /// <summary>Delete.</summary>
        void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete);

        /// <summary>Delete.</summary>
        void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete);

        /// <summary>Delete.</summary>
        void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete);

        /// <summary>Handle purchase order number change.</summary>
        void HandlePurchaseOrderNumberChange(SecurityCredentials credentials, DBSession session, SoftwareLicense license);

        /// <summary>Handle license expiration.</summary>
        int HandleLicenseExpiration(SecurityCredentials credentials, DBSession session);

        /// <summary>Handle license pending expiration.</summary>
        int HandleLicensePendingExpiration(SecurityCredentials credentials, DBSession session);

        /// <summary>Handle title over used.</summary>
        int HandleTitleOverUsed(SecurityCredentials credentials, DBSession session);

        /// <summary>Handle title approaching critical usage level.</summary>
        int HandleTitleApproachingCriticalUsageLevel(SecurityCredentials credentials, DBSession session);

        /// <summary>Handle license revoked.</summary>
        void HandleLicenseRevoked(SecurityCredentials credentials, DBSession session, SoftwareLicense license, AssociatedAsset asset);

        /// <summary>Handle license retired.</summary>
        void HandleLicenseRetired(SecurityCredentials credentials, DBSession session, SoftwareLicense license);

        /// <summary>Handle license deleted.</summary>
        void HandleLicenseDeleted(SecurityCredentials credentials, DBSession session, SoftwareLicense license);

        /// <summary>Create software title.</summary>
        SoftwareTitle CreateSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle o);

        /// <summary>Lock software title.</summary>
        bool LockSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockableObject);

        /// <summary>Get software title info.</summary>
        SoftwareTitleInfo GetSoftwareTitleInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareTitle Convert(SecurityCredentials credentials, DBSession session, SoftwareTitleInfo info);

        /// <summary>Get all software titles by name.</summary>
        SoftwareTitleCollection GetAllSoftwareTitlesByName(SecurityCredentials credentials, DBSession session,string titleName);

        /// <summary>Unlock software title.</summary>
        bool UnlockSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockableObject);

        /// <summary>Get software title infos for ids.</summary>
        SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(SecurityCredentials credentials, DBSession session, IdCollection ids);

        /// <summary>Get software title permissions.</summary>
        SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(SecurityCredentials credentials, DBSession session, IdCollection ids);

        /// <summary>Get software license.</summary>
        SoftwareLicense GetSoftwareLicense(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get software license info.</summary>
        SoftwareLicenseInfo GetSoftwareLicenseInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareLicense Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseInfo info);

        /// <summary>Persist software license.</summary>
        void PersistSoftwareLicense(SecurityCredentials credentials, DBSession session, SoftwareLicense o);

        /// <summary>Create publisher.</summary>
        Publisher CreatePublisher(SecurityCredentials credentials, DBSession session, Publisher o);

        /// <summary>Get publisher.</summary>
        Publisher GetPublisher(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Persist publisher.</summary>
        void PersistPublisher(SecurityCredentials credentials, DBSession session, Publisher o);

        /// <summary>Convert.</summary>
        Publisher Convert(SecurityCredentials credentials, DBSession session, PublisherInfo info);

        /// <summary>Get publisher info.</summary>
        PublisherInfo GetPublisherInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get all publisher infos.</summary>
        PublisherInfoCollection GetAllPublisherInfos(SecurityCredentials credentials, DBSession session);

        /// <summary>Get all publishers.</summary>
        PublisherCollection GetAllPublishers(SecurityCredentials credentials, DBSession session);

        /// <summary>Find publishers by name.</summary>
        PublisherCollection FindPublishersByName(SecurityCredentials credentials, DBSession session, string name);

        /// <summary>Delete publisher.</summary>
        void DeletePublisher(SecurityCredentials credentials, DBSession session, Publisher o);

        /// <summary>Create software license status.</summary>
        SoftwareLicenseStatus CreateSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatus o);

        /// <summary>Get software license status.</summary>
        SoftwareLicenseStatus GetSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareLicenseStatus Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatusInfo info);

        /// <summary>Get software license status info.</summary>
        SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get all software license status infos.</summary>
        SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(SecurityCredentials credentials, DBSession session);

        /// <summary>Get all software license status.</summary>
        SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session);

        /// <summary>Create software license type.</summary>
        SoftwareLicenseType CreateSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license types.</summary>
        SoftwareLicenseType GetSoftwareLicenseTypes(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareLicenseType Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseTypeInfo info);

        /// <summary>Persist software license type.</summary>
        void PersistSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license type info.</summary>
        SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get all software license type infos.</summary>
        SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(SecurityCredentials credentials, DBSession session);

        /// <summary>Get all software license types.</summary>
        SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(SecurityCredentials credentials, DBSession session);

        /// <summary>Find software license types by name.</summary>
        SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(SecurityCredentials credentials, DBSession session, string name);

        /// <summary>Delete software license type.</summary>
        void DeleteSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o);

        /// <summary>Get software license permissions.</summary>
        SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(SecurityCredentials credentials, DBSession session, IdCollection ids);

        /// <summary>Create software license source type.</summary>
        SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source types.</summary>
        SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareLicenseSourceType Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceTypeInfo info);

        /// <summary>Persist software license source type.</summary>
        void PersistSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source type info.</summary>
        SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get all software license source type infos.</summary>
        SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(SecurityCredentials credentials, DBSession session);

        /// <summary>Get all software license source types.</summary>
        SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(SecurityCredentials credentials, DBSession session);

        /// <summary>Find software license source types by name.</summary>
        SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(SecurityCredentials credentials, DBSession session, string name);

        /// <summary>Delete software license source type.</summary>
        void DeleteSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o);

        /// <summary>Get software license source type.</summary>
        SoftwareLicenseSourceType GetSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Create software license origin.</summary>
        SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(SecurityCredentials credentials, DBSession session, SoftwareLicenseOrigin o);

        /// <summary>Get software license origins.</summary>
        SoftwareLicenseOrigin GetSoftwareLicenseOrigins(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Convert.</summary>
        SoftwareLicenseOrigin Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseOriginInfo info);

        /// <summary>Get software license origin info.</summary>
        SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get all software license origin infos.</summary>
        SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(SecurityCredentials credentials, DBSession session);

        /// <summary>Get all software license origins.</summary>
        SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(SecurityCredentials credentials, DBSession session);

        /// <summary>Get product relationship.</summary>
        ProductRelationship GetProductRelationship(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get file relationship.</summary>
        FileRelationship GetFileRelationship(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get program relationship.</summary>
        ProgramRelationship GetProgramRelationship(SecurityCredentials credentials, DBSession session, object id);

        /// <summary>Get asset relationship.</summary>
        AssetRelationship GetAssetRelationship(SecurityCredentials credentials, DBSession session, object id);
    }
}
