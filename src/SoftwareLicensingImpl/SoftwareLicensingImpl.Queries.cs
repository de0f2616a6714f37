/*
 * Holds, as static read-only strings, the SQL text and format patterns that other parts of this
 * partial class use for software license searches and for work-order flags. The search queries are
 * composite format strings whose numbered placeholders sit inside SQL IN lists, so each must
 * receive a comma-separated list of ids before the text is run. The flag statements clear
 * work-order flags in bulk once the triggering condition no longer holds. The remaining strings
 * are table names, column names and event-info patterns.
 */
using BrariVan.Framework.Component;

namespace BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl
{
    internal sealed partial class SoftwareLicensingImpl : SoftwareLicensing, IComponentImpl
    {
        #region field: private members

        /// <summary>
        /// Returns whole license rows whose id is found by any of four branches: department ids in
        /// {0}, location ids in {1}, status ids in {2} or license ids in {3}. The UNION merges the
        /// branches and drops duplicate ids, and every placeholder needs at least one value because
        /// an empty IN list is not valid SQL.
        /// </summary>
        private static readonly string SoftwareLicenseSearchResultsQueryString =
            "select * from SL_License l where l.LicenseId in ( " +
            " select l.LicenseId from SL_License l " +
            " join DEPT d on d.DEPT_ID = l.DeptId " +
            " where d.DEPT_ID in ({0}) " +
            " union " +
            " select l.LicenseId from SL_License l " +
            " join LOCATION loc on loc.Id = l.LocId " +
            " where loc.ID in ({1}) " +
            " union " +
            " select l.LicenseId from SL_License l " +
            " join SL_License_Status st on st.StatusId = l.StatusId " +
            " where st.StatusId in ({2}) " +
            " union " +
            " select LicenseId from SL_License l where l.LicenseId in ({3}) " +
            ")";
        /// <summary>
        /// Selects titles through three routes: publisher ids in {0}, licenses matched by the same
        /// four branches as the license query (filled from {1} to {4}), or title ids in {5}; rows
        /// come from the vSL_SoftwareTitle$All view.
        /// </summary>
        private static readonly string SoftwareTitleSearchResultsQueryString =
            "select * from vSL_SoftwareTitle$All t where t.TitleId in ( " +
            " select t.TitleId from SL_SoftwareTitle t " +
            " join SL_Publisher p on p.PublisherId = t.PublisherId " +
            " where p.PublisherId in ({0}) " +
            " union " +
            " select t.TitleId from SL_SoftwareTitle t " +
            " join SL_License l on l.TitleId = t.TitleId " +
            " where l.LicenseId in " +
            " ( " +
            " select l.LicenseId from SL_License l " +
            " join DEPT d on d.DEPT_ID = l.DeptId " +
            " where d.DEPT_ID in ({1}) " +
            " union " +
            " select l.LicenseId from SL_License l " +
            " join LOCATION loc on loc.Id = l.LocId " +
            " where loc.ID in ({2}) " +
            " union " +
            " select l.LicenseId from SL_License l " +
            " join SL_License_Status st on st.StatusId = l.StatusId " +
            " where st.StatusId in ({3}) " +
            " union " +
            " select LicenseId from SL_License l where l.LicenseId in ({4}) " +
            " ) " +
            " union " +
            " select t.TitleId from SL_SoftwareTitle t " +
            " where t.TitleId in ({5}) " +
            ")";
        /// <summary>
        /// Placeholder order differs from position: {1} takes user ids, {2} item ids and {0}
        /// workstation numbers. The WorkStationStateId = 0 test applies to the outer select, so a
        /// workstation matched by any branch is still dropped unless its state is 0.
        /// </summary>
        private static readonly string InventorySearchResultsQueryString =
            "SELECT w.WS_NUM,w.AWS_NUM,w.ASSETTYPE,w.WORKSTAT_DEPT,w.WORKSTAT_DEPT_NUM,w.WORKSTAT_LOCATION,w.NAME,w.COMPNAME " +
            "FROM vWORKSTATWITHUSER w " +
            "WHERE w.WS_NUM IN ( " +
            "\tSELECT w.WS_NUM FROM vWORKSTATWITHUSER w " +
            "\t\tJOIN TIUSER u on w.USERID = u.USERID " +
            "\tWHERE u.USERID in ({1}) " +
            "\tUNION " +
            "\tSELECT w.WS_NUM FROM vWORKSTATWITHUSER w " +
            "\t\tJOIN ITEM i ON w.WS_NUM = i.WS_NUM  " +
            "\tWHERE i.ITEM_ID in ({2}) " +
            "\tUNION " +
            "\tSELECT w.WS_NUM FROM vWORKSTATWITHUSER w " +
            "\tWHERE w.WS_NUM in ({0}) ) AND w.WorkStationStateId = 0 ORDER BY w.WS_NUM";
        /// <summary>
        /// Keeps only the listed products of type Software that are not yet linked to any title.
        /// </summary>
        private static readonly string ProductSearchResultsQueryString =
            @"select * from PRODUCT p where p.PRODUCT_ID in ({0}) and p.TYPE = 'Software' and not exists (select * from SL_SoftwareTitle_Product associated where p.product_id = associated.product_id)";
        /// <summary>
        /// Keeps only the listed software files that no title is linked to yet.
        /// </summary>
        private static readonly string FileSearchResultsQueryString =
            @"select * from vSOFTWARE s where s.SoftwareId in ({0}) and not exists (select * from SL_SoftwareTitle_Software associated where s.SoftwareId = associated.SoftwareId)";
        /// <summary>
        /// Keeps only the listed installed programs that no title is linked to yet.
        /// </summary>
        private static readonly string ProgramSearchResultsQueryString =
            @"select * from vIn_InstalledProgram p where p.Id in ({0}) and not exists (select * from SL_SoftwareTitle_InstPrgm associated where p.Id = associated.PrgmId)";
        private static readonly string SoftwareLicenseTable = "SL_License";
        private static readonly string SoftwareTitleTable = "SL_SoftwareTitle";
        private static readonly string LocationTable = "LOCATION";
        private static readonly string DepartmentTable = "DEPT";
        private static readonly string SoftwareLicenseStatusTable = "SL_License_Status";
        private static readonly string PublisherTable = "SL_Publisher";
        private static readonly string FileTable = "SOFTWARE";
        private static readonly string ProgramTable = "In_InstalledProgram";
        private static readonly string ProductTable = "PRODUCT";
        private static readonly string SoftwareProductType = "Software";
        /// <summary>
        /// Marks HasSoftware as 1 when the workstation has one of the software ids in {0} or
        /// installed program ids in {1}, with status code other than 6. A workstation number from
        /// {2} with no match comes back with HasSoftware 0, while an unlisted workstation that does
        /// match is still included with 1.
        /// </summary>
        private static readonly string associatedSoftwareQuery = "select w.ws_num, w.aws_num, w.compname, " +
"w.workstat_Dept, w.Workstat_Dept_Num, w.Workstat_Location, w.AssetType, w.name, w.dept, w.location, w.audit_date, " +
"case when q.ws_num is not null then 1 else 0 end as HasSoftware " +
"from vWORKSTATWITHUSER$All w " +
"left join (select distinct ws_num from Workstation_software ws where ws.StatusCode != 6 and ws.softwareid in ({0}) " +
"union " +
"select distinct WorkstationId from in_workstationinstalledprogram wp where wp.StatusCode != 6 and wp.installedprogramid in ({1}) " +
") q on q.ws_num = w.ws_num " +
"where (w.ws_num in ({2}) or q.ws_num is not null) and w.WorkStationStateId = 0";

#region SQL Strings for Expiration Work Order Flag

        /// <summary>
        /// Clears the pending-expiry flag on unexpired licenses whose expiration lies more than {0}
        /// days past the current UTC time. With {0} as 30, a license expiring in 45 days is reset
        /// and one expiring in 10 days keeps its flag.
        /// </summary>
        private static readonly string ResetPendingExpirationWorkOrderFlagInBatchSQL =
                        "Update SL_License Set WOforPendingExpiry = 0 " +
                        "Where WOforPendingExpiry = 1 and IsExpired = 0 and ExpirationDate is not null " +
                        "and ExpirationDate > DateAdd(\"Day\", {0}, GetUTCDate())";

        /// <summary>
        /// A title with 10 licenses owned and 10 used counts as no longer over-used and is reset.
        /// </summary>
        private static readonly string resetOverUsageWorkOrderFlagInBatchSQL = 
                        " Update SL_SoftwareTitle Set WOforOverUsage = 0 " +
                        "Where WOforOverUsage = 1 and LicenseOwned >= LicenseUsed";

        /// <summary>
        /// LicenseOwned &gt; 0 prevents division by zero, and 100.0 makes the percentage decimal
        /// rather than integer. With 7 used of 10 owned the usage is 70.0, so a threshold {0} of 80
        /// clears the flag.
        /// </summary>
        private static readonly string resetCriticalUsageWorkOrderFlagInBatchSQL =
                        " Update SL_SoftwareTitle Set WOforCriticalPercentage = 0 " +
                        "Where WOforCriticalPercentage = 1 and LicenseOwned > 0 " +
                        "and ((100.0*LicenseUsed)/LicenseOwned) <= {0}";
    
        //To update work order creation flag
        private static readonly string updateWOCreationFlagInBatchSQL =
                        @"Update {0} Set {1} = 1 Where {2} in ({3})";

        // Table and Columns for license and title for Work-Order Creation
        private static readonly string licenseTable = "SL_License";
        /// <summary>
        /// These name/id pairs fill the {0} and {2} slots of the flag-update pattern, for example
        /// Update SL_License Set WOforExpired = 1 Where LicenseId in (…).
        /// </summary>
        private static readonly string licenseTableIdColumn = "LicenseId";

        private static readonly string titleTable = "SL_SoftwareTitle";
        private static readonly string titleTableIdColumn = "TitleId";

        /// <summary>
        /// The pending-expiry, over-usage and critical-percentage columns are the ones cleared by
        /// the reset statements above.
        /// </summary>
        private static readonly string pendingExpirationFlagColumn = "WOforPendingExpiry";
        private static readonly string expirationFlagColumn = "WOforExpired";

        private static readonly string overUsedFlagColumn = "WOforOverUsage";
        private static readonly string criticalUsageFlagColumn = "WOforCriticalPercentage";

        //Event info format for Software License work-order
        private static readonly string licenseEventInfo = "{0}:{1} |{2}: {3}";
        /// <summary>
        /// Takes eight arguments forming four label-value pairs separated by bars; the other event
        /// patterns take two pairs.
        /// </summary>
        private static readonly string licensePendingExpirationEventInfo = "{0}:{1} |{2}: {3}|{4}:{5} |{6}: {7}";
        private static readonly string titleEventInfo = "{0}:{1} |{2}: {3}";
        private static readonly string assetEventInfo = "{0}:{1} |{2}: {3}";
        #endregion
        #endregion
    }
}
