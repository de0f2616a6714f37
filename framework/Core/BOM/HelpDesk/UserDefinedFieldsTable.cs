using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>The user defined fields of a work order, one list per <see cref="UserDefinedFieldType"/>.</summary>
    public class UserDefinedFieldsTable
    {
        #region Private Fields
        private readonly Dictionary<UserDefinedFieldType, UserDefinedFieldList> _lists = new Dictionary<UserDefinedFieldType, UserDefinedFieldList>();
        #endregion

        #region Constructor
        /// <summary>Creates one list per field group; the SLaM list holds two empty fields.</summary>
        public UserDefinedFieldsTable()
        {
            foreach (UserDefinedFieldType type in Enum.GetValues(typeof(UserDefinedFieldType)))
            {
                _lists[type] = new UserDefinedFieldList();
            }
            _lists[UserDefinedFieldType.SLaM].Add(new UserDefinedField());
            _lists[UserDefinedFieldType.SLaM].Add(new UserDefinedField());
        }
        #endregion

        #region Public Properties
        /// <summary>The list of fields of the given group.</summary>
        public UserDefinedFieldList this[UserDefinedFieldType type]
        {
            get { return _lists[type]; }
        }
        #endregion
    }
}
