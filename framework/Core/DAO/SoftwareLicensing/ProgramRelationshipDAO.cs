using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads the installed program a title can be related to, from In_InstalledProgram.
    /// </summary>
    public class ProgramRelationshipDAO : DAOBase
    {
        private static readonly ProgramRelationshipDAO _instance = new ProgramRelationshipDAO();

        /// <summary>The DAO.</summary>
        public static ProgramRelationshipDAO Instance()
        {
            return _instance;
        }

        /// <summary>The installed program with the id, or null.</summary>
        public ProgramRelationship Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select Id, Name from In_InstalledProgram where Id = @p0", id))
            {
                return new ProgramRelationship { Id = (int)row[0], Name = (string)row[1] };
            }
            return null;
        }
    }
}
