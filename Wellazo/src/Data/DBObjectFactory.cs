/*
 * Creates provider-specific objects with a fallback chain. Each method handles SQL Server itself
 * (and OLE DB for adapters) and otherwise asks PrevDbObjectFactory, which DBHelper sets when a
 * newer factory becomes the default.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using Wellazo.Data.SqlClient;

namespace Wellazo.Data
{
    public class DBObjectFactory
    {
        private static DBObjectFactory _DefaultFactory;
        protected internal static DBObjectFactory DefaultFactory
        {
            get
            {
                // Creates the built-in factory on first read and caches it in the static field for
                // later reads.
                var factory = _DefaultFactory;
                factory = factory ?? new DBObjectFactory();
                _DefaultFactory = factory;
                return factory;
            }
        }
        public DBObjectFactory PrevDbObjectFactory { get; set; }

        protected internal virtual DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            if (command is SqlCommand)
                return new SqlDataAdapter(command as SqlCommand);
            if (command is OleDbCommand)
                return new OleDbDataAdapter(command as OleDbCommand);
            // Returns null when there is no earlier factory, or when none in the chain handles the
            // command.
            return PrevDbObjectFactory?.CreateDataAdapter(command);
        }

        protected internal virtual IDbBulk CreateBulkCopy(IDbConnection connection)
        {
            if (connection is SqlConnection)
                return new SqlDbBulk(connection as SqlConnection);
            return PrevDbObjectFactory?.CreateBulkCopy(connection);
        }

        protected internal virtual bool ExistsTable(IDbConnection connection, string tbl)
        {
            if (connection is SqlConnection)
            {
                using (var cmd = connection.CreateCommand())
                {
                    // Counts user tables (type 'U') with the given name in sys.objects. Passing
                    // the name as a parameter keeps it out of the SQL text.
                    cmd.CommandText = " select count(*) from sys.objects where name=@tbl and type='U'";
                    cmd.AddParamter("@tbl", tbl);
                    // count(*) comes back as a boxed int, so Equals(1) is true only when exactly
                    // one table matches.
                    return DBHelper.FillDataTable(cmd.CreateDataAdapter(), DBHelper.DisposeChain.DisposeAdapter).Rows[0][0].Equals(1);
                }
            }
            else
            {
                var value = PrevDbObjectFactory?.ExistsTable(connection, tbl);
                // A missing value means there is no fallback factory, and this is reported as
                // NotImplementedException.
                if (!value.HasValue)
                    throw new NotImplementedException();
                return value.Value;
            }
                
                
        }
    }
}
