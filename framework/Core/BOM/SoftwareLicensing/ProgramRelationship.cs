using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A reference to an installed program that can be tied to a software title.</summary>
    public class ProgramRelationship
    {
        #region Public Properties
        /// <summary>The id of the related item.</summary>
        public int Id { get; internal set; }

        /// <summary>The name of the related item.</summary>
        public string Name { get; set; }
        #endregion
    }

    #region ProgramRelationshipCollection definition
    /// <summary>A list of <see cref="ProgramRelationship"/>.</summary>
    public class ProgramRelationshipCollection : List<ProgramRelationship>
    {
    }
    #endregion
}
