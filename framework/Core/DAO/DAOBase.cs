using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO
{
    /// <summary>
    /// Base of the DAOs: runs their SQL, with its values as parameters, in the caller's session.
    /// </summary>
    public abstract class DAOBase
    {
        /// <summary>The ids of the stored rows each child collection was read or last written with.</summary>
        private static readonly ConditionalWeakTable<object, IdCollection> StoredIds = new ConditionalWeakTable<object, IdCollection>();

        /// <summary>Runs a query; each row is an object[] of its values.</summary>
        protected static IList Query(DBSession session, string sql, params object[] parameters)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                return dataAccess.Query(session, sql, parameters);
            }
        }

        /// <summary>Runs a query and returns the first column of each row as an id.</summary>
        protected static IdCollection QueryIds(DBSession session, string sql, params object[] parameters)
        {
            IdCollection ids = new IdCollection();
            foreach (object[] row in Query(session, sql, parameters))
            {
                ids.Add((int)row[0]);
            }
            return ids;
        }

        /// <summary>Runs a statement; returns the number of rows it changed.</summary>
        protected static int Execute(DBSession session, string sql, params object[] parameters)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                return dataAccess.Execute(session, sql, parameters);
            }
        }

        /// <summary>Runs an insert; returns the new row's id.</summary>
        protected static int Insert(DBSession session, string sql, params object[] parameters)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                return dataAccess.Insert(session, sql, parameters);
            }
        }

        /// <summary>
        /// The parameter names (@p&lt;first&gt;, ...) for a list of ids in an "in (...)" clause;
        /// "null" for an empty list, which matches nothing.
        /// </summary>
        protected static string InList(int first, IdCollection ids)
        {
            return ids.Count == 0 ? "null" : String.Join(", ", Enumerable.Range(first, ids.Count).Select(i => "@p" + i));
        }

        /// <summary>The ids as parameter values, after the given leading values.</summary>
        protected static object[] Values(IdCollection ids, params object[] leading)
        {
            List<object> values = new List<object>(leading);
            values.AddRange(ids.Cast<object>());
            return values.ToArray();
        }

        /// <summary>The technician's name, or null.</summary>
        protected static string Name(TechnicianInfo technician)
        {
            return technician == null ? null : technician.Name;
        }

        /// <summary>A technician from a stored name, or null.</summary>
        protected static TechnicianInfo Technician(object name)
        {
            return name == null ? null : new TechnicianInfo((string)name);
        }

        /// <summary>Records the ids of the stored rows a child collection holds once read or written.</summary>
        protected static void SetStoredIds(object collection, IdCollection ids)
        {
            StoredIds.AddOrUpdate(collection, ids);
        }

        /// <summary>
        /// The ids a child collection was read or last written with that it no longer holds: the
        /// rows its owner's write deletes. Rows it never held, such as rows another copy of the
        /// owner added since, are left alone.
        /// </summary>
        protected static IdCollection GetRemovedIds(object collection, IdCollection heldIds)
        {
            IdCollection removed = new IdCollection();
            IdCollection stored;
            if (StoredIds.TryGetValue(collection, out stored))
            {
                removed.AddRange(stored.Where(id => !heldIds.Contains(id)));
            }
            return removed;
        }
    }

    /// <summary>
    /// Base of the DAOs whose objects take part in the unit of work: Persist attaches an object to
    /// the session and SaveChanges has the DAO write it.
    /// </summary>
    public abstract class DAOBase<T> : DAOBase where T : class
    {
        /// <summary>Registers the DAO's writer with the unit of work.</summary>
        protected DAOBase()
        {
            DBSession.RegisterWriter(typeof(T), (session, o) => Write(session, (T)o));
        }

        /// <summary>Attaches the object to the session; SaveChanges writes it.</summary>
        public void Persist(DBSession session, T o)
        {
            session.Attach(o);
        }

        /// <summary>Writes the object; called by SaveChanges.</summary>
        protected abstract void Write(DBSession session, T o);
    }
}
