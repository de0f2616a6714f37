/*
 * Gives the help desk the SLaM work-order templates stored in SLAM_WORKORDER_TEMPLATE, one row per
 * dotted key. GetSLaMConfiguration opens its own data access and reads the row. When asked, it
 * inserts a bare row and reads again. It then hands the still-open data access to the returned
 * template, which owns it from then on. Every path that returns no template or throws disposes the
 * data access instead, so no connection is left open.
 */
using System;
using System.Collections;

using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>The help desk's settings.</summary>
    public class HelpDeskConfigurationManager
    {
        #region Constructor
        /// <summary>
        /// Internal, so only code in the same assembly can create a manager.
        /// </summary>
        internal HelpDeskConfigurationManager()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The SLaM work-order template stored under the keys joined with "." (for example
        /// "SLaM.LicenseExpired"). When none is stored, createIfMissing stores one with the
        /// table's defaults (generation off) and returns it; otherwise null is returned. The
        /// template keeps its own connection until it is disposed.
        /// </summary>
        public SlamWorkOrderTemplateConfiguration GetSLaMConfiguration(SecurityCredentials credentials, string[] keys, bool createIfMissing)
        {
            // Both checks run before any data access is opened, so a null argument cannot leave a
            // connection behind.
            ValueUtility.AssertNotNullObject("credentials", credentials);
            ValueUtility.AssertNotNullObject("keys", keys);

            string templateKey = String.Join(".", keys);
            BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance();
            try
            {
                IList rows = ReadTemplate(dataAccess, templateKey);
                if (rows.Count == 0 && createIfMissing)
                {
                    // Only the key is written; the row is then read back rather than built in
                    // memory, so the template reflects the values the table actually stored.
                    dataAccess.Execute(null, "insert into SLAM_WORKORDER_TEMPLATE (TEMPLATE_KEY) values (@p0)", templateKey);
                    rows = ReadTemplate(dataAccess, templateKey);
                }
                if (rows.Count == 0)
                {
                    dataAccess.Dispose();
                    return null;
                }
                // Only the first row is used; the array holds the columns in the order
                // ReadTemplate selects them.
                return new SlamWorkOrderTemplateConfiguration(dataAccess, (object[])rows[0]);
            }
            catch (BaseException)
            {
                // Errors already of the framework type are passed on unchanged and unlogged; any
                // other exception is logged under HelpDesk and wrapped.
                dataAccess.Dispose();
                throw;
            }
            catch (Exception ex)
            {
                dataAccess.Dispose();
                Log.Error("HelpDesk", ex);
                throw new BaseException(ex);
            }
        }
        #endregion

        #region Private Methods
        private static IList ReadTemplate(BrariVan.Core.DataAccess.DataAccess dataAccess, string templateKey)
        {
            // The column order here is a contract with the template constructor, which receives
            // the row positionally; adding or reordering columns must be matched there.
            return dataAccess.Query(null,
                "select IS_GENERATION_ENABLED, TASK_TYPE, SUBTASK_TYPE, CATEGORY, DESCRIPTION, PRIORITY_ID, SUMMARY, LOOKUP1, LOOKUP2, TECHNICIAN, " +
                "NOTIFY_DAYS_PEND, NOTIFY_USAGE_LEVEL from SLAM_WORKORDER_TEMPLATE where TEMPLATE_KEY = @p0", templateKey);
        }
        #endregion
    }
}
