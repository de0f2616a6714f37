using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A reference to an audited software file that can be tied to a software title.</summary>
    public class FileRelationship
    {
        #region Public Properties
        /// <summary>The id of the related item.</summary>
        public int Id { get; internal set; }

        /// <summary>The name of the related item.</summary>
        public string Name { get; set; }
        #endregion
    }

    #region FileRelationshipCollection definition
    /// <summary>A list of <see cref="FileRelationship"/>.</summary>
    public class FileRelationshipCollection : List<FileRelationship>
    {
    }
    #endregion
}
