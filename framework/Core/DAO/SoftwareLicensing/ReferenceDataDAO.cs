using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes a reference list of the licensing data (publishers, license statuses,
    /// types, source types and origins): rows of an id, a Name and IsActive. An object read or
    /// created belongs to the session's unit of work, one instance per row, and SaveChanges stores
    /// it when it changed.
    /// </summary>
    public abstract class ReferenceDataDAO<T, TInfo, TCollection, TInfoCollection> : DAOBase<T>
        where T : ReferenceData, new()
        where TInfo : ReferenceDataInfo, new()
        where TCollection : List<T>, new()
        where TInfoCollection : List<TInfo>, new()
    {
        private readonly string _table;
        private readonly string _idColumn;

        /// <summary>The name and state each object was read with.</summary>
        private readonly ConditionalWeakTable<T, Tuple<string, bool>> _stored = new ConditionalWeakTable<T, Tuple<string, bool>>();

        /// <summary>Creates the DAO of the table with the given id column.</summary>
        protected ReferenceDataDAO(string table, string idColumn)
        {
            _table = table;
            _idColumn = idColumn;
        }

        /// <summary>Inserts the object and returns it as stored.</summary>
        public T CreateAndLoad(DBSession session, T o)
        {
            int id = Insert(session, "insert into " + _table + " (Name, IsActive) values (@p0, @p1)", o.Name, o.IsActive);
            return Retrieve(session, id);
        }

        /// <summary>The object with the id, or null.</summary>
        public T Retrieve(DBSession session, object id)
        {
            TCollection found = Find(session, "where " + _idColumn + " = @p0", id);
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>The info of the object with the id, or null.</summary>
        public TInfo RetrieveInfo(DBSession session, object id)
        {
            T o = Retrieve(session, id);
            return o == null ? null : ToInfo(o);
        }

        /// <summary>The object an info stands for.</summary>
        public T Convert(DBSession session, TInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>Removes the object's row and takes the session's instance out of its unit of work.</summary>
        public void Delete(DBSession session, T o)
        {
            Execute(session, "delete from " + _table + " where " + _idColumn + " = @p0", o.Id);
            session.Detach(InSession(session, o.Id));
        }

        /// <summary>Every object, by name.</summary>
        protected TCollection GetAll(DBSession session)
        {
            return Find(session, "order by Name");
        }

        /// <summary>The infos of every object, by name.</summary>
        protected TInfoCollection GetAllInfos(DBSession session)
        {
            TInfoCollection infos = new TInfoCollection();
            foreach (T o in GetAll(session))
            {
                infos.Add(ToInfo(o));
            }
            return infos;
        }

        /// <summary>The objects whose name contains the text, ignoring case, by name.</summary>
        protected TCollection FindByName(DBSession session, string name)
        {
            return Find(session, "where Name like @p0 order by Name", "%" + name + "%");
        }

        /// <summary>Updates the object's row unless it is as it was read.</summary>
        protected override void Write(DBSession session, T o)
        {
            Tuple<string, bool> stored;
            if (_stored.TryGetValue(o, out stored) && stored.Item1 == o.Name && stored.Item2 == o.IsActive)
            {
                return;
            }
            Execute(session, "update " + _table + " set Name = @p0, IsActive = @p1 where " + _idColumn + " = @p2", o.Name, o.IsActive, o.Id);
        }

        private TCollection Find(DBSession session, string clause, params object[] parameters)
        {
            TCollection found = new TCollection();
            foreach (object[] row in Query(session, "select " + _idColumn + ", Name, IsActive from " + _table + " " + clause, parameters))
            {
                T o = InSession(session, (int)row[0]);
                if (o == null)
                {
                    o = new T { Id = (int)row[0], Name = (string)row[1], IsActive = (bool)row[2] };
                    _stored.AddOrUpdate(o, Tuple.Create(o.Name, o.IsActive));
                    Persist(session, o);
                }
                found.Add(o);
            }
            return found;
        }

        private static T InSession(DBSession session, int id)
        {
            return session.Attached.OfType<T>().FirstOrDefault(o => o.Id == id);
        }

        private static TInfo ToInfo(T o)
        {
            return new TInfo { Id = o.Id, Name = o.Name };
        }
    }
}
