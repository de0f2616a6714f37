using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes publishers (SL_Publisher).
    /// </summary>
    public class PublisherDAO : ReferenceDataDAO<Publisher, PublisherInfo, PublisherCollection, PublisherInfoCollection>
    {
        private static readonly PublisherDAO _instance = new PublisherDAO();

        private PublisherDAO()
            : base("SL_Publisher", "PublisherId")
        {
        }

        /// <summary>The DAO.</summary>
        public static PublisherDAO Instance()
        {
            return _instance;
        }

        /// <summary>The infos of all publishers, by name.</summary>
        public PublisherInfoCollection GetAllPublisherInfos(DBSession session)
        {
            return GetAllInfos(session);
        }

        /// <summary>All publishers, by name.</summary>
        public PublisherCollection GetAllPublishers(DBSession session)
        {
            return GetAll(session);
        }

        /// <summary>The publishers whose name contains the text, ignoring case.</summary>
        public PublisherCollection FindPublishersByName(DBSession session, string name)
        {
            return FindByName(session, name);
        }
    }
}
