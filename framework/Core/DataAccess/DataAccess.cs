using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common.Logging;
using Microsoft.Data.Sqlite;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Runs SQL in a session's connection (in its SaveChanges transaction while one is open), or,
    /// with no session, in a connection of its own that Dispose closes. Values read back have the
    /// .NET types of the columns' declared types (int, bool, DateTime, decimal, double, string;
    /// null for NULL). Parameters are named @p0, @p1, ... in the order given.
    /// </summary>
    public class DataAccess : IDisposable
    {
        private DBSession _ownSession;

        internal DataAccess()
        {
        }

        /// <summary>The database file named in the settings.</summary>
        public static string DatabaseFile
        {
            get { return RampConfiguration.ResolvePath(RampConfiguration.GetSection("DataAccess").GetValue("DatabaseFile")); }
        }

        /// <summary>Runs an update of many rows of the table behind the given business class.</summary>
        public void BatchUpdate(DBSession session, string sql, Type type)
        {
            Log.Debug("DataAccess", "Batch update of " + type.Name + ": " + sql);
            Execute(session, sql);
        }

        /// <summary>Runs a query; each row is an object[] of its values.</summary>
        public IList ExecuteSQLQueryAsCollection(DBSession session, string sql)
        {
            return Query(session, sql);
        }

        /// <summary>Runs a query with parameters; each row is an object[] of its values.</summary>
        public IList Query(DBSession session, string sql, params object[] parameters)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand command = CreateCommand(session, sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = GetValue(reader, i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Runs a query; the rows come back in one table of a DataSet, its columns typed as above.</summary>
        public DataSet QueryDataSet(DBSession session, string sql)
        {
            DataTable table = new DataTable("Results");
            using (SqliteCommand command = CreateCommand(session, sql, new object[0]))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), GetColumnType(reader.GetDataTypeName(i)));
                }
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[i] = GetValue(reader, i) ?? DBNull.Value;
                    }
                    table.Rows.Add(row);
                }
            }
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }

        /// <summary>Runs a statement with parameters; returns the number of rows it changed.</summary>
        public int Execute(DBSession session, string sql, params object[] parameters)
        {
            using (SqliteCommand command = CreateCommand(session, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs an insert with parameters; returns the id of the new row.</summary>
        public int Insert(DBSession session, string sql, params object[] parameters)
        {
            using (SqliteCommand command = CreateCommand(session, sql + "; select last_insert_rowid()", parameters))
            {
                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>Closes the connection opened for calls without a session.</summary>
        public void Dispose()
        {
            if (_ownSession != null)
            {
                _ownSession.Close();
                _ownSession = null;
            }
        }

        private SqliteCommand CreateCommand(DBSession session, string sql, object[] parameters)
        {
            if (session == null)
            {
                session = _ownSession ?? (_ownSession = DBSession.OpenNew(null));
            }
            SqliteCommand command = session.Connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = session.Transaction;
            for (int i = 0; i < parameters.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, parameters[i] ?? DBNull.Value);
            }
            return command;
        }

        private static Type GetColumnType(string declaredType)
        {
            string type = declaredType.ToUpperInvariant();
            if (type.StartsWith("BIT")) return typeof(bool);
            if (type.Contains("INT")) return typeof(int);
            if (type.StartsWith("DATE")) return typeof(DateTime);
            if (type.StartsWith("DECIMAL") || type.StartsWith("NUMERIC") || type.StartsWith("MONEY")) return typeof(decimal);
            if (type.StartsWith("FLOAT") || type.StartsWith("REAL") || type.StartsWith("DOUBLE")) return typeof(double);
            return typeof(string);
        }

        private static object GetValue(SqliteDataReader reader, int i)
        {
            if (reader.IsDBNull(i))
            {
                return null;
            }
            Type type = GetColumnType(reader.GetDataTypeName(i));
            if (type == typeof(bool)) return reader.GetInt64(i) != 0;
            if (type == typeof(int)) return System.Convert.ToInt32(reader.GetValue(i));
            if (type == typeof(DateTime)) return reader.GetDateTime(i);
            if (type == typeof(decimal)) return reader.GetDecimal(i);
            if (type == typeof(double)) return reader.GetDouble(i);
            return System.Convert.ToString(reader.GetValue(i));
        }
    }
}
