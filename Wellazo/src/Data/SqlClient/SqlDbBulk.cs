using System.Data;
using System.Data.SqlClient;

namespace Wellazo.Data.SqlClient
{
    /// <summary>
    /// SQL Server 批量写入器
    /// </summary>
    public class SqlDbBulk : IDbBulk
    {
        private SqlBulkCopy bulkImplement = null;

        /// <summary>
        /// 初始化<see cref="SqlDbBulk"/>的新实例
        /// </summary>
        /// <param name="connection"><see cref="System.Data.SqlClient.SqlConnection"/></param>
        public SqlDbBulk(SqlConnection connection)
        {
            bulkImplement = new SqlBulkCopy(connection);
        }

        /// <summary>
        /// 将表写入数据库
        /// </summary>
        /// <param name="table"><see cref="System.Data.DataTable"/></param>
        public void WriteTable(DataTable table)
        {
            // DestinationTableName must be set first. Columns map by ordinal position, because
            // this wrapper adds no column mappings.
            bulkImplement.WriteToServer(table);
        }

        /// <summary>
        /// 获取或者设置目标表名
        /// </summary>
        public string DestinationTableName
        {
            get { return bulkImplement.DestinationTableName; }
            set { bulkImplement.DestinationTableName = value; }
        }
    }
}
