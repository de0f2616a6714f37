using System;
using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes what a software title is associated with (master items, files or
    /// programs): rows of an Id, the TitleId, the associated item's id and audit stamps.
    /// </summary>
    public abstract class TitleAssociationDAO<T, TCollection> : DAOBase
        where T : TitleAssociation, new()
        where TCollection : List<T>, new()
    {
        private readonly string _table;
        private readonly string _itemColumn;

        /// <summary>Creates the DAO of the table with the given column of item ids.</summary>
        protected TitleAssociationDAO(string table, string itemColumn)
        {
            _table = table;
            _itemColumn = itemColumn;
        }

        /// <summary>The id of the associated item.</summary>
        protected abstract int GetItemId(T association);

        /// <summary>Loads the associated item into the association.</summary>
        protected abstract void SetItem(DBSession session, T association, int itemId);

        /// <summary>The associations, held by any title, of the items with the ids.</summary>
        protected TCollection FindByItemIds(DBSession session, IdCollection itemIds)
        {
            return Find(session, _itemColumn + " in (" + InList(0, itemIds) + ")", Values(itemIds));
        }

        /// <summary>Reads the associations of the title into the title's collection.</summary>
        internal void LoadByTitle(DBSession session, int titleId, TCollection associations)
        {
            associations.AddRange(Find(session, "TitleId = @p0", titleId));
            SetStoredIds(associations, IdsOf(associations));
        }

        /// <summary>
        /// Stores the title's associations: new ones are inserted, the others updated, and the
        /// stored ones the collection no longer holds deleted.
        /// </summary>
        internal void Write(DBSession session, int titleId, TCollection associations)
        {
            IdCollection removed = GetRemovedIds(associations, IdsOf(associations));
            if (removed.Count > 0)
            {
                Execute(session, "delete from " + _table + " where TitleId = @p0 and Id in (" + InList(1, removed) + ")", Values(removed, titleId));
            }
            foreach (T association in associations)
            {
                object[] values = { titleId, GetItemId(association), association.CreatedDate, association.LastModifiedDate, Name(association.LastModifiedBy), association.Id };
                if (association.Id > 0)
                {
                    Execute(session, "update " + _table + " set TitleId = @p0, " + _itemColumn + " = @p1, CreatedDate = @p2, LastModifiedDate = @p3, LastModifiedBy = @p4 where Id = @p5", values);
                }
                else
                {
                    association.Id = Insert(session, "insert into " + _table + " (TitleId, " + _itemColumn + ", CreatedDate, LastModifiedDate, LastModifiedBy) values (@p0, @p1, @p2, @p3, @p4)", values);
                }
                association.SoftwareTitleId = titleId;
            }
            SetStoredIds(associations, IdsOf(associations));
        }

        /// <summary>The ids of the stored associations among them.</summary>
        private static IdCollection IdsOf(TCollection associations)
        {
            IdCollection ids = new IdCollection();
            foreach (T association in associations)
            {
                if (association.Id > 0)
                {
                    ids.Add(association.Id);
                }
            }
            return ids;
        }

        private TCollection Find(DBSession session, string condition, params object[] parameters)
        {
            TCollection found = new TCollection();
            foreach (object[] row in Query(session, "select Id, TitleId, " + _itemColumn + ", CreatedDate, LastModifiedDate, LastModifiedBy from " + _table + " where " + condition + " order by Id", parameters))
            {
                T association = new T
                {
                    Id = (int)row[0],
                    SoftwareTitleId = (int)row[1],
                    CreatedDate = row[3] == null ? DateTime.MinValue : (DateTime)row[3],
                    LastModifiedDate = row[4] == null ? DateTime.MinValue : (DateTime)row[4],
                    LastModifiedBy = Technician(row[5])
                };
                SetItem(session, association, (int)row[2]);
                found.Add(association);
            }
            return found;
        }
    }
}
