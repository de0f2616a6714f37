using System;
using System.Collections.Generic;
using BrariVan.Core.Credential;
using Microsoft.Data.Sqlite;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// A caller's session with the database and its unit of work. DAOs attach the objects they
    /// persist and the reference data they read or create; <see cref="SaveChanges"/> writes every
    /// attached object through its DAO in one transaction. Creating, reading, deleting and locking
    /// are immediate.
    /// </summary>
    public class DBSession : IDisposable
    {
        private static readonly Dictionary<Type, Action<DBSession, object>> Writers = new Dictionary<Type, Action<DBSession, object>>();

        private readonly DBSession _root;
        private readonly List<object> _attached = new List<object>();
        private SqliteConnection _connection;

        private DBSession(SecurityCredentials credentials, DBSession root)
        {
            Credentials = credentials;
            _root = root;
        }

        /// <summary>Makes a session for the caller; <see cref="Connect"/> opens it.</summary>
        public static DBSession OpenNew(SecurityCredentials credentials)
        {
            return new DBSession(credentials, null);
        }

        /// <summary>The caller's credentials.</summary>
        public SecurityCredentials Credentials { get; private set; }

        /// <summary>The open connection, opened on first use; a child uses its parent's.</summary>
        internal SqliteConnection Connection
        {
            get { return _root != null ? _root.Connection : Connect()._connection; }
        }

        /// <summary>The transaction SaveChanges is writing in, or null.</summary>
        internal SqliteTransaction Transaction
        {
            get { return _root != null ? _root.Transaction : _transaction; }
            private set
            {
                if (_root != null) { _root.Transaction = value; } else { _transaction = value; }
            }
        }

        private SqliteTransaction _transaction;

        /// <summary>Opens the session's connection to the database named in the settings.</summary>
        public DBSession Connect()
        {
            if (_root == null && _connection == null)
            {
                _connection = SqlServerDialect.Open(BrariVan.Core.DataAccess.DataAccess.DatabaseFile);
            }
            return this;
        }

        /// <summary>A session on the same connection with its own set of attached objects.</summary>
        public DBSession OpenChild()
        {
            return new DBSession(Credentials, _root ?? this);
        }

        /// <summary>Adds an object to the unit of work.</summary>
        public void Attach(object o)
        {
            if (!_attached.Contains(o))
            {
                _attached.Add(o);
            }
        }

        /// <summary>The objects in the unit of work.</summary>
        internal IEnumerable<object> Attached
        {
            get { return _attached; }
        }

        /// <summary>Takes an object out of the unit of work.</summary>
        public void Detach(object o)
        {
            _attached.Remove(o);
        }

        /// <summary>
        /// Writes every attached object through its DAO in one transaction and commits. The
        /// objects stay attached.
        /// </summary>
        public void SaveChanges()
        {
            if (_attached.Count == 0)
            {
                return;
            }
            using (SqliteTransaction transaction = Connection.BeginTransaction())
            {
                Transaction = transaction;
                try
                {
                    foreach (object o in _attached.ToArray())
                    {
                        GetWriter(o.GetType())(this, o);
                    }
                    transaction.Commit();
                }
                finally
                {
                    Transaction = null;
                }
            }
        }

        /// <summary>Closes the connection (a child leaves its parent's open) and empties the unit of work.</summary>
        public void Close()
        {
            _attached.Clear();
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        /// <summary>Same as <see cref="Close"/>.</summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>Registers how SaveChanges writes objects of a class (and of its subclasses).</summary>
        internal static void RegisterWriter(Type type, Action<DBSession, object> writer)
        {
            lock (Writers)
            {
                Writers[type] = writer;
            }
        }

        private static Action<DBSession, object> GetWriter(Type type)
        {
            lock (Writers)
            {
                for (Type t = type; t != null; t = t.BaseType)
                {
                    Action<DBSession, object> writer;
                    if (Writers.TryGetValue(t, out writer))
                    {
                        return writer;
                    }
                }
            }
            throw new InvalidOperationException("No DAO writes objects of type " + type.FullName);
        }
    }
}
