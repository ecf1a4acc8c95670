using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Data.Entity;

namespace Wellazo.Exams.DataAccess.Configurations
{
    /// <summary>
    /// SQLite 数据库连接
    /// </summary>
    public class DbContextConfiguration : DbConfiguration
    {
        /// <summary>
        /// Registers the SQLite ADO.NET and EF6 factories so EF can build a provider from
        /// connection strings.
        /// </summary>
        public DbContextConfiguration() : base()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // EF services are taken from the EF6 factory but registered under the plain
            // System.Data.SQLite invariant name that connections use.
            SetProviderServices("System.Data.SQLite", (System.Data.Entity.Core.Common.DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));
            // Under Mono EF cannot find the factory of a SQLiteConnection by itself; a connection
            // string given to a context opens a SQLite connection.
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
            SetDefaultConnectionFactory(new SQLiteConnectionFactory());
        }
    }

}
