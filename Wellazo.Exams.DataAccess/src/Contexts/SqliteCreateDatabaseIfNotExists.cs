using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;

namespace SQLite.CodeFirst
{
    /// <summary>
    /// The initializer ExamDbContext names, our own (the SQLite.CodeFirst package is not used): when
    /// the database file is new (it holds no table yet) it creates the tables of the model from the
    /// schema shipped with Wellazo.Exams.DataAccess (Schema.sql); a database that has tables is left
    /// as it is.
    /// </summary>
    public class SqliteCreateDatabaseIfNotExists<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext
    {
        /// <summary>
        /// 建表脚本 (embedded resource)
        /// </summary>
        public const string SchemaResource = "Wellazo.Exams.DataAccess.Schema.sql";

        /// <param name="modelBuilder">the model being built; the tables come from the shipped schema</param>
        public SqliteCreateDatabaseIfNotExists(DbModelBuilder modelBuilder)
        {
        }

        public void InitializeDatabase(TContext context)
        {
            if (context.Database.SqlQuery<long>("SELECT count(*) FROM sqlite_master WHERE type = 'table'").Single() > 0)
            {
                return;
            }
            using (var stream = typeof(SqliteCreateDatabaseIfNotExists<>).Assembly.GetManifestResourceStream(SchemaResource))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                context.Database.ExecuteSqlCommand(reader.ReadToEnd());
            }
        }
    }
}
