/*
 * Specialises TitleAssociationDAO for title-to-file links in SL_SoftwareTitle_Software, with
 * SoftwareId as the item column. The two overrides translate between an association and that item
 * id. GetItemId reads the id from FileRelationship, and SetItem loads the file relationship for a
 * given id.
 */
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes the files of software titles (SL_SoftwareTitle_Software).
    /// </summary>
    public class AssociatedFileDAO : TitleAssociationDAO<AssociatedFile, AssociatedFileCollection>
    {
        private static readonly AssociatedFileDAO _instance = new AssociatedFileDAO();

        /// <summary>
        /// Private, so the static instance is the only one.
        /// </summary>
        private AssociatedFileDAO()
            : base("SL_SoftwareTitle_Software", "SoftwareId")
        {
        }

        /// <summary>The DAO.</summary>
        public static AssociatedFileDAO Instance()
        {
            return _instance;
        }

        /// <summary>The files, held by any title, among the ids.</summary>
        public AssociatedFileCollection FindFilesFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
        {
            return FindByItemIds(session, ids);
        }

        protected override int GetItemId(AssociatedFile association)
        {
            // Requires FileRelationship to be set before the association is written.
            return association.FileRelationship.Id;
        }

        protected override void SetItem(DBSession session, AssociatedFile association, int itemId)
        {
            // Each call performs a separate Retrieve, so loading many associations reads each file
            // individually.
            association.FileRelationship = FileRelationshipDAO.Instance().Retrieve(session, itemId);
        }
    }
}
