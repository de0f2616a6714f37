using System;
using System.Collections;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Walks the rows of a query result.
    /// </summary>
    public static class QueryResultHelper
    {
        /// <summary>Calls the action with each row (an object[] of the row's values) in order.</summary>
        public static void ProcessResult(IList results, Action<object[]> processRow)
        {
            foreach (object[] row in results)
            {
                processRow(row);
            }
        }
    }
}
