/*
 * Wraps a SoftwareLicensingImpl so that each business call runs with the caller's
 * SecurityCredentials placed in the impl's context for exactly the span of that call. Each public
 * method that takes SecurityCredentials has the same shape. It sets the credentials on impl,
 * forwards the DBSession and the other arguments unchanged to the impl method of the same name,
 * and removes the credentials in a finally block, whether impl returns or throws. The wrapper
 * keeps no state besides the impl reference, adds no checks and returns impl's results as they
 * come. Lifecycle calls reach impl without credentials, and once Dispose clears the reference,
 * OnReinit, OnRegister and OnRelease do nothing.
 */
using System; 
using System.Data;
using System.Diagnostics;
using BrariVan.Framework.Component;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.Security;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Encryption;
using BrariVan.Core.Configuration;
using BrariVan.Core.FileStorage;
using BrariVan.Core.ServiceManagement;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
	/// <summary>
	/// DebuggerNonUserCode on the class marks all its members as non-user code. A debugger running
	/// with Just My Code therefore steps through these wrappers and stops in impl rather than here.
	/// The attribute repeated on each method applies the same marking again.
	/// </summary>
	[DebuggerNonUserCodeAttribute()]
	internal sealed class SoftwareLicensingSecure : ISoftwareLicensingSecureDelegator, IDisposable
	{
		#region FIELDS

		/// <summary>
		/// The one collaborator that does all the work. Each credential-bearing method dereferences
		/// it twice: once to set the credentials and once, in the finally, to remove them. Dispose
		/// sets it to null, so those methods must not be called after Dispose.
		/// </summary>
		private SoftwareLicensingImpl impl; 

		#endregion

		#region .CTORS 

		/// <summary>
		/// Stores the given impl without a null check, so a null impl is only noticed on the first
		/// forwarded call. The wrapper never creates or replaces impl itself.
		/// </summary>
		internal SoftwareLicensingSecure(SoftwareLicensingImpl impl)
		{
			this.impl = impl;
		}

		#endregion 

		#region PUBLIC METHODS 

		[DebuggerNonUserCode()]
		public SoftwareTitle GetSoftwareTitle(SecurityCredentials credentials, DBSession session, int id, bool lockSoftwareTitle)
		{
			// The try/finally pairing is the rule every credential method here keeps. The
			// credentials go in first, then the impl call runs, and the finally removes them even
			// if impl throws, so a failed call does not leave this caller's credentials in impl's
			// context. The return value is computed inside the try, so impl still sees the
			// credentials while it builds the result. The finally runs after that value is
			// computed and before it reaches the caller.
			try
			{ 
				// None of the impl calls is given a credentials argument, so setting them in
				// impl's context here is the only route by which the caller's credentials reach
				// the forwarded operation.
				impl.SetClientCredentialsInContext(credentials); 
				// The id and the lockSoftwareTitle flag go to impl unchanged. The wrapper does no
				// range check, so zero or negative ids reach impl as given.
				return impl.GetSoftwareTitle(session, id, lockSoftwareTitle);
			}
			finally
			{
				// This removal also runs if SetClientCredentialsInContext itself throws.
				// RemoveClientCredentialsFromContext can therefore be reached even when the set
				// step did not finish.
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void DeleteSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.DeleteSoftwareTitle(session, softwareTitleId);
				// Returning from inside the try still runs the finally before control leaves the
				// method, so the credentials are cleared on this path as well as on the exception
				// path.
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void BatchLockSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds, out IdCollection failedToLockIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				// failedToLockIds is assigned by impl through its own out parameter, and this
				// wrapper adds nothing to it. If impl throws, the caller gets the exception and
				// must not rely on the out value. softwareTitleIds is not checked for null,
				// emptiness or duplicates here.
				impl.BatchLockSoftwareTitles(session, softwareTitleIds, out failedToLockIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void BatchUnLockSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds, out IdCollection failedToUnlockIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				// Mirrors the batch lock. The ids that impl reports through failedToUnlockIds are
				// handed back directly, so an empty or null result is exactly what impl produced.
				impl.BatchUnLockSoftwareTitles(session, softwareTitleIds, out failedToUnlockIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void PersistSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				// The parameter name says the title should already be locked. This wrapper does
				// not check that, so any such precondition is left to impl. The same holds for
				// every method below whose title parameter is named lockedSoftwareTitle.
				impl.PersistSoftwareTitle(session, lockedSoftwareTitle);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Two RetireSoftwareTitle overloads follow: one takes a title object and one takes only
		/// its id. The static type of the third argument picks the overload at compile time, and
		/// each overload forwards one to one to the impl overload with the same parameters.
		/// </summary>
		[DebuggerNonUserCode()]
		public void RetireSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RetireSoftwareTitle(session, lockedSoftwareTitle);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void RetireSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RetireSoftwareTitle(session, softwareTitleId);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// productIds is forwarded as given. An empty collection, duplicate ids, or ids already
		/// linked to the title are left for impl to handle.
		/// </summary>
		[DebuggerNonUserCode()]
		public void AddMasterItemsToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection productIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddMasterItemsToSoftwareTitle(session, lockedSoftwareTitle, productIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// The id overload lets a caller add master items without holding a title object. The int
		/// goes to impl untouched, so a title id that does not exist is reported, if at all, by
		/// impl.
		/// </summary>
		[DebuggerNonUserCode()]
		public void AddMasterItemsToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection productIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddMasterItemsToSoftwareTitle(session, softwareTitleId, productIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Removal takes a ProductRelationshipCollection rather than plain ids, while adding takes
		/// product ids. Callers therefore remove relationship objects they already hold, for
		/// instance ones fetched through GetProductRelationship near the end of this class.
		/// </summary>
		[DebuggerNonUserCode()]
		public void RemoveMasterItemsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, ProductRelationshipCollection products)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RemoveMasterItemsFromSoftwareTitle(session, lockedSoftwareTitle, products);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void RemoveMasterItemsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, ProductRelationshipCollection products)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RemoveMasterItemsFromSoftwareTitle(session, softwareTitleId, products);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void AddFilesToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection fileIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddFilesToSoftwareTitle(session, lockedSoftwareTitle, fileIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void AddFilesToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection fileIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddFilesToSoftwareTitle(session, softwareTitleId, fileIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Files follow the same split as master items: add by id, remove by relationship objects.
		/// For files and programs only the title-object overload of removal exists here; there is
		/// no removal by title id.
		/// </summary>
		[DebuggerNonUserCode()]
		public void RemoveFilesFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, FileRelationshipCollection files)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RemoveFilesFromSoftwareTitle(session, lockedSoftwareTitle, files);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Programs repeat the add pattern with programIds. GetProgramRelationship and
		/// GetFileRelationship near the end return the single relationship objects of the kinds the
		/// remove calls take in collections.
		/// </summary>
		[DebuggerNonUserCode()]
		public void AddProgramsToSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, IdCollection programIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddProgramsToSoftwareTitle(session, lockedSoftwareTitle, programIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void AddProgramsToSoftwareTitle(SecurityCredentials credentials, DBSession session, int softwareTitleId, IdCollection programIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddProgramsToSoftwareTitle(session, softwareTitleId, programIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void RemoveProgramsFromSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, ProgramRelationshipCollection programs)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RemoveProgramsFromSoftwareTitle(session, lockedSoftwareTitle, programs);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Queries are wrapped exactly like updates, so reads also run under the caller's
		/// credentials. When no titles match the master item, the caller receives whatever
		/// collection or value impl returns.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(SecurityCredentials credentials, DBSession session, int masterItemId)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.FindSoftwareTitlesAssociatedWithMasterItem(session, masterItemId);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareTitleCollection GetAllActiveSoftwareTitles(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllActiveSoftwareTitles(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// This method and the next take and return an IdCollection in opposite directions between
		/// asset ids and software title ids. Both forward the input unchanged, with no null or
		/// empty check.
		/// </summary>
		[DebuggerNonUserCode()]
		public IdCollection GetSoftwareTitleIdsAssociatedWithAssets(SecurityCredentials credentials, DBSession session, IdCollection assetIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareTitleIdsAssociatedWithAssets(session, assetIds);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public IdCollection GetAssetIdsAssociatedWithSoftwareTitles(SecurityCredentials credentials, DBSession session, IdCollection softwareTitleIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAssetIdsAssociatedWithSoftwareTitles(session, softwareTitleIds);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// License changes are made against the owning title object: the title comes first, then
		/// the licenses. The wrapper does not check that the licenses belong to that title.
		/// </summary>
		[DebuggerNonUserCode()]
		public void DeleteSoftwareLicenses(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicenseCollection softwareLicensesToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.DeleteSoftwareLicenses(session, lockedSoftwareTitle, softwareLicensesToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void AddSoftwareLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToAdd)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddSoftwareLicense(session, lockedSoftwareTitle, softwareLicenseToAdd);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void RetireLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRetire)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RetireLicense(session, lockedSoftwareTitle, softwareLicenseToRetire);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// The description, licenseCountToRenew and assetsToReassociate all go to impl unchecked. A
		/// zero or negative count, a null description or an empty asset collection reach impl as
		/// given. The SoftwareLicense returned is impl's result, produced while the credentials are
		/// still set.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicense RenewLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, AssociatedAssetCollection assetsToReassociate)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.RenewLicense(session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Same argument shape and handling as RenewLicense; the only difference is which impl
		/// method is reached.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicense UpgradeLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, AssociatedAssetCollection assetsToReassociate)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.UpgradeLicense(session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// The original license and its edited copy are forwarded in that order. Both parameters
		/// have type SoftwareLicense, so a call site that swaps them still compiles, and argument
		/// order matters here.
		/// </summary>
		[DebuggerNonUserCode()]
		public void HandleLicenseChanged(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, SoftwareLicense softwareLicenseToEdit, SoftwareLicense editedSoftwareLicense)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.HandleLicenseChanged(session, lockedSoftwareTitle, softwareLicenseToEdit, editedSoftwareLicense);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void RevokeLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentations)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RevokeLicense(session, lockedSoftwareTitle, assetRepresentations);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// This overload takes two plain ints, a title id and then an asset id. A call site that
		/// swaps them compiles and reaches impl unchanged. The object overload above takes a title
		/// and a collection of asset representations instead.
		/// </summary>
		[DebuggerNonUserCode()]
		public void RevokeLicense(SecurityCredentials credentials, DBSession session, int softwareTitleId, int assetId)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.RevokeLicense(session, softwareTitleId, assetId);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// In this signature the asset collection comes before the license. AddAssetsToLicense
		/// below puts the license before the title and takes asset ids, so the argument order
		/// differs between the two.
		/// </summary>
		[DebuggerNonUserCode()]
		public void AssignLicense(SecurityCredentials credentials, DBSession session, SoftwareTitle lockedSoftwareTitle, AssetRepresentationCollection assetRepresentationCollection, SoftwareLicense softwareLicense)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AssignLicense(session, lockedSoftwareTitle, assetRepresentationCollection, softwareLicense);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Here the license comes before softwareTitle, unlike most methods in this class where the
		/// title comes first. The title parameter is not named as locked, and the wrapper takes no
		/// lock itself.
		/// </summary>
		[DebuggerNonUserCode()]
		public void AddAssetsToLicense(SecurityCredentials credentials, DBSession session, SoftwareLicense license, SoftwareTitle softwareTitle, IdCollection assetIds)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.AddAssetsToLicense(session, license, softwareTitle, assetIds);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// softwareTitle, softwareLicense and searchHandler are forwarded together. The DataSet is
		/// built by impl and returned unmodified.
		/// </summary>
		[DebuggerNonUserCode()]
		public DataSet GetAvailableAssetsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicense, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAvailableAssetsSearchResults(session, softwareTitle, softwareLicense, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Searching takes two steps. A Search method returns a SearchHandler, and a matching
		/// Get…SearchResults method takes that handler back and returns a DataSet. Each step sets
		/// and removes the credentials on its own, so the handler outlives the first credential
		/// span and is later used under whatever credentials the second call carries.
		/// </summary>
		[DebuggerNonUserCode()]
		public SearchHandler SearchSoftwareFiles(SecurityCredentials credentials, DBSession session, string searchTerms)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.SearchSoftwareFiles(session, searchTerms);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Results for files are tied to a title and a handler. The wrapper does not check that the
		/// handler came from SearchSoftwareFiles, so the pairing is the caller's responsibility.
		/// </summary>
		[DebuggerNonUserCode()]
		public DataSet GetAvailableSoftwareFilesSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAvailableSoftwareFilesSearchResults(session, softwareTitle, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SearchHandler SearchPrograms(SecurityCredentials credentials, DBSession session, string searchTerms)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.SearchPrograms(session, searchTerms);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public DataSet GetAvailableProgramsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAvailableProgramsSearchResults(session, softwareTitle, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public DataSet GetAvailableMasterItemsSearchResults(SecurityCredentials credentials, DBSession session, SoftwareTitle softwareTitle, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAvailableMasterItemsSearchResults(session, softwareTitle, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// searchTerms is passed as given. A null or empty string reaches impl unchanged, and the
		/// resulting SearchHandler is handed back for GetSoftwareLicenseSearchResults.
		/// </summary>
		[DebuggerNonUserCode()]
		public SearchHandler SearchSoftwareLicenses(SecurityCredentials credentials, DBSession session, string searchTerms)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.SearchSoftwareLicenses(session, searchTerms);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public DataSet GetSoftwareLicenseSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseSearchResults(session, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SearchHandler SearchSoftwareTitles(SecurityCredentials credentials, DBSession session, string searchTerms)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.SearchSoftwareTitles(session, searchTerms);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public DataSet GetSoftwareTitleSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareTitleSearchResults(session, searchHandler);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Five Delete overloads follow. They differ only in the static type of the third argument:
		/// Publisher, status, type, source type or origin. The compiler picks one, and each
		/// forwards to the impl Delete that takes the same type. Publisher, license type and source
		/// type also have separately named delete methods further down, each reaching a different
		/// impl method.
		/// </summary>
		[DebuggerNonUserCode()]
		public void Delete(SecurityCredentials credentials, DBSession session, Publisher publisherToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.Delete(session, publisherToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.Delete(session, softwareLicenseStatusToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.Delete(session, softwareLicenseTypeToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.Delete(session, softwareLicenseSourceTypeToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void Delete(SecurityCredentials credentials, DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.Delete(session, softwareLicenseOriginToDelete);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Only the license is forwarded. Whatever changed on it must already be set on the object
		/// before this call, because the wrapper passes nothing else.
		/// </summary>
		[DebuggerNonUserCode()]
		public void HandlePurchaseOrderNumberChange(SecurityCredentials credentials, DBSession session, SoftwareLicense license)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.HandlePurchaseOrderNumberChange(session, license);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Returns impl's int unchanged; the wrapper gives it no meaning and does not check its
		/// sign. This method and the three that follow take no entity, so their only inputs are the
		/// session and the credentials in context.
		/// </summary>
		[DebuggerNonUserCode()]
		public int HandleLicenseExpiration(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.HandleLicenseExpiration(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public int HandleLicensePendingExpiration(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.HandleLicensePendingExpiration(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public int HandleTitleOverUsed(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.HandleTitleOverUsed(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public int HandleTitleApproachingCriticalUsageLevel(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.HandleTitleApproachingCriticalUsageLevel(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// The license and the affected asset go to impl together. The wrapper does not check that
		/// the asset was associated with that license.
		/// </summary>
		[DebuggerNonUserCode()]
		public void HandleLicenseRevoked(SecurityCredentials credentials, DBSession session, SoftwareLicense license, AssociatedAsset asset)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.HandleLicenseRevoked(session, license, asset);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void HandleLicenseRetired(SecurityCredentials credentials, DBSession session, SoftwareLicense license)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.HandleLicenseRetired(session, license);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public void HandleLicenseDeleted(SecurityCredentials credentials, DBSession session, SoftwareLicense license) 
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.HandleLicenseDeleted(session, license);
				return; 
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}

		}

		/// <summary>
		/// Returns impl's SoftwareTitle rather than the argument o. The wrapper does not show
		/// whether that is the same instance as o, so callers go by the returned object.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareTitle CreateSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreateSoftwareTitle(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		/// <summary>
		/// Lock and unlock return impl's bool as is. A false result comes back as a plain value,
		/// not as an exception, so callers must test it themselves.
		/// </summary>
		[DebuggerNonUserCode()]
		public bool LockSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockableObject)
		{	
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.LockSoftwareTitle(session, lockableObject);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// id is typed object, so any boxed value compiles. The wrapper does no type or null check
		/// and leaves it to impl to interpret the value. The same applies to every object id
		/// parameter below.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareTitleInfo GetSoftwareTitleInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareTitleInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		/// <summary>
		/// The static type of info picks among the Convert overloads in this class. Each one turns
		/// an Info object into its full counterpart through the impl overload with the same
		/// parameter type, under the caller's credentials.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareTitle Convert(SecurityCredentials credentials, DBSession session, SoftwareTitleInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public SoftwareTitleCollection GetAllSoftwareTitlesByName(SecurityCredentials credentials, DBSession session,string titleName)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareTitlesByName(session, titleName);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Counterpart of LockSoftwareTitle, with the same bool pass-through. The title object is
		/// forwarded without checking that this caller locked it.
		/// </summary>
		[DebuggerNonUserCode()]
		public bool UnlockSoftwareTitle(SecurityCredentials credentials, DBSession session, SoftwareTitle lockableObject)
		{	
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.UnlockSoftwareTitle(session, lockableObject);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(SecurityCredentials credentials, DBSession session, IdCollection ids)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareTitleInfosForIds(session, ids);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(SecurityCredentials credentials, DBSession session, IdCollection ids)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareTitlePermissions(session, ids);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public SoftwareLicense GetSoftwareLicense(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicense(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseInfo GetSoftwareLicenseInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicense Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		/// <summary>
		/// This and the other Persist and Delete methods below have no explicit return inside the
		/// try. Control still leaves through the finally, so the credentials are cleared the same
		/// way.
		/// </summary>
		[DebuggerNonUserCode()]
		public void PersistSoftwareLicense(SecurityCredentials credentials, DBSession session, SoftwareLicense o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.PersistSoftwareLicense(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		
		[DebuggerNonUserCode()]
		public Publisher CreatePublisher(SecurityCredentials credentials, DBSession session, Publisher o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreatePublisher(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		[DebuggerNonUserCode()]
		public Publisher GetPublisher(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetPublisher(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public void PersistPublisher(SecurityCredentials credentials, DBSession session, Publisher o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.PersistPublisher(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public Publisher Convert(SecurityCredentials credentials, DBSession session, PublisherInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public PublisherInfo GetPublisherInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetPublisherInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Info collections and full collections come from separate impl calls, and the wrapper
		/// builds neither from the other. To turn a single Info into its full object, use the
		/// Convert overload for its type.
		/// </summary>
		[DebuggerNonUserCode()]
		public PublisherInfoCollection GetAllPublisherInfos(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllPublisherInfos(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public PublisherCollection GetAllPublishers(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllPublishers(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// name is forwarded as given; handling of null, empty or partial names is left to impl.
		/// </summary>
		[DebuggerNonUserCode()]
		public PublisherCollection FindPublishersByName(SecurityCredentials credentials, DBSession session, string name)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.FindPublishersByName(session, name);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// A second delete path for publishers: it reaches impl.DeletePublisher, while the
		/// Delete(Publisher) overload above reaches impl.Delete. The two are kept apart here.
		/// </summary>
		[DebuggerNonUserCode()]
		public void DeletePublisher(SecurityCredentials credentials, DBSession session, Publisher o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.DeletePublisher(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// License status has create, get, convert and list methods here, but no persist method and
		/// no separately named delete method. Deleting a status goes only through the
		/// Delete(SoftwareLicenseStatus) overload above.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicenseStatus CreateSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatus o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreateSoftwareLicenseStatus(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseStatus GetSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseStatus(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseStatus Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseStatusInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseStatusInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseStatusInfos(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseStatus(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseType CreateSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreateSoftwareLicenseType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		/// <summary>
		/// Takes one id and returns a single SoftwareLicenseType, forwarding to the impl method of
		/// the same name.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicenseType GetSoftwareLicenseTypes(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseTypes(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseType Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseTypeInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public void PersistSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials);
				impl.PersistSoftwareLicenseType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		[DebuggerNonUserCode()]
		public SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseTypeInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		[DebuggerNonUserCode()]
		public SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseTypeInfos(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseTypes(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(SecurityCredentials credentials, DBSession session, string name)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.FindSoftwareLicenseTypesByName(session, name);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Parallels Delete(SoftwareLicenseType) above but reaches impl.DeleteSoftwareLicenseType.
		/// Which of the two a caller uses decides which impl method runs.
		/// </summary>
		[DebuggerNonUserCode()]
		public void DeleteSoftwareLicenseType(SecurityCredentials credentials, DBSession session, SoftwareLicenseType o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.DeleteSoftwareLicenseType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// Takes a batch of ids and returns one permission collection. It is the license
		/// counterpart of GetSoftwareTitlePermissions and is wrapped the same way.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(SecurityCredentials credentials, DBSession session, IdCollection ids)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicensePermissions(session, ids);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		

		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreateSoftwareLicenseSourceType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		/// <summary>
		/// This method and GetSoftwareLicenseSourceType further down share parameters and return
		/// type but call different impl methods. Choosing one over the other changes which impl
		/// lookup runs.
		/// </summary>
		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseSourceTypes(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceType Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceTypeInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public void PersistSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.PersistSoftwareLicenseSourceType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseSourceTypeInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseSourceTypeInfos(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseSourceTypes(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(SecurityCredentials credentials, DBSession session, string name)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.FindSoftwareLicenseSourceTypesByName(session, name);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// As with license types, this named delete and the Delete(SoftwareLicenseSourceType)
		/// overload reach different impl methods.
		/// </summary>
		[DebuggerNonUserCode()]
		public void DeleteSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, SoftwareLicenseSourceType o)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				impl.DeleteSoftwareLicenseSourceType(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseSourceType GetSoftwareLicenseSourceType(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseSourceType(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(SecurityCredentials credentials, DBSession session, SoftwareLicenseOrigin o)
		{			
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.CreateSoftwareLicenseOrigin(session, o);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		  
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseOrigin GetSoftwareLicenseOrigins(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseOrigins(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseOrigin Convert(SecurityCredentials credentials, DBSession session, SoftwareLicenseOriginInfo info)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.Convert(session, info);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		
		[DebuggerNonUserCode()]
		public SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetSoftwareLicenseOriginInfo(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}		
		[DebuggerNonUserCode()]
		public SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseOriginInfos(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(SecurityCredentials credentials, DBSession session)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAllSoftwareLicenseOrigins(session);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		/// <summary>
		/// The four relationship getters take an object id and return one relationship each. They
		/// are how callers obtain the objects that the Remove… methods above take in collections.
		/// </summary>
		[DebuggerNonUserCode()]
		public ProductRelationship GetProductRelationship(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetProductRelationship(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public FileRelationship GetFileRelationship(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetFileRelationship(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public ProgramRelationship GetProgramRelationship(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetProgramRelationship(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}

		[DebuggerNonUserCode()]
		public AssetRelationship GetAssetRelationship(SecurityCredentials credentials, DBSession session, object id)
		{
			try
			{ 
				impl.SetClientCredentialsInContext(credentials); 
				return impl.GetAssetRelationship(session, id);
			}
			finally
			{
				impl.RemoveClientCredentialsFromContext();
			}
		}
		

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Forwarded without credentials and without the null check that OnReinit, OnRegister and
		/// OnRelease use. It must therefore be called before Dispose clears impl.
		/// </summary>
		public InstanceInformation GetInstanceInformation()
		{
			return impl.GetInstanceInformation(); 
		}

		public void Dispose()
		{
			// The null check makes Dispose repeatable. The first call clears impl, and any later
			// call finds null and does nothing.
			if (impl != null)
			{ 
				// Only a serviced instance is told to dispose. For any other creation strategy the
				// wrapper just drops its reference and leaves impl's lifetime to whatever else
				// holds it.
				if (impl.CreationStrategyType == InstanceCreationStrategyType.SERVICED_INSTANCE)
					impl.OnDispose();
				// Cleared for every strategy, so after Dispose this wrapper no longer reaches
				// impl. From then on OnReinit, OnRegister and OnRelease skip their calls.
				impl = null; 
			}
		}

		#endregion 

		#region LIFE CYCLE METHODS 

		/// <summary>
		/// Unlike OnReinit, initialisation is not forwarded, so initData given here never reaches
		/// impl.
		/// </summary>
		public void OnInit(object initData)
		{
			//nothing to be done for this class as the init of a single impl.instance is handled by SoftwareLicensingImpl 
		}
		
		/// <summary>
		/// Reinitialisation is forwarded with its initData only while impl is still set.
		/// </summary>
		public void OnReinit(object initData)
		{
			if (impl != null)
				impl.OnReinit(initData); 
		}

		public void OnRegister()
		{
			if (impl != null)
				impl.OnRegister(); 			
		}

		/// <summary>
		/// Sends lifecycle disposal through Dispose, so both routes share the strategy check and
		/// the clearing of impl. impl.OnDispose is reached from here only for a serviced instance.
		/// </summary>
		public void OnDispose()
		{
			Dispose(); 
		}

		/// <summary>
		/// Release does not clear impl, so the wrapper can still forward calls after OnRelease;
		/// only Dispose ends that.
		/// </summary>
		public void OnRelease()
		{
			if (impl != null)
				impl.OnRelease(); 
		}

		#endregion

	}	 
}
