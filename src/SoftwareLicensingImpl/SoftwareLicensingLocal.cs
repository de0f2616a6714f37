/*
 * Wraps the SoftwareLicensing service for callers in the same process. Each service method times
 * the call, runs the optional observer's Pre hook, passes the same arguments to a per-instance
 * interceptor, then runs the Post hook. Exceptions derived from BaseException pass through
 * unchanged; any other exception is wrapped in a SoftwareLicensingException. OnInit must come
 * first: it stores the credentials and builds the chain from interceptor to
 * SoftwareLicensingSecure to a SoftwareLicensingImpl, which a configured creation strategy
 * supplies. The strategy, the class name, the cached instance information and the log flags are
 * static, guarded by one static lock, and shared by every instance.
 */
namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    using System;
    using System.Data;


    using BrariVan.Core.Configuration;
    using BrariVan.Framework.Component;
    using BrariVan.Core.Credential;
    using BrariVan.Core.BOM;
    using BrariVan.Core.Search;
    using BrariVan.Core.DataAccess;

    using BrariVan.Core.BOM.SoftwareLicensing;

    /// <summary>
    /// Marks the class as non-user code, so a debugger with Just My Code enabled steps over these
    /// wrappers. The class overrides the abstract SoftwareLicensing members. Its service work is
    /// done by the interceptor built in OnInit, while the implementation object behind that
    /// interceptor comes from the static creation strategy shared by all instances.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    public sealed class SoftwareLicensingLocal : SoftwareLicensing
    {
        #region COMPONENT HEADER
        /// <summary>
        /// Implementation type name read from the deployment spec during the first
        /// GetImplementationInstance. It stays null until some instance has run OnInit, and every
        /// later GetInstance call on the strategy passes it unchanged.
        /// </summary>
        private static string ImplementationClassName;
        /// <summary>
        /// Cached for the whole process: the first GetInstanceInformation call builds it, and every
        /// instance afterwards gets the same object back, whatever its own state.
        /// </summary>
        private static InstanceInformation InstanceInfo;
        /// <summary>
        /// Strategy object created by reflection from the component framework configuration. Each
        /// GetImplementationInstance call asks it for the SoftwareLicensingImpl, passing
        /// ImplementationClassName, and OnReinit uses it when it is a singleton strategy.
        /// </summary>
        private static IInstanceCreationStrategy CreationStrategy;
        /// <summary>
        /// The configured type of CreationStrategy, set with it, and stamped on every
        /// implementation that GetImplementationInstance returns.
        /// </summary>
        private static InstanceCreationStrategyType CreationStrategyType;
        /// <summary>
        /// Set to true only at the end of the locked first-time setup, after CreationStrategy and
        /// ImplementationClassName are assigned. While it is false, OnReinit does nothing and
        /// GetImplementationInstance takes the lock to run the setup.
        /// </summary>
        private static bool IsCreationStrategyInitialized;
        #endregion

        #region Private Attributes
        /// <summary>
        /// One lock shared by all instances. It serialises the first-time strategy setup, the
        /// reinitialisation of a singleton implementation, and the OnRegister, OnDispose and
        /// OnRelease calls on any instance's interceptor.
        /// </summary>
        private static Object ObjectLock = new Object();
        /// <summary>
        /// Lets Dispose(bool) run OnDispose at most once per instance, whether it is reached from
        /// Dispose() or from the finalizer.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Credentials cast from OnInit's initData. They are given to the interceptor and to the
        /// implementation when that is initialised, and OnReinit reuses them unchanged.
        /// </summary>
        private SecurityCredentials _credentials;
        /// <summary>
        /// Static, so shared by all instances. While it is true, the next failed OnDispose writes a
        /// warning; that failure sets it to false so repeated failures stay quiet, and a successful
        /// OnDispose sets it back to true.
        /// </summary>
        private static bool _logOnDisposeError = true;
        /// <summary>
        /// Same scheme as _logOnDisposeError but for OnRelease. It has its own flag, so dispose
        /// failures and release failures are throttled separately.
        /// </summary>
        private static bool _logOnReleaseError = true;
        /// <summary>
        /// Per-instance interceptor that receives every service call. It is null until
        /// InitializeInterceptorInstance runs and null again after OnDispose; a call made in either
        /// state raises a NullReferenceException, which the general catch wraps in
        /// SoftwareLicensingException.
        /// </summary>
        private SoftwareLicensingInterceptor _interceptor = null;
        /// <summary>
        /// Optional hooks around each forwarded call. Null means no hooks run, and OnDispose sets
        /// it back to null.
        /// </summary>
        private AbstractSoftwareLicensingObserver _observer = null;
        /// <summary>
        /// Filled lazily by ImplementationAssemblyVersion; null means the version has not been
        /// looked up yet for this instance.
        /// </summary>
        private string _implementationAssemblyVersion = null;
        #endregion

        #region Properties
        /// <summary>
        /// Plain get and set over _observer. Each service method reads this property separately for
        /// Pre and for Post, so if another thread assigns it mid-call, the Post hook may go to a
        /// different observer, or to none.
        /// </summary>
        public override AbstractSoftwareLicensingObserver Observer
        {
            get { return _observer; }
            set { _observer = value; }
        }

        /// <summary>
        /// Returns System.Environment.MachineName on every read. The setter discards any value, so
        /// assigning Host has no effect on this wrapper.
        /// </summary>
        public override String Host
        {
            get { return System.Environment.MachineName; }
            set {  }
        }

        /// <summary>
        /// Returns -1 on every read. The setter ignores its value, so Port cannot be changed on
        /// this class.
        /// </summary>
        public override int Port
        {
            get { return -1; }
            set {  }
        }
        #endregion

        #region Component Methods

        /// <summary>
        /// Builds the InstanceInformation on the first call and caches it in the static
        /// InstanceInfo. The fixed arguments describe a local component on localhost, the class
        /// name comes from ImplementationClassName and the version from this instance's assembly.
        /// Because the cache is assigned only here and only while null, a call made before any
        /// OnInit keeps a null class name for the life of the process.
        /// </summary>
        public override InstanceInformation GetInstanceInformation()
        {
            // The null test runs outside ObjectLock, so concurrent first callers may each build an
            // object; the one assigned last is kept.
            if (InstanceInfo == null)
            {
                InstanceInfo = new InstanceInformation("N/A", "SoftwareLicensing", "Component",
                    "N/A", "localhost", "N/A", "N/A", ImplementationClassName, ComponentInstanceType.LOCAL.ToString(),
                    this.ImplementationAssemblyVersion);
            }
            return InstanceInfo;
        }

        /// <summary>
        /// Looks up this instance's assembly version once through SystemUtility and keeps the
        /// string in _implementationAssemblyVersion; GetInstanceInformation is its only reader
        /// here.
        /// </summary>
        private string ImplementationAssemblyVersion
        {
            get
            {
                if (_implementationAssemblyVersion == null)
                {
                    _implementationAssemblyVersion = BrariVan.Utility.Common.SystemUtility.GetAssemblyVersionAsString(this);
                }

                return _implementationAssemblyVersion;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SoftwareLicensingLocal() : base()
        {

        }

        /// <summary>
        /// For GC
        /// </summary>
        ~SoftwareLicensingLocal()
        {
            // Passes false, but Dispose(bool) does not read the flag, so the finalizer still runs
            // OnDispose and thus the interceptor's OnDispose. It gets this far only if Dispose()
            // did not run first, because Dispose() suppresses finalization.
            this.Dispose(false);
        }
        #endregion

        /// <summary>
        /// Returns the title the interceptor produces for id. lockSoftwareTitle is only passed on,
        /// to the interceptor and to both hooks. The steps here are repeated by every service
        /// method below: trace in, Pre hook, forwarded call, Post hook, trace out, with the same
        /// two-level exception handling.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle GetSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int id, bool lockSoftwareTitle)
        {
            // Initialised to null, though the return can use only the value the try assigns: both
            // catch blocks throw, so the return is reached only when the try finishes normally.
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle retVal = null;
            try
            {
                // TraceIn starts the timer that TraceOut stops at the end of the try. The
                // stopwatch is a local, so overlapping calls on several threads are each timed
                // separately.
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                // The Pre hook runs before the interceptor sees the call. If it throws, the
                // interceptor is never called and the exception reaches the caller through the
                // same catch blocks: unchanged if it derives from BaseException, wrapped
                // otherwise.
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitle(session, id, lockSoftwareTitle); }
                // The interceptor is the only route to the implementation. A null _interceptor,
                // before OnInit or after OnDispose, fails here with a NullReferenceException that
                // the second catch wraps.
                retVal = this._interceptor.GetSoftwareTitle(session, id, lockSoftwareTitle);
            
                // The Post hook gets the same arguments as Pre but not the returned title, and it
                // runs only when the interceptor returned normally.
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitle(session, id, lockSoftwareTitle); }
                // Reached only on success. When anything above throws, the stopwatch is dropped
                // without a TraceOut entry.
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Deletes the title with softwareTitleId. The void result means success shows only as the
        /// absence of an exception; when the Post hook runs, the interceptor has already returned.
        /// An unknown id is not checked here and goes on to the interceptor as given.
        /// </summary>
        public override void DeleteSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDeleteSoftwareTitle(session, softwareTitleId); }
                this._interceptor.DeleteSoftwareTitle(session, softwareTitleId);
            
                if (this.Observer != null) { this.Observer.PostDeleteSoftwareTitle(session, softwareTitleId); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Locks a batch of titles by id and reports back, through the out parameter
        /// failedToLockIds, the ids that could not be locked.
        /// </summary>
        public override void BatchLockSoftwareTitles(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection softwareTitleIds, out BrariVan.Core.BOM.IdCollection failedToLockIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                // Because failedToLockIds is an out parameter, the Pre hook must assign it. The
                // interceptor on the next line assigns it again before anything reads it, so the
                // Pre hook's value never reaches the caller.
                if (this.Observer != null) { this.Observer.PreBatchLockSoftwareTitles(session, softwareTitleIds, out failedToLockIds); }
                this._interceptor.BatchLockSoftwareTitles(session, softwareTitleIds, out failedToLockIds);
            
                // Post receives failedToLockIds by ref, so it can read or replace the collection,
                // and whatever it leaves there is what the caller gets. With no observer, the
                // caller gets the interceptor's collection unchanged.
                if (this.Observer != null) { this.Observer.PostBatchLockSoftwareTitles(session, softwareTitleIds, ref failedToLockIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Counterpart of BatchLockSoftwareTitles for releasing locks. failedToUnlockIds goes
        /// through the same Pre (out), interceptor (out) and Post (ref) steps, so a Post hook can
        /// still change the list the caller receives.
        /// </summary>
        public override void BatchUnLockSoftwareTitles(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection softwareTitleIds, out BrariVan.Core.BOM.IdCollection failedToUnlockIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreBatchUnLockSoftwareTitles(session, softwareTitleIds, out failedToUnlockIds); }
                // The interceptor's assignment replaces whatever the Pre hook put in
                // failedToUnlockIds.
                this._interceptor.BatchUnLockSoftwareTitles(session, softwareTitleIds, out failedToUnlockIds);
            
                if (this.Observer != null) { this.Observer.PostBatchUnLockSoftwareTitles(session, softwareTitleIds, ref failedToUnlockIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Forwards the title to be stored. The same lockedSoftwareTitle goes to Pre, the
        /// interceptor and Post in that order; nothing in this method checks that the title is
        /// locked or non-null.
        /// </summary>
        public override void PersistSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PrePersistSoftwareTitle(session, lockedSoftwareTitle); }
                // No result comes back: success shows only because no exception reaches the
                // catches.
                this._interceptor.PersistSoftwareTitle(session, lockedSoftwareTitle);
            
                if (this.Observer != null) { this.Observer.PostPersistSoftwareTitle(session, lockedSoftwareTitle); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Overload that takes the title object. The compiler picks it over the int overload below
        /// by the type of the second argument, and it calls the object-typed PreRetireSoftwareTitle
        /// and PostRetireSoftwareTitle.
        /// </summary>
        public override void RetireSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRetireSoftwareTitle(session, lockedSoftwareTitle); }
                this._interceptor.RetireSoftwareTitle(session, lockedSoftwareTitle);
            
                if (this.Observer != null) { this.Observer.PostRetireSoftwareTitle(session, lockedSoftwareTitle); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Id-based overload. It reaches the int overloads of the hooks and of the interceptor, so
        /// a retirement by id runs only the id-typed hooks and a retirement by object only the
        /// object-typed ones.
        /// </summary>
        public override void RetireSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRetireSoftwareTitle(session, softwareTitleId); }
                this._interceptor.RetireSoftwareTitle(session, softwareTitleId);
            
                if (this.Observer != null) { this.Observer.PostRetireSoftwareTitle(session, softwareTitleId); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Links the product ids in productIds to the given title object. The collection is
        /// forwarded as it is; an empty or null collection is not screened here.
        /// </summary>
        public override void AddMasterItemsToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.IdCollection productIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddMasterItemsToSoftwareTitle(session, lockedSoftwareTitle, productIds); }
                this._interceptor.AddMasterItemsToSoftwareTitle(session, lockedSoftwareTitle, productIds);
            
                if (this.Observer != null) { this.Observer.PostAddMasterItemsToSoftwareTitle(session, lockedSoftwareTitle, productIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Same operation keyed by softwareTitleId instead of the object. It goes to the int
        /// overloads of PreAddMasterItemsToSoftwareTitle, PostAddMasterItemsToSoftwareTitle and the
        /// interceptor method.
        /// </summary>
        public override void AddMasterItemsToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId, BrariVan.Core.BOM.IdCollection productIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddMasterItemsToSoftwareTitle(session, softwareTitleId, productIds); }
                this._interceptor.AddMasterItemsToSoftwareTitle(session, softwareTitleId, productIds);
            
                if (this.Observer != null) { this.Observer.PostAddMasterItemsToSoftwareTitle(session, softwareTitleId, productIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Takes a ProductRelationshipCollection, the collection type for the ProductRelationship
        /// objects that GetProductRelationship returns, rather than the IdCollection of product ids
        /// that AddMasterItemsToSoftwareTitle takes.
        /// </summary>
        public override void RemoveMasterItemsFromSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.ProductRelationshipCollection products)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRemoveMasterItemsFromSoftwareTitle(session, lockedSoftwareTitle, products); }
                this._interceptor.RemoveMasterItemsFromSoftwareTitle(session, lockedSoftwareTitle, products);
            
                if (this.Observer != null) { this.Observer.PostRemoveMasterItemsFromSoftwareTitle(session, lockedSoftwareTitle, products); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Id-keyed twin of the overload above. products is passed untouched to the int hooks and
        /// to the interceptor, and overload resolution on the int argument selects all three.
        /// </summary>
        public override void RemoveMasterItemsFromSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId, BrariVan.Core.BOM.SoftwareLicensing.ProductRelationshipCollection products)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRemoveMasterItemsFromSoftwareTitle(session, softwareTitleId, products); }
                this._interceptor.RemoveMasterItemsFromSoftwareTitle(session, softwareTitleId, products);
            
                if (this.Observer != null) { this.Observer.PostRemoveMasterItemsFromSoftwareTitle(session, softwareTitleId, products); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Adds files by id to the title object. As with master items, adding takes raw ids while
        /// RemoveFilesFromSoftwareTitle takes a FileRelationshipCollection, the collection type for
        /// the objects GetFileRelationship returns.
        /// </summary>
        public override void AddFilesToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.IdCollection fileIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddFilesToSoftwareTitle(session, lockedSoftwareTitle, fileIds); }
                this._interceptor.AddFilesToSoftwareTitle(session, lockedSoftwareTitle, fileIds);
            
                if (this.Observer != null) { this.Observer.PostAddFilesToSoftwareTitle(session, lockedSoftwareTitle, fileIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Id-keyed overload of AddFilesToSoftwareTitle. fileIds reaches the int-typed hooks and
        /// interceptor method without inspection.
        /// </summary>
        public override void AddFilesToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId, BrariVan.Core.BOM.IdCollection fileIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddFilesToSoftwareTitle(session, softwareTitleId, fileIds); }
                this._interceptor.AddFilesToSoftwareTitle(session, softwareTitleId, fileIds);
            
                if (this.Observer != null) { this.Observer.PostAddFilesToSoftwareTitle(session, softwareTitleId, fileIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Removes the given file relationships from the title object. This class declares this
        /// removal only with a title object, so a caller with just an id needs the title, for
        /// example from GetSoftwareTitle.
        /// </summary>
        public override void RemoveFilesFromSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.FileRelationshipCollection files)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRemoveFilesFromSoftwareTitle(session, lockedSoftwareTitle, files); }
                // An exception here skips the Post hook and TraceOut and reaches the caller
                // through the catches.
                this._interceptor.RemoveFilesFromSoftwareTitle(session, lockedSoftwareTitle, files);
            
                if (this.Observer != null) { this.Observer.PostRemoveFilesFromSoftwareTitle(session, lockedSoftwareTitle, files); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Adds program ids to a title object. programIds goes unchanged to
        /// PreAddProgramsToSoftwareTitle, the interceptor and PostAddProgramsToSoftwareTitle.
        /// </summary>
        public override void AddProgramsToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.IdCollection programIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddProgramsToSoftwareTitle(session, lockedSoftwareTitle, programIds); }
                this._interceptor.AddProgramsToSoftwareTitle(session, lockedSoftwareTitle, programIds);
            
                if (this.Observer != null) { this.Observer.PostAddProgramsToSoftwareTitle(session, lockedSoftwareTitle, programIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Int-keyed overload of AddProgramsToSoftwareTitle. Apart from the title argument, it
        /// forwards and traces exactly like the overload above.
        /// </summary>
        public override void AddProgramsToSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId, BrariVan.Core.BOM.IdCollection programIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddProgramsToSoftwareTitle(session, softwareTitleId, programIds); }
                this._interceptor.AddProgramsToSoftwareTitle(session, softwareTitleId, programIds);
            
                if (this.Observer != null) { this.Observer.PostAddProgramsToSoftwareTitle(session, softwareTitleId, programIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Removes program relationships from the title object, taking a
        /// ProgramRelationshipCollection, the collection type for the objects
        /// GetProgramRelationship returns, rather than program ids.
        /// </summary>
        public override void RemoveProgramsFromSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.ProgramRelationshipCollection programs)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRemoveProgramsFromSoftwareTitle(session, lockedSoftwareTitle, programs); }
                this._interceptor.RemoveProgramsFromSoftwareTitle(session, lockedSoftwareTitle, programs);
            
                if (this.Observer != null) { this.Observer.PostRemoveProgramsFromSoftwareTitle(session, lockedSoftwareTitle, programs); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Returns the titles the interceptor finds for one master item id. An empty or null
        /// collection is returned as it comes, since nothing here inspects retVal.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection FindSoftwareTitlesAssociatedWithMasterItem(BrariVan.Core.DataAccess.DBSession session, int masterItemId)
        {
            // Declared without a value, unlike retVal in GetSoftwareTitle. The compiler accepts
            // this because the return is reachable only after the try assigns it.
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreFindSoftwareTitlesAssociatedWithMasterItem(session, masterItemId); }
                retVal = this._interceptor.FindSoftwareTitlesAssociatedWithMasterItem(session, masterItemId);
            
                if (this.Observer != null) { this.Observer.PostFindSoftwareTitlesAssociatedWithMasterItem(session, masterItemId); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes only the session, so both hooks receive nothing but the session. The returned
        /// collection is handed back unchanged and the hooks never see it.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection GetAllActiveSoftwareTitles(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllActiveSoftwareTitles(session); }
                retVal = this._interceptor.GetAllActiveSoftwareTitles(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllActiveSoftwareTitles(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Maps asset ids to the ids of the titles linked with them. Both sides are IdCollection,
        /// the type BatchLockSoftwareTitles and GetSoftwareTitleInfosForIds also take, so the
        /// result can be passed straight to them.
        /// </summary>
        public override BrariVan.Core.BOM.IdCollection GetSoftwareTitleIdsAssociatedWithAssets(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds)
        {
            BrariVan.Core.BOM.IdCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitleIdsAssociatedWithAssets(session, assetIds); }
                retVal = this._interceptor.GetSoftwareTitleIdsAssociatedWithAssets(session, assetIds);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitleIdsAssociatedWithAssets(session, assetIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// The reverse mapping of GetSoftwareTitleIdsAssociatedWithAssets: title ids in, asset ids
        /// out, both as IdCollection, with the result returned as the interceptor built it.
        /// </summary>
        public override BrariVan.Core.BOM.IdCollection GetAssetIdsAssociatedWithSoftwareTitles(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection softwareTitleIds)
        {
            BrariVan.Core.BOM.IdCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAssetIdsAssociatedWithSoftwareTitles(session, softwareTitleIds); }
                retVal = this._interceptor.GetAssetIdsAssociatedWithSoftwareTitles(session, softwareTitleIds);
            
                if (this.Observer != null) { this.Observer.PostGetAssetIdsAssociatedWithSoftwareTitles(session, softwareTitleIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Deletes the given licenses together with their title object. The interceptor receives
        /// both in one call, and the hooks receive the same pair.
        /// </summary>
        public override void DeleteSoftwareLicenses(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseCollection softwareLicensesToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDeleteSoftwareLicenses(session, lockedSoftwareTitle, softwareLicensesToDelete); }
                this._interceptor.DeleteSoftwareLicenses(session, lockedSoftwareTitle, softwareLicensesToDelete);
            
                if (this.Observer != null) { this.Observer.PostDeleteSoftwareLicenses(session, lockedSoftwareTitle, softwareLicensesToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Adds one license to the title object and returns nothing. The Post hook, like Pre,
        /// receives the license object the caller passed in, not anything the interceptor produced.
        /// </summary>
        public override void AddSoftwareLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicenseToAdd)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddSoftwareLicense(session, lockedSoftwareTitle, softwareLicenseToAdd); }
                this._interceptor.AddSoftwareLicense(session, lockedSoftwareTitle, softwareLicenseToAdd);
            
                if (this.Observer != null) { this.Observer.PostAddSoftwareLicense(session, lockedSoftwareTitle, softwareLicenseToAdd); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Retires one license of the title object. The title and the license are forwarded in that
        /// order to both hooks and to the interceptor.
        /// </summary>
        public override void RetireLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicenseToRetire)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRetireLicense(session, lockedSoftwareTitle, softwareLicenseToRetire); }
                this._interceptor.RetireLicense(session, lockedSoftwareTitle, softwareLicenseToRetire);
            
                if (this.Observer != null) { this.Observer.PostRetireLicense(session, lockedSoftwareTitle, softwareLicenseToRetire); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Forwards all six arguments: the title, the license, the new description, the count and
        /// the assets to reassociate. It returns the license the interceptor gives back, which
        /// neither hook sees. Nothing here checks the count or the description, so a count of 0 or
        /// below, or a null description, reaches the interceptor as given.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense RenewLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicenseToRenew, string newLicenseDescription, int licenseCountToRenew, BrariVan.Core.BOM.SoftwareLicensing.AssociatedAssetCollection assetsToReassociate)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRenewLicense(session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate); }
                // The returned license comes from the interceptor, so the caller must use retVal
                // rather than softwareLicenseToRenew to see it.
                retVal = this._interceptor.RenewLicense(session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate);
            
                if (this.Observer != null) { this.Observer.PostRenewLicense(session, lockedSoftwareTitle, softwareLicenseToRenew, newLicenseDescription, licenseCountToRenew, assetsToReassociate); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Same argument list and steps as RenewLicense, sent to the upgrade hooks and to the
        /// interceptor's UpgradeLicense. The returned license is whatever the interceptor produces,
        /// and the hooks only see the inputs.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense UpgradeLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToUpgrade, BrariVan.Core.BOM.SoftwareLicensing.AssociatedAssetCollection assetsToReassociate)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreUpgradeLicense(session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate); }
                retVal = this._interceptor.UpgradeLicense(session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate);
            
                if (this.Observer != null) { this.Observer.PostUpgradeLicense(session, lockedSoftwareTitle, softwareLicenseToUpgrade, newLicenseDescription, licenseCountToUpgrade, assetsToReassociate); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Passes the license as it was (softwareLicenseToEdit) and its edited form, after the
        /// title and in that order. Both are SoftwareLicense, so a call with the two swapped still
        /// compiles; the order is the caller's responsibility.
        /// </summary>
        public override void HandleLicenseChanged(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicenseToEdit, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense editedSoftwareLicense)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicenseChanged(session, lockedSoftwareTitle, softwareLicenseToEdit, editedSoftwareLicense); }
                this._interceptor.HandleLicenseChanged(session, lockedSoftwareTitle, softwareLicenseToEdit, editedSoftwareLicense);
            
                if (this.Observer != null) { this.Observer.PostHandleLicenseChanged(session, lockedSoftwareTitle, softwareLicenseToEdit, editedSoftwareLicense); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Revokes for a collection of asset representations under a title object. The two
        /// RevokeLicense overloads take a different number of arguments, so the compiler never
        /// confuses them.
        /// </summary>
        public override void RevokeLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.AssetRepresentationCollection assetRepresentations)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRevokeLicense(session, lockedSoftwareTitle, assetRepresentations); }
                this._interceptor.RevokeLicense(session, lockedSoftwareTitle, assetRepresentations);
            
                if (this.Observer != null) { this.Observer.PostRevokeLicense(session, lockedSoftwareTitle, assetRepresentations); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Revokes by a title id and one asset id. Both are int, so swapping softwareTitleId and
        /// assetId still compiles and reaches the interceptor unchanged.
        /// </summary>
        public override void RevokeLicense(BrariVan.Core.DataAccess.DBSession session, int softwareTitleId, int assetId)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreRevokeLicense(session, softwareTitleId, assetId); }
                this._interceptor.RevokeLicense(session, softwareTitleId, assetId);
            
                if (this.Observer != null) { this.Observer.PostRevokeLicense(session, softwareTitleId, assetId); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Assigns one license to several asset representations under the title object. The
        /// argument order here (title, assets, license) differs from AddAssetsToLicense, which
        /// takes the license before the title.
        /// </summary>
        public override void AssignLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockedSoftwareTitle, BrariVan.Core.BOM.SoftwareLicensing.AssetRepresentationCollection assetRepresentationCollection, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicense)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAssignLicense(session, lockedSoftwareTitle, assetRepresentationCollection, softwareLicense); }
                this._interceptor.AssignLicense(session, lockedSoftwareTitle, assetRepresentationCollection, softwareLicense);
            
                if (this.Observer != null) { this.Observer.PostAssignLicense(session, lockedSoftwareTitle, assetRepresentationCollection, softwareLicense); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Adds assets by id to a license. Here the license comes first and the title second, the
        /// reverse of AssignLicense, and the title parameter is named softwareTitle rather than
        /// lockedSoftwareTitle.
        /// </summary>
        public override void AddAssetsToLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense license, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle softwareTitle, BrariVan.Core.BOM.IdCollection assetIds)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreAddAssetsToLicense(session, license, softwareTitle, assetIds); }
                this._interceptor.AddAssetsToLicense(session, license, softwareTitle, assetIds);
            
                if (this.Observer != null) { this.Observer.PostAddAssetsToLicense(session, license, softwareTitle, assetIds); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Returns a DataSet of assets for the title and license, filtered by the given search
        /// handler. The DataSet goes back as the interceptor built it; neither hook receives it.
        /// </summary>
        public override DataSet GetAvailableAssetsSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle softwareTitle, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense softwareLicense, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAvailableAssetsSearchResults(session, softwareTitle, softwareLicense, searchHandler); }
                retVal = this._interceptor.GetAvailableAssetsSearchResults(session, softwareTitle, softwareLicense, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetAvailableAssetsSearchResults(session, softwareTitle, softwareLicense, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Turns free-text searchTerms into a SearchHandler, the type that
        /// GetAvailableSoftwareFilesSearchResults takes to produce rows. An empty or null string is
        /// forwarded unchanged.
        /// </summary>
        public override BrariVan.Core.Search.SearchHandler SearchSoftwareFiles(BrariVan.Core.DataAccess.DBSession session, string searchTerms)
        {
            BrariVan.Core.Search.SearchHandler retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreSearchSoftwareFiles(session, searchTerms); }
                retVal = this._interceptor.SearchSoftwareFiles(session, searchTerms);
            
                if (this.Observer != null) { this.Observer.PostSearchSoftwareFiles(session, searchTerms); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Produces the file rows for a title from a handler such as the one SearchSoftwareFiles
        /// returns. The title and the handler are both passed on, and the DataSet comes back
        /// untouched.
        /// </summary>
        public override DataSet GetAvailableSoftwareFilesSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle softwareTitle, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAvailableSoftwareFilesSearchResults(session, softwareTitle, searchHandler); }
                retVal = this._interceptor.GetAvailableSoftwareFilesSearchResults(session, softwareTitle, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetAvailableSoftwareFilesSearchResults(session, softwareTitle, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Builds a SearchHandler for programs from searchTerms. Its type matches the handler
        /// parameter of GetAvailableProgramsSearchResults.
        /// </summary>
        public override BrariVan.Core.Search.SearchHandler SearchPrograms(BrariVan.Core.DataAccess.DBSession session, string searchTerms)
        {
            BrariVan.Core.Search.SearchHandler retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreSearchPrograms(session, searchTerms); }
                retVal = this._interceptor.SearchPrograms(session, searchTerms);
            
                if (this.Observer != null) { this.Observer.PostSearchPrograms(session, searchTerms); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns program rows for a title as a DataSet, using the handler passed in. Only the
        /// interceptor reads the handler; this method just forwards it.
        /// </summary>
        public override DataSet GetAvailableProgramsSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle softwareTitle, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAvailableProgramsSearchResults(session, softwareTitle, searchHandler); }
                retVal = this._interceptor.GetAvailableProgramsSearchResults(session, softwareTitle, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetAvailableProgramsSearchResults(session, softwareTitle, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns master item rows for the title that match the given handler, as a DataSet. The
        /// handler is passed on as given and is not inspected here.
        /// </summary>
        public override DataSet GetAvailableMasterItemsSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle softwareTitle, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAvailableMasterItemsSearchResults(session, softwareTitle, searchHandler); }
                retVal = this._interceptor.GetAvailableMasterItemsSearchResults(session, softwareTitle, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetAvailableMasterItemsSearchResults(session, softwareTitle, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Builds a SearchHandler for licenses from searchTerms. Its type matches the parameter of
        /// GetSoftwareLicenseSearchResults.
        /// </summary>
        public override BrariVan.Core.Search.SearchHandler SearchSoftwareLicenses(BrariVan.Core.DataAccess.DBSession session, string searchTerms)
        {
            BrariVan.Core.Search.SearchHandler retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreSearchSoftwareLicenses(session, searchTerms); }
                retVal = this._interceptor.SearchSoftwareLicenses(session, searchTerms);
            
                if (this.Observer != null) { this.Observer.PostSearchSoftwareLicenses(session, searchTerms); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Unlike the GetAvailable... methods, this takes no title: the license rows depend only on
        /// the session and the handler.
        /// </summary>
        public override DataSet GetSoftwareLicenseSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseSearchResults(session, searchHandler); }
                retVal = this._interceptor.GetSoftwareLicenseSearchResults(session, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseSearchResults(session, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Builds a SearchHandler for titles from searchTerms. Its type matches the parameter of
        /// GetSoftwareTitleSearchResults below.
        /// </summary>
        public override BrariVan.Core.Search.SearchHandler SearchSoftwareTitles(BrariVan.Core.DataAccess.DBSession session, string searchTerms)
        {
            BrariVan.Core.Search.SearchHandler retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreSearchSoftwareTitles(session, searchTerms); }
                retVal = this._interceptor.SearchSoftwareTitles(session, searchTerms);
            
                if (this.Observer != null) { this.Observer.PostSearchSoftwareTitles(session, searchTerms); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the title rows for a handler as a DataSet. The Pre and Post hooks receive the
        /// handler, but not the rows.
        /// </summary>
        public override DataSet GetSoftwareTitleSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler)
        {
            DataSet retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitleSearchResults(session, searchHandler); }
                retVal = this._interceptor.GetSoftwareTitleSearchResults(session, searchHandler);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitleSearchResults(session, searchHandler); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// One of five Delete overloads, chosen by the static type of the second argument; each
        /// calls the PreDelete and PostDelete overloads for that same type. DeletePublisher below
        /// deletes through a separately named interceptor method and hooks.
        /// </summary>
        public override void Delete(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.Publisher publisherToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDelete(session, publisherToDelete); }
                this._interceptor.Delete(session, publisherToDelete);
            
                if (this.Observer != null) { this.Observer.PostDelete(session, publisherToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Delete overload for a SoftwareLicenseStatus. A variable typed as SoftwareLicenseStatus
        /// selects it, and with it the status overloads of PreDelete, PostDelete and the
        /// interceptor's Delete.
        /// </summary>
        public override void Delete(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus softwareLicenseStatusToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDelete(session, softwareLicenseStatusToDelete); }
                this._interceptor.Delete(session, softwareLicenseStatusToDelete);
            
                if (this.Observer != null) { this.Observer.PostDelete(session, softwareLicenseStatusToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Delete overload for a SoftwareLicenseType. DeleteSoftwareLicenseType further down goes
        /// through differently named hooks, so observers see the two routes separately.
        /// </summary>
        public override void Delete(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType softwareLicenseTypeToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDelete(session, softwareLicenseTypeToDelete); }
                this._interceptor.Delete(session, softwareLicenseTypeToDelete);
            
                if (this.Observer != null) { this.Observer.PostDelete(session, softwareLicenseTypeToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Delete overload for a SoftwareLicenseSourceType. The separately named
        /// DeleteSoftwareLicenseSourceType is a second route to the interceptor.
        /// </summary>
        public override void Delete(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDelete(session, softwareLicenseSourceTypeToDelete); }
                this._interceptor.Delete(session, softwareLicenseSourceTypeToDelete);
            
                if (this.Observer != null) { this.Observer.PostDelete(session, softwareLicenseSourceTypeToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Delete overload for a SoftwareLicenseOrigin. A bare null as the second argument would be
        /// ambiguous among the five overloads and needs a cast to pick one.
        /// </summary>
        public override void Delete(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin softwareLicenseOriginToDelete)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDelete(session, softwareLicenseOriginToDelete); }
                this._interceptor.Delete(session, softwareLicenseOriginToDelete);
            
                if (this.Observer != null) { this.Observer.PostDelete(session, softwareLicenseOriginToDelete); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Takes only the license. The Post hook runs after the interceptor returns and before the
        /// trace ends, with the same license object.
        /// </summary>
        public override void HandlePurchaseOrderNumberChange(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense license)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandlePurchaseOrderNumberChange(session, license); }
                this._interceptor.HandlePurchaseOrderNumberChange(session, license);
            
                if (this.Observer != null) { this.Observer.PostHandlePurchaseOrderNumberChange(session, license); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
		}

        /// <summary>
        /// Takes only the session. The int comes straight from the interceptor and is not
        /// interpreted here, and neither hook receives it.
        /// </summary>
        public override int HandleLicenseExpiration(BrariVan.Core.DataAccess.DBSession session)
        {
            int retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicenseExpiration(session); }
                retVal = this._interceptor.HandleLicenseExpiration(session);
            
                if (this.Observer != null) { this.Observer.PostHandleLicenseExpiration(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Same shape as HandleLicenseExpiration but routed to the pending-expiration hooks and
        /// interceptor method. Its int result is returned unchanged.
        /// </summary>
        public override int HandleLicensePendingExpiration(BrariVan.Core.DataAccess.DBSession session)
        {
            int retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicensePendingExpiration(session); }
                retVal = this._interceptor.HandleLicensePendingExpiration(session);
            
                if (this.Observer != null) { this.Observer.PostHandleLicensePendingExpiration(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Session-only handler for overused titles. The interceptor's int is passed back
        /// unchanged; an exception skips the Post hook and TraceOut.
        /// </summary>
        public override int HandleTitleOverUsed(BrariVan.Core.DataAccess.DBSession session)
        {
            int retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleTitleOverUsed(session); }
                retVal = this._interceptor.HandleTitleOverUsed(session);
            
                if (this.Observer != null) { this.Observer.PostHandleTitleOverUsed(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Session-only handler routed to the approaching-critical-usage hooks. As with the other
        /// three handlers, this method does no work of its own beyond forwarding and tracing.
        /// </summary>
        public override int HandleTitleApproachingCriticalUsageLevel(BrariVan.Core.DataAccess.DBSession session)
        {
            int retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleTitleApproachingCriticalUsageLevel(session); }
                retVal = this._interceptor.HandleTitleApproachingCriticalUsageLevel(session);
            
                if (this.Observer != null) { this.Observer.PostHandleTitleApproachingCriticalUsageLevel(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes a license and a single AssociatedAsset, whereas RevokeLicense takes asset
        /// representations or ids. Both arguments go unchanged to the hooks and to the interceptor.
        /// </summary>
        public override void HandleLicenseRevoked(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense license, BrariVan.Core.BOM.SoftwareLicensing.AssociatedAsset asset)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicenseRevoked(session, license, asset); }
                this._interceptor.HandleLicenseRevoked(session, license, asset);
            
                if (this.Observer != null) { this.Observer.PostHandleLicenseRevoked(session, license, asset); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Takes only the license and forwards it to the retired hooks and to the interceptor's
        /// HandleLicenseRetired.
        /// </summary>
        public override void HandleLicenseRetired(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense license)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicenseRetired(session, license); }
                this._interceptor.HandleLicenseRetired(session, license);
            
                if (this.Observer != null) { this.Observer.PostHandleLicenseRetired(session, license); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Takes only the license. Errors that do not derive from BaseException become a
        /// SoftwareLicensingException, as in every method here.
        /// </summary>
        public override void HandleLicenseDeleted(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense license)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreHandleLicenseDeleted(session, license); }
                this._interceptor.HandleLicenseDeleted(session, license);
            
                if (this.Observer != null) { this.Observer.PostHandleLicenseDeleted(session, license); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        
        /// <summary>
        /// Returns the title the interceptor produces from o. The Post hook receives o, not that
        /// result, so an observer sees the input object only.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle CreateSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreateSoftwareTitle(session, o); }
                retVal = this._interceptor.CreateSoftwareTitle(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreateSoftwareTitle(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the interceptor's bool unchanged. The Post hook runs for both true and false,
        /// since only an exception skips it, so an observer cannot tell a refused lock from a
        /// granted one by the hook call alone.
        /// </summary>
        public override bool LockSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockableObject)
        {
            bool retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreLockSoftwareTitle(session, lockableObject); }
                retVal = this._interceptor.LockSoftwareTitle(session, lockableObject);
            
                if (this.Observer != null) { this.Observer.PostLockSoftwareTitle(session, lockableObject); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes the id as object, unlike the int id of GetSoftwareTitle. Any boxed value compiles
        /// and is forwarded; nothing in this method checks its type.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleInfo GetSoftwareTitleInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitleInfo(session, id); }
                retVal = this._interceptor.GetSoftwareTitleInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitleInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// First of six Convert overloads, each turning an Info object into its full object. The
        /// static type of info selects the overload and the matching PreConvert and PostConvert. A
        /// bare null is ambiguous between them and needs a cast.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns every title the interceptor matches to titleName as a collection, where
        /// GetSoftwareTitle returns one. An empty or null name is forwarded as given.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection GetAllSoftwareTitlesByName(BrariVan.Core.DataAccess.DBSession session, string titleName)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareTitlesByName(session, titleName); }
                retVal = this._interceptor.GetAllSoftwareTitlesByName(session, titleName);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareTitlesByName(session, titleName); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Counterpart of LockSoftwareTitle. The bool from the interceptor is returned as is, and
        /// the Post hook fires for both outcomes.
        /// </summary>
        public override bool UnlockSoftwareTitle(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitle lockableObject)
        {
            bool retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreUnlockSoftwareTitle(session, lockableObject); }
                retVal = this._interceptor.UnlockSoftwareTitle(session, lockableObject);
            
                if (this.Observer != null) { this.Observer.PostUnlockSoftwareTitle(session, lockableObject); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Fetches Info objects for a set of ids in one call. An empty IdCollection is forwarded as
        /// is, and the hooks receive the ids, not the result.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection ids)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitleInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitleInfosForIds(session, ids); }
                retVal = this._interceptor.GetSoftwareTitleInfosForIds(session, ids);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitleInfosForIds(session, ids); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns permission entries for the given title ids. The collection comes from the
        /// interceptor and is returned unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection ids)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareTitlePermissionCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareTitlePermissions(session, ids); }
                retVal = this._interceptor.GetSoftwareTitlePermissions(session, ids);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareTitlePermissions(session, ids); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one license by an object-typed id. The hooks receive the id, and the license goes
        /// back to the caller unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense GetSoftwareLicense(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicense(session, id); }
                retVal = this._interceptor.GetSoftwareLicense(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicense(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Info-level lookup of one license by id. The Convert overload below accepts the
        /// SoftwareLicenseInfo type it returns.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseInfo GetSoftwareLicenseInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseInfo(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Converts a SoftwareLicenseInfo to a SoftwareLicense through the SoftwareLicenseInfo
        /// overloads of PreConvert, PostConvert and the interceptor's Convert.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Stores a license object. It takes no title, unlike AddSoftwareLicense and RetireLicense,
        /// which forward a title and a license together.
        /// </summary>
        public override void PersistSoftwareLicense(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicense o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PrePersistSoftwareLicense(session, o); }
                this._interceptor.PersistSoftwareLicense(session, o);
            
                if (this.Observer != null) { this.Observer.PostPersistSoftwareLicense(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Returns the publisher the interceptor produces from o; the Pre and Post hooks both
        /// receive o.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.Publisher CreatePublisher(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.Publisher o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.Publisher retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreatePublisher(session, o); }
                retVal = this._interceptor.CreatePublisher(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreatePublisher(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one publisher by an object-typed id and returns it unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.Publisher GetPublisher(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.Publisher retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetPublisher(session, id); }
                retVal = this._interceptor.GetPublisher(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetPublisher(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Stores a publisher; void, so success shows only as the absence of an exception.
        /// </summary>
        public override void PersistPublisher(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.Publisher o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PrePersistPublisher(session, o); }
                this._interceptor.PersistPublisher(session, o);
            
                if (this.Observer != null) { this.Observer.PostPersistPublisher(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Publisher overload of Convert, selected because info is typed PublisherInfo, which sends
        /// it to the PublisherInfo overloads of PreConvert and PostConvert.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.Publisher Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.PublisherInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.Publisher retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Info-level lookup of a publisher; its result type is the one the Convert overload above
        /// takes.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.PublisherInfo GetPublisherInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.PublisherInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetPublisherInfo(session, id); }
                retVal = this._interceptor.GetPublisherInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetPublisherInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes only the session and returns the whole PublisherInfo collection as built by the
        /// interceptor.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.PublisherInfoCollection GetAllPublisherInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.PublisherInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllPublisherInfos(session); }
                retVal = this._interceptor.GetAllPublisherInfos(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllPublisherInfos(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns full Publisher objects, where GetAllPublisherInfos returns the Info collection;
        /// the two forward to different interceptor methods.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.PublisherCollection GetAllPublishers(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.PublisherCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllPublishers(session); }
                retVal = this._interceptor.GetAllPublishers(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllPublishers(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns all publishers the interceptor matches to name. A null or empty name is not
        /// screened here.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.PublisherCollection FindPublishersByName(BrariVan.Core.DataAccess.DBSession session, string name)
        {
            BrariVan.Core.BOM.SoftwareLicensing.PublisherCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreFindPublishersByName(session, name); }
                retVal = this._interceptor.FindPublishersByName(session, name);
            
                if (this.Observer != null) { this.Observer.PostFindPublishersByName(session, name); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Named counterpart of Delete(session, Publisher). It calls PreDeletePublisher,
        /// PostDeletePublisher and the interceptor's DeletePublisher instead of the Delete
        /// overloads.
        /// </summary>
        public override void DeletePublisher(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.Publisher o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDeletePublisher(session, o); }
                this._interceptor.DeletePublisher(session, o);
            
                if (this.Observer != null) { this.Observer.PostDeletePublisher(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Returns the status created from o by the interceptor. As in the other Create methods,
        /// retVal starts as null and the Post hook receives o.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus CreateSoftwareLicenseStatus(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreateSoftwareLicenseStatus(session, o); }
                retVal = this._interceptor.CreateSoftwareLicenseStatus(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreateSoftwareLicenseStatus(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one status by an object-typed id and returns it unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus GetSoftwareLicenseStatus(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseStatus(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseStatus(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseStatus(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Status overload of Convert, reached when info is typed SoftwareLicenseStatusInfo.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatus retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Info-level status lookup by id; the result fits the Convert overload above.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseStatusInfo(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseStatusInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseStatusInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the SoftwareLicenseStatusInfo collection for the session, unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseStatusInfos(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseStatusInfos(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseStatusInfos(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns full status objects, where GetAllSoftwareLicenseStatusInfos returns the Info
        /// collection; each goes through its own interceptor method and hooks.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseStatusCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseStatus(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseStatus(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseStatus(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the license type the interceptor creates from o. An exception from the
        /// interceptor leaves nothing returned and skips PostCreateSoftwareLicenseType.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType CreateSoftwareLicenseType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreateSoftwareLicenseType(session, o); }
                retVal = this._interceptor.CreateSoftwareLicenseType(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreateSoftwareLicenseType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes one object-typed id and returns one SoftwareLicenseType, forwarding to the
        /// interceptor method of the same name.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType GetSoftwareLicenseTypes(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseTypes(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseTypes(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseTypes(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// License-type overload of Convert, selected by the SoftwareLicenseTypeInfo type of info.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Stores a license type; o goes to PrePersistSoftwareLicenseType, the interceptor and
        /// PostPersistSoftwareLicenseType in that order.
        /// </summary>
        public override void PersistSoftwareLicenseType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PrePersistSoftwareLicenseType(session, o); }
                this._interceptor.PersistSoftwareLicenseType(session, o);
            
                if (this.Observer != null) { this.Observer.PostPersistSoftwareLicenseType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Info-level lookup of one license type by id.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseTypeInfo(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseTypeInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseTypeInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the SoftwareLicenseTypeInfo collection from the interceptor as is.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseTypeInfos(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseTypeInfos(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseTypeInfos(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the full SoftwareLicenseType collection, the counterpart of
        /// GetAllSoftwareLicenseTypeInfos above.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseTypes(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseTypes(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseTypes(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the license types matching name as a collection; the hooks get the name, not the
        /// matches.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(BrariVan.Core.DataAccess.DBSession session, string name)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseTypeCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreFindSoftwareLicenseTypesByName(session, name); }
                retVal = this._interceptor.FindSoftwareLicenseTypesByName(session, name);
            
                if (this.Observer != null) { this.Observer.PostFindSoftwareLicenseTypesByName(session, name); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Separate route from Delete(session, SoftwareLicenseType): it reaches
        /// PreDeleteSoftwareLicenseType and the interceptor's DeleteSoftwareLicenseType, so
        /// observers see the two routes through different hooks.
        /// </summary>
        public override void DeleteSoftwareLicenseType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseType o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDeleteSoftwareLicenseType(session, o); }
                this._interceptor.DeleteSoftwareLicenseType(session, o);
            
                if (this.Observer != null) { this.Observer.PostDeleteSoftwareLicenseType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Returns permission entries for license ids, the license counterpart of
        /// GetSoftwareTitlePermissions.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection ids)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicensePermissionCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicensePermissions(session, ids); }
                retVal = this._interceptor.GetSoftwareLicensePermissions(session, ids);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicensePermissions(session, ids); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the source type the interceptor creates from o; the Pre and Post hooks both
        /// receive o.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreateSoftwareLicenseSourceType(session, o); }
                retVal = this._interceptor.CreateSoftwareLicenseSourceType(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreateSoftwareLicenseSourceType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes one id and returns one SoftwareLicenseSourceType. GetSoftwareLicenseSourceType
        /// further down has the same signature but forwards to a different interceptor method and
        /// hooks.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseSourceTypes(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseSourceTypes(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseSourceTypes(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Source-type overload of Convert, selected by the SoftwareLicenseSourceTypeInfo type of
        /// info.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Stores a source type; a failure skips PostPersistSoftwareLicenseSourceType and TraceOut.
        /// </summary>
        public override void PersistSoftwareLicenseSourceType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PrePersistSoftwareLicenseSourceType(session, o); }
                this._interceptor.PersistSoftwareLicenseSourceType(session, o);
            
                if (this.Observer != null) { this.Observer.PostPersistSoftwareLicenseSourceType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Info-level lookup of one source type by id.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseSourceTypeInfo(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseSourceTypeInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseSourceTypeInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the SoftwareLicenseSourceTypeInfo collection as the interceptor built it.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseSourceTypeInfos(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseSourceTypeInfos(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseSourceTypeInfos(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns full source type objects, the counterpart of
        /// GetAllSoftwareLicenseSourceTypeInfos.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseSourceTypes(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseSourceTypes(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseSourceTypes(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the source types matching name; the string is forwarded without checks.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(BrariVan.Core.DataAccess.DBSession session, string name)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceTypeCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreFindSoftwareLicenseSourceTypesByName(session, name); }
                retVal = this._interceptor.FindSoftwareLicenseSourceTypesByName(session, name);
            
                if (this.Observer != null) { this.Observer.PostFindSoftwareLicenseSourceTypesByName(session, name); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Named counterpart of Delete(session, SoftwareLicenseSourceType), running its own Pre and
        /// Post hooks.
        /// </summary>
        public override void DeleteSoftwareLicenseSourceType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType o)
        {
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreDeleteSoftwareLicenseSourceType(session, o); }
                this._interceptor.DeleteSoftwareLicenseSourceType(session, o);
            
                if (this.Observer != null) { this.Observer.PostDeleteSoftwareLicenseSourceType(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            
        }

        /// <summary>
        /// Same signature and return type as GetSoftwareLicenseSourceTypes above, but sent to
        /// GetSoftwareLicenseSourceType on the interceptor and to the hooks of that name.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType GetSoftwareLicenseSourceType(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseSourceType retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseSourceType(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseSourceType(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseSourceType(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the origin the interceptor creates from o; retVal starts as null, as in the
        /// other Create methods.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin o)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin retVal = null;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreCreateSoftwareLicenseOrigin(session, o); }
                retVal = this._interceptor.CreateSoftwareLicenseOrigin(session, o);
            
                if (this.Observer != null) { this.Observer.PostCreateSoftwareLicenseOrigin(session, o); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Takes one id and returns one SoftwareLicenseOrigin, forwarding to the interceptor method
        /// of the same name.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin GetSoftwareLicenseOrigins(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseOrigins(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseOrigins(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseOrigins(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Last of the six Convert overloads, reached when info is typed SoftwareLicenseOriginInfo.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin Convert(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginInfo info)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOrigin retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreConvert(session, info); }
                retVal = this._interceptor.Convert(session, info);
            
                if (this.Observer != null) { this.Observer.PostConvert(session, info); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Info-level lookup of one origin by id.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginInfo retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetSoftwareLicenseOriginInfo(session, id); }
                retVal = this._interceptor.GetSoftwareLicenseOriginInfo(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetSoftwareLicenseOriginInfo(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the SoftwareLicenseOriginInfo collection for the session, unchanged.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginInfoCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseOriginInfos(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseOriginInfos(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseOriginInfos(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Returns full origin objects, the counterpart of GetAllSoftwareLicenseOriginInfos.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(BrariVan.Core.DataAccess.DBSession session)
        {
            BrariVan.Core.BOM.SoftwareLicensing.SoftwareLicenseOriginCollection retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAllSoftwareLicenseOrigins(session); }
                retVal = this._interceptor.GetAllSoftwareLicenseOrigins(session);
            
                if (this.Observer != null) { this.Observer.PostGetAllSoftwareLicenseOrigins(session); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one product relationship by an object-typed id; its type is the element type of
        /// the collection RemoveMasterItemsFromSoftwareTitle takes.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.ProductRelationship GetProductRelationship(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.ProductRelationship retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetProductRelationship(session, id); }
                retVal = this._interceptor.GetProductRelationship(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetProductRelationship(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one file relationship by id; its type matches the collection
        /// RemoveFilesFromSoftwareTitle takes.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.FileRelationship GetFileRelationship(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.FileRelationship retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetFileRelationship(session, id); }
                retVal = this._interceptor.GetFileRelationship(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetFileRelationship(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one program relationship by id; its type matches the collection
        /// RemoveProgramsFromSoftwareTitle takes.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.ProgramRelationship GetProgramRelationship(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.ProgramRelationship retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetProgramRelationship(session, id); }
                retVal = this._interceptor.GetProgramRelationship(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetProgramRelationship(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// Loads one asset relationship by id and returns it as the interceptor built it.
        /// </summary>
        public override BrariVan.Core.BOM.SoftwareLicensing.AssetRelationship GetAssetRelationship(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            BrariVan.Core.BOM.SoftwareLicensing.AssetRelationship retVal;
            try
            {
                BrariVan.Utility.Common.Stopwatch stopwatch = BrariVan.Utility.Common.Logging.Log.TraceIn(SoftwareLicensing.ServiceLoggingCategory);
                if (this.Observer != null) { this.Observer.PreGetAssetRelationship(session, id); }
                retVal = this._interceptor.GetAssetRelationship(session, id);
            
                if (this.Observer != null) { this.Observer.PostGetAssetRelationship(session, id); }
                BrariVan.Utility.Common.Logging.Log.TraceOut(SoftwareLicensing.ServiceLoggingCategory, stopwatch);
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
            return retVal;
        }

        /// <summary>
        /// We implement this interface so that we can be sure to clean our resources,
        /// no matter what happens in the client application.
        /// </summary>
        public override void Dispose()
        {
            // Runs the cleanup now. SuppressFinalize then removes this object from the
            // finalization queue, so the finalizer will not start a second cleanup; _disposed
            // would stop one anyway.
            this.Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// The flag is not read: the Dispose() path and the finalizer path both run OnDispose, and
        /// _disposed makes it happen once. Example: calling Dispose() twice runs OnDispose only on
        /// the first call.
        /// </summary>
        private void Dispose(bool disposeManagedResources)
        {
            if (!this._disposed)
            {
                // OnDispose runs before the flag is set. Any exception inside OnDispose is caught
                // there, so control comes back and _disposed becomes true.
                this.OnDispose();
                this._disposed = true;
            }
        }

        #region IComponentInstance Members

        /// <summary>
        /// Must run before any service call: it stores the credentials and builds the interceptor
        /// chain. The cast happens before the try, so initData of another type throws
        /// InvalidCastException unwrapped, while null passes the cast and is stored as null
        /// credentials.
        /// </summary>
        public override void OnInit(object initData)
        {
            this._credentials = (SecurityCredentials)initData;
            try
            {
                InitializeInterceptorInstance();
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex)
            {
                // A failure that does not derive from BaseException during setup, such as a
                // configuration lookup or a reflection error, becomes a SoftwareLicensingException
                // with ComponentInitializationError and this class name as its argument.
                throw new SoftwareLicensingException(ex, BrariVan.Framework.ErrorHandling.ErrorCode.ComponentInitializationError, new object[] { "SoftwareLicensingLocal" });
            }
        }

        /// <summary>
        /// Acts only once the strategy is set up and is a SingletonInstanceCreationStrategy; with
        /// any other strategy, or before the first OnInit, it does nothing. initData is not read:
        /// the shared implementation is reinitialised with the credentials this instance stored in
        /// OnInit.
        /// </summary>
        public override void OnReinit(object initData)
        {
            SoftwareLicensingImpl impl;
            if (IsCreationStrategyInitialized && CreationStrategy is BrariVan.Framework.Component.SingletonInstanceCreationStrategy)
            {
                // The lock keeps this reinitialisation from overlapping the first-time setup or
                // another instance reinitialising the same shared object.
                lock (ObjectLock)
                {
                    impl = (SoftwareLicensingImpl)CreationStrategy.GetInstance(ImplementationClassName);
                    impl.OnReinit(this._credentials);
                }
            }
        }

        /// <summary>
        /// Builds the chain that every service call goes through: the interceptor, then
        /// SoftwareLicensingSecure, then the SoftwareLicensingImpl. The interceptor gets OnInit
        /// with the credentials before its SecureDelegator is set.
        /// </summary>
        private void InitializeInterceptorInstance()
        {
            SoftwareLicensingImpl implObj = this.GetImplementationInstance();
            // Wraps the implementation; the interceptor reaches it only through this delegator.
            ISoftwareLicensingSecureDelegator secureDelegator = new SoftwareLicensingSecure(implObj);

            // Each wrapper gets its own interceptor from InterceptorHelper; calling OnInit again
            // replaces the previous one in _interceptor.
            _interceptor = InterceptorHelper.GetInterceptorInstance();
            _interceptor.OnInit(this._credentials);
            _interceptor.SecureDelegator = secureDelegator;
        }

        /// <summary>
        /// Returns the implementation for this wrapper through the static CreationStrategy, running
        /// a one-time setup under ObjectLock on first use. Trace with a singleton strategy: the
        /// first call sets up the strategy, fetches the shared object and calls OnInit on it inside
        /// the lock. Later calls skip the setup and fetch the object again; they call OnInit only
        /// when the strategy is an AlwaysCreateInstanceCreationStrategy.
        /// </summary>
        private SoftwareLicensingImpl GetImplementationInstance()
        {
            // Stays null unless the locked setup already fetched and initialised a singleton; in
            // that case the fetch below is skipped.
            SoftwareLicensingImpl impl = null;
            // Names the strategy to create; it is read from the settings only by the first-time
            // setup below.
            InstanceCreationStrategyType type = InstanceCreationStrategyType.Simple;

            // The flag is tested once without the lock and again inside it: after setup, callers
            // skip the lock entirely, and only one thread at a time runs the setup.
            if (!IsCreationStrategyInitialized)
            {
                lock (ObjectLock)
                {
                    if (!IsCreationStrategyInitialized)
                    {
                        // Both values come from the deployment spec of the SoftwareLicensing
                        // configuration and go into static fields shared by every instance.
                        ImplementationClassName = SoftwareLicensing.ConfigurationManager.DeploymentSpec.ImplementationClass;
                        // Sets the static CreationStrategyType and the local type in one
                        // statement; calls after setup never reach this line, so their local keeps
                        // its initial value.
                        type = CreationStrategyType = SoftwareLicensing.ConfigurationManager.DeploymentSpec.InstanceCreationStrategy;
                        BrariVan.Core.Configuration.ConfigurationSection rampComponentConfigSection =
                                BrariVan.Core.Configuration.RampComponentConfiguration.GetComponentFrameworkConfigurationSection();
                        // The parameter name is the enum member's name plus
                        // "InstanceCreationStrategy": for InstanceCreationStrategyType.Simple it
                        // reads the Class attribute of SimpleInstanceCreationStrategy to get the
                        // type name to load.
                        string instanceCreationStrategyClassName = rampComponentConfigSection.GetParameter(Enum.GetName(typeof(InstanceCreationStrategyType), type) +
                            "InstanceCreationStrategy").GetAttribute("Class").Value;

                        // Type.GetType looks in the calling assembly and mscorlib unless the name
                        // is assembly-qualified. An unresolved name gives null,
                        // Activator.CreateInstance then throws, and OnInit reports that as
                        // ComponentInitializationError.
                        Type strategyType = System.Type.GetType(instanceCreationStrategyClassName);
                        CreationStrategy = (IInstanceCreationStrategy)Activator.CreateInstance(strategyType);
                        // Logs the strategy's ToString at debug level, so the strategy in use can
                        // be found in the log.
                        BrariVan.Utility.Common.Logging.Log.Debug(ServiceLoggingCategory, "Using " + CreationStrategy + " to obtain instance of SoftwareLicensingImpl");
                    }

                    // Runs inside the lock even when another thread did the setup. A null strategy
                    // is reported as ComponentInitializationError naming the strategy.
                    if (CreationStrategy == null)
                    {
                        throw new SoftwareLicensingException(BrariVan.Framework.ErrorHandling.ErrorCode.ComponentInitializationError, new Object[] { "SoftwareLicensing Strategy" });
                    }

                    // Reached only by callers that found the flag false before taking the lock,
                    // normally just the first. Each of them fetches the singleton and calls OnInit
                    // with its own credentials, and later callers never do.
                    if (CreationStrategy is SingletonInstanceCreationStrategy)
                    {
                        impl = (SoftwareLicensingImpl)CreationStrategy.GetInstance(ImplementationClassName);
                        impl.OnInit(this._credentials);
                    }
                    // Set only after the strategy exists and any singleton has been initialised.
                    // If anything above throws, it stays false and the next OnInit runs the whole
                    // setup again.
                    IsCreationStrategyInitialized = true;
                }
            }

            // Null here on every call after the setup, and during the setup for any strategy other
            // than a singleton.
            if (impl == null)
            {
                impl = (SoftwareLicensingImpl)CreationStrategy.GetInstance(ImplementationClassName);
                // This path calls OnInit only when the strategy is an
                // AlwaysCreateInstanceCreationStrategy; with any other strategy, including a
                // singleton fetched after setup, the object gets no OnInit here.
                if (CreationStrategy is AlwaysCreateInstanceCreationStrategy)
                {
                    impl.OnInit(this._credentials);
                }
            }

            impl.CreationStrategyType = CreationStrategyType;

            return impl;
        }

        /// <summary>
        /// Called after Init to register this instance
        /// </summary>
        public override void OnRegister()
        {
            try
            {
                // The shared lock keeps registration from overlapping strategy setup, disposal or
                // release in any instance.
                lock (ObjectLock)
                {
                    // Unlike OnDispose and OnRelease there is no null check, so calling OnRegister
                    // before OnInit or after OnDispose ends in a SoftwareLicensingException
                    // wrapping a NullReferenceException.
                    this._interceptor.OnRegister();
                }
            }
            catch (BrariVan.Framework.ErrorHandling.BaseException) { throw; }
            catch (Exception ex) { throw new SoftwareLicensingException(ex); }
        }

        /// <summary>
        /// Called when the instance is being disposed
        /// </summary>
        public override void OnDispose()
        {
            try
            {
                lock (ObjectLock)
                {
                    // Tolerates a second OnDispose or one before OnInit: with no interceptor, the
                    // only effect is resetting the log flag.
                    if (this._interceptor != null)
                    {
                        this._interceptor.OnDispose();
                    }
                    // Turns warning logging back on after a successful dispose. Trace: fail, fail,
                    // succeed, fail writes warnings on the first and fourth calls only.
                    _logOnDisposeError = true;
                }
            }
            catch (Exception ex)
            {
                // The flag is static and is read outside the lock, so one warning covers a run of
                // failures across all instances.
                if (_logOnDisposeError)
                {
                    BrariVan.Utility.Common.Logging.Log.Warn(SoftwareLicensing.ServiceLoggingCategory, "Problems disposing Local Wrapper. Details: " + ex.Message);
                    _logOnDisposeError = false;
                }
            }
            finally
            {
                // Runs even after a failure, so the wrapper ends with no interceptor and no
                // observer; any service call after this fails with a wrapped
                // NullReferenceException.
                this._interceptor = null;
                this.Observer = null;
            }
        }

        /// <summary>
        /// Called when the process or app domain where the instance is running is being released
        /// </summary>
        public override void OnRelease()
        {
            try
            {
                lock (ObjectLock)
                {
                    // Unlike OnDispose, release leaves the interceptor and observer in place; only
                    // the interceptor's OnRelease is called.
                    if (this._interceptor != null)
                    {
                        this._interceptor.OnRelease();
                    }
                    // Turns release warnings back on after a success, using the same throttling as
                    // _logOnDisposeError.
                    _logOnReleaseError = true;
                }
            }
            catch (Exception ex)
            {
                // Only the first failure in a run is logged; the exception itself is not rethrown,
                // so callers of OnRelease never see it.
                if (_logOnReleaseError)
                {
                    BrariVan.Utility.Common.Logging.Log.Warn(SoftwareLicensing.ServiceLoggingCategory, "Problems releasing Local Wrapper. Details: " + ex.Message);
                    _logOnReleaseError = false;
                }
            }
        }

        #endregion
    }
}
