using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrariVan.Utility.Common;
using BrariVan.Framework.Component;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Core.Security;
using BrariVan.Core.Configuration;
using BrariVan.Core.DAO;
using BrariVan.Core.Search;
using BrariVan.Utility.Encryption;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.FileStorage;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    /// <summary>
    /// This class implements the SoftwareLicensing component.
    /// </summary>
    /// <remarks>
    /// It derives from SoftwareLicensing.
    /// </remarks>
    internal sealed partial class SoftwareLicensingImpl	: SoftwareLicensing , IComponentImpl , IFrameworkComponent
	{
        /// <summary>
        /// Fixed positions numbered 1 to 11, one per field named. They must stay unique and in step
        /// with the column order of whatever result set they index.
        /// </summary>
        private int AssetIdentifierIndex = 1;
        private int AssetNameIndex = 2;
        private int AssetDepartmentIndex = 3;
        private int AssetDepartmentNumberIndex = 4;
        private int AssetLocationIndex = 5;
        private int AssetTypeIndex = 6;
        private int UserNameIndex = 7;
        private int UserDepartmentIndex = 8;
        private int UserLocationIndex = 9;
        private int LastAuditDateIndex = 10;
        private int HasSoftwareIndex = 11;

        /// <summary>
        /// One credentials entry per thread id, shared by every thread that calls this instance.
        /// Dictionary is not safe for concurrent writers, so every read and write of this map goes
        /// through ContextMapLock.
        /// </summary>
        private Dictionary<int, SecurityCredentials> ThreadingContextMap = new Dictionary<int, SecurityCredentials>();
        /// <summary>
        /// Private lock object used only for ThreadingContextMap, so outside code cannot lock on
        /// it.
        /// </summary>
        private object ContextMapLock = new object();

        /// <seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.SetClientCredentialsInContext(SecurityCredentials)"/>
        internal void SetClientCredentialsInContext(SecurityCredentials credentials)
        {
            lock (ContextMapLock)
            {
                // The thread id is read inside the lock, but it belongs to the calling thread and
                // does not change while the lock is held.
                int threadId = SystemUtility.CurrentThreadId;

                //check if the context map contains the credentials and then remove it.
                if (ThreadingContextMap.ContainsKey(threadId))
                {
                    ThreadingContextMap.Remove(threadId);
                }

                //add the credentials to the map.
                ThreadingContextMap[threadId] = credentials;
            }
        }

        /// <summary>
        /// Clears the calling thread's credentials. This is a no-op when the thread has none, so
        /// calling it twice or without an earlier Set is harmless.
        /// </summary>
        internal void RemoveClientCredentialsFromContext()
        {
            lock (ContextMapLock)
            {
                int threadId = SystemUtility.CurrentThreadId;

                //check if the context map contains the credentials and then remove it.
                if (ThreadingContextMap.ContainsKey(threadId))
                {
                    // Only the calling thread's entry is removed. Entries for other threads are
                    // never touched here.
                    ThreadingContextMap.Remove(threadId);
                }
            }
        }

        /// <summary>
        /// Builds the name and password this component authenticates with. The password comes from
        /// the name alone, so renaming the string changes both values together.
        /// </summary>
        private ComponentName CreateComponentName()
        {
            // This literal is the component's identity for authentication. It must match the name
            // the security layer expects for this component.
            string sName = "SoftwareLicensing";
            string sPassword = ComponentEncryption.CreateComponentPassword(sName);

            ComponentName cName = new ComponentName(sName, sPassword);

            return cName;
        }

        internal SecurityCredentials GetComponentCredentials()
        {
            // The cached credentials are returned on every call after the first successful
            // authentication. The check and the assignment below are not under ContextMapLock, so
            // concurrent first calls can each authenticate, and the last assignment is the one
            // kept.
            if (_generatedComponentCredentials != null)
                return _generatedComponentCredentials;

            ComponentName cName = CreateComponentName();

            // The Security instance is disposed when the using block ends. Only the credentials it
            // returned are kept past that point.
            using (Security sec = SecurityFactory.GetInstance())
            {
                // If Authenticate throws, nothing is cached and the next call tries again.
                _generatedComponentCredentials = sec.Authenticate(cName);
            }

            return _generatedComponentCredentials;
        }

        /// <seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetClientCredentialsFromContext()"/>
        internal SecurityCredentials GetClientCredentialsFromContext()
        {
            SecurityCredentials credentials;
            int threadId;
            lock (ContextMapLock)
            {
                threadId = SystemUtility.CurrentThreadId;

                // A missing entry is an error, not a null result. Callers never get null back for
                // an unregistered thread, but they do get null back if null was stored with Set.
                if (ThreadingContextMap.ContainsKey(threadId))
                {
                    credentials = ThreadingContextMap[threadId];
                }
                else
                {
                    // Thrown inside the lock, which is still released before the exception leaves
                    // the method.
                    throw new CredentialsNotInContextException(CredentialsErrorCode.NoCredentialsInContext);
                }
            }
            // Returned after the lock is released. The lock only guards the map lookup, not the
            // use of the returned credentials.
            return credentials;
        }

        #region IComponentImpl Members

        /// <summary>
        /// This method retrieves the InstanceInformation object for this class and it is not used
        /// </summary>
        /// <returns>The method  return null whenever it is executed</returns>
        /// <seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetInstanceInformation()"/>
        public override InstanceInformation GetInstanceInformation()
        {
            // Always returns null. Callers must handle a null InstanceInformation from this
            // component.
            return null;
        }

        #endregion

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.PersistPublisher(DBSession,Publisher)"/>
        public override void PersistPublisher(DBSession session, Publisher o)
        {
            // Every data method below uses the same error rule. A BaseException passes through
            // unchanged with throw, which keeps its stack trace. Any other exception is wrapped
            // once in a SoftwareLicensingException that receives the original, so callers only see
            // framework exceptions.
            try
            {
                //Persist the object
                PublisherDAO.Instance().Persist(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.Convert(DBSession,PublisherInfo)"/>
        public override Publisher Convert(DBSession session, PublisherInfo info)
        {
            // Turns the lightweight PublisherInfo into a full Publisher using the given session.
            try
            {
                return PublisherDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetPublisherInfo(DBSession,object)"/>
        public override PublisherInfo GetPublisherInfo(DBSession session, object id)
        {
            // Reads the Info form of one publisher by id. The id is passed on untyped, so its type
            // must match what the data layer expects.
            try
            {
                return PublisherDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllPublisherInfos(DBSession)"/>
        public override PublisherInfoCollection GetAllPublisherInfos(DBSession session)
        {
            // Returns the Info form of every publisher, as opposed to the full objects from
            // GetAllPublishers.
            try
            {
                return PublisherDAO.Instance().GetAllPublisherInfos(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllPublishers(DBSession)"/>
        public override PublisherCollection GetAllPublishers(DBSession session)
        {
            // Returns the full Publisher objects. The name is passed on as given, so matching
            // rules and null handling belong to the data layer.
            try
            {
                return PublisherDAO.Instance().GetAllPublishers(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.FindPublishersByName(DBSession,System.String)"/>
        public override PublisherCollection FindPublishersByName(DBSession session, string name)
        {
            // Looks up publishers by name. The name is passed on unchanged.
            try
            {
                return PublisherDAO.Instance().FindPublishersByName(session, name);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.DeletePublisher(DBSession,Publisher)"/>
        public override void DeletePublisher(DBSession session, Publisher o)
        {
            // Deletes through the data layer in the caller's session. A failure surfaces under the
            // same wrapping rule as the other methods.
            try
            {
                PublisherDAO.Instance().Delete(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            } 
        }

        #region SoftwareLicenseStatus

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.CreateSoftwareLicenseStatus(DBSession,SoftwareLicenseStatus)"/>
        public override SoftwareLicenseStatus CreateSoftwareLicenseStatus(DBSession session, SoftwareLicenseStatus o)
        {
            // CreateAndLoad returns the stored status as loaded back from the data layer. Use the
            // returned object rather than the argument after creation.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().CreateAndLoad(session,o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseStatus(DBSession,object)"/>
        public override SoftwareLicenseStatus GetSoftwareLicenseStatus(DBSession session, object id)
        {
            // Reads the full status object by id.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.Convert(DBSession,SoftwareLicenseStatusInfo)"/>
        public override SoftwareLicenseStatus Convert(DBSession session, SoftwareLicenseStatusInfo info)
        {
            // Turns the Info form of a status into the full object.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseStatusInfo(DBSession,object)"/>
        public override SoftwareLicenseStatusInfo GetSoftwareLicenseStatusInfo(DBSession session, object id)
        {
            // Reads the Info form of one status by id.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseStatusInfos(DBSession)"/>
        public override SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(DBSession session)
        {
            // Returns the Info form of every status.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().GetAllSoftwareLicenseStatusInfos(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseStatus(DBSession)"/>
        public override SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(DBSession session)
        {
            // Returns every full status object.
            try
            {
                return SoftwareLicenseStatusDAO.Instance().GetAllSoftwareLicenseStatus(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        #endregion
        #region SoftwareLicenseType

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.CreateSoftwareLicenseType(DBSession,SoftwareLicenseType)"/>
        public override SoftwareLicenseType CreateSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            // Returns the type as loaded after creation, not the passed-in instance.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().CreateAndLoad(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseTypes(DBSession,object)"/>
        public override SoftwareLicenseType GetSoftwareLicenseTypes(DBSession session, object id)
        {
            // Despite the plural name, this returns a single type for the given id.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.Convert(DBSession,SoftwareLicenseTypeInfo)"/>
        public override SoftwareLicenseType Convert(DBSession session, SoftwareLicenseTypeInfo info)
        {
            // Turns the Info form of a license type into the full object.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.PersistSoftwareLicenseType(DBSession,SoftwareLicenseType)"/>
        public override void PersistSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            // Writes the license type within the caller's session.
            try
            {
                //Persist the object
                BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseTypeDAO.Instance().Persist(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseTypeInfo(DBSession,object)"/>
        public override SoftwareLicenseTypeInfo GetSoftwareLicenseTypeInfo(DBSession session, object id)
        {
            // Reads the Info form of one license type by id.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseTypeInfos(DBSession)"/>
        public override SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(DBSession session)
        {
            // Returns the Info form of every license type.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().GetAllSoftwareLicenseTypeInfos(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseTypes(DBSession)"/>
        public override SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(DBSession session)
        {
            // Returns every full license type.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().GetAllSoftwareLicenseTypes(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.FindSoftwareLicenseTypesByName(DBSession,System.String)"/>
        public override SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(DBSession session, string name)
        {
            // The name is passed to the data layer unchanged.
            try
            {
                return SoftwareLicenseTypeDAO.Instance().FindSoftwareLicenseTypesByName(session, name);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.DeleteSoftwareLicenseType(DBSession,SoftwareLicenseType)"/>
        public override void DeleteSoftwareLicenseType(DBSession session, SoftwareLicenseType o)
        {
            // Deletes the license type within the caller's session.
            try
            {
                SoftwareLicenseTypeDAO.Instance().Delete(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        #endregion
        #region SoftwareLicensePermission

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicensePermissions(DBSession,IdCollection)"/>
        public override SoftwareLicensePermissionCollection GetSoftwareLicensePermissions(DBSession session, IdCollection ids)
        {
            // Returns the permissions for the ids given. What happens with an empty or null
            // collection is left to the data layer.
            try
            {
                return SoftwareLicensePermissionDAO.Instance().GetPermissionsForIds(session, ids);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        #endregion
        #region SoftwareLicenseSourceType

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.CreateSoftwareLicenseSourceType(DBSession,SoftwareLicenseSourceType)"/>
        public override SoftwareLicenseSourceType CreateSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            // Returns the source type as loaded after creation, not the passed-in instance.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().CreateAndLoad(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseSourceTypes(DBSession,object)"/>
        public override SoftwareLicenseSourceType GetSoftwareLicenseSourceTypes(DBSession session, object id)
        {
            // Returns a single source type by id. This matches GetSoftwareLicenseSourceType, which
            // makes the same Retrieve call.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.Convert(DBSession,SoftwareLicenseSourceTypeInfo)"/>
        public override SoftwareLicenseSourceType Convert(DBSession session, SoftwareLicenseSourceTypeInfo info)
        {
            // Turns the Info form of a source type into the full object.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.PersistSoftwareLicenseSourceType(DBSession,SoftwareLicenseSourceType)"/>
        public override void PersistSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            // Writes the source type within the caller's session.
            try
            {
                //Persist the object
                BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().Persist(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseSourceTypeInfo(DBSession,object)"/>
        public override SoftwareLicenseSourceTypeInfo GetSoftwareLicenseSourceTypeInfo(DBSession session, object id)
        {
            // Reads the Info form of one source type by id.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseSourceTypeInfos(DBSession)"/>
        public override SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
            // Returns the Info form of every source type.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().GetAllSoftwareLicenseSourceTypeInfos(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseSourceTypes(DBSession)"/>
        public override SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(DBSession session)
        {
            // Returns every full source type.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().GetAllSoftwareLicenseSourceTypes(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.FindSoftwareLicenseSourceTypesByName(DBSession,System.String)"/>
        public override SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(DBSession session, string name)
        {
            // The name is passed to the data layer unchanged.
            try
            {
                return BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().FindSoftwareLicenseSourceTypesByName(session, name);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.DeleteSoftwareLicenseSourceType(DBSession,SoftwareLicenseSourceType)"/>
        public override void DeleteSoftwareLicenseSourceType(DBSession session, SoftwareLicenseSourceType o)
        {
            // Deletes the source type within the caller's session.
            try
            {
                BrariVan.Core.DAO.SoftwareLicensing.SoftwareLicenseSourceTypeDAO.Instance().Delete(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseSourceType(DBSession,object)"/>
        public override SoftwareLicenseSourceType GetSoftwareLicenseSourceType(DBSession session, object id)
        {
            // Same data call as GetSoftwareLicenseSourceTypes, so both return the same result for
            // the same id.
            try
            {
                return SoftwareLicenseSourceTypeDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        #endregion
        #region SoftwareLicenseOrigin

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.CreateSoftwareLicenseOrigin(DBSession,SoftwareLicenseOrigin)"/>
        public override SoftwareLicenseOrigin CreateSoftwareLicenseOrigin(DBSession session, SoftwareLicenseOrigin o)
        {
            // Returns the origin as loaded after creation, not the passed-in instance.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().CreateAndLoad(session, o);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseOrigins(DBSession,object)"/>
        public override SoftwareLicenseOrigin GetSoftwareLicenseOrigins(DBSession session, object id)
        {
            // Despite the plural name, this returns a single origin for the given id.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.Convert(DBSession,SoftwareLicenseOriginInfo)"/>
        public override SoftwareLicenseOrigin Convert(DBSession session, SoftwareLicenseOriginInfo info)
        {
            // Turns the Info form of an origin into the full object.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetSoftwareLicenseOriginInfo(DBSession,object)"/>
        public override SoftwareLicenseOriginInfo GetSoftwareLicenseOriginInfo(DBSession session, object id)
        {
            // Reads the Info form of one origin by id.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseOriginInfos(DBSession)"/>
        public override SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(DBSession session)
        {
            // Returns the Info form of every origin.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().GetAllSoftwareLicenseOriginInfos(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        ///<seealso cref="BrariVan.Business.SoftwareLicensing.SoftwareLicensing.GetAllSoftwareLicenseOrigins(DBSession)"/>
        public override SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(DBSession session)
        {
            // Returns every full origin.
            try
            {
                return SoftwareLicenseOriginDAO.Instance().GetAllSoftwareLicenseOrigins(session);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        #endregion

        #region Relationship part
        /// <summary>
        /// Read-only lookups of relationship objects by id. Each follows the same error-wrapping
        /// rule as the methods above.
        /// </summary>
        public override ProductRelationship GetProductRelationship(DBSession session, object id)
        {
            try
            {
                return ProductRelationshipDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        
        /// <summary>
        /// Reads one file relationship by id.
        /// </summary>
        public override FileRelationship GetFileRelationship(DBSession session, object id)
        {
            try
            {
                return FileRelationshipDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Reads one program relationship by id.
        /// </summary>
        public override ProgramRelationship GetProgramRelationship(DBSession session, object id)
        {
            try
            {
                return ProgramRelationshipDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Reads one asset relationship by id.
        /// </summary>
        public override AssetRelationship GetAssetRelationship(DBSession session, object id)
        {
            try
            {
                return AssetRelationshipDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                //We do not need to wrap this exception since it has already been wrapping
                throw;
            }
            catch (Exception ex)
            {
                //Wrap the exception in a SoftwareLicensingException
                throw new SoftwareLicensingException(ex);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Nothing to do here!
        /// </summary>
        /// <see cref="IDisposable.Dispose"/>
        public override void Dispose()
        {
            //Nothing to do here!
        }

        #endregion

    }
}
