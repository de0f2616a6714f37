/*
 * Keeps a software title's asset list and license counts up to date and wraps the title, license
 * and publisher data-access calls for the licensing service.
 * HydrateSoftwareTitleAssociatedAssetsAndCounts rebuilds the title's AssociatedAssets and all five
 * count fields from the licenses plus one database query, and can save them in a child session.
 * RemoveLicenseAssociationsFromTitle, AddLicenseAssociationsToTitle and
 * UpdateExistingAssetRepresentation adjust those same collection and count fields in place, so
 * their results build on whatever values the title already holds. The remaining members build id
 * lists, check whether files, programs or product rules belong to another title, handle component
 * lifecycle, and forward calls to the DAOs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Framework.Component;
using BrariVan.Core.DAO;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{

    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region HydrateSoftwareTitleAssociationWithAssetsAndCounts

        /// <summary>
        /// Rebuilds softwareTitle.AssociatedAssets and the LicenseOwned, LicenseUsed,
        /// AssetsWithoutLicenseCount, AuthorizedWithLicense and AuthorizedCount fields. It walks
        /// the licenses to total seats and map each asset to a license, then runs
        /// associatedSoftwareQuery with the file, program and licensed-asset id lists. Each
        /// returned row becomes an asset representation, the detection flags are copied back onto
        /// the licenses' assets, and the counts are set. When saveUpdatedCountsToDatabase is true,
        /// the title is saved through a child session.
        /// </summary>
        private void HydrateSoftwareTitleAssociatedAssetsAndCounts(DBSession session, SoftwareTitle softwareTitle, bool saveUpdatedCountsToDatabase)
        {
            //Get all asset id associated with Software Title using the Files and Programs
            string commaDelimetedAssociatedFileIds = string.Join(", ", new List<int>(softwareTitle.InstallationVerification.AssociatedFiles.Select(asf => asf.FileRelationship.Id)) { 0 });
            string commaDelimetedAssociatedProgramIds = string.Join(", ", new List<int>(softwareTitle.InstallationVerification.AssociatedPrograms.Select(asp => asp.ProgramRelationship.Id)) { 0 });

            //Build an association between asset and license 
            int licenseOwned = 0;
            
            // Maps each asset id to the first non-retired license that names it. Its keys become
            // the licensed-asset list in the query, and a key's presence decides whether a
            // returned asset counts as licensed.
            Dictionary<int, SoftwareLicense> associatedAssetsLicense = new Dictionary<int, SoftwareLicense>();
            // Counts returned assets that have no entry in associatedAssetsLicense. It is
            // incremented once per new representation in the row delegate.
            int assetWithoutLicense = 0;
            // Counts assets attached to manual licenses that have no positive seat count. These
            // assets still enter the map, so they are not counted in assetWithoutLicense, and they
            // are added to the without-license total only here.
            int assetLicensedNotCounted = 0;

            foreach (SoftwareLicense license in softwareTitle.Licenses)
            {
                // Only licenses that are neither expired nor retired add seats. An expired license
                // that is not retired still maps its assets below but adds nothing to
                // licenseOwned.
                if (!license.IsExpired && !license.IsRetired)
                {
                    licenseOwned += license.LicenseCount;
                }
                //These are the licenses that were manually associated with assets, and don't have a specified license count.
                if ((license.LicenseCount <= 0) && (license.Origin.Id == (int)SoftwareLicenseOriginEnum.Manual))
                {
                    // For example, a manual license with LicenseCount 0 and three associated
                    // assets adds 3. It adds 3 even when the license is retired, because this
                    // check ignores IsRetired.
                    assetLicensedNotCounted += license.AssociatedAssets.Count;
                }
                // Retired licenses add no asset-to-license mapping, so their assets count as
                // without license unless another license names them.
                if (!license.IsRetired)
                {
                    foreach (AssociatedAsset associatedAsset in license.AssociatedAssets)
                    {
                        //multiple licenses may be associated with a single asset, under that scenario the first one wins
                        if (associatedAsset.AssetRelationship != null && !associatedAssetsLicense.ContainsKey(associatedAsset.AssetRelationship.Id))
                        {
                            associatedAssetsLicense.Add(associatedAsset.AssetRelationship.Id, license);
                        }
                    }
                }
                
            }
            // The keys are listed in dictionary order with 0 appended, so an empty map gives "0".
            string commaDelimetedLicensedAssetIds = string.Join(", ", new List<int>(associatedAssetsLicense.Keys) { 0 });
            
            IList results;
            // The query is formatted with file ids as {0}, program ids as {1} and licensed asset
            // ids as {2}. Column 0 of each row is read as the asset id, and the other columns are
            // read through the *Index constants.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
                results = dataAccess.ExecuteSQLQueryAsCollection(session, string.Format(associatedSoftwareQuery, commaDelimetedAssociatedFileIds, commaDelimetedAssociatedProgramIds, commaDelimetedLicensedAssetIds));

            // The list is cleared first, so any representations added earlier by the incremental
            // methods are dropped and replaced by the query result.
            softwareTitle.AssociatedAssets.Clear();
            assetWithoutLicense = 0;
            //We need to keep track of the asset we are processing in this loop, because it is possible that we will receive
            //more than one license associated with a particular asset, thus, we want to only add that asset to the list of
            //AssetRepresentation once, and for all other rows returned, we can simply associate the asset with the license.
            AssetRepresentation previouslyAddedAssetRepresentation = null;
            // A row reuses an existing representation only when it matches the one created just
            // before. Rows A, A, B give two representations. Rows A, B, A give three, because the
            // second A row finds A but the previous representation is B. So rows for one asset
            // need to be adjacent in the result.
            QueryResultHelper.ProcessResult(results, delegate(object[] row)
            {

                AssetRepresentation aRep = softwareTitle.AssociatedAssets.FindAssetRepresentation((int)row[0]);

                //If no asset representation exists for this row, create a new one.
                //Additionally, if the current asset representation we are working
                //with is different than the one we previously added, also create a
                //new one. This ensures that for licenses associated with the same
                //asset, we only add that asset once, but still have a way to associate
                //the current license with the asset.
                if ((aRep == null) || (previouslyAddedAssetRepresentation == null) || (previouslyAddedAssetRepresentation.AssetId != aRep.AssetId))
                {
                    // Null text columns become empty strings and LastAuditDate stays null.
                    // Convert.ToString gives an empty string for a null AssetType, and
                    // Convert.ToBoolean gives false for a null HasSoftware column.
                    aRep = new AssetRepresentation()
                    {
                        AssetId = (int)row[0],
                        AssetIdentifier = row[AssetIdentifierIndex] == null ? string.Empty : (string)row[AssetIdentifierIndex],
                        AssetName = row[AssetNameIndex] == null ? string.Empty : (string)row[AssetNameIndex],
                        AssetType = System.Convert.ToString(row[AssetTypeIndex]),
                        UserName = row[UserNameIndex] == null ? string.Empty : (string)row[UserNameIndex],
                        UserDepartment = row[UserDepartmentIndex] == null ? string.Empty : (string)row[UserDepartmentIndex],
                        UserLocation = row[UserLocationIndex] == null ? string.Empty : (string)row[UserLocationIndex],
                        AssetDepartment = row[AssetDepartmentIndex] == null ? string.Empty : (string)row[AssetDepartmentIndex],
                        AssetLocation = row[AssetLocationIndex] == null ? string.Empty : (string)row[AssetLocationIndex],
                        LastAuditDate = row[LastAuditDateIndex] == null ? null : (DateTime?)row[LastAuditDateIndex],
                        AssetDepartmentNumber = row[AssetDepartmentNumberIndex] == null ? string.Empty : (string)row[AssetDepartmentNumberIndex],
                        HasSoftwareTitle = System.Convert.ToBoolean(row[HasSoftwareIndex]),
                    };

                    softwareTitle.AssociatedAssets.Add(aRep);
                    // Each new representation adds one to assetWithoutLicense when its asset has
                    // no map entry, whatever its detection flag.
                    assetWithoutLicense += associatedAssetsLicense.ContainsKey(aRep.AssetId) ? 0 : 1;
                    previouslyAddedAssetRepresentation = aRep;
                }

                // This runs for every row, including repeated rows for the same asset. The license
                // fields always come from the first-wins map entry, so repeated rows write the
                // same values again.
                if (associatedAssetsLicense.ContainsKey(aRep.AssetId))
                {
                    aRep.AssignedLicense = associatedAssetsLicense[aRep.AssetId].Description;
                    aRep.AssignedLicenseId = associatedAssetsLicense[aRep.AssetId].Id;
                    aRep.AssignedLicenseSerialNumber = associatedAssetsLicense[aRep.AssetId].SerialNumber;
                }
                
            });

            // update AssociatedAssets member in SoftwareLicense and pass on association with asset
            foreach (SoftwareLicense l in softwareTitle.Licenses)
            {
                // Gives each license's associated asset the detection flag from the freshly built
                // representation, so license-side views agree with the title's list. Assets that
                // the query did not return keep their old flag.
                foreach (AssociatedAsset aa in l.AssociatedAssets)
                {
                    if (aa.AssetRelationship != null)
                    {
                        AssetRepresentation ar = softwareTitle.AssociatedAssets.FindAssetRepresentation(aa.AssetRelationship.Id);
                        if (ar != null)
                        {
                            aa.AssetRelationship.HasSoftwareTitle = ar.HasSoftwareTitle;
                        }
                    }
                }
            }

            // child stays null unless saving was requested, and the finally block below depends on
            // that.
            DBSession child = null;
            if (saveUpdatedCountsToDatabase)
            {
                // The title is moved from the parent session to the child before the counts are
                // assigned, so the child holds the title while they change and SaveChanges on the
                // child writes them.
                child = session.OpenChild();
                session.Detach(softwareTitle);
                child.Attach(softwareTitle);
            }

            softwareTitle.LicenseOwned = licenseOwned;
            // LicenseUsed is the number of representations, so an asset returned on non-adjacent
            // rows is counted twice.
            softwareTitle.LicenseUsed = softwareTitle.AssociatedAssets.Count;
            // Worked example: 10 representations, 3 of them with no license mapping, and 2 assets
            // on count-less manual licenses give AssetsWithoutLicenseCount 5 and
            // AuthorizedWithLicense 10 − 5 = 5, which is copied to AuthorizedCount.
            softwareTitle.AssetsWithoutLicenseCount = assetWithoutLicense + assetLicensedNotCounted;
            softwareTitle.AuthorizedWithLicense = softwareTitle.AssociatedAssets.Count - softwareTitle.AssetsWithoutLicenseCount;
            softwareTitle.AuthorizedCount = softwareTitle.AuthorizedWithLicense;

            // The child is set only when saving was requested. It is saved, detached and closed
            // before the title is reattached to the parent session, even when the save fails.
            if (child != null)
            {
                try
                {
                    child.SaveChanges();
                }
                finally
                {
                    child.Detach(softwareTitle);
                    child.Close();
                    session.Attach(softwareTitle);
                }
            }
        }
        #endregion

        /// <summary>
        /// Undoes one license's share of the title's assets and counts. A representation whose
        /// asset does not have the title detected is removed. A detected one is kept, but its
        /// license fields are cleared and it is counted as without license. Every associated asset
        /// of the license, including one with no AssetRelationship, is marked unlicensed and
        /// stamped with the session's technician and today's date.
        /// </summary>
        private void RemoveLicenseAssociationsFromTitle(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicenseToDissociate)
        {
            int removed = 0;
            int hasSoftwareTitledAssetsCount = 0;
            foreach (AssociatedAsset asset in softwareLicenseToDissociate.AssociatedAssets)
            {
                if (asset.AssetRelationship != null)
                {
                    AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(asset.AssetRelationship.Id);
                    if (assetRepresentation != null)
                    {
                        if (assetRepresentation.HasSoftwareTitle == false)
                        {
                            softwareTitle.AssociatedAssets.Remove(assetRepresentation);
                            removed++;
                        }
                        else
                        {
                            assetRepresentation.AssignedLicense = string.Empty;
                            assetRepresentation.AssignedLicenseSerialNumber = string.Empty;
                            assetRepresentation.AssignedLicenseId = null;
                            hasSoftwareTitledAssetsCount++;
                        }
                    }
                }
                asset.IsLicensed = false;
                // A new TechnicianInfo is built for each associated asset.
                asset.LastModifiedBy = GetLoggedInTechnician(session);
                asset.LastModifiedDate = DateTime.Today;
            }
            // Seats are subtracted only for an active license, and not for a manual license whose
            // count is zero or less, matching the licenses that added seats during hydration.
            if (!softwareLicenseToDissociate.IsRetired && !softwareLicenseToDissociate.IsExpired)
            {
                if (softwareLicenseToDissociate.LicenseCount > 0 || softwareLicenseToDissociate.Origin.Id != System.Convert.ToInt32(SoftwareLicenseOriginEnum.Manual))
                {
                    softwareTitle.LicenseOwned -= softwareLicenseToDissociate.LicenseCount;
                }
            }
            if (!softwareLicenseToDissociate.IsRetired)
            {
                // For a count-less manual license, the representations are still removed or
                // cleared above, but none of these counts change. Example: a counted license with
                // four assets, one undetected and three detected, lowers LicenseUsed by 1, raises
                // AssetsWithoutLicenseCount by 3, and then recomputes AuthorizedWithLicense from
                // the new list size.
                if (softwareLicenseToDissociate.LicenseCount > 0 || softwareLicenseToDissociate.Origin.Id != System.Convert.ToInt32(SoftwareLicenseOriginEnum.Manual))
                {
                    softwareTitle.LicenseUsed -= removed;
                    softwareTitle.AssetsWithoutLicenseCount += hasSoftwareTitledAssetsCount;
                    softwareTitle.AuthorizedWithLicense = softwareTitle.AssociatedAssets.Count - softwareTitle.AssetsWithoutLicenseCount;
                    softwareTitle.AuthorizedCount = softwareTitle.AuthorizedWithLicense;

                }
            }
        }

        /// <summary>
        /// Adds one license's share to the title in place. Seats are added only when the license is
        /// active, and a retired license changes nothing else. Each of the license's assets gets a
        /// representation carrying this license's details. A representation that already existed
        /// lowers AssetsWithoutLicenseCount by one, but never below zero, and passes its detection
        /// flag back to the license's asset.
        /// </summary>
        private static  void AddLicenseAssociationsToTitle(SoftwareTitle softwareTitle, SoftwareLicense softwareLicenseToAssociate)
        {
            if (!softwareLicenseToAssociate.IsRetired && !softwareLicenseToAssociate.IsExpired)
            {
                softwareTitle.LicenseOwned += softwareLicenseToAssociate.LicenseCount;
            }
            if (!softwareLicenseToAssociate.IsRetired)
            {
                foreach (AssociatedAsset asset in softwareLicenseToAssociate.AssociatedAssets)
                {
                    if (asset.AssetRelationship != null)
                    {
                        AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(asset.AssetRelationship.Id);
                        if (assetRepresentation == null)
                        {
                            // A representation built from the asset relationship has no matching
                            // database row, so only the license fields are set here and the
                            // without-license count is left unchanged.
                            assetRepresentation = new AssetRepresentation(asset.AssetRelationship);
                            assetRepresentation.AssignedLicense = softwareLicenseToAssociate.Description;

                            assetRepresentation.AssignedLicenseId = softwareLicenseToAssociate.Id;
                            assetRepresentation.AssignedLicenseSerialNumber = softwareLicenseToAssociate.SerialNumber;
                            softwareTitle.AssociatedAssets.Add(assetRepresentation);
                        }
                        else
                        {
                            assetRepresentation.AssignedLicense = softwareLicenseToAssociate.Description;
                            assetRepresentation.AssignedLicenseId = softwareLicenseToAssociate.Id;
                            assetRepresentation.AssignedLicenseSerialNumber = softwareLicenseToAssociate.SerialNumber;
                            if (softwareTitle.AssetsWithoutLicenseCount > 0)
                            {
                                softwareTitle.AssetsWithoutLicenseCount--;
                            }
                            asset.AssetRelationship.HasSoftwareTitle = assetRepresentation.HasSoftwareTitle;
                        }
                    }
                }
                // LicenseUsed is recomputed from the list size rather than incremented, so it
                // reflects only the representations actually added.
                softwareTitle.LicenseUsed = softwareTitle.AssociatedAssets.Count;
                softwareTitle.AuthorizedWithLicense = softwareTitle.AssociatedAssets.Count - softwareTitle.AssetsWithoutLicenseCount;
                softwareTitle.AuthorizedCount = softwareTitle.AuthorizedWithLicense;
            }
        }

        /// <summary>
        /// Uses the full name on the session's credentials.
        /// </summary>
        private TechnicianInfo GetLoggedInTechnician(DBSession session)
        {
            return new TechnicianInfo(session.Credentials.FullName);
            
        }

        /// <summary>
        /// Builds an id list with a trailing comma; for example, products 4 and 7 give "4,7,", and
        /// an empty collection gives an empty string. Rules without a product relationship are
        /// skipped.
        /// </summary>
        public string GetCommaDelimetedListOfProductIds(ProductReceiveRuleCollection productRecieveRuleCollection)
        {
            StringBuilder productIds = new StringBuilder();

            foreach (ProductReceiveRule rule in productRecieveRuleCollection)
            {
                if (rule.ProductRelationship != null)
                {
                    productIds.Append(rule.ProductRelationship.Id);
                    productIds.Append(",");
                }
            }
            return productIds.ToString();
        }

        /// <summary>
        /// Builds the same trailing-comma format as the product list, from the files that have a
        /// relationship.
        /// </summary>
        private string GetCommaDelimetedListOfFileIds(AssociatedFileCollection associatedFileWithTitle)
        {
            StringBuilder fileIds = new StringBuilder();
            foreach (AssociatedFile file in associatedFileWithTitle)
            {
                if (file.FileRelationship != null)
                {
                    fileIds.Append(file.FileRelationship.Id);
                    fileIds.Append(",");
                }
            }
            return fileIds.ToString();
        }

        /// <summary>
        /// Builds the same trailing-comma format, from the programs that have a relationship.
        /// </summary>
        private string GetCommaDelimetedListOfProgramIds(AssociatedProgramCollection associatedProgramsWithTitle)
        {
            StringBuilder programIds = new StringBuilder();
            foreach (AssociatedProgram program in associatedProgramsWithTitle)
            {
                if (program.ProgramRelationship != null)
                {
                    programIds.Append(program.ProgramRelationship.Id);
                    programIds.Append(",");
                }
            }
            return programIds.ToString();
        }

        /// <summary>
        /// Sets the detection flag on the first license, in collection order, that lists the asset,
        /// then stops. Any other license that lists the same asset keeps its current flag.
        /// </summary>
        private void SetLicensesAssociatedAssetToHasSoftwareTitle(SoftwareTitle softwareTitle, int assetId)
        {
            foreach (SoftwareLicense license in softwareTitle.Licenses)
            {
                AssociatedAsset aa = license.AssociatedAssets.FindAssociatedAsset(assetId);
                if (aa != null)
                {
                    aa.AssetRelationship.HasSoftwareTitle = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Records that the title was detected on an asset. An asset already in the list only has
        /// its flag set and passed to a license. An asset not yet in the list is loaded and added
        /// as detected and unlicensed, which raises LicenseUsed and AssetsWithoutLicenseCount by
        /// one each. Only those two counts change here.
        /// </summary>
        private void UpdateExistingAssetRepresentation(DBSession session, SoftwareTitle softwareTitle, int assetId)
        {
            AssetRepresentation assetRepresentation = softwareTitle.AssociatedAssets.FindAssetRepresentation(assetId);
            if (assetRepresentation != null)
            {
                if (assetRepresentation.HasSoftwareTitle == false)
                {
                    assetRepresentation.HasSoftwareTitle = true;
                    SetLicensesAssociatedAssetToHasSoftwareTitle(softwareTitle, assetId);
                }
            }
            else
            {
                // If no asset exists for the id, the title is left unchanged.
                Asset asset = AssetDAO.Instance().Retrieve(session, assetId);
                if (asset != null)
                {
                    assetRepresentation = new AssetRepresentation();

                    // Department, department number, location and user are optional. A missing one
                    // leaves the matching field at the representation's default value.
                    if (asset.Department != null)
                    {
                        assetRepresentation.AssetDepartment = asset.Department.Name;
                    }
                    if (asset.DepartmentNumber != null)
                    {
                        assetRepresentation.AssetDepartmentNumber = asset.DepartmentNumber.Number;
                    }
                    assetRepresentation.AssetId = asset.Id;
                    assetRepresentation.AssetIdentifier = asset.Identifier;
                    if (asset.Location != null)
                    {
                        assetRepresentation.AssetLocation = asset.Location.Name;
                    }
                    assetRepresentation.AssetName = asset.Name;
                    assetRepresentation.AssetType = asset.Type.LocalizedName;
                    assetRepresentation.HasSoftwareTitle = true;
                    // The last entry in Audits is taken as the latest audit, so this depends on
                    // the order of that collection.
                    if (asset.Audits.Count > 0)
                    {
                        assetRepresentation.LastAuditDate = asset.Audits[asset.Audits.Count - 1].AuditDate;
                    }
                    if (asset.User != null)
                    {
                        if (asset.User.Department != null)
                        {
                            assetRepresentation.UserDepartment = asset.User.Department.Name;
                        }
                        if (asset.User.Location != null)
                        {
                            assetRepresentation.UserLocation = asset.User.Location.Name;
                        }
                        assetRepresentation.UserName = asset.User.FullName;
                    }

                    softwareTitle.AssociatedAssets.Add(assetRepresentation);
                    softwareTitle.LicenseUsed += 1;
                    softwareTitle.AssetsWithoutLicenseCount += 1;
                }
            }
        }

        /// <summary>
        /// Collects the ids of the title's associated files, skipping entries without a file
        /// relationship.
        /// </summary>
        private IdCollection GetListOfFileIdsAssociatedWithThisTitle(SoftwareTitle softwareTitle)
        {
            IdCollection fileIds = new IdCollection();
            foreach (AssociatedFile f in softwareTitle.InstallationVerification.AssociatedFiles)
            {
                if (f.FileRelationship != null)
                {
                    fileIds.Add(f.FileRelationship.Id);
                }
            }
            return fileIds;
        }

        /// <summary>
        /// Collects the ids of the title's associated programs, skipping entries without a program
        /// relationship.
        /// </summary>
        private IdCollection GetListOfProgramIdsAssociatedWithThisTitle(SoftwareTitle softwareTitle)
        {
            IdCollection programIds = new IdCollection();
            foreach (AssociatedProgram p in softwareTitle.InstallationVerification.AssociatedPrograms)
            {
                if (p.ProgramRelationship != null)
                {
                    programIds.Add(p.ProgramRelationship.Id);
                }
            }
            return programIds;
        }

        /// <summary>
        /// Collects the product ids from the title's receive rules, skipping rules without a
        /// product relationship.
        /// </summary>
        private IdCollection GetListOfProductIdsAssociatedWithThisTitle(SoftwareTitle softwareTitle)
        {
            IdCollection productIds = new IdCollection();
            foreach (ProductReceiveRule pr in softwareTitle.ProductReceiveRules)
            {
                if (pr.ProductRelationship != null)
                {
                    productIds.Add(pr.ProductRelationship.Id);
                }
            }
            return productIds;
        }

        /// <summary>
        /// Returns true as soon as any file entry has a SoftwareTitleId other than this title's id,
        /// and returns false for an empty collection.
        /// </summary>
        private bool IsTitleAssociatedWithFileDifferentThanThisTitle(SoftwareTitle softwareTitle, AssociatedFileCollection alreadyAssociatedFiles)
        {
            foreach (AssociatedFile f in alreadyAssociatedFiles)
            {
                if (f.SoftwareTitleId != softwareTitle.Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any program entry belongs to another title id, and returns false
        /// for an empty collection.
        /// </summary>
        private bool IsTitleAssociatedWithProgramDifferentThanThisTitle(SoftwareTitle softwareTitle, AssociatedProgramCollection alreadyAssociatedPrograms)
        {
            foreach (AssociatedProgram p in alreadyAssociatedPrograms)
            {
                if (p.SoftwareTitleId != softwareTitle.Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any receive rule belongs to another title id, and returns false
        /// for an empty collection.
        /// </summary>
        private bool IsTitleAssociatedWithProductDifferentThanThisTitle(SoftwareTitle softwareTitle, ProductReceiveRuleCollection productReceiveRules)
        {
            foreach (ProductReceiveRule pr in productReceiveRules)
            {
                if (pr.SoftwareTitleId != softwareTitle.Id)
                {
                    return true;
                }
            }
            return false;
        }
        #region Inherited methods from SoftwareLicensing

        /// <summary>
        /// Initialization happens once and later calls return at once. initData is not read.
        /// </summary>
        public override void OnInit(object initData)
        {
            if (_isInitialized)
                return;

            _isInitialized = true;
        }

        public override void OnRegister()
        {
        }

        public override void OnDispose()
        {
        }

        public override void OnRelease()
        {
        }

        /// <summary>
        /// The getter is public, but only code in this assembly can change the strategy.
        /// </summary>
        public InstanceCreationStrategyType CreationStrategyType
        {
            get { return _creationStrategyType; }
            internal set { _creationStrategyType = value; }
        }

        /// <summary>
        /// Clears the flag before calling OnInit so the guard there lets initialization run again,
        /// and logs the restart.
        /// </summary>
        public override void OnReinit(object initData)
        {
            Log.InfoForce(SoftwareLicensing.ServiceLoggingCategory, "Reinitializing SoftwareLicensing Service...");
            _isInitialized = false;
            this.OnInit(initData);
        }

        public override AbstractSoftwareLicensingObserver Observer
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _observer;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _observer = value;

            }
        }

        /// <summary>
        /// Always reports "N/A", and the setter discards the value.
        /// </summary>
        public override string Host
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return "N/A";
            }
            [System.Diagnostics.DebuggerNonUserCode]
            set
            {
            }
        }

        /// <summary>
        /// Always reports -1, and the setter discards the value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override int Port
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return -1;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            set
            {
            }
        }

        /// <summary>
        /// The service wrappers from here on share one pattern. A BaseException is rethrown
        /// unchanged with its stack kept, and any other exception is wrapped in a
        /// SoftwareLicensingException. Returns whatever CreateAndLoad gives back for the new title.
        /// </summary>
        public override SoftwareTitle CreateSoftwareTitle(DBSession session, SoftwareTitle o)
        {
            try
            {
                return SoftwareTitleDAO.Instance().CreateAndLoad(session, o);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Returns the DAO's lock result unchanged.
        /// </summary>
        public override bool LockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
            try
            {
                return SoftwareTitleDAO.Instance().Lock(session, lockableObject);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        public override SoftwareTitleInfo GetSoftwareTitleInfo(DBSession session, object id)
        {
            try
            {
                return SoftwareTitleDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Turns a title info back into a full SoftwareTitle through the DAO.
        /// </summary>
        public override SoftwareTitle Convert(DBSession session, SoftwareTitleInfo info)
        {
            try
            {
                return SoftwareTitleDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        public override SoftwareTitleCollection GetAllSoftwareTitlesByName(DBSession session, string titleName)
        {
            try
            {
                return SoftwareTitleDAO.Instance().FindAllByName(session, titleName);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Returns the DAO's unlock result, which pairs with LockSoftwareTitle.
        /// </summary>
        public override bool UnlockSoftwareTitle(DBSession session, SoftwareTitle lockableObject)
        {
            try
            {
                return SoftwareTitleDAO.Instance().Unlock(session, lockableObject);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Fetches title infos for a set of ids through the DAO.
        /// </summary>
        public override SoftwareTitleInfoCollection GetSoftwareTitleInfosForIds(DBSession session, IdCollection ids)
        {
            try
            {
                return SoftwareTitleDAO.Instance().GetInfosForIds(session, ids);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Reads permissions through SoftwareTitlePermissionDAO rather than SoftwareTitleDAO.
        /// </summary>
        public override SoftwareTitlePermissionCollection GetSoftwareTitlePermissions(DBSession session, IdCollection ids)
        {
            try
            {
                return SoftwareTitlePermissionDAO.Instance().GetPermissionsForIds(session, ids);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }


        public override SoftwareLicense GetSoftwareLicense(DBSession session, object id)
        {
            try
            {
                return SoftwareLicenseDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        public override SoftwareLicenseInfo GetSoftwareLicenseInfo(DBSession session, object id)
        {
            try
            {
                return SoftwareLicenseDAO.Instance().RetrieveInfo(session, id);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Turns a license info back into a full SoftwareLicense through the DAO.
        /// </summary>
        public override SoftwareLicense Convert(DBSession session, SoftwareLicenseInfo info)
        {
            try
            {
                return SoftwareLicenseDAO.Instance().Convert(session, info);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Persists the license and returns nothing, so callers keep using the object they passed
        /// in.
        /// </summary>
        public override void PersistSoftwareLicense(DBSession session, SoftwareLicense o)
        {
            try
            {
                SoftwareLicenseDAO.Instance().Persist(session, o);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        /// <summary>
        /// Returns the publisher that CreateAndLoad gives back.
        /// </summary>
        public override Publisher CreatePublisher(DBSession session, Publisher o)
        {
            try
            {
                return PublisherDAO.Instance().CreateAndLoad(session, o);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }

        public override Publisher GetPublisher(DBSession session, object id)
        {
            try
            {
                return PublisherDAO.Instance().Retrieve(session, id);
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SoftwareLicensingException(ex);
            }
        }
        #endregion
    }
}
