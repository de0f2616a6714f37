using System;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes software titles as aggregates: the title row (SL_SoftwareTitle), its
    /// licenses with their assets, its master item rules, and the files and programs of its
    /// installation verification. The title's associated assets are not stored; the component
    /// rebuilds them from the inventory. The lock column is written only by Lock and Unlock.
    /// </summary>
    public class SoftwareTitleDAO : DAOBase<SoftwareTitle>
    {
        private const string Columns = "Name, PublisherId, IsRetired, LicenseOwned, LicenseUsed, AssetsWithoutLicenseCount, " +
            "AuthorizedWithLicense, AuthorizedCount, LastModifiedDate, LastModifiedBy";

        private static readonly SoftwareTitleDAO _instance = new SoftwareTitleDAO();

        private SoftwareTitleDAO()
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareTitleDAO Instance()
        {
            return _instance;
        }

        /// <summary>Inserts the title with its children and returns it as stored.</summary>
        public SoftwareTitle CreateAndLoad(DBSession session, SoftwareTitle title)
        {
            title.Id = Insert(session, "insert into SL_SoftwareTitle (" + Columns + ") values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", Values(title));
            WriteChildren(session, title);
            return Retrieve(session, title.Id);
        }

        /// <summary>
        /// The title with the id and its children, or null. LockedBy names the holder of the
        /// title's lock when that is another principal than the session's.
        /// </summary>
        public SoftwareTitle Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select TitleId, " + Columns + ", LockedBy from SL_SoftwareTitle where TitleId = @p0", id))
            {
                SoftwareTitle title = new SoftwareTitle
                {
                    Id = (int)row[0],
                    Name = (string)row[1],
                    Publisher = row[2] == null ? null : PublisherDAO.Instance().Retrieve(session, row[2]),
                    IsRetired = (bool)row[3],
                    LicenseOwned = (int)row[4],
                    LicenseUsed = (int)row[5],
                    AssetsWithoutLicenseCount = (int)row[6],
                    AuthorizedWithLicense = (int)row[7],
                    AuthorizedCount = (int)row[8],
                    LastModifiedDate = row[9] == null ? DateTime.MinValue : (DateTime)row[9],
                    LastModifiedBy = Technician(row[10]),
                    LockedBy = OtherHolder(session, (string)row[11])
                };
                SoftwareLicenseDAO.Instance().LoadLicenses(session, title);
                ProductReceiveRuleDAO.Instance().LoadByTitle(session, title.Id, title.ProductReceiveRules);
                AssociatedFileDAO.Instance().LoadByTitle(session, title.Id, title.InstallationVerification.AssociatedFiles);
                AssociatedProgramDAO.Instance().LoadByTitle(session, title.Id, title.InstallationVerification.AssociatedPrograms);
                return title;
            }
            return null;
        }

        /// <summary>The info of the title with the id, or null.</summary>
        public SoftwareTitleInfo RetrieveInfo(DBSession session, object id)
        {
            SoftwareTitleInfoCollection infos = FindInfos(session, "TitleId = @p0", id);
            return infos.Count == 0 ? null : infos[0];
        }

        /// <summary>The title an info stands for.</summary>
        public SoftwareTitle Convert(DBSession session, SoftwareTitleInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>Deletes the title and its children.</summary>
        public void Delete(DBSession session, SoftwareTitle title)
        {
            SoftwareLicenseDAO.Instance().DeleteLicenses(session, title.Id);
            foreach (string table in new[] { "SL_SoftwareTitle_Product", "SL_SoftwareTitle_Software", "SL_SoftwareTitle_InstPrgm", "SL_SoftwareTitle" })
            {
                Execute(session, "delete from " + table + " where TitleId = @p0", title.Id);
            }
        }

        /// <summary>
        /// Locks the title for the session's principal when it is free or already the
        /// principal's. WasLocked tells whether it got the lock; LockedBy names another holder.
        /// </summary>
        public bool Lock(DBSession session, SoftwareTitle title)
        {
            string principal = session.Credentials.PrincipalName;
            title.WasLocked = Execute(session, "update SL_SoftwareTitle set LockedBy = @p0 where TitleId = @p1 " +
                "and (LockedBy is null or LockedBy = '' or LockedBy = @p0)", principal, title.Id) == 1;
            title.LockedBy = title.WasLocked ? String.Empty : OtherHolder(session, Holder(session, title.Id));
            return title.WasLocked;
        }

        /// <summary>
        /// Frees the title's lock when the session's principal holds it. True also when the title
        /// is free; false when another principal holds it (LockedBy names it).
        /// </summary>
        public bool Unlock(DBSession session, SoftwareTitle title)
        {
            Execute(session, "update SL_SoftwareTitle set LockedBy = null where TitleId = @p0 and LockedBy = @p1", title.Id, session.Credentials.PrincipalName);
            title.LockedBy = OtherHolder(session, Holder(session, title.Id));
            title.WasLocked = false;
            return title.LockedBy.Length == 0;
        }

        /// <summary>The titles whose name contains the text, ignoring case, by name.</summary>
        public SoftwareTitleCollection FindAllByName(DBSession session, string name)
        {
            return FindTitles(session, "Name like @p0 order by Name", "%" + name + "%");
        }

        /// <summary>The infos of the titles with the ids.</summary>
        public SoftwareTitleInfoCollection GetInfosForIds(DBSession session, IdCollection ids)
        {
            return FindInfos(session, "TitleId in (" + InList(0, ids) + ")", Values(ids));
        }

        /// <summary>The infos of the titles that are not retired.</summary>
        public SoftwareTitleInfoCollection FindAllActiveInfos(DBSession session)
        {
            return FindInfos(session, "IsRetired = 0");
        }

        /// <summary>Titles using more licenses than they own, with no over-usage work order yet.</summary>
        public SoftwareTitleCollection FindOverUsedSoftwareTitles(DBSession session)
        {
            return FindTitles(session, "LicenseUsed > LicenseOwned and WOforOverUsage = 0 order by TitleId");
        }

        /// <summary>
        /// Titles using more than the given percentage of the licenses they own, with no
        /// critical-usage work order yet.
        /// </summary>
        public SoftwareTitleCollection FindCriticalUsageSoftwareTitles(DBSession session, int criticalPercentage)
        {
            return FindTitles(session, "LicenseOwned > 0 and (100.0 * LicenseUsed) / LicenseOwned > @p0 and WOforCriticalPercentage = 0 order by TitleId", criticalPercentage);
        }

        /// <summary>Updates the title row and stores its children.</summary>
        protected override void Write(DBSession session, SoftwareTitle title)
        {
            object[] values = Values(title);
            Array.Resize(ref values, values.Length + 1);
            values[values.Length - 1] = title.Id;
            Execute(session, "update SL_SoftwareTitle set (" + Columns + ") = (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9) where TitleId = @p10", values);
            WriteChildren(session, title);
        }

        private static void WriteChildren(DBSession session, SoftwareTitle title)
        {
            SoftwareLicenseDAO.Instance().WriteLicenses(session, title);
            ProductReceiveRuleDAO.Instance().Write(session, title.Id, title.ProductReceiveRules);
            AssociatedFileDAO.Instance().Write(session, title.Id, title.InstallationVerification.AssociatedFiles);
            AssociatedProgramDAO.Instance().Write(session, title.Id, title.InstallationVerification.AssociatedPrograms);
        }

        private static object[] Values(SoftwareTitle title)
        {
            return new object[]
            {
                title.Name, title.Publisher == null ? (object)null : title.Publisher.Id, title.IsRetired, title.LicenseOwned, title.LicenseUsed,
                title.AssetsWithoutLicenseCount, title.AuthorizedWithLicense, title.AuthorizedCount, title.LastModifiedDate,
                Name(title.LastModifiedBy)
            };
        }

        private static string Holder(DBSession session, int titleId)
        {
            foreach (object[] row in Query(session, "select LockedBy from SL_SoftwareTitle where TitleId = @p0", titleId))
            {
                return (string)row[0];
            }
            return null;
        }

        private static string OtherHolder(DBSession session, string holder)
        {
            return String.IsNullOrEmpty(holder) || holder == session.Credentials.PrincipalName ? String.Empty : holder;
        }

        private SoftwareTitleCollection FindTitles(DBSession session, string condition, params object[] parameters)
        {
            SoftwareTitleCollection titles = new SoftwareTitleCollection();
            foreach (object[] row in Query(session, "select TitleId from SL_SoftwareTitle where " + condition, parameters))
            {
                titles.Add(Retrieve(session, row[0]));
            }
            return titles;
        }

        private static SoftwareTitleInfoCollection FindInfos(DBSession session, string condition, params object[] parameters)
        {
            SoftwareTitleInfoCollection infos = new SoftwareTitleInfoCollection();
            foreach (object[] row in Query(session, "select TitleId, Name from SL_SoftwareTitle where " + condition + " order by Name", parameters))
            {
                infos.Add(new SoftwareTitleInfo { Id = (int)row[0], Name = (string)row[1] });
            }
            return infos;
        }
    }
}
