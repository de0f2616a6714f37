using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Ties an audited software file to a software title, for installation verification.</summary>
    public class AssociatedFile : TitleAssociation
    {
        #region Public Properties
        /// <summary>The associated file.</summary>
        public FileRelationship FileRelationship { get; set; }
        #endregion
    }

    #region AssociatedFileCollection definition
    /// <summary>A list of <see cref="AssociatedFile"/>.</summary>
    public class AssociatedFileCollection : List<AssociatedFile>
    {
        /// <summary>Returns a new collection of the entries whose file id is in the given ids.</summary>
        public AssociatedFileCollection FindBasedOnFileIds(IdCollection fileIds)
        {
            AssociatedFileCollection found = new AssociatedFileCollection();
            foreach (AssociatedFile item in this)
            {
                if (item.FileRelationship != null && fileIds.Contains(item.FileRelationship.Id))
                {
                    found.Add(item);
                }
            }
            return found;
        }

        /// <summary>Returns the first entry whose file id is the given id, or null.</summary>
        public AssociatedFile FindBasedOnFileId(int fileId)
        {
            foreach (AssociatedFile item in this)
            {
                if (item.FileRelationship != null && item.FileRelationship.Id == fileId)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
