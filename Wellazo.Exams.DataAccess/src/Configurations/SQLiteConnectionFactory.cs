using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace Wellazo.Exams.DataAccess.Configurations
{
    /// <summary>
    /// Makes the connection for a context given a connection string (new ExamDbContext("Data Source=bank.db")):
    /// a SQLite connection, where EF's default factory would make a SQL Server one. Guids are kept
    /// as text (BinaryGUID=False), as EF sends them in a query.
    /// </summary>
    public class SQLiteConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection(new SQLiteConnectionStringBuilder(nameOrConnectionString) { BinaryGUID = false }.ConnectionString);
        }
    }
}
