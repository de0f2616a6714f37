using System.Collections.Generic;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>One user defined field of a work order.</summary>
    public class UserDefinedField
    {
        #region Public Properties
        /// <summary>The field value.</summary>
        public string Value { get; set; }
        #endregion
    }

    #region UserDefinedFieldList definition
    /// <summary>A list of <see cref="UserDefinedField"/>.</summary>
    public class UserDefinedFieldList : List<UserDefinedField>
    {
    }
    #endregion
}
