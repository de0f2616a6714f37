using System;
using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Core.Search
{
    /// <summary>
    /// Searches the text columns of the named tables for the search terms, taken as one phrase
    /// that may stand anywhere in a column, and keeps the ids of the matching rows per table.
    /// </summary>
    public class SearchHandler
    {
        #region field: private members

        /// <summary>
        /// The tables a search may name: the id column first, then the text columns searched.
        /// </summary>
        private static readonly Dictionary<string, string[]> SearchableTables = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "SL_SoftwareTitle", new string[] { "TitleId", "Name" } },
            { "SL_Publisher", new string[] { "PublisherId", "Name" } },
            { "SL_License", new string[] { "LicenseId", "Description", "SerialNumber" } },
            { "SL_License_Status", new string[] { "StatusId", "Name" } },
            { "DEPT", new string[] { "DEPT_ID", "NAME", "DEPT_NUM" } },
            { "LOCATION", new string[] { "ID", "NAME" } },
            { "SOFTWARE", new string[] { "SoftwareId", "Name" } },
            { "In_InstalledProgram", new string[] { "Id", "Name", "Publisher" } },
            { "PRODUCT", new string[] { "PRODUCT_ID", "NAME" } },
            { "WORKSTATION", new string[] { "WS_NUM", "COMPNAME", "AWS_NUM" } },
            { "TIUSER", new string[] { "USERID", "NAME" } },
            { "ITEM", new string[] { "ITEM_ID", "NAME" } }
        };

        private readonly string _searchTerms;
        private readonly Dictionary<string, IdCollection> _ids = new Dictionary<string, IdCollection>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructors

        /// <summary>Makes a search for the terms in the given tables; Search runs it.</summary>
        public SearchHandler(string searchTerms, params string[] tables)
        {
            ValueUtility.AssertNotEmptyOrNullString("searchTerms", searchTerms);
            ValueUtility.AssertNotNullObject("tables", tables);

            foreach (string table in tables)
            {
                if (table == null || !SearchableTables.ContainsKey(table))
                {
                    throw new ArgumentException("The table '" + table + "' cannot be searched.", "tables");
                }
                _ids[table] = new IdCollection();
            }
            _searchTerms = searchTerms;
        }

        #endregion

        #region Public Methods

        /// <summary>Searches each table in the session and keeps the ids of the rows that match.</summary>
        public void Search(DBSession session)
        {
            // The terms are matched as they are: LIKE's wildcards in them are escaped.
            string pattern = "%" + _searchTerms.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";

            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                foreach (string table in new List<string>(_ids.Keys))
                {
                    string[] columns = SearchableTables[table];
                    List<string> conditions = new List<string>();
                    for (int i = 1; i < columns.Length; i++)
                    {
                        conditions.Add(columns[i] + " like @p0 escape '\\'");
                    }
                    string sql = "select " + columns[0] + " from " + table + " where " + String.Join(" or ", conditions);

                    IdCollection ids = new IdCollection();
                    foreach (object[] row in dataAccess.Query(session, sql, pattern))
                    {
                        ids.Add((int)row[0]);
                    }
                    _ids[table] = ids;
                }
            }
        }

        /// <summary>The ids of the rows of the table that matched; empty before Search or without hits.</summary>
        public IdCollection GetIds(string table)
        {
            ValueUtility.AssertNotNullObject("table", table);

            IdCollection ids;
            if (!_ids.TryGetValue(table, out ids))
            {
                throw new ArgumentException("The table '" + table + "' is not part of this search.", "table");
            }
            return ids;
        }

        #endregion
    }
}
