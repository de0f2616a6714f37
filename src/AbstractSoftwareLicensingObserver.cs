using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// Observes the operations of the SoftwareLicensing component: the local wrapper calls Pre
    /// before an operation and Post after it returns. Every hook does nothing; a caller overrides
    /// the ones it needs and sets its observer on the component.
    /// </summary>
    public abstract class AbstractSoftwareLicensingObserver
    {
        /// <summary>Called before GetSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle)
        {
        }

        /// <summary>Called after GetSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle)
        {
        }

        /// <summary>Called before DeleteSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreDeleteSoftwareTitle(DBSession session, int softwareTitleId)
        {
        }

        /// <summary>Called after DeleteSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostDeleteSoftwareTitle(DBSession session, int softwareTitleId)
        {
        }

        /// <summary>Called before BatchLockSoftwareTitles; does nothing unless overridden.</summary>
        public virtual void PreBatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds)
        {
            failedToLockIds = null;
        }

        /// <summary>Called after BatchLockSoftwareTitles returns; does nothing unless overridden.</summary>
        public virtual void PostBatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, ref IdCollection failedToLockIds)
        {
        }

        /// <summary>Called before BatchUnLockSoftwareTitles; does nothing unless overridden.</summary>
        public virtual void PreBatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds)
        {
            failedToUnlockIds = null;
        }

        /// <summary>Called after BatchUnLockSoftwareTitles returns; does nothing unless overridden.</summary>
        public virtual void PostBatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, ref IdCollection failedToUnlockIds)
        {
        }

        /// <summary>Called before PersistSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PrePersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
        }

        /// <summary>Called after PersistSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostPersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
        }

        /// <summary>Called before RetireSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
        }

        /// <summary>Called after RetireSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
        }

        /// <summary>Called before RetireSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRetireSoftwareTitle(DBSession session, int softwareTitleId)
        {
        }

        /// <summary>Called after RetireSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRetireSoftwareTitle(DBSession session, int softwareTitleId)
        {
        }

        /// <summary>Called before AddMasterItemsToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddMasterItemsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds)
        {
        }

        /// <summary>Called after AddMasterItemsToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddMasterItemsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds)
        {
        }

        /// <summary>Called before AddMasterItemsToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddMasterItemsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection productIds)
        {
        }

        /// <summary>Called after AddMasterItemsToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddMasterItemsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection productIds)
        {
        }

        /// <summary>Called before RemoveMasterItemsFromSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRemoveMasterItemsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products)
        {
        }

        /// <summary>Called after RemoveMasterItemsFromSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRemoveMasterItemsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products)
        {
        }

        /// <summary>Called before RemoveMasterItemsFromSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRemoveMasterItemsFromSoftwareTitle(DBSession session, int softwareTitleId, ProductRelationshipCollection products)
        {
        }

        /// <summary>Called after RemoveMasterItemsFromSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRemoveMasterItemsFromSoftwareTitle(DBSession session, int softwareTitleId, ProductRelationshipCollection products)
        {
        }

        /// <summary>Called before AddFilesToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddFilesToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds)
        {
        }

        /// <summary>Called after AddFilesToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddFilesToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds)
        {
        }

        /// <summary>Called before AddFilesToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddFilesToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection fileIds)
        {
        }

        /// <summary>Called after AddFilesToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddFilesToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection fileIds)
        {
        }

        /// <summary>Called before RemoveFilesFromSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRemoveFilesFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files)
        {
        }

        /// <summary>Called after RemoveFilesFromSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRemoveFilesFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files)
        {
        }

        /// <summary>Called before AddProgramsToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddProgramsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds)
        {
        }

        /// <summary>Called after AddProgramsToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddProgramsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds)
        {
        }

        /// <summary>Called before AddProgramsToSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreAddProgramsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection programIds)
        {
        }

        /// <summary>Called after AddProgramsToSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostAddProgramsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection programIds)
        {
        }

        /// <summary>Called before RemoveProgramsFromSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreRemoveProgramsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs)
        {
        }

        /// <summary>Called after RemoveProgramsFromSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostRemoveProgramsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs)
        {
        }

        /// <summary>Called before FindSoftwareTitlesAssociatedWithMasterItem; does nothing unless overridden.</summary>
        public virtual void PreFindSoftwareTitlesAssociatedWithMasterItem(DBSession session, int masterItemId)
        {
        }

        /// <summary>Called after FindSoftwareTitlesAssociatedWithMasterItem returns; does nothing unless overridden.</summary>
        public virtual void PostFindSoftwareTitlesAssociatedWithMasterItem(DBSession session, int masterItemId)
        {
        }

        /// <summary>Called before GetAllActiveSoftwareTitles; does nothing unless overridden.</summary>
        public virtual void PreGetAllActiveSoftwareTitles(DBSession session)
        {
        }

        /// <summary>Called after GetAllActiveSoftwareTitles returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllActiveSoftwareTitles(DBSession session)
        {
        }

        /// <summary>Called before GetSoftwareTitleIdsAssociatedWithAssets; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
        {
        }

        /// <summary>Called after GetSoftwareTitleIdsAssociatedWithAssets returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
        {
        }

        /// <summary>Called before GetAssetIdsAssociatedWithSoftwareTitles; does nothing unless overridden.</summary>
        public virtual void PreGetAssetIdsAssociatedWithSoftwareTitles(DBSession session, IdCollection softwareTitleIds)
        {
        }

        /// <summary>Called after GetAssetIdsAssociatedWithSoftwareTitles returns; does nothing unless overridden.</summary>
        public virtual void PostGetAssetIdsAssociatedWithSoftwareTitles(DBSession session, IdCollection softwareTitleIds)
        {
        }

        /// <summary>Called before DeleteSoftwareLicenses; does nothing unless overridden.</summary>
        public virtual void PreDeleteSoftwareLicenses(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete)
        {
        }

        /// <summary>Called after DeleteSoftwareLicenses returns; does nothing unless overridden.</summary>
        public virtual void PostDeleteSoftwareLicenses(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete)
        {
        }

        /// <summary>Called before AddSoftwareLicense; does nothing unless overridden.</summary>
        public virtual void PreAddSoftwareLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd)
        {
        }

        /// <summary>Called after AddSoftwareLicense returns; does nothing unless overridden.</summary>
        public virtual void PostAddSoftwareLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd)
        {
        }

        /// <summary>Called before RetireLicense; does nothing unless overridden.</summary>
        public virtual void PreRetireLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire)
        {
        }

        /// <summary>Called after RetireLicense returns; does nothing unless overridden.</summary>
        public virtual void PostRetireLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire)
        {
        }

        /// <summary>Called before RenewLicense; does nothing unless overridden.</summary>
        public virtual void PreRenewLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate)
        {
        }

        /// <summary>Called after RenewLicense returns; does nothing unless overridden.</summary>
        public virtual void PostRenewLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate)
        {
        }

        /// <summary>Called before UpgradeLicense; does nothing unless overridden.</summary>
        public virtual void PreUpgradeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate)
        {
        }

        /// <summary>Called after UpgradeLicense returns; does nothing unless overridden.</summary>
        public virtual void PostUpgradeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate)
        {
        }

        /// <summary>Called before HandleLicenseChanged; does nothing unless overridden.</summary>
        public virtual void PreHandleLicenseChanged(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense)
        {
        }

        /// <summary>Called after HandleLicenseChanged returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicenseChanged(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense)
        {
        }

        /// <summary>Called before RevokeLicense; does nothing unless overridden.</summary>
        public virtual void PreRevokeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations)
        {
        }

        /// <summary>Called after RevokeLicense returns; does nothing unless overridden.</summary>
        public virtual void PostRevokeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations)
        {
        }

        /// <summary>Called before RevokeLicense; does nothing unless overridden.</summary>
        public virtual void PreRevokeLicense(DBSession session, int softwareTitleId, int assetId)
        {
        }

        /// <summary>Called after RevokeLicense returns; does nothing unless overridden.</summary>
        public virtual void PostRevokeLicense(DBSession session, int softwareTitleId, int assetId)
        {
        }

        /// <summary>Called before AssignLicense; does nothing unless overridden.</summary>
        public virtual void PreAssignLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense)
        {
        }

        /// <summary>Called after AssignLicense returns; does nothing unless overridden.</summary>
        public virtual void PostAssignLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense)
        {
        }

        /// <summary>Called before AddAssetsToLicense; does nothing unless overridden.</summary>
        public virtual void PreAddAssetsToLicense(DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds)
        {
        }

        /// <summary>Called after AddAssetsToLicense returns; does nothing unless overridden.</summary>
        public virtual void PostAddAssetsToLicense(DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds)
        {
        }

        /// <summary>Called before GetAvailableAssetsSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetAvailableAssetsSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before SearchSoftwareFiles; does nothing unless overridden.</summary>
        public virtual void PreSearchSoftwareFiles(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called after SearchSoftwareFiles returns; does nothing unless overridden.</summary>
        public virtual void PostSearchSoftwareFiles(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called before GetAvailableSoftwareFilesSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetAvailableSoftwareFilesSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before SearchPrograms; does nothing unless overridden.</summary>
        public virtual void PreSearchPrograms(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called after SearchPrograms returns; does nothing unless overridden.</summary>
        public virtual void PostSearchPrograms(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called before GetAvailableProgramsSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetAvailableProgramsSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before GetAvailableMasterItemsSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetAvailableMasterItemsSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before SearchSoftwareLicenses; does nothing unless overridden.</summary>
        public virtual void PreSearchSoftwareLicenses(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called after SearchSoftwareLicenses returns; does nothing unless overridden.</summary>
        public virtual void PostSearchSoftwareLicenses(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called before GetSoftwareLicenseSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetSoftwareLicenseSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before SearchSoftwareTitles; does nothing unless overridden.</summary>
        public virtual void PreSearchSoftwareTitles(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called after SearchSoftwareTitles returns; does nothing unless overridden.</summary>
        public virtual void PostSearchSoftwareTitles(DBSession session, string searchTerms)
        {
        }

        /// <summary>Called before GetSoftwareTitleSearchResults; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler)
        {
        }

        /// <summary>Called after GetSoftwareTitleSearchResults returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler)
        {
        }

        /// <summary>Called before Delete; does nothing unless overridden.</summary>
        public virtual void PreDelete(DBSession session, Publisher publisherToDelete)
        {
        }

        /// <summary>Called after Delete returns; does nothing unless overridden.</summary>
        public virtual void PostDelete(DBSession session, Publisher publisherToDelete)
        {
        }

        /// <summary>Called before Delete; does nothing unless overridden.</summary>
        public virtual void PreDelete(DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete)
        {
        }

        /// <summary>Called after Delete returns; does nothing unless overridden.</summary>
        public virtual void PostDelete(DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete)
        {
        }

        /// <summary>Called before Delete; does nothing unless overridden.</summary>
        public virtual void PreDelete(DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete)
        {
        }

        /// <summary>Called after Delete returns; does nothing unless overridden.</summary>
        public virtual void PostDelete(DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete)
        {
        }

        /// <summary>Called before Delete; does nothing unless overridden.</summary>
        public virtual void PreDelete(DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
        {
        }

        /// <summary>Called after Delete returns; does nothing unless overridden.</summary>
        public virtual void PostDelete(DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
        {
        }

        /// <summary>Called before Delete; does nothing unless overridden.</summary>
        public virtual void PreDelete(DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete)
        {
        }

        /// <summary>Called after Delete returns; does nothing unless overridden.</summary>
        public virtual void PostDelete(DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete)
        {
        }

        /// <summary>Called before HandlePurchaseOrderNumberChange; does nothing unless overridden.</summary>
        public virtual void PreHandlePurchaseOrderNumberChange(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called after HandlePurchaseOrderNumberChange returns; does nothing unless overridden.</summary>
        public virtual void PostHandlePurchaseOrderNumberChange(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called before HandleLicenseExpiration; does nothing unless overridden.</summary>
        public virtual void PreHandleLicenseExpiration(DBSession session)
        {
        }

        /// <summary>Called after HandleLicenseExpiration returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicenseExpiration(DBSession session)
        {
        }

        /// <summary>Called before HandleLicensePendingExpiration; does nothing unless overridden.</summary>
        public virtual void PreHandleLicensePendingExpiration(DBSession session)
        {
        }

        /// <summary>Called after HandleLicensePendingExpiration returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicensePendingExpiration(DBSession session)
        {
        }

        /// <summary>Called before HandleTitleOverUsed; does nothing unless overridden.</summary>
        public virtual void PreHandleTitleOverUsed(DBSession session)
        {
        }

        /// <summary>Called after HandleTitleOverUsed returns; does nothing unless overridden.</summary>
        public virtual void PostHandleTitleOverUsed(DBSession session)
        {
        }

        /// <summary>Called before HandleTitleApproachingCriticalUsageLevel; does nothing unless overridden.</summary>
        public virtual void PreHandleTitleApproachingCriticalUsageLevel(DBSession session)
        {
        }

        /// <summary>Called after HandleTitleApproachingCriticalUsageLevel returns; does nothing unless overridden.</summary>
        public virtual void PostHandleTitleApproachingCriticalUsageLevel(DBSession session)
        {
        }

        /// <summary>Called before HandleLicenseRevoked; does nothing unless overridden.</summary>
        public virtual void PreHandleLicenseRevoked(DBSession session, SoftwareLicense license, AssociatedAsset asset)
        {
        }

        /// <summary>Called after HandleLicenseRevoked returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicenseRevoked(DBSession session, SoftwareLicense license, AssociatedAsset asset)
        {
        }

        /// <summary>Called before HandleLicenseRetired; does nothing unless overridden.</summary>
        public virtual void PreHandleLicenseRetired(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called after HandleLicenseRetired returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicenseRetired(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called before HandleLicenseDeleted; does nothing unless overridden.</summary>
        public virtual void PreHandleLicenseDeleted(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called after HandleLicenseDeleted returns; does nothing unless overridden.</summary>
        public virtual void PostHandleLicenseDeleted(DBSession session, SoftwareLicense license)
        {
        }

        /// <summary>Called before CreateSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreCreateSoftwareTitle(DBSession session, SoftwareTitle o)
        {
        }

        /// <summary>Called after CreateSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostCreateSoftwareTitle(DBSession session, SoftwareTitle o)
        {
        }

        /// <summary>Called before LockSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreLockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
        }

        /// <summary>Called after LockSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostLockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
        }

        /// <summary>Called before GetSoftwareTitleInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitleInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareTitleInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitleInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareTitleInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareTitleInfo info)
        {
        }

        /// <summary>Called before GetAllSoftwareTitlesByName; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareTitlesByName(DBSession session, string titleName)
        {
        }

        /// <summary>Called after GetAllSoftwareTitlesByName returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareTitlesByName(DBSession session, string titleName)
        {
        }

        /// <summary>Called before UnlockSoftwareTitle; does nothing unless overridden.</summary>
        public virtual void PreUnlockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
        }

        /// <summary>Called after UnlockSoftwareTitle returns; does nothing unless overridden.</summary>
        public virtual void PostUnlockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
        }

        /// <summary>Called before GetSoftwareTitleInfosForIds; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitleInfosForIds(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called after GetSoftwareTitleInfosForIds returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitleInfosForIds(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called before GetSoftwareTitlePermissions; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareTitlePermissions(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called after GetSoftwareTitlePermissions returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareTitlePermissions(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called before GetSoftwareLicense; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicense(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicense returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicense(DBSession session, object id)
        {
        }

        /// <summary>Called before GetSoftwareLicenseInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareLicenseInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareLicenseInfo info)
        {
        }

        /// <summary>Called before PersistSoftwareLicense; does nothing unless overridden.</summary>
        public virtual void PrePersistSoftwareLicense(DBSession session, SoftwareLicense o)
        {
        }

        /// <summary>Called after PersistSoftwareLicense returns; does nothing unless overridden.</summary>
        public virtual void PostPersistSoftwareLicense(DBSession session, SoftwareLicense o)
        {
        }

        /// <summary>Called before CreatePublisher; does nothing unless overridden.</summary>
        public virtual void PreCreatePublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called after CreatePublisher returns; does nothing unless overridden.</summary>
        public virtual void PostCreatePublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called before GetPublisher; does nothing unless overridden.</summary>
        public virtual void PreGetPublisher(DBSession session, object id)
        {
        }

        /// <summary>Called after GetPublisher returns; does nothing unless overridden.</summary>
        public virtual void PostGetPublisher(DBSession session, object id)
        {
        }

        /// <summary>Called before PersistPublisher; does nothing unless overridden.</summary>
        public virtual void PrePersistPublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called after PersistPublisher returns; does nothing unless overridden.</summary>
        public virtual void PostPersistPublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, PublisherInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, PublisherInfo info)
        {
        }

        /// <summary>Called before GetPublisherInfo; does nothing unless overridden.</summary>
        public virtual void PreGetPublisherInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetPublisherInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetPublisherInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAllPublisherInfos; does nothing unless overridden.</summary>
        public virtual void PreGetAllPublisherInfos(DBSession session)
        {
        }

        /// <summary>Called after GetAllPublisherInfos returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllPublisherInfos(DBSession session)
        {
        }

        /// <summary>Called before GetAllPublishers; does nothing unless overridden.</summary>
        public virtual void PreGetAllPublishers(DBSession session)
        {
        }

        /// <summary>Called after GetAllPublishers returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllPublishers(DBSession session)
        {
        }

        /// <summary>Called before FindPublishersByName; does nothing unless overridden.</summary>
        public virtual void PreFindPublishersByName(DBSession session, string name)
        {
        }

        /// <summary>Called after FindPublishersByName returns; does nothing unless overridden.</summary>
        public virtual void PostFindPublishersByName(DBSession session, string name)
        {
        }

        /// <summary>Called before DeletePublisher; does nothing unless overridden.</summary>
        public virtual void PreDeletePublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called after DeletePublisher returns; does nothing unless overridden.</summary>
        public virtual void PostDeletePublisher(DBSession session, Publisher o)
        {
        }

        /// <summary>Called before CreateSoftwareLicenseStatus; does nothing unless overridden.</summary>
        public virtual void PreCreateSoftwareLicenseStatus(DBSession session, SoftwareLicenseStatus o)
        {
        }

        /// <summary>Called after CreateSoftwareLicenseStatus returns; does nothing unless overridden.</summary>
        public virtual void PostCreateSoftwareLicenseStatus(DBSession session, SoftwareLicenseStatus o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseStatus; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseStatus(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseStatus returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseStatus(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareLicenseStatusInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareLicenseStatusInfo info)
        {
        }

        /// <summary>Called before GetSoftwareLicenseStatusInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseStatusInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseStatusInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseStatusInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseStatusInfos; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseStatusInfos(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseStatusInfos returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseStatusInfos(DBSession session)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseStatus; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseStatus(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseStatus returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseStatus(DBSession session)
        {
        }

        /// <summary>Called before CreateSoftwareLicenseType; does nothing unless overridden.</summary>
        public virtual void PreCreateSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called after CreateSoftwareLicenseType returns; does nothing unless overridden.</summary>
        public virtual void PostCreateSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseTypes; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseTypes(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseTypes returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseTypes(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareLicenseTypeInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareLicenseTypeInfo info)
        {
        }

        /// <summary>Called before PersistSoftwareLicenseType; does nothing unless overridden.</summary>
        public virtual void PrePersistSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called after PersistSoftwareLicenseType returns; does nothing unless overridden.</summary>
        public virtual void PostPersistSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseTypeInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseTypeInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseTypeInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseTypeInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseTypeInfos; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseTypeInfos(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseTypeInfos returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseTypeInfos(DBSession session)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseTypes; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseTypes(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseTypes returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseTypes(DBSession session)
        {
        }

        /// <summary>Called before FindSoftwareLicenseTypesByName; does nothing unless overridden.</summary>
        public virtual void PreFindSoftwareLicenseTypesByName(DBSession session, string name)
        {
        }

        /// <summary>Called after FindSoftwareLicenseTypesByName returns; does nothing unless overridden.</summary>
        public virtual void PostFindSoftwareLicenseTypesByName(DBSession session, string name)
        {
        }

        /// <summary>Called before DeleteSoftwareLicenseType; does nothing unless overridden.</summary>
        public virtual void PreDeleteSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called after DeleteSoftwareLicenseType returns; does nothing unless overridden.</summary>
        public virtual void PostDeleteSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
        }

        /// <summary>Called before GetSoftwareLicensePermissions; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicensePermissions(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called after GetSoftwareLicensePermissions returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicensePermissions(DBSession session, IdCollection ids)
        {
        }

        /// <summary>Called before CreateSoftwareLicenseSourceType; does nothing unless overridden.</summary>
        public virtual void PreCreateSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called after CreateSoftwareLicenseSourceType returns; does nothing unless overridden.</summary>
        public virtual void PostCreateSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseSourceTypes; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseSourceTypes(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseSourceTypes returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseSourceTypes(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareLicenseSourceTypeInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareLicenseSourceTypeInfo info)
        {
        }

        /// <summary>Called before PersistSoftwareLicenseSourceType; does nothing unless overridden.</summary>
        public virtual void PrePersistSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called after PersistSoftwareLicenseSourceType returns; does nothing unless overridden.</summary>
        public virtual void PostPersistSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseSourceTypeInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseSourceTypeInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseSourceTypeInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseSourceTypeInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseSourceTypeInfos; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseSourceTypeInfos returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseSourceTypes; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseSourceTypes(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseSourceTypes returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseSourceTypes(DBSession session)
        {
        }

        /// <summary>Called before FindSoftwareLicenseSourceTypesByName; does nothing unless overridden.</summary>
        public virtual void PreFindSoftwareLicenseSourceTypesByName(DBSession session, string name)
        {
        }

        /// <summary>Called after FindSoftwareLicenseSourceTypesByName returns; does nothing unless overridden.</summary>
        public virtual void PostFindSoftwareLicenseSourceTypesByName(DBSession session, string name)
        {
        }

        /// <summary>Called before DeleteSoftwareLicenseSourceType; does nothing unless overridden.</summary>
        public virtual void PreDeleteSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called after DeleteSoftwareLicenseSourceType returns; does nothing unless overridden.</summary>
        public virtual void PostDeleteSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseSourceType; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseSourceType(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseSourceType returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseSourceType(DBSession session, object id)
        {
        }

        /// <summary>Called before CreateSoftwareLicenseOrigin; does nothing unless overridden.</summary>
        public virtual void PreCreateSoftwareLicenseOrigin(DBSession session, SoftwareLicenseOrigin o)
        {
        }

        /// <summary>Called after CreateSoftwareLicenseOrigin returns; does nothing unless overridden.</summary>
        public virtual void PostCreateSoftwareLicenseOrigin(DBSession session, SoftwareLicenseOrigin o)
        {
        }

        /// <summary>Called before GetSoftwareLicenseOrigins; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseOrigins(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseOrigins returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseOrigins(DBSession session, object id)
        {
        }

        /// <summary>Called before Convert; does nothing unless overridden.</summary>
        public virtual void PreConvert(DBSession session, SoftwareLicenseOriginInfo info)
        {
        }

        /// <summary>Called after Convert returns; does nothing unless overridden.</summary>
        public virtual void PostConvert(DBSession session, SoftwareLicenseOriginInfo info)
        {
        }

        /// <summary>Called before GetSoftwareLicenseOriginInfo; does nothing unless overridden.</summary>
        public virtual void PreGetSoftwareLicenseOriginInfo(DBSession session, object id)
        {
        }

        /// <summary>Called after GetSoftwareLicenseOriginInfo returns; does nothing unless overridden.</summary>
        public virtual void PostGetSoftwareLicenseOriginInfo(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseOriginInfos; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseOriginInfos(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseOriginInfos returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseOriginInfos(DBSession session)
        {
        }

        /// <summary>Called before GetAllSoftwareLicenseOrigins; does nothing unless overridden.</summary>
        public virtual void PreGetAllSoftwareLicenseOrigins(DBSession session)
        {
        }

        /// <summary>Called after GetAllSoftwareLicenseOrigins returns; does nothing unless overridden.</summary>
        public virtual void PostGetAllSoftwareLicenseOrigins(DBSession session)
        {
        }

        /// <summary>Called before GetProductRelationship; does nothing unless overridden.</summary>
        public virtual void PreGetProductRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called after GetProductRelationship returns; does nothing unless overridden.</summary>
        public virtual void PostGetProductRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called before GetFileRelationship; does nothing unless overridden.</summary>
        public virtual void PreGetFileRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called after GetFileRelationship returns; does nothing unless overridden.</summary>
        public virtual void PostGetFileRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called before GetProgramRelationship; does nothing unless overridden.</summary>
        public virtual void PreGetProgramRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called after GetProgramRelationship returns; does nothing unless overridden.</summary>
        public virtual void PostGetProgramRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called before GetAssetRelationship; does nothing unless overridden.</summary>
        public virtual void PreGetAssetRelationship(DBSession session, object id)
        {
        }

        /// <summary>Called after GetAssetRelationship returns; does nothing unless overridden.</summary>
        public virtual void PostGetAssetRelationship(DBSession session, object id)
        {
        }
    }
}
