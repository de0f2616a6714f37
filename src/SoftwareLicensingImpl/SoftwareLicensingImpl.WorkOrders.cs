/*
 * Raises help desk work orders when a software license is retired or deleted, and holds the
 * private helpers behind that and other licensing operations. Each public handler loads a work
 * order template configuration, builds one info entry for the license and passes it to
 * GenerateWorkOrder. GenerateWorkOrder resolves the type, subtype and category chain, persists one
 * incident per entry and then hands the collected ids to UpdateFlagColumn for a single batch flag
 * update. The file also copies purchase order data onto a license, soft-deletes small lookup
 * records by clearing IsActive, and upgrades or renews a license either whole or by splitting its
 * count.
 */
using System;
using System.Configuration;

using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Purchasing;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.FileStorage;
using BrariVan.Core.Localization;

using BrariVan.Business.HelpDesk;

using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;			// Log
using BrariVan.Utility.Encryption;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
	#region SoftwareLicensingImpl class declaration
	internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl, IFrameworkComponent
	{
		#region SoftwareLicensing protected override implementation
		/// <summary>
		/// A null license returns at once and no template is loaded. The session assertion sits
		/// inside the try, so a null session is also logged and rethrown as a
		/// SoftwareLicensingException carrying GenerateLicenseRetiredWorkOrderError, like any other
		/// failure in this method.
		/// </summary>
		public override void HandleLicenseRetired(DBSession session, SoftwareLicense license)
		{
			if (license != null)
			{
				SlamWorkOrderTemplateConfiguration workOrderTemplate = null;

				try
				{
					ValueUtility.AssertNotNullObject("session", session);

					SecurityCredentials credentials = session.Credentials;
					// The template is fetched fresh on each call with the retired-event keys and
					// is owned by this method, which disposes it in the finally block.
					workOrderTemplate = BrariVan.Business.HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseRetiredKeys, true);

					// When generation is turned off, no work order is built and no flag is
					// updated, but the template is still disposed.
					if (workOrderTemplate.IsWorkOrderGenerationEnabled)
					{
						SoftwareLicensingWorkOrderInfoList infoList = new SoftwareLicensingWorkOrderInfoList();

						ILocalizer localizer        = Localization.GetDefaultLocalizer();
						// The labels are looked up by metadata id through the default localizer,
						// so the event text follows that localizer's language.
						string LicenseIdLabel       = localizer.GetLabelLocalized(LicenseIdMetaDataId, "License Id");
						string LicenseDescriptionLabel = localizer.GetLabelLocalized(LicenseDescriptionMetaDataId, "License Description");

						// licenseEventInfo is filled with four values in this order: id label,
						// license id, description label, license description.
						String eventInfo = String.Format(licenseEventInfo, LicenseIdLabel, license.Id, LicenseDescriptionLabel, license.Description);

                        // A license without a title gets -1 as its title id. GenerateWorkOrder
                        // keys the flag update on LicenseId unless that is -1, so for license 42
                        // with no title the entry is (-1, 42, text) and 42 is the id recorded.
                        int titleId = license.Title == null ? -1 : license.Title.Id;
                        infoList.Add(new SoftwareLicensingWorkOrderInfo(titleId, license.Id, eventInfo));
						
                        GenerateWorkOrder(session, credentials, SoftwareLicensingWorkOrderEventType.LicenseRetired, workOrderTemplate, infoList);
					}
				}
				catch (Exception exception)
				{
					Log.Error(ServiceLoggingCategory, exception);
					throw new SoftwareLicensingException(exception, SoftwareLicensingErrorCode.GenerateLicenseRetiredWorkOrderError);
				}
				finally
				{
					// The null check covers a failure inside GetSLaMConfiguration, where
					// workOrderTemplate was never assigned. Disposal runs whether generation
					// succeeded, was skipped or threw.
					if (workOrderTemplate != null)
					{
						workOrderTemplate.Dispose();
						workOrderTemplate     = null;
					}
				}
			}
		}

        /// <summary>
        /// Follows the same steps as HandleLicenseRetired, but loads the template with the
        /// deleted-event keys, raises the LicenseDeleted event type and reports
        /// GenerateLicenseDeletedWorkOrderError on failure.
        /// </summary>
        public override void HandleLicenseDeleted(DBSession session, SoftwareLicense license)
        {
            if (license != null)
            {
                SlamWorkOrderTemplateConfiguration workOrderTemplate = null;

                try
                {
                    ValueUtility.AssertNotNullObject("session", session);

                    SecurityCredentials credentials = session.Credentials;
                    workOrderTemplate = BrariVan.Business.HelpDesk.HelpDesk.ConfigurationManager.GetSLaMConfiguration(credentials, SLaMWorkOrderTemplate.LicenseDeletedKeys, true);

                    if (workOrderTemplate.IsWorkOrderGenerationEnabled)
                    {
                        SoftwareLicensingWorkOrderInfoList infoList = new SoftwareLicensingWorkOrderInfoList();

                        ILocalizer localizer        = Localization.GetDefaultLocalizer();
                        string LicenseIdLabel       = localizer.GetLabelLocalized(LicenseIdMetaDataId, "License Id");
                        string LicenseDescriptionLabel = localizer.GetLabelLocalized(LicenseDescriptionMetaDataId, "License Description");

                        String eventInfo = String.Format(licenseEventInfo, LicenseIdLabel, license.Id, LicenseDescriptionLabel, license.Description);

                        // As in the retired handler, a missing title yields -1, so the license id
                        // becomes the id recorded after the work order is persisted.
                        int titleId = license.Title == null ? -1 : license.Title.Id;
                        infoList.Add(new SoftwareLicensingWorkOrderInfo(titleId, license.Id, eventInfo));
                        
                        GenerateWorkOrder(session, credentials, SoftwareLicensingWorkOrderEventType.LicenseDeleted, workOrderTemplate, infoList);
                    }
                }
                catch (Exception exception)
                {
                    Log.Error(ServiceLoggingCategory, exception);
                    throw new SoftwareLicensingException(exception, SoftwareLicensingErrorCode.GenerateLicenseDeletedWorkOrderError);
                }
                finally
                {
                    if (workOrderTemplate != null)
                    {
                        workOrderTemplate.Dispose();
                        workOrderTemplate = null;
                    }
                }
            }
        }
		#endregion SoftwareLicensing protected override implementation

        #region WorkOrder Generations and helper (private!) methods

        /// <summary>
        /// Joins the ids with a comma and a space. For {3, 7, 9} it returns "3, 7, 9", and an empty
        /// collection gives "". The separator is skipped only for the first id, because the builder
        /// is still empty at that point.
        /// </summary>
        private String BuildIdString(IdCollection ids)
        {
            StringBuilder sb = new StringBuilder("");
            foreach (int id in ids)
            {
                if (sb.Length > 0)
                {
                    sb.AppendFormat(", {0}", id);
                }
                else
                {
                    sb.Append(id);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns each info entry into a persisted Incident built from the template. All entries
        /// share the same resolved type chain. After the loop, the ids of the created orders go to
        /// UpdateFlagColumn in one batch.
        /// </summary>
        private void GenerateWorkOrder(DBSession session,
                                        SecurityCredentials credentials,
                                        SoftwareLicensingWorkOrderEventType eventType,
                                        SlamWorkOrderTemplateConfiguration workOrderTemplate,
                                        SoftwareLicensingWorkOrderInfoList infoList)
        {
            // An empty list returns before any help desk instance is created, so no flag update
            // runs.
            if (infoList.Count == 0)
            {
                return;
            }

            // The help desk instance lives only for this call and is disposed when the using block
            // ends.
            using (BrariVan.Business.HelpDesk.HelpDesk helpDesk = HelpDeskFactory.GetInstance(credentials))
            {
                WorkOrderTypeInfo parentType        = null;
                WorkOrderTypeInfo subType           = null;
                WorkOrderTypeInfo category          = null;

                // From top level type, search its subtype. From its subtype, search its category.
                WorkOrderTypeCollection types       = helpDesk.FindWorkOrderTypesByNameAndNullParent(session, workOrderTemplate.TaskType);
                // Each level is searched only when the level above was found, and the first match
                // wins when several types share a name. If the template's task type is missing,
                // the subtype and category also stay null, and each order is saved with those null
                // types.
                if (types != null && types.Count > 0)
                {
                    parentType      = helpDesk.GetWorkOrderTypeInfo(session, types[0].Id);    // Type

                    WorkOrderTypeCollection subTypes    = helpDesk.FindWorkOrderTypesByNameAndParent(session, workOrderTemplate.SubTaskType, parentType);
                    if (subTypes != null && subTypes.Count > 0)
                    {
                        subType     = helpDesk.GetWorkOrderTypeInfo(session, subTypes[0].Id); // SubType

                        WorkOrderTypeCollection categories  = helpDesk.FindWorkOrderTypesByNameAndParent(session, workOrderTemplate.Category, subType);
                        if (categories != null && categories.Count > 0)
                        {
                            category = helpDesk.GetWorkOrderTypeInfo(session, categories[0].Id);  // Category
                        }
                    }
                }

                // Ids are added only after PersistWorkOrder returns. If a persist throws, the loop
                // stops and UpdateFlagColumn is not reached, so no flags are written for orders
                // already saved in this call.
                IdCollection successWOIds = new IdCollection();
                // Filled by reference through HasDefaultValue and reused across iterations of the
                // loop below.
                LocalizedMetadata data = default(LocalizedMetadata);

                foreach (SoftwareLicensingWorkOrderInfo workOrderInfo in infoList)
                {
                    // IssueDescriptionWorkOrderNote and Incident per each infoList, because Id is from Title or License
                    WorkOrder workOrder                   = new Incident();
                    // The note is authored under the principal name of the session's credentials.
                    IssueDescriptionWorkOrderNote note    = new IssueDescriptionWorkOrderNote(session.Credentials.PrincipalName);
		     
		            // The note text is the event info line followed by the template description,
		            // each ending with a line break.
		            StringBuilder actionDescriptionText = new StringBuilder();

                    actionDescriptionText.AppendLine(workOrderInfo.EventInfo);
                    actionDescriptionText.AppendLine(workOrderTemplate.Description);
      		 
                    note.Text                             = actionDescriptionText.ToString();
                    workOrder.IssueDescriptionNotes.Add(note);

                    workOrder.Priority                    = workOrderTemplate.PrioritySelected;
                    workOrder.Summary                     = workOrderTemplate.WorkOrderSummary;

                    // WorkOrder Types
                    workOrder.Type                        = parentType;
                    workOrder.SubType                     = subType;
                    workOrder.Category                    = category;

                    // The SLaM user defined field set is read by index 0 and 1, so it needs at
                    // least two entries. The two template lookup values fill those positions in
                    // order.
                    workOrder.UserDefinedFields[UserDefinedFieldType.SLaM][0].Value = workOrderTemplate.LookupInfo1Selected.Value;
                    workOrder.UserDefinedFields[UserDefinedFieldType.SLaM][1].Value = workOrderTemplate.LookupInfo2Selected.Value;

                    // This runs once priority, summary, types and the SLaM fields are set. The
                    // technician checks below come after it, so they see whatever
                    // AssignedTechnician holds after this call.
                    helpDesk.HandlePolicyMatchingCriteriaChanged(session, workOrder);

                    // Assigned Technician
                    if (workOrderTemplate.TechnicianSelected != null && ValueUtility.IsNotEmptyOrNullString(workOrderTemplate.TechnicianSelected.Name))
                    {
                        workOrder.AssignedTechnician = workOrderTemplate.TechnicianSelected;
                    }
                    // Since no technicians are selected default to the 'Unspecified' version
                    if (workOrder.AssignedTechnician == null && Localization.GetDefaultLocalizer().HasDefaultValue(1251, ref data))
                    {                        
                        // The technician is built from the metadata default value. This happens
                        // only when no technician was set by this point and the localizer reports
                        // a default for that metadata id.
                        workOrder.AssignedTechnician = new TechnicianInfo(data.Metadata.DefaultValue);
                    }                    

                    helpDesk.PersistWorkOrder(session, workOrder);

                    // Raised after persisting, when the work order has the id it was saved under.
                    workOrder.NotifyIdChanged();

                    // Batch DB update for WorkOrder Generated Flag
                    successWOIds.Add((workOrderInfo.LicenseId != -1) ? workOrderInfo.LicenseId : workOrderInfo.TitleId);
                }

                // One batch statement covers every order created in this call. Each recorded id is
                // the entry's license id, or its title id when the license id is -1.
                UpdateFlagColumn(session, eventType, successWOIds);
            }
        }

        /// <summary>
        /// Sets the work order flag column for all given ids in one statement. An empty collection
        /// does nothing. Only the four event types in the switch build a statement. Any other event
        /// type, including LicenseRetired and LicenseDeleted raised in this file, leaves updateSql
        /// empty and so skips the update.
        /// </summary>
        private void UpdateFlagColumn(DBSession session, SoftwareLicensingWorkOrderEventType eventType, IdCollection ids)
        {
            if (ids.Count > 0)
            {
                string updateSql  = "";
                // Tells BatchUpdate which business type the statement touches. It remains
                // typeof(object) only when no case matched, and then no update runs.
                Type typeOfObject = typeof(object);
                switch (eventType)
                {
                    case SoftwareLicensingWorkOrderEventType.LicenseExpired:
                        // updateWOCreationFlagInBatchSQL takes table, flag column, id column and
                        // the id list. For ids {5, 8} the id list argument is "5, 8".
                        updateSql = String.Format(updateWOCreationFlagInBatchSQL, licenseTable, expirationFlagColumn, licenseTableIdColumn, BuildIdString(ids));
                        typeOfObject = typeof(SoftwareLicense);
                        break;
                    case SoftwareLicensingWorkOrderEventType.LicensePendingExpiration:
                        // Same statement shape as the expired case, but it sets the pending
                        // expiration flag column on the license table.
                        updateSql = String.Format(updateWOCreationFlagInBatchSQL, licenseTable, pendingExpirationFlagColumn, licenseTableIdColumn, BuildIdString(ids));
                        typeOfObject = typeof(SoftwareLicense);
                        break;
                    case SoftwareLicensingWorkOrderEventType.TitleCriticalUsage:
                        // Title events use the title table and its id column, and the ids come
                        // from the work order entries.
                        updateSql = String.Format(updateWOCreationFlagInBatchSQL, titleTable, criticalUsageFlagColumn, titleTableIdColumn, BuildIdString(ids));
                        typeOfObject = typeof(SoftwareTitle);
                        break;
                    case SoftwareLicensingWorkOrderEventType.TitleOverUsed:
                        updateSql = String.Format(updateWOCreationFlagInBatchSQL, titleTable, overUsedFlagColumn, titleTableIdColumn, BuildIdString(ids));
                        typeOfObject = typeof(SoftwareTitle);
                        break;
                }

                // Only a non-empty statement opens a data access instance, which is disposed right
                // after the single batch call.
                if (!String.IsNullOrEmpty(updateSql))
                {
                    using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
                    {
                        dataAccess.BatchUpdate(session, updateSql, typeOfObject);
                    }
                }
            }
        }

        /// <summary>
        /// The day count is formatted as text into the reset statement, which then runs as one
        /// batch update against software licenses.
        /// </summary>
        private void ResetPendingExpirationWorkOrderFlagInBatch(DBSession session, int notifyDaysPending)
        {
            string sql = String.Format(ResetPendingExpirationWorkOrderFlagInBatchSQL, notifyDaysPending.ToString());

            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                dataAccess.BatchUpdate(session, sql, typeof(SoftwareLicense));
            }
        }

        /// <summary>
        /// Runs a fixed reset statement with no arguments against software titles.
        /// </summary>
        private void ResetOverUsageWorkOrderFlagInBatch(DBSession session)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                dataAccess.BatchUpdate(session, resetOverUsageWorkOrderFlagInBatchSQL, typeof(SoftwareTitle));
            }
        }

        /// <summary>
        /// The percentage is formatted as text into the reset statement before it runs as one batch
        /// update against software titles.
        /// </summary>
        private void ResetCriticalUsageWorkOrderFlagInBatch(DBSession session, int criticalPercentage)
        {
            string sql = String.Format(resetCriticalUsageWorkOrderFlagInBatchSQL, criticalPercentage.ToString());

            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                dataAccess.BatchUpdate(session, sql, typeof(SoftwareTitle));
            }
        }

        /// <summary>
        /// Does nothing when the title has a non-empty LockedBy. Otherwise it marks the license
        /// expired with its expired work order flag set, reduces the title's owned count and
        /// persists the title. The license needs a non-null title. For example, a title owning 50
        /// with a 10-count license drops to 40.
        /// </summary>
        private void UpdateLicenseCountDueToExpiration(DBSession session, SoftwareLicense expiredLicense)
        {
            SoftwareTitle title = expiredLicense.Title;
            if (String.IsNullOrEmpty(title.LockedBy))
            {
                expiredLicense.IsExpired = true;
                expiredLicense.WorkOrderForExpired = true;
                // The Expired status is looked up by its enum value through the session before
                // being assigned.
                expiredLicense.Status = GetSoftwareLicenseStatus(session, (int)SoftwareLicenseStatusEnum.Expired);

                title.LicenseOwned -= expiredLicense.LicenseCount;

                PersistSoftwareTitle(session, title);
            }
        }
        #endregion WorkOrder Generations and helper (private!) methods

        #region PO# changed
        /// <summary>
        /// Requires both session and license. It changes nothing when the license has no purchase
        /// information or no purchase order matches the number. Otherwise the first match supplies
        /// the order date, and the vendor when the order carries vendor information.
        /// </summary>
        public override void HandlePurchaseOrderNumberChange(DBSession session, SoftwareLicense license)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("license", license);

            // If assigned 
            if (license.PurchaseInformation != null)
            {
                // the purchase order number is retrieved from purchasing module
                PurchaseOrderCollection purchaseOrders = PurchaseOrderDAO.Instance().GetPurchaseOrderByNumber(session, license.PurchaseInformation.PurchaseOrderNumber);
                if (purchaseOrders.Count > 0)
                {
                    // set the PO date (created date)
                    PurchaseOrder thePO = purchaseOrders[0];
                    // The license's purchase order date is taken from the purchase order's created
                    // date.
                    license.PurchaseInformation.PurchaseOrderDate = thePO.CreatedDate;

                    // set the vendor info
                    if (thePO.VendorInformation != null)
                    {
                        license.Vendor = thePO.VendorInformation.Vendor;
                    }
                }
            }
        }
        #endregion PO# changed
        #region Publisher or other small master tables
        /// <summary>Marking publishers as inactive as delete.</summary>
        public override void Delete(DBSession session, Publisher publisherToDelete)
        {
            ValueUtility.AssertNotNullObject("session",           session          );
            ValueUtility.AssertNotNullObject("publisherToDelete", publisherToDelete);

            // This is a soft delete: it sets only the in-memory IsActive flag, and this method
            // writes nothing to the database itself.
            publisherToDelete.IsActive = false;
        }

        /// <summary>Marking software license status as inactive as delete.</summary>
        public override void Delete(DBSession session, SoftwareLicenseStatus softwareLicenseStatusToDelete)
        {
            ValueUtility.AssertNotNullObject("session",                      session                     );
            ValueUtility.AssertNotNullObject("softwareLicenseStatusToDelete", softwareLicenseStatusToDelete);

            // Same soft delete as for publishers: the status object is kept and only IsActive is
            // cleared.
            softwareLicenseStatusToDelete.IsActive = false;
        }

        /// <summary>Marking software license types as inactive as delete.</summary>
        public override void Delete(DBSession session, SoftwareLicenseType softwareLicenseTypeToDelete)
        {
            ValueUtility.AssertNotNullObject("session",                      session                     );
            ValueUtility.AssertNotNullObject("softwareLicenseTypeToDelete",  softwareLicenseTypeToDelete );

            // Same soft delete: the license type object is kept and only IsActive is cleared.
            softwareLicenseTypeToDelete.IsActive = false;
        }

        /// <summary>Marking software license source type as inactive as delete.</summary>
        public override void Delete(DBSession session, SoftwareLicenseSourceType softwareLicenseSourceTypeToDelete)
        {
            ValueUtility.AssertNotNullObject("session",                           session                          );
            ValueUtility.AssertNotNullObject("softwareLicenseSourceTypeToDelete", softwareLicenseSourceTypeToDelete);

            // Same soft delete: the source type object is kept and only IsActive is cleared.
            softwareLicenseSourceTypeToDelete.IsActive = false;
        }

        /// <summary>Marking software license origin as inactive as delete.</summary>
        public override void Delete(DBSession session, SoftwareLicenseOrigin softwareLicenseOriginToDelete)
        {
            ValueUtility.AssertNotNullObject("session",                       session                      );
            ValueUtility.AssertNotNullObject("softwareLicenseOriginToDelete", softwareLicenseOriginToDelete);

            // Same soft delete: the origin object is kept and only IsActive is cleared.
            softwareLicenseOriginToDelete.IsActive = false;
        }
        #endregion Publisher or other small master tables

        #region Replacement methods for UpgradeOp's Renew.Run and Upgraded.Run - or- SoftwareTitleDetail's RenewOrUpgrade event handling
        /// <summary>
        /// Creates a cloned successor license on the title and returns it. It throws for an unsaved
        /// license (id of zero or less) or a retired one. When the requested count equals the whole
        /// count, the existing license is retired. Otherwise the count is split: the existing
        /// license keeps the remainder, and a retired copy records the moved part.
        /// </summary>
        private SoftwareLicense UpgradeRenewLicense(DBSession session, SoftwareTitle softwareTitle, SoftwareLicense softwareLicenseToUpgrade, string newLicenseDescription, int licenseCountToRenewUpgrade, AssociatedAssetCollection assetsToReassociate)
        {
            // Validation 
            // License Id should be available, because title should've saved when a license is addes
            if (softwareLicenseToUpgrade.Id <= 0)
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.SoftwareTitleNotSaveError);

            // Can't upgrade or renew a retired software license
            if (softwareLicenseToUpgrade.IsRetired)
                throw new SoftwareLicensingException(SoftwareLicensingErrorCode.CannotEditARetiredLicenseError, softwareLicenseToUpgrade.Description);

            //existing
            softwareLicenseToUpgrade.LastModifiedDate = DateTime.Today;
            // GetLoggedInTechnician is called again for each stamp here and in the asset loops
            // below.
            softwareLicenseToUpgrade.LastModifiedBy = GetLoggedInTechnician(session);

            //new
            softwareTitle.LastModifiedDate = DateTime.Today;
            softwareTitle.LastModifiedBy = GetLoggedInTechnician(session);

            // cloned
            SoftwareLicense newLicense = (SoftwareLicense)softwareLicenseToUpgrade.Clone(true, true);
            // The clone is taken before any status change below, so the new license starts with
            // the existing license's status, count and assets. It links back through
            // PreviousLicenseId and shares the FamilyId.
            newLicense.PreviousLicenseId = softwareLicenseToUpgrade.Id;
            newLicense.FamilyId = softwareLicenseToUpgrade.FamilyId;
            newLicense.CreatedDate = DateTime.Today;
            newLicense.Description = newLicenseDescription;
            // The new license joins the title's collection now, so both paths below return a
            // license the title already holds.
            softwareTitle.Licenses.Add(newLicense);

            // A Upgradeded license's origin or a Renewed license's origin is same as existing one's origin.

            SoftwareLicenseStatusCollection licenseStatuses = GetAllSoftwareLicenseStatus(session);

            // if all license count requested to upgrade or renew the license is retired.
            if (licenseCountToRenewUpgrade == softwareLicenseToUpgrade.LicenseCount)
            {
                // Full path: for example, a count of 10 with 10 requested retires the existing
                // license, marks its assets unlicensed and keeps the cloned assets on the new
                // license with fresh dates.
                softwareLicenseToUpgrade.Status
                    = licenseStatuses.FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Retired);
                softwareLicenseToUpgrade.IsRetired = true;
                softwareLicenseToUpgrade.RetiredDate = DateTime.Today;

                foreach (var associatedAsset in softwareLicenseToUpgrade.AssociatedAssets)
                {
                    associatedAsset.IsLicensed = false;
                    associatedAsset.LastModifiedBy = GetLoggedInTechnician(session);
                    associatedAsset.LastModifiedDate = DateTime.Today;
                }

                foreach (var associatedAsset in newLicense.AssociatedAssets)
                {
                    associatedAsset.LastModifiedDate = DateTime.Today;
                    associatedAsset.LastModifiedBy = GetLoggedInTechnician(session);
                    associatedAsset.CreatedDate = DateTime.Today;
                }

                // The new license keeps the full cloned count in this path.
                return newLicense;
            }
            else // split operation 
            {
                // If split operation, AssociatedAssets are copied by clone. 

                softwareLicenseToUpgrade.LicenseCount = softwareLicenseToUpgrade.LicenseCount - licenseCountToRenewUpgrade;
                // Split example: a count of 10 with 4 requested leaves 6 on the existing license,
                // which stays unretired, and gives 4 to the new one.
                newLicense.LicenseCount = licenseCountToRenewUpgrade;


                // The retained copy is cloned after the count was reduced, so it first holds 6. It
                // is set to the moved count of 4 below and gets unlicensed assets, Purchased
                // origin, Retired status and today's retired date.
                SoftwareLicense licenseToRetain = (SoftwareLicense)softwareLicenseToUpgrade.Clone(true, true);
                foreach (var associatedAsset in licenseToRetain.AssociatedAssets)
                {
                    associatedAsset.IsLicensed = false;
                }

                licenseToRetain.RetiredDate = DateTime.Today;

                // Exceptional Case. FamilyId should persist and bring over to the upgrade/renew
                licenseToRetain.FamilyId = softwareLicenseToUpgrade.FamilyId;

                SoftwareLicenseOriginCollection licenseOrigins = GetAllSoftwareLicenseOrigins(session);
                // Only the retained copy's origin is replaced. The new license keeps the origin it
                // cloned.
                licenseToRetain.Origin = licenseOrigins.FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum.Purchased);

                // retired one.
                licenseToRetain.Status = licenseStatuses.FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum.Retired);
                licenseToRetain.IsRetired = true;

                licenseToRetain.LicenseCount = licenseCountToRenewUpgrade;

                // The title now holds three licenses from this operation: the reduced existing
                // one, the new one and the retired copy.
                softwareTitle.Licenses.Add(licenseToRetain);

                // Special Case: License Count : Asset count mismatch.
                // When license count is decremented, associated asset count remains as before.
                if (assetsToReassociate.Count < softwareLicenseToUpgrade.AssociatedAssets.Count)
                {
                    // Clear out all of associated assets for both cloned licenses (newLicense and licenseToRetain)
                    newLicense.AssociatedAssets.Clear();
                    // Runs only when fewer assets were chosen than the existing license has, and
                    // assetsToReassociate must be non-null. With 5 existing and 2 chosen, the new
                    // license gets 2 licensed copies, the retained copy gets 2 unlicensed copies
                    // and the existing license keeps 3.
                    licenseToRetain.AssociatedAssets.Clear();

                    foreach (AssociatedAsset asset in assetsToReassociate)
                    {
                        // Create new ones for newLicense
                        AssociatedAsset licensedAsset = (AssociatedAsset)asset.Clone(true, true);
                        newLicense.AssociatedAssets.Add(licensedAsset);

                        // Create unlicensed ones for licenseToRetain
                        AssociatedAsset unlicensedAsset = (AssociatedAsset)asset.Clone(true, true);
                        unlicensedAsset.IsLicensed = false;
                        // Each chosen asset is cloned twice, so the two licenses never share an
                        // asset object. The original is then removed from the existing license.
                        licenseToRetain.AssociatedAssets.Add(unlicensedAsset);

                        // Clear out from old license's associatedAssets collection (license count is different)

                        softwareLicenseToUpgrade.AssociatedAssets.Remove(asset);
                    }
                }

                // Without reassociation, the new license still holds the assets cloned from the
                // original. In both cases every asset on it gets today's created and modified
                // dates.
                foreach (var associatedAsset in newLicense.AssociatedAssets)
                {
                    // Mass update on AssociatedAsset object
                    associatedAsset.LastModifiedDate = DateTime.Today;
                    associatedAsset.LastModifiedBy = GetLoggedInTechnician(session);
                    associatedAsset.CreatedDate = DateTime.Today;
                }

                // The retained copy's assets get the same date and technician stamps as the new
                // license's assets.
                foreach (var associatedAsset in licenseToRetain.AssociatedAssets)
                {
                    // Mass update on AssociatedAsset object
                    associatedAsset.LastModifiedDate = DateTime.Today;
                    associatedAsset.LastModifiedBy = GetLoggedInTechnician(session);
                    associatedAsset.CreatedDate = DateTime.Today;
                }

                // Only the new license is returned. The reduced existing license and the retired
                // copy are reached through the title.
                return newLicense;
            } // end if-else
        }
        #endregion Replacement methods for UpgradeOp's Renew.Run and Upgraded.Run - or- SoftwareTitleDetail's RenewOrUpgrade event handling
	}
	#endregion SoftwareLicensingImpl class declaration
}
