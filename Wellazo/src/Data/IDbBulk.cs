using System.Data;

namespace Wellazo.Data
{
    /// <summary>
    /// 定义数据库批量插入操作
    /// </summary>
    public interface IDbBulk
    {
        /// <summary>
        /// 获取或设置目标表名称
        /// </summary>
        string DestinationTableName { get; set; }

        /// <summary>
        /// 写入数据表
        /// </summary>
        /// <param name="table"></param>
        void WriteTable(DataTable table);
    }
}
