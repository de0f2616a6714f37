/*
 * Resolves the interceptor class named in the deployment configuration and returns a new instance
 * of it on every call. The first caller takes the lock, checks the flag again, and caches the
 * reflected type. Later calls skip the lock and only create an instance. With no type cached, the
 * base SoftwareLicensingInterceptor is created instead.
 */
using System;
using System.Diagnostics;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    ///<summary>
    ///Helper class for instantiating the application class overrides
    ///</summary>
    [DebuggerNonUserCode]
    internal static class InterceptorHelper
    {
        private static Type _interceptorClassReflectedType;
        private static bool _interceptorClassInitialized;

        ///<summary>
        ///Creates an instance of the SoftwareLicensingInterceptor
        ///</summary>
        ///<returns>An instance of the SoftwareLicensingInterceptor</returns>
        public static SoftwareLicensingInterceptor GetInterceptorInstance()
        {
            SoftwareLicensingInterceptor licensingInterceptor = null;

            if (_interceptorClassInitialized == false)
            {
                lock (_interceptorCreationLock)
                {
                    if (_interceptorClassInitialized == false)
                    {
                        // The flag is set before the lookup, so if the lookup throws, later calls
                        // do not retry; they find no cached type and return the base interceptor.
                        _interceptorClassInitialized = true;

                        try
                        {
                            string interceptorClass = SoftwareLicensing.ConfigurationManager.DeploymentSpec.InterceptorClass;

                            if (interceptorClass.IsNotEmptyOrNullString())
                            {
                                // Type.GetType(string) returns null rather than throwing when the
                                // name cannot be resolved, so the null check that follows turns
                                // that case into an initialization error that names the class.
                                _interceptorClassReflectedType = Type.GetType(interceptorClass);

                                if (ReferenceEquals(_interceptorClassReflectedType, null))
                                    throw new SoftwareLicensingException(ErrorCode.ComponentInitializationError,
                                        "Service Interceptor type: " + interceptorClass);
                            }
                        }
                        catch (BaseException)
                        {
                            // BaseException instances pass through unchanged, while any other
                            // failure, such as one from reading the configuration, is wrapped as a
                            // component initialization error.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            throw new SoftwareLicensingException(ex, ErrorCode.ComponentInitializationError, "Service Interceptor");
                        }
                    }
                }
            }

            // Activator.CreateInstance needs a public parameterless constructor, and the cast
            // throws InvalidCastException if the configured type does not derive from
            // SoftwareLicensingInterceptor.
            if (_interceptorClassReflectedType != null)
                licensingInterceptor = (SoftwareLicensingInterceptor) Activator.CreateInstance(_interceptorClassReflectedType);
            else
                licensingInterceptor = new SoftwareLicensingInterceptor();

            return licensingInterceptor;
        }

        private static object _interceptorCreationLock = new object();
    }
}
