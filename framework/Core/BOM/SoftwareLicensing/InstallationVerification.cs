namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The files and programs whose presence on an asset shows a software title is installed.</summary>
    public class InstallationVerification
    {
        #region Constructor
        /// <summary>Creates an empty verification with empty file and program lists.</summary>
        public InstallationVerification()
        {
            AssociatedFiles = new AssociatedFileCollection();
            AssociatedPrograms = new AssociatedProgramCollection();
        }
        #endregion

        #region Public Properties
        /// <summary>The files associated with the title.</summary>
        public AssociatedFileCollection AssociatedFiles { get; }

        /// <summary>The programs associated with the title.</summary>
        public AssociatedProgramCollection AssociatedPrograms { get; }
        #endregion
    }
}
