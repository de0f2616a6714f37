/*
 * Specialises TitleAssociationDAO for title-to-program links in SL_SoftwareTitle_InstPrgm, with
 * PrgmId as the item column. GetItemId takes the id from ProgramRelationship, and SetItem loads
 * the program relationship for a stored id. The rest of the work is done by the base class.
 */
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes the programs of software titles (SL_SoftwareTitle_InstPrgm).
    /// </summary>
    public class AssociatedProgramDAO : TitleAssociationDAO<AssociatedProgram, AssociatedProgramCollection>
    {
        private static readonly AssociatedProgramDAO _instance = new AssociatedProgramDAO();

        /// <summary>
        /// Private, so the static instance is the only one.
        /// </summary>
        private AssociatedProgramDAO()
            : base("SL_SoftwareTitle_InstPrgm", "PrgmId")
        {
        }

        /// <summary>The DAO.</summary>
        public static AssociatedProgramDAO Instance()
        {
            return _instance;
        }

        /// <summary>The programs, held by any title, among the ids.</summary>
        public AssociatedProgramCollection FindProgramsFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
        {
            return FindByItemIds(session, ids);
        }

        protected override int GetItemId(AssociatedProgram association)
        {
            // Requires ProgramRelationship to be set before the association is written.
            return association.ProgramRelationship.Id;
        }

        protected override void SetItem(DBSession session, AssociatedProgram association, int itemId)
        {
            // Each call performs a separate Retrieve for the program id.
            association.ProgramRelationship = ProgramRelationshipDAO.Instance().Retrieve(session, itemId);
        }
    }
}
