using BrariVan.Core.Credential;
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region field: component state

        /// <summary>
        /// Set by OnInit and cleared by OnReinit.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// How the local wrapper obtained this instance; backs CreationStrategyType.
        /// </summary>
        private InstanceCreationStrategyType _creationStrategyType;

        /// <summary>
        /// Backs Observer.
        /// </summary>
        private AbstractSoftwareLicensingObserver _observer;

        /// <summary>
        /// The component's own credentials, cached by GetComponentCredentials.
        /// </summary>
        private SecurityCredentials _generatedComponentCredentials;

        #endregion

        #region field: names and metadata ids

        /// <summary>
        /// The entity named in lock and unlock errors.
        /// </summary>
        private const string SoftwareTitle = "Software title";

        /// <summary>
        /// Metadata ids of the labels in work-order event texts; the labels are in the
        /// Localization section of the settings.
        /// </summary>
        private const int LicenseIdMetaDataId = 1001;
        private const int LicenseDescriptionMetaDataId = 1002;
        private const int LicenseExpirationDateMetaDataId = 1003;
        private const int TitleIdMetaDataId = 1004;
        private const int TitleNameMetaDataId = 1005;
        private const int AssetIdMetaDataId = 1006;

        #endregion
    }
}
