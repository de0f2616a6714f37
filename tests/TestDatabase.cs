using System;
using System.IO;
using System.Xml.Linq;
using BrariVan.Business.SoftwareLicensing;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrariVan.Tests
{
    /// <summary>
    /// Points the settings at a fresh database (and file storage) in a folder of its own, and
    /// runs SQL in it. Each test makes one.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public TestDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "brarivan-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            XDocument settings = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "BrariVan.config"));
            foreach (XElement parameter in settings.Descendants("parameter"))
            {
                string name = (string)parameter.Attribute("name");
                if (name == "DatabaseFile" || name == "Root")
                {
                    parameter.SetAttributeValue("Value", name == "Root" ? "files" : "test.db");
                }
            }
            string file = Path.Combine(Folder, "BrariVan.config");
            settings.Save(file);
            RampConfiguration.Load(file);
        }

        public string Folder { get; private set; }

        /// <summary>Runs SQL with @p0... parameters in the test database.</summary>
        public void Sql(string sql, params object[] parameters)
        {
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                dataAccess.Execute(null, sql, parameters);
            }
        }

        /// <summary>The first column of the first row of a query, or null.</summary>
        public object Scalar(string sql, params object[] parameters)
        {
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                System.Collections.IList rows = dataAccess.Query(null, sql, parameters);
                return rows.Count == 0 ? null : ((object[])rows[0])[0];
            }
        }

        /// <summary>Adds a technician, with ModifyTitle when asked, and logs in as it.</summary>
        public SecurityCredentials Technician(string login, bool modifyTitle)
        {
            Sql("insert into TECHNICIAN (LOGIN, FULL_NAME, PASSWORD) values (@p0, @p1, 'pw')", login, login + " Full");
            if (modifyTitle)
            {
                Sql("insert into TECHNICIAN_OPERATION (LOGIN, OPERATION) values (@p0, @p1)", login, SoftwareLicensingSecurableOperations.ModifyTitle);
            }
            using (Security security = SecurityFactory.GetInstance())
            {
                return security.Authenticate(login, "pw");
            }
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
