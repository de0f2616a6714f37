using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads the file a title can be related to, from SOFTWARE.
    /// </summary>
    public class FileRelationshipDAO : DAOBase
    {
        private static readonly FileRelationshipDAO _instance = new FileRelationshipDAO();

        /// <summary>The DAO.</summary>
        public static FileRelationshipDAO Instance()
        {
            return _instance;
        }

        /// <summary>The file with the id, or null.</summary>
        public FileRelationship Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select SoftwareId, Name from SOFTWARE where SoftwareId = @p0", id))
            {
                return new FileRelationship { Id = (int)row[0], Name = (string)row[1] };
            }
            return null;
        }
    }
}
