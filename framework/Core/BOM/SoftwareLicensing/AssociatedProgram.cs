using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Ties an installed program to a software title, for installation verification.</summary>
    public class AssociatedProgram : TitleAssociation
    {
        #region Public Properties
        /// <summary>The associated program.</summary>
        public ProgramRelationship ProgramRelationship { get; set; }
        #endregion
    }

    #region AssociatedProgramCollection definition
    /// <summary>A list of <see cref="AssociatedProgram"/>.</summary>
    public class AssociatedProgramCollection : List<AssociatedProgram>
    {
        /// <summary>Returns a new collection of the entries whose program id is in the given ids.</summary>
        public AssociatedProgramCollection FindBasedOnProgramIds(IdCollection programIds)
        {
            AssociatedProgramCollection found = new AssociatedProgramCollection();
            foreach (AssociatedProgram item in this)
            {
                if (item.ProgramRelationship != null && programIds.Contains(item.ProgramRelationship.Id))
                {
                    found.Add(item);
                }
            }
            return found;
        }

        /// <summary>Returns the first entry whose program id is the given id, or null.</summary>
        public AssociatedProgram FindBasedOnProgramId(int programId)
        {
            foreach (AssociatedProgram item in this)
            {
                if (item.ProgramRelationship != null && item.ProgramRelationship.Id == programId)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
