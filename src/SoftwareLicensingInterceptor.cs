using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.Credential;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// Stands between the local wrapper and the secure delegator: each operation is passed on
    /// with the caller's credentials. The deployment spec's InterceptorClass may name a subclass
    /// that overrides operations to add behaviour around them.
    /// </summary>
    public class SoftwareLicensingInterceptor
    {
        private SecurityCredentials _credentials;
        private ISoftwareLicensingSecureDelegator _secureDelegator;

        /// <summary>The delegator the operations are passed to.</summary>
        public ISoftwareLicensingSecureDelegator SecureDelegator
        {
            get { return _secureDelegator; }
            set { _secureDelegator = value; }
        }

        /// <summary>Keeps the caller's credentials (a <see cref="SecurityCredentials"/>).</summary>
        public virtual void OnInit(object initData)
        {
            _credentials = (SecurityCredentials)initData;
        }

        /// <summary>Registers the delegator.</summary>
        public virtual void OnRegister()
        {
            _secureDelegator.OnRegister();
        }

        /// <summary>Disposes the delegator.</summary>
        public virtual void OnDispose()
        {
            _secureDelegator.OnDispose();
        }

        /// <summary>Releases the delegator.</summary>
        public virtual void OnRelease()
        {
            _secureDelegator.OnRelease();
        }

        /// <summary>Get software title through the secure delegator.</summary>
        public virtual SoftwareTitle GetSoftwareTitle(DBSession session, int id, bool lockSoftwareTitle)
        {
            return _secureDelegator.GetSoftwareTitle(_credentials, session, id, lockSoftwareTitle);
        }

        /// <summary>Delete software title through the secure delegator.</summary>
        public virtual void DeleteSoftwareTitle(DBSession session, int softwareTitleId)
        {
            _secureDelegator.DeleteSoftwareTitle(_credentials, session, softwareTitleId);
        }

        /// <summary>Batch lock software titles through the secure delegator.</summary>
        public virtual void BatchLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds)
        {
            _secureDelegator.BatchLockSoftwareTitles(_credentials, session, softwareTitleIds, out failedToLockIds);
        }

        /// <summary>Batch unlock software titles through the secure delegator.</summary>
        public virtual void BatchUnLockSoftwareTitles(DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds)
        {
            _secureDelegator.BatchUnLockSoftwareTitles(_credentials, session, softwareTitleIds, out failedToUnlockIds);
        }

        /// <summary>Persist software title through the secure delegator.</summary>
        public virtual void PersistSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            _secureDelegator.PersistSoftwareTitle(_credentials, session, lockedSoftwareTitle);
        }

        /// <summary>Retire software title through the secure delegator.</summary>
        public virtual void RetireSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle)
        {
            _secureDelegator.RetireSoftwareTitle(_credentials, session, lockedSoftwareTitle);
        }

        /// <summary>Retire software title through the secure delegator.</summary>
        public virtual void RetireSoftwareTitle(DBSession session, int softwareTitleId)
        {
            _secureDelegator.RetireSoftwareTitle(_credentials, session, softwareTitleId);
        }

        /// <summary>Add master items to software title through the secure delegator.</summary>
        public virtual void AddMasterItemsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds)
        {
            _secureDelegator.AddMasterItemsToSoftwareTitle(_credentials, session, lockedSoftwareTitle, productIds);
        }

        /// <summary>Add master items to software title through the secure delegator.</summary>
        public virtual void AddMasterItemsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection productIds)
        {
            _secureDelegator.AddMasterItemsToSoftwareTitle(_credentials, session, softwareTitleId, productIds);
        }

        /// <summary>Remove master items from software title through the secure delegator.</summary>
        public virtual void RemoveMasterItemsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products)
        {
            _secureDelegator.RemoveMasterItemsFromSoftwareTitle(_credentials, session, lockedSoftwareTitle, products);
        }

        /// <summary>Remove master items from software title through the secure delegator.</summary>
        public virtual void RemoveMasterItemsFromSoftwareTitle(DBSession session, int softwareTitleId, ProductRelationshipCollection products)
        {
            _secureDelegator.RemoveMasterItemsFromSoftwareTitle(_credentials, session, softwareTitleId, products);
        }

        /// <summary>Add files to software title through the secure delegator.</summary>
        public virtual void AddFilesToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds)
        {
            _secureDelegator.AddFilesToSoftwareTitle(_credentials, session, lockedSoftwareTitle, fileIds);
        }

        /// <summary>Add files to software title through the secure delegator.</summary>
        public virtual void AddFilesToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection fileIds)
        {
            _secureDelegator.AddFilesToSoftwareTitle(_credentials, session, softwareTitleId, fileIds);
        }

        /// <summary>Remove files from software title through the secure delegator.</summary>
        public virtual void RemoveFilesFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files)
        {
            _secureDelegator.RemoveFilesFromSoftwareTitle(_credentials, session, lockedSoftwareTitle, files);
        }

        /// <summary>Add programs to software title through the secure delegator.</summary>
        public virtual void AddProgramsToSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds)
        {
            _secureDelegator.AddProgramsToSoftwareTitle(_credentials, session, lockedSoftwareTitle, programIds);
        }

        /// <summary>Add programs to software title through the secure delegator.</summary>
        public virtual void AddProgramsToSoftwareTitle(DBSession session, int softwareTitleId, IdCollection programIds)
        {
            _secureDelegator.AddProgramsToSoftwareTitle(_credentials, session, softwareTitleId, programIds);
        }

        /// <summary>Remove programs from software title through the secure delegator.</summary>
        public virtual void RemoveProgramsFromSoftwareTitle(DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs)
        {
            _secureDelegator.RemoveProgramsFromSoftwareTitle(_credentials, session, lockedSoftwareTitle, programs);
        }

        /// <summary>Find software titles associated with master item through the secure delegator.</summary>
        public virtual SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(DBSession session, int masterItemId)
        {
            return _secureDelegator.FindSoftwareTitlesAssociatedWithMasterItem(_credentials, session, masterItemId);
        }

        /// <summary>Get all active software titles through the secure delegator.</summary>
        public virtual SoftwareTitleCollection GetAllActiveSoftwareTitles(DBSession session)
        {
            return _secureDelegator.GetAllActiveSoftwareTitles(_credentials, session);
        }

        /// <summary>Get software title ids associated with assets through the secure delegator.</summary>
        public virtual IdCollection GetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
        {
            return _secureDelegator.GetSoftwareTitleIdsAssociatedWithAssets(_credentials, session, assetIds);
        }

        /// <summary>Get asset ids associated with software titles through the secure delegator.</summary>
        public virtual IdCollection GetAssetIdsAssociatedWithSoftwareTitles(DBSession session, IdCollection softwareTitleIds)
        {
            return _secureDelegator.GetAssetIdsAssociatedWithSoftwareTitles(_credentials, session, softwareTitleIds);
        }

        /// <summary>Delete software licenses through the secure delegator.</summary>
        public virtual void DeleteSoftwareLicenses(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete)
        {
            _secureDelegator.DeleteSoftwareLicenses(_credentials, session, lockedSoftwareTitle, softwareLicensesToDelete);
        }

        /// <summary>Add software license through the secure delegator.</summary>
        public virtual void AddSoftwareLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd)
        {
            _secureDelegator.AddSoftwareLicense(_credentials, session, lockedSoftwareTitle, softwareLicenseToAdd);
        }

        /// <summary>Retire license through the secure delegator.</summary>
        public virtual void RetireLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire)
        {
            _secureDelegator.RetireLicense(_credentials, session, lockedSoftwareTitle, softwareLicenseToRetire);
        }

        /// <summary>Renew license through the secure delegator.</summary>
        public virtual SoftwareLicense RenewLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate)
        {
            return _secureDelegator.RenewLicense(_credentials, session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate);
        }

        /// <summary>Upgrade license through the secure delegator.</summary>
        public virtual SoftwareLicense UpgradeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate)
        {
            return _secureDelegator.UpgradeLicense(_credentials, session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate);
        }

        /// <summary>Handle license changed through the secure delegator.</summary>
        public virtual void HandleLicenseChanged(DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense)
        {
            _secureDelegator.HandleLicenseChanged(_credentials, session, lockedSoftwareTitle, softwareLicenseToEdit, editedSoftwareLicense);
        }

        /// <summary>Revoke license through the secure delegator.</summary>
        public virtual void RevokeLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations)
        {
            _secureDelegator.RevokeLicense(_credentials, session, lockedSoftwareTitle, assetRepresentations);
        }

        /// <summary>Revoke license through the secure delegator.</summary>
        public virtual void RevokeLicense(DBSession session, int softwareTitleId, int assetId)
        {
            _secureDelegator.RevokeLicense(_credentials, session, softwareTitleId, assetId);
        }

        /// <summary>Assign license through the secure delegator.</summary>
        public virtual void AssignLicense(DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense)
        {
            _secureDelegator.AssignLicense(_credentials, session, lockedSoftwareTitle, assetRepresentationCollection, softwareLicense);
        }

        /// <summary>Add assets to license through the secure delegator.</summary>
        public virtual void AddAssetsToLicense(DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds)
        {
            _secureDelegator.AddAssetsToLicense(_credentials, session, license, softwareTitle, assetIds);
        }

        /// <summary>Get available assets search results through the secure delegator.</summary>
        public virtual DataSet GetAvailableAssetsSearchResults(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler)
        {
            return _secureDelegator.GetAvailableAssetsSearchResults(_credentials, session, softwareTitle, softwareLicense, searchHandler);
        }

        /// <summary>Search software files through the secure delegator.</summary>
        public virtual SearchHandler SearchSoftwareFiles(DBSession session, string searchTerms)
        {
            return _secureDelegator.SearchSoftwareFiles(_credentials, session, searchTerms);
        }

        /// <summary>Get available software files search results through the secure delegator.</summary>
        public virtual DataSet GetAvailableSoftwareFilesSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            return _secureDelegator.GetAvailableSoftwareFilesSearchResults(_credentials, session, softwareTitle, searchHandler);
        }

        /// <summary>Search programs through the secure delegator.</summary>
        public virtual SearchHandler SearchPrograms(DBSession session, string searchTerms)
        {
            return _secureDelegator.SearchPrograms(_credentials, session, searchTerms);
        }

        /// <summary>Get available programs search results through the secure delegator.</summary>
        public virtual DataSet GetAvailableProgramsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            return _secureDelegator.GetAvailableProgramsSearchResults(_credentials, session, softwareTitle, searchHandler);
        }

        /// <summary>Get available master items search results through the secure delegator.</summary>
        public virtual DataSet GetAvailableMasterItemsSearchResults(DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
        {
            return _secureDelegator.GetAvailableMasterItemsSearchResults(_credentials, session, softwareTitle, searchHandler);
        }

        /// <summary>Search software licenses through the secure delegator.</summary>
        public virtual SearchHandler SearchSoftwareLicenses(DBSession session, string searchTerms)
        {
            return _secureDelegator.SearchSoftwareLicenses(_credentials, session, searchTerms);
        }

        /// <summary>Get software license search results through the secure delegator.</summary>
        public virtual DataSet GetSoftwareLicenseSearchResults(DBSession session, SearchHandler searchHandler)
        {
            return _secureDelegator.GetSoftwareLicenseSearchResults(_credentials, session, searchHandler);
        }

        /// <summary>Search software titles through the secure delegator.</summary>
        public virtual SearchHandler SearchSoftwareTitles(DBSession session, string searchTerms)
        {
            return _secureDelegator.SearchSoftwareTitles(_credentials, session, searchTerms);
        }

        /// <summary>Get software title search results through the secure delegator.</summary>
        public virtual DataSet GetSoftwareTitleSearchResults(DBSession session, SearchHandler searchHandler)
        {
            return _secureDelegator.GetSoftwareTitleSearchResults(_credentials, session, searchHandler);
        }

        /// <summary>Delete through the secure delegator.</summary>
        public virtual void Delete(DBSession session, Publisher publisherToDelete)
        {
            _secureDelegator.Delete(_credentials, session, publisherToDelete);
        }

        /// <summary>Delete through the secure delegator.</summary>
        public virtual void Delete(DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete)
        {
            _secureDelegator.Delete(_credentials, session, softwareLicenseStatusToDelete);
        }

        /// <summary>Delete through the secure delegator.</summary>
        public virtual void Delete(DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete)
        {
            _secureDelegator.Delete(_credentials, session, softwareLicenseTypeToDelete);
        }

        /// <summary>Delete through the secure delegator.</summary>
        public virtual void Delete(DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
        {
            _secureDelegator.Delete(_credentials, session, softwareLicenseSourceTypeToDelete);
        }

        /// <summary>Delete through the secure delegator.</summary>
        public virtual void Delete(DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete)
        {
            _secureDelegator.Delete(_credentials, session, softwareLicenseOriginToDelete);
        }

        /// <summary>Handle purchase order number change through the secure delegator.</summary>
        public virtual void HandlePurchaseOrderNumberChange(DBSession session, SoftwareLicense license)
        {
            _secureDelegator.HandlePurchaseOrderNumberChange(_credentials, session, license);
        }

        /// <summary>Handle license expiration through the secure delegator.</summary>
        public virtual int HandleLicenseExpiration(DBSession session)
        {
            return _secureDelegator.HandleLicenseExpiration(_credentials, session);
        }

        /// <summary>Handle license pending expiration through the secure delegator.</summary>
        public virtual int HandleLicensePendingExpiration(DBSession session)
        {
            return _secureDelegator.HandleLicensePendingExpiration(_credentials, session);
        }

        /// <summary>Handle title over used through the secure delegator.</summary>
        public virtual int HandleTitleOverUsed(DBSession session)
        {
            return _secureDelegator.HandleTitleOverUsed(_credentials, session);
        }

        /// <summary>Handle title approaching critical usage level through the secure delegator.</summary>
        public virtual int HandleTitleApproachingCriticalUsageLevel(DBSession session)
        {
            return _secureDelegator.HandleTitleApproachingCriticalUsageLevel(_credentials, session);
        }

        /// <summary>Handle license revoked through the secure delegator.</summary>
        public virtual void HandleLicenseRevoked(DBSession session, SoftwareLicense license, AssociatedAsset asset)
        {
            _secureDelegator.HandleLicenseRevoked(_credentials, session, license, asset);
        }

        /// <summary>Handle license retired through the secure delegator.</summary>
        public virtual void HandleLicenseRetired(DBSession session, SoftwareLicense license)
        {
            _secureDelegator.HandleLicenseRetired(_credentials, session, license);
        }

        /// <summary>Handle license deleted through the secure delegator.</summary>
        public virtual void HandleLicenseDeleted(DBSession session, SoftwareLicense license)
        {
            _secureDelegator.HandleLicenseDeleted(_credentials, session, license);
        }

        /// <summary>Create software title through the secure delegator.</summary>
        public virtual SoftwareTitle CreateSoftwareTitle(DBSession session, SoftwareTitle o)
        {
            return _secureDelegator.CreateSoftwareTitle(_credentials, session, o);
        }

        /// <summary>Lock software title through the secure delegator.</summary>
        public virtual bool LockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
            return _secureDelegator.LockSoftwareTitle(_credentials, session, lockableObject);
        }

        /// <summary>Get software title info through the secure delegator.</summary>
        public virtual SoftwareTitleInfo GetSoftwareTitleInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareTitleInfo(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareTitle Convert(DBSession session, SoftwareTitleInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Get all software titles by name through the secure delegator.</summary>
        public virtual SoftwareTitleCollection GetAllSoftwareTitlesByName(DBSession session, string titleName)
        {
            return _secureDelegator.GetAllSoftwareTitlesByName(_credentials, session, titleName);
        }

        /// <summary>Unlock software title through the secure delegator.</summary>
        public virtual bool UnlockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
            return _secureDelegator.UnlockSoftwareTitle(_credentials, session, lockableObject);
        }

        /// <summary>Get software title infos for ids through the secure delegator.</summary>
        public virtual SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(DBSession session, IdCollection ids)
        {
            return _secureDelegator.GetSoftwareTitleInfosForIds(_credentials, session, ids);
        }

        /// <summary>Get software title permissions through the secure delegator.</summary>
        public virtual SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(DBSession session, IdCollection ids)
        {
            return _secureDelegator.GetSoftwareTitlePermissions(_credentials, session, ids);
        }

        /// <summary>Get software license through the secure delegator.</summary>
        public virtual SoftwareLicense GetSoftwareLicense(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicense(_credentials, session, id);
        }

        /// <summary>Get software license info through the secure delegator.</summary>
        public virtual SoftwareLicenseInfo GetSoftwareLicenseInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseInfo(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareLicense Convert(DBSession session, SoftwareLicenseInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Persist software license through the secure delegator.</summary>
        public virtual void PersistSoftwareLicense(DBSession session, SoftwareLicense o)
        {
            _secureDelegator.PersistSoftwareLicense(_credentials, session, o);
        }

        /// <summary>Create publisher through the secure delegator.</summary>
        public virtual Publisher CreatePublisher(DBSession session, Publisher o)
        {
            return _secureDelegator.CreatePublisher(_credentials, session, o);
        }

        /// <summary>Get publisher through the secure delegator.</summary>
        public virtual Publisher GetPublisher(DBSession session, object id)
        {
            return _secureDelegator.GetPublisher(_credentials, session, id);
        }

        /// <summary>Persist publisher through the secure delegator.</summary>
        public virtual void PersistPublisher(DBSession session, Publisher o)
        {
            _secureDelegator.PersistPublisher(_credentials, session, o);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual Publisher Convert(DBSession session, PublisherInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Get publisher info through the secure delegator.</summary>
        public virtual PublisherInfo GetPublisherInfo(DBSession session, object id)
        {
            return _secureDelegator.GetPublisherInfo(_credentials, session, id);
        }

        /// <summary>Get all publisher infos through the secure delegator.</summary>
        public virtual PublisherInfoCollection GetAllPublisherInfos(DBSession session)
        {
            return _secureDelegator.GetAllPublisherInfos(_credentials, session);
        }

        /// <summary>Get all publishers through the secure delegator.</summary>
        public virtual PublisherCollection GetAllPublishers(DBSession session)
        {
            return _secureDelegator.GetAllPublishers(_credentials, session);
        }

        /// <summary>Find publishers by name through the secure delegator.</summary>
        public virtual PublisherCollection FindPublishersByName(DBSession session, string name)
        {
            return _secureDelegator.FindPublishersByName(_credentials, session, name);
        }

        /// <summary>Delete publisher through the secure delegator.</summary>
        public virtual void DeletePublisher(DBSession session, Publisher o)
        {
            _secureDelegator.DeletePublisher(_credentials, session, o);
        }

        /// <summary>Create software license status through the secure delegator.</summary>
        public virtual SoftwareLicenseStatus CreateSoftwareLicenseStatus(DBSession session, SoftwareLicenseStatus o)
        {
            return _secureDelegator.CreateSoftwareLicenseStatus(_credentials, session, o);
        }

        /// <summary>Get software license status through the secure delegator.</summary>
        public virtual SoftwareLicenseStatus GetSoftwareLicenseStatus(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseStatus(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareLicenseStatus Convert(DBSession session, SoftwareLicenseStatusInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Get software license status info through the secure delegator.</summary>
        public virtual SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseStatusInfo(_credentials, session, id);
        }

        /// <summary>Get all software license status infos through the secure delegator.</summary>
        public virtual SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseStatusInfos(_credentials, session);
        }

        /// <summary>Get all software license status through the secure delegator.</summary>
        public virtual SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseStatus(_credentials, session);
        }

        /// <summary>Create software license type through the secure delegator.</summary>
        public virtual SoftwareLicenseType CreateSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            return _secureDelegator.CreateSoftwareLicenseType(_credentials, session, o);
        }

        /// <summary>Get software license types through the secure delegator.</summary>
        public virtual SoftwareLicenseType GetSoftwareLicenseTypes(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseTypes(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareLicenseType Convert(DBSession session, SoftwareLicenseTypeInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Persist software license type through the secure delegator.</summary>
        public virtual void PersistSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            _secureDelegator.PersistSoftwareLicenseType(_credentials, session, o);
        }

        /// <summary>Get software license type info through the secure delegator.</summary>
        public virtual SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseTypeInfo(_credentials, session, id);
        }

        /// <summary>Get all software license type infos through the secure delegator.</summary>
        public virtual SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseTypeInfos(_credentials, session);
        }

        /// <summary>Get all software license types through the secure delegator.</summary>
        public virtual SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseTypes(_credentials, session);
        }

        /// <summary>Find software license types by name through the secure delegator.</summary>
        public virtual SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(DBSession session, string name)
        {
            return _secureDelegator.FindSoftwareLicenseTypesByName(_credentials, session, name);
        }

        /// <summary>Delete software license type through the secure delegator.</summary>
        public virtual void DeleteSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            _secureDelegator.DeleteSoftwareLicenseType(_credentials, session, o);
        }

        /// <summary>Get software license permissions through the secure delegator.</summary>
        public virtual SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(DBSession session, IdCollection ids)
        {
            return _secureDelegator.GetSoftwareLicensePermissions(_credentials, session, ids);
        }

        /// <summary>Create software license source type through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            return _secureDelegator.CreateSoftwareLicenseSourceType(_credentials, session, o);
        }

        /// <summary>Get software license source types through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseSourceTypes(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceType Convert(DBSession session, SoftwareLicenseSourceTypeInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Persist software license source type through the secure delegator.</summary>
        public virtual void PersistSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            _secureDelegator.PersistSoftwareLicenseSourceType(_credentials, session, o);
        }

        /// <summary>Get software license source type info through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseSourceTypeInfo(_credentials, session, id);
        }

        /// <summary>Get all software license source type infos through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseSourceTypeInfos(_credentials, session);
        }

        /// <summary>Get all software license source types through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseSourceTypes(_credentials, session);
        }

        /// <summary>Find software license source types by name through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(DBSession session, string name)
        {
            return _secureDelegator.FindSoftwareLicenseSourceTypesByName(_credentials, session, name);
        }

        /// <summary>Delete software license source type through the secure delegator.</summary>
        public virtual void DeleteSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            _secureDelegator.DeleteSoftwareLicenseSourceType(_credentials, session, o);
        }

        /// <summary>Get software license source type through the secure delegator.</summary>
        public virtual SoftwareLicenseSourceType GetSoftwareLicenseSourceType(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseSourceType(_credentials, session, id);
        }

        /// <summary>Create software license origin through the secure delegator.</summary>
        public virtual SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(DBSession session, SoftwareLicenseOrigin o)
        {
            return _secureDelegator.CreateSoftwareLicenseOrigin(_credentials, session, o);
        }

        /// <summary>Get software license origins through the secure delegator.</summary>
        public virtual SoftwareLicenseOrigin GetSoftwareLicenseOrigins(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseOrigins(_credentials, session, id);
        }

        /// <summary>Convert through the secure delegator.</summary>
        public virtual SoftwareLicenseOrigin Convert(DBSession session, SoftwareLicenseOriginInfo info)
        {
            return _secureDelegator.Convert(_credentials, session, info);
        }

        /// <summary>Get software license origin info through the secure delegator.</summary>
        public virtual SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(DBSession session, object id)
        {
            return _secureDelegator.GetSoftwareLicenseOriginInfo(_credentials, session, id);
        }

        /// <summary>Get all software license origin infos through the secure delegator.</summary>
        public virtual SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseOriginInfos(_credentials, session);
        }

        /// <summary>Get all software license origins through the secure delegator.</summary>
        public virtual SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(DBSession session)
        {
            return _secureDelegator.GetAllSoftwareLicenseOrigins(_credentials, session);
        }

        /// <summary>Get product relationship through the secure delegator.</summary>
        public virtual ProductRelationship GetProductRelationship(DBSession session, object id)
        {
            return _secureDelegator.GetProductRelationship(_credentials, session, id);
        }

        /// <summary>Get file relationship through the secure delegator.</summary>
        public virtual FileRelationship GetFileRelationship(DBSession session, object id)
        {
            return _secureDelegator.GetFileRelationship(_credentials, session, id);
        }

        /// <summary>Get program relationship through the secure delegator.</summary>
        public virtual ProgramRelationship GetProgramRelationship(DBSession session, object id)
        {
            return _secureDelegator.GetProgramRelationship(_credentials, session, id);
        }

        /// <summary>Get asset relationship through the secure delegator.</summary>
        public virtual AssetRelationship GetAssetRelationship(DBSession session, object id)
        {
            return _secureDelegator.GetAssetRelationship(_credentials, session, id);
        }
    }
}
