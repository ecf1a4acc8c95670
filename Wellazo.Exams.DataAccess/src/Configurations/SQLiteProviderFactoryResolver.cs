using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace Wellazo.Exams.DataAccess.Configurations
{
    /// <summary>
    /// Finds the ADO.NET factory of a connection for EF. EF's own resolver asks
    /// DbProviderFactories.GetFactory(connection), which gives null under Mono, so EF could not
    /// tell which provider a SQLiteConnection belongs to; SQLite connections get SQLiteFactory here.
    /// </summary>
    public class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
    {
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
        }
    }
}
