using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads the asset (workstation) a title can be related to, from vWORKSTATWITHUSER.
    /// </summary>
    public class AssetRelationshipDAO : DAOBase
    {
        private static readonly AssetRelationshipDAO _instance = new AssetRelationshipDAO();

        /// <summary>The DAO.</summary>
        public static AssetRelationshipDAO Instance()
        {
            return _instance;
        }

        /// <summary>The asset (workstation) with the id, or null.</summary>
        public AssetRelationship Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select WS_NUM from vWORKSTATWITHUSER where WS_NUM = @p0", id))
            {
                return new AssetRelationship { Id = (int)row[0] };
            }
            return null;
        }
    }
}
