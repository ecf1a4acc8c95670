using System.Data.Common;
using System.Data.Entity;

namespace Wellazo.Data.Entity
{
    /// <summary>
    /// 扩展数据库上下文: the base of the project's Entity Framework contexts (ExamDbContext), which
    /// open a database by a connection-string name, a connection string or an open connection.
    /// </summary>
    public class ExtensionDbContext : DbContext
    {
        /// <param name="nameOrConnectionString">"name=X" for the connection string X of the application config, or a connection string</param>
        public ExtensionDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }

        /// <param name="existingConnection">an existing connection</param>
        /// <param name="contextOwnsConnection">true to dispose the connection with the context</param>
        public ExtensionDbContext(DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection) { }
    }
}
