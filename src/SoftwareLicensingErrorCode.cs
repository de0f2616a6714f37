/*
 * Declares every error the SoftwareLicensing component raises as a static readonly instance of
 * this one class. The codes are grouped by titles, master items with files and programs, licenses,
 * assets and work orders. Each instance pairs a name, always the same text as its field name, with
 * an English message. Messages use numbered composite-format placeholders, and each field's
 * summary says what every number stands for. The item codes come in fours per kind: empty list,
 * already associated, add failed and remove failed. The work-order codes take no arguments.
 */
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// Errors of the SoftwareLicensing component, each with its message text.
    /// </summary>
    public class SoftwareLicensingErrorCode : ErrorCode
    {
        #region Software titles

        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode SoftwareTitleNotActiveError = Code("SoftwareTitleNotActiveError", "The software title '{0}' is retired and cannot be changed.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode SoftwareTitleNotSaveError = Code("SoftwareTitleNotSaveError", "The software title must be saved before its licenses can be renewed or upgraded.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GetAllActiveSoftwareTitlesError = Code("GetAllActiveSoftwareTitlesError", "The active software titles could not be read.");
        /// <summary>{0} master item id.</summary>
        public static readonly SoftwareLicensingErrorCode FindSoftwareTitleAssociatedWithMasteItemError = Code("FindSoftwareTitleAssociatedWithMasteItemError", "The software titles of master item {0} could not be found.");

        #endregion

        #region Master items, files and programs

        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode ListOfProductsToAddIsEmptyError = Code("ListOfProductsToAddIsEmptyError", "No master items were given to add to the software title '{0}'.");
        /// <summary>{0} product ids.</summary>
        public static readonly SoftwareLicensingErrorCode MasterItemsAlreadyAssociatedWithSoftwareTitle = Code("MasterItemsAlreadyAssociatedWithSoftwareTitle", "The master items {0} are already associated with a software title.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AddMasterItemsError = Code("AddMasterItemsError", "The master items could not be added to the software title '{0}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RemoveMasterItemsError = Code("RemoveMasterItemsError", "The master items could not be removed from the software title '{0}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode ListOfFilesToAddIsEmptyError = Code("ListOfFilesToAddIsEmptyError", "No files were given to add to the software title '{0}'.");
        /// <summary>{0} file ids.</summary>
        public static readonly SoftwareLicensingErrorCode FilesAlreadyAssociatedWithSoftwareTitle = Code("FilesAlreadyAssociatedWithSoftwareTitle", "The files {0} are already associated with a software title.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AddFilesError = Code("AddFilesError", "The files could not be added to the software title '{0}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RemoveFilesError = Code("RemoveFilesError", "The files could not be removed from the software title '{0}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode ListOfProgramsToAddIsEmptyError = Code("ListOfProgramsToAddIsEmptyError", "No programs were given to add to the software title '{0}'.");
        /// <summary>{0} program ids.</summary>
        public static readonly SoftwareLicensingErrorCode ProgramsAlreadyAssociatedWithSoftwareTitle = Code("ProgramsAlreadyAssociatedWithSoftwareTitle", "The programs {0} are already associated with a software title.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AddProgramsError = Code("AddProgramsError", "The programs could not be added to the software title '{0}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RemoveProgramsError = Code("RemoveProgramsError", "The programs could not be removed from the software title '{0}'.");

        #endregion

        #region Licenses

        /// <summary>{0} license description, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AddSoftwareLicenseError = Code("AddSoftwareLicenseError", "The license '{0}' could not be added to the software title '{1}'.");
        /// <summary>{0} title name.</summary>
        public static readonly SoftwareLicensingErrorCode DeleteSoftwareLicensesError = Code("DeleteSoftwareLicensesError", "The licenses could not be deleted from the software title '{0}'.");
        /// <summary>{0} license description.</summary>
        public static readonly SoftwareLicensingErrorCode LicenseAlreadyRetiredError = Code("LicenseAlreadyRetiredError", "The license '{0}' is already retired.");
        /// <summary>{0} license description, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RetireLicenseError = Code("RetireLicenseError", "The license '{0}' of the software title '{1}' could not be retired.");
        /// <summary>{0} license description, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RenewLicenseError = Code("RenewLicenseError", "The license '{0}' of the software title '{1}' could not be renewed.");
        /// <summary>{0} license description, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode UpgradeLicenseError = Code("UpgradeLicenseError", "The license '{0}' of the software title '{1}' could not be upgraded.");
        /// <summary>{0} license description.</summary>
        public static readonly SoftwareLicensingErrorCode CannotEditARetiredLicenseError = Code("CannotEditARetiredLicenseError", "The license '{0}' is retired and cannot be changed.");
        /// <summary>{0} title name, {1} license description.</summary>
        public static readonly SoftwareLicensingErrorCode HandleLicenseChangedError = Code("HandleLicenseChangedError", "The change of the license '{1}' of the software title '{0}' could not be applied.");

        #endregion

        #region Assets

        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode InsufficientLicenseCountError = Code("InsufficientLicenseCountError", "The license has no seats left for the assets.");
        /// <summary>{0} asset name, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AssetIsNotAssociatedWithTitleError = Code("AssetIsNotAssociatedWithTitleError", "The asset '{0}' is not associated with the software title '{1}'.");
        /// <summary>{0} asset name, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AssetIsAlreadyAssociatedWithALicenseOfThisTitle = Code("AssetIsAlreadyAssociatedWithALicenseOfThisTitle", "The asset '{0}' already holds a license of the software title '{1}'.");
        /// <summary>{0} license description, {1} asset name, {2} title name.</summary>
        public static readonly SoftwareLicensingErrorCode AssignLicenseError = Code("AssignLicenseError", "The license '{0}' could not be assigned to the asset '{1}' of the software title '{2}'.");
        /// <summary>{0} asset name, {1} title name.</summary>
        public static readonly SoftwareLicensingErrorCode RevokeLicenseError = Code("RevokeLicenseError", "The license of the asset '{0}' of the software title '{1}' could not be revoked.");
        /// <summary>{0} license description.</summary>
        public static readonly SoftwareLicensingErrorCode ListOfAssetsToAddIsEmptyError = Code("ListOfAssetsToAddIsEmptyError", "No assets were given to add to the license '{0}'.");
        /// <summary>{0} license description.</summary>
        public static readonly SoftwareLicensingErrorCode AddAssetsToLicenseError = Code("AddAssetsToLicenseError", "The assets could not be added to the license '{0}'.");

        #endregion

        #region Work orders

        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateLicenseExpiredWorkOrderError = Code("GenerateLicenseExpiredWorkOrderError", "The work orders for expired licenses could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateLicensePendingExpiratinWorkOrderError = Code("GenerateLicensePendingExpiratinWorkOrderError", "The work orders for licenses pending expiration could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateTitleOverUsageWorkOrderError = Code("GenerateTitleOverUsageWorkOrderError", "The work orders for over-used software titles could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateTitleCriticalUsageWorkOrderError = Code("GenerateTitleCriticalUsageWorkOrderError", "The work orders for software titles at critical usage could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateLicenseRevokedWorkOrderError = Code("GenerateLicenseRevokedWorkOrderError", "The work order for a revoked license could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateLicenseRetiredWorkOrderError = Code("GenerateLicenseRetiredWorkOrderError", "The work order for a retired license could not be generated.");
        /// <summary>No arguments.</summary>
        public static readonly SoftwareLicensingErrorCode GenerateLicenseDeletedWorkOrderError = Code("GenerateLicenseDeletedWorkOrderError", "The work order for a deleted license could not be generated.");

        #endregion

        /// <summary>
        /// Private, so code outside this class cannot add codes; the set is exactly the fields
        /// declared above, and both strings go to the ErrorCode base. The placeholder order is a
        /// contract with callers. For example, AssignLicenseError expects the license description,
        /// asset name and title name as {0}, {1} and {2}. HandleLicenseChangedError is the one
        /// message that shows {1} before {0}, yet its callers still pass the title name first and
        /// the license description second.
        /// </summary>
        private SoftwareLicensingErrorCode(string name, string message)
            : base(name, message)
        {
        }

        /// <summary>
        /// Called once per field initializer. Static initializers run in textual order when the
        /// type is first used, so every code exists before any is read, and each field holds its
        /// own instance. The name is typed separately from the field, so renaming a field does not
        /// change the code's name unless the string is edited too.
        /// </summary>
        private static SoftwareLicensingErrorCode Code(string name, string message)
        {
            return new SoftwareLicensingErrorCode(name, message);
        }
    }
}
