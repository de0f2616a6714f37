/*
 * Checks the start-up path of the SoftwareLicensing component against a TestDatabase. It obtains
 * component credentials with a password from ComponentEncryption and confirms that a wrong
 * password raises BaseException. It builds a component from those credentials and attaches a
 * recording observer. The observer shows that GetSoftwareTitleIdsAssociatedWithAssets calls the
 * pre hook and then the post hook, once each, even for an empty id list, which yields no titles.
 * The test then checks the instance information and that a later factory call still finds the
 * implementation class marked as a singleton.
 */
using System.Collections.Generic;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Encryption;
using Xunit;

namespace BrariVan.Tests
{
    public class ComponentStartTests
    {
        /// <summary>
        /// Overrides only the two hooks under test; the list records the calls in the order they
        /// happen.
        /// </summary>
        private class RecordingObserver : AbstractSoftwareLicensingObserver
        {
            public readonly List<string> Calls = new List<string>();

            public override void PreGetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
            {
                Calls.Add("Pre");
            }

            public override void PostGetSoftwareTitleIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
            {
                Calls.Add("Post");
            }
        }

        [Fact]
        public void ComponentCredentialsReachTheEngineThroughTheFactoryAndTheObserverSeesTheCall()
        {
            // Everything runs inside the database's lifetime, which ends when the block is
            // disposed.
            using (new TestDatabase())
            {
                SecurityCredentials credentials;
                using (Security security = SecurityFactory.GetInstance())
                {
                    credentials = security.Authenticate(new ComponentName("SoftwareLicensing", ComponentEncryption.CreateComponentPassword("SoftwareLicensing")));
                    Assert.Throws<BaseException>(() => security.Authenticate(new ComponentName("SoftwareLicensing", "wrong")));
                }
                using (SoftwareLicensing component = SoftwareLicensingFactory.GetInstance(credentials))
                {
                    RecordingObserver observer = new RecordingObserver();
                    component.Observer = observer;

                    IdCollection titleIds = component.GetSoftwareTitleIdsAssociatedWithAssets(DBSession.OpenNew(credentials), new IdCollection());

                    Assert.Empty(titleIds);
                    // Equal compares the sequences in order, so Post arriving before Pre, or a
                    // hook called twice, fails.
                    Assert.Equal(new[] { "Pre", "Post" }, observer.Calls);
                    InstanceInformation information = component.GetInstanceInformation();
                    Assert.Equal("SoftwareLicensing", information.ComponentName);
                    Assert.Equal("LOCAL", information.InstanceType);
                }
                // Every later component is handed the shared singleton, still stamped as one.
                using (SoftwareLicensingFactory.GetInstance(credentials))
                {
                    // Asks the singleton strategy for the implementation class named in the
                    // deployment spec and reads its CreationStrategyType by reflection.
                    object impl = new SingletonInstanceCreationStrategy().GetInstance(SoftwareLicensing.ConfigurationManager.DeploymentSpec.ImplementationClass);
                    Assert.Equal(InstanceCreationStrategyType.Singleton, impl.GetType().GetProperty("CreationStrategyType").GetValue(impl));
                }
            }
        }
    }
}
