/*
 * Extension methods over ADO.NET interfaces that build commands and parameters and fill DataSets
 * and DataTables. Provider-specific work (data adapters, bulk copy, table-existence checks) is
 * routed through a process-wide DBObjectFactory. Setting a new default factory links the previous
 * one as its fallback, so the factories form a chain from newest to oldest. Disposing the adapter,
 * command and connection after a fill is deferred to the Disposed event of the returned DataSet,
 * so nothing is released until that DataSet, or the DataTable wrapping it, is disposed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Wellazo.Data
{
    public static class DBHelper
    {
        static DBHelper()
        {
            // Seeds the chain with the built-in factory. No default exists yet at this point, so
            // the built-in factory gets no fallback.
            DefaultDbObjectFactory = DBObjectFactory.DefaultFactory;
        }
        /// <summary>
        /// 释放链控制级别
        /// </summary>
        public enum DisposeChain
        {
            /// <summary>
            /// FillDataSet tests these values by exact equality, not as bit flags.
            /// </summary>
            NoDispose = 0,
            DisposeAdapter = 2,
            DisposeAdapterAndCommand = 3,
            /// <summary>
            /// With 4, neither inequality test in the Disposed handler stops early, so the command,
            /// the connection and the adapter are all disposed.
            /// </summary>
            DisposeAdapterCommandAndConnection = 4,
            // Flags to combine: DataAdapter is DisposeAdapter, DataAdapter | Command is DisposeAdapterAndCommand.
            DataAdapter = 2,
            Command = 1
        }

        /// <summary>
        /// 创建命令
        /// </summary>
        /// <param name="connection">连接对象</param>
        /// <param name="text">sql 文本</param>
        /// <param name="type">命令类型</param>
        /// <returns>IDbCommand的数据接口 </returns>
        public static IDbCommand CreateCommand(this IDbConnection connection, string text, CommandType type = CommandType.Text)
        {
            // Setting the text and type here lets callers chain AddParamter and CreateDataAdapter
            // directly off the connection.
            IDbCommand command = connection.CreateCommand();
            command.CommandText = text;
            command.CommandType = type;
            return command;
        }

        public static IDbBulk CreateBulkCopy(this IDbConnection connection)
        {
            // Dispatches to the current default factory. The result can be null when no factory in
            // the chain handles this connection type.
            return DefaultDbObjectFactory.CreateBulkCopy(connection);
        }

        private static DBObjectFactory _DBObjectFactory { get; set; }
        public static DBObjectFactory DefaultDbObjectFactory
        {
            get { return _DBObjectFactory; }
            set
            {
                // Null, or the factory that is already current, is ignored, so a factory never
                // becomes its own fallback. Example: with A as the default, setting B makes A the
                // value of B.PrevDbObjectFactory and B the new default.
                if (value != null && !ReferenceEquals(value, _DBObjectFactory))
                {
                    value.PrevDbObjectFactory = _DBObjectFactory;
                    _DBObjectFactory = value;
                }
            }
        }
        public static DbDataAdapter CreateDataAdapter(this IDbCommand command)
        {
            // Returns null when no factory in the chain recognizes the command's type.
            return DefaultDbObjectFactory.CreateDataAdapter(command);
        }

        public static IDbDataAdapter CreateDataAdapter<A>(this IDbCommand command) where A : IDbDataAdapter,new()
        {
            // Bypasses the factory chain: the caller chooses the adapter type, and the command
            // becomes its SelectCommand.
            A dataAdapter = new A();
            dataAdapter.SelectCommand = command;
            return dataAdapter;
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="command">IDbCommand的数据接口 </param>
        /// <param name="paramName">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>IDbCommand的数据接口 </returns>
        public static IDbCommand AddParamter(this IDbCommand command, string paramName, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = paramName;
            parameter.Value = value;
            command.Parameters.Add(parameter);
            // Returning the command allows chained calls such as
            // connection.CreateCommand(sql).AddParamter(a, x).AddParamter(b, y).
            return command;
        }

        /// <summary>
        /// <see cref="System.Data.DataSet"/>的<see cref="System.Data.IDbDataAdapter.Fill"/>的扩展方法
        /// </summary>
        /// <param name="dataAdapter">数据适配器<see cref="System.Data.IDbDataAdapter"/></param>
        /// <param name="dispose">释放标识<see cref="DisposeChain"/></param>
        /// <returns>数据集</returns>
        public static DataSet FillDataSet(this IDbDataAdapter dataAdapter, DisposeChain dispose= DisposeChain.NoDispose)
        {
            var ds = new DataSet();
            // Fill runs at once, so ds holds the data before any disposal is arranged.
            dataAdapter.Fill(ds);
            if (dispose != DisposeChain.NoDispose)
                ds.Disposed += (o, e) =>
                {
                    // Disposal order is command, then its connection, then the adapter.
                    // DisposeAdapter (2) releases only the adapter; DisposeAdapterAndCommand (3)
                    // releases the command and the adapter.
                    if (dispose != DisposeChain.DisposeAdapter)
                    {
                        dataAdapter.SelectCommand.Dispose();
                        if (dispose != DisposeChain.DisposeAdapterAndCommand)
                            dataAdapter.SelectCommand.Connection.Dispose();
                    }
                    (dataAdapter as IDisposable)?.Dispose();
                };
            
            return ds;
        }

        /// <summary>
        /// <see cref="System.Data.DataTable"/>的<see cref="System.Data.IDbDataAdapter.Fill"/>的扩展方法
        /// </summary>
        /// <param name="dataAdapter">数据适配器<see cref="System.Data.IDbDataAdapter"/></param>
        /// <param name="dispose">释放标识<see cref="DisposeChain"/></param>
        /// <returns>数据集</returns>
        public static DataTable FillDataTable(this IDbDataAdapter dataAdapter, DisposeChain dispose = DisposeChain.NoDispose)
        {
            var ds = FillDataSet(dataAdapter, dispose);
            // Only the first table is returned; if the fill produced no table, this indexer
            // throws.
            var dt = ds.Tables[0];
            // Disposing the returned table disposes the backing DataSet, which in turn runs the
            // disposal chain set up in FillDataSet.
            dt.Disposed += (o, e) =>
            {
                ds.Dispose();
                
            };
            return dt;
        }

        /// <summary>
        /// 判断指定的表是否存在
        /// </summary>
        /// <param name="connection">连接对象</param>
        /// <param name="tableName">表名</param>
        /// <returns>指定的表存在返回 true,否则返回 false</returns>
        public static bool IsExistsTable(this IDbConnection connection, string tableName)
        {
            // Delegates to the default factory chain; DBObjectFactory.ExistsTable decides which
            // connection types are handled.
            return DefaultDbObjectFactory.ExistsTable(connection, tableName);
        }
        /// <summary>
        /// 初始化数据库操作工厂实例<see cref="DBObjectFactory"/>
        /// </summary>
        /// <param name="sqlConnection"><see cref="System.Data.IDbConnection"/></param>
        /// <param name="dBObjectFactory"><see cref="DBObjectFactory"/></param>
        /// <returns><see cref="System.Data.IDbConnection"/></returns>
        public static IDbConnection InitliazeDbObjectFactory(this IDbConnection sqlConnection,DBObjectFactory dBObjectFactory)
        {
            // Goes through the property setter, so the former default becomes the new factory's
            // fallback. The same connection is returned for chaining.
            DefaultDbObjectFactory = dBObjectFactory;
            return sqlConnection;
        }
    }
}
