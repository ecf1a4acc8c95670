/*
 * Reads the structure, settings and query results of one Access database file and returns them as
 * strings, mostly for comparing them with expected answers. There are two routes. The OLE DB
 * methods build a short-lived OleDbConnection from GetConnectionString on every call and read
 * schema rowsets or fill DataTables. The COM methods take an Access application from AccessAppMng,
 * open the file as its current database, walk TableDefs, QueryDefs, Relations, reports, forms or
 * VBA modules, and close it again in a finally block through CloseAccess or CloseReportAccess. The
 * only instance state is the file path, so no method expects the database to be open already. Most
 * name lookups ignore case, most failures become AccessResultException, and getDifferentRecords
 * backs both result-set comparisons.
 */
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// Bound to a single database path given at construction. Every method opens and releases its
    /// own connection or Access session, so calls need no set order. The methods that ask for a
    /// table, field, query, report or form by name mostly match it without regard to case and throw
    /// AccessResultException when nothing matches. The exceptions to this are noted at each method.
    /// </summary>
    internal class AccessParserUtils
    {
        /// <summary>
        /// Name of the DAO field property read for the RowSource case in GetFieldPropInfo. Keeping
        /// it here means the lookup and any other user of the name stay in step.
        /// </summary>
        private const string FieldProp_RowSource = "RowSource";
        /// <summary>
        /// Access数据库文件
        /// </summary>
        private string AccessDBFile { get; set; }
        /// <summary>
        /// Static, so a single value is shared by every instance and every thread that touches this
        /// class, not held per database file.
        /// </summary>
        public static string UpSQLResult { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accessDBFile"></param>
        public AccessParserUtils(string accessDBFile)
        {
            // The path is stored as given, with no check that the file exists. A bad path only
            // shows up when a method opens a connection or calls OpenCurrentDatabase.
            this.AccessDBFile = accessDBFile;
        }
        /// <summary>
        /// 根据Access文件名取得数据库连接字符
        /// </summary>
        public string GetConnectionString()
        {
            // The path is pasted between "Data Source=" and the next semicolon without quoting.
            // The ACE 12.0 OLE DB provider must be installed on the machine for any OleDb method
            // here to open a connection.
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AccessDBFile + ";Persist Security Info=False";
        }
        /// <summary>
        /// 按表名查询满足条件的若干列的数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colNames">若干列名</param>
        /// <returns>查询返回的数据表</returns>
        public DataTable QueryAccTableData(string tableName, List<string> colNames)
        {
            // The default " * " selects every column, so a null list and an empty list give the
            // same query. Names in colNames are joined with ", " exactly as passed. A column name
            // that contains spaces or is a reserved word must already carry its own [brackets].
            // For example, ["ID", "[Full Name]"] becomes SELECT ID, [Full Name] FROM T.
            string columnsToStr = " * ";
            if (colNames != null && colNames.Count > 0)
                columnsToStr = String.Join(", ", colNames.ToArray());
            // The using block disposes the connection when the method returns from inside it, so
            // the filled DataTable outlives the connection and holds its own copy of the rows.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The table name is also inserted as is, so a name with spaces needs brackets from
                // the caller.
                string sqlStr = "SELECT " + columnsToStr + " FROM " + tableName;
                OleDbDataAdapter sqlda = new OleDbDataAdapter(sqlStr, conn);
                DataTable dt = new DataTable();
                // Fill loads every row of the result into memory before returning. An empty table
                // gives a DataTable that has columns but no rows.
                sqlda.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// 按SQL查询满足条件的若干列的数据
        /// </summary>
        /// <param name="strSQL">查询SQL</param>
        /// <returns>查询返回的数据表</returns>
        public DataTable QueryAccTableDataBySql(string strSQL)
        {
            // Same pattern as QueryAccTableData, but the whole SQL text comes from the caller.
            // QuerySysObjects relies on this method to run the system-object SQL from
            // GetSqlBySysObjType.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                OleDbDataAdapter sqlda = new OleDbDataAdapter(strSQL, conn);
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// 采用OleDB方式读取Access表名信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>返回真或假</returns>
        public bool isExistTable(string tableName)
        {
            // Loads the full list of table names and scans it, so each call opens a fresh
            // connection and reads the schema again. For example, "orders" matches a table named
            // "Orders".
            List<string> tableNameList = GetTableNames();
            foreach (string str in tableNameList)
            {
                // The comparison ignores case. A null tableName throws here, as soon as the list
                // has at least one entry.
                if (tableName.Equals(str, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 采用OleDb方式取得Access符合条件的表名集合
        /// </summary>
        private List<string> GetTableNames()
        {
            List<string> ret = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The four restrictions are catalog, schema, table name and table type. Only the
                // type is fixed, to "TABLE", so only rows of that type come back and other kinds
                // of object are left out.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < schemaTable.Rows.Count; i++)
                {
                    // ItemArray[2] is the TABLE_NAME column of the OLE DB tables rowset, whose
                    // first two columns are catalog and schema. The names keep the case stored in
                    // the database.
                    ret.Add(schemaTable.Rows[i].ItemArray[2].ToString());
                }
            }
            return ret;
        }
        /// <summary>
        /// 通过OLE采用Select字段数据类型
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <returns>该列数据类型</returns>
        public string GetColumnsDataTypeOfTable(string tableName, string columnName)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The third restriction limits the columns rowset to the named table. Zero rows
                // therefore means either that the table does not exist or that it has no columns;
                // both give the "table not found" message.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                string columnNameRst = "";
                if (schemaTable.Rows.Count == 0)
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                foreach (DataRow dr in schemaTable.Rows)
                {
                    columnNameRst = dr["COLUMN_NAME"].ToString();
                    // Column names are compared without regard to case. On a match, DATA_TYPE
                    // holds the numeric OLE DB type, and Enum.GetName turns it into the OleDbType
                    // member name, such as "Integer" or "WChar". A value that is not a defined
                    // member gives null instead of a name.
                    if (columnNameRst.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        return Enum.GetName(typeof(OleDbType), dr["DATA_TYPE"]);
                }
                // Reached only when the table has columns but none matches columnName, so the
                // message names both the table and the field.
                throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
        }
        /// <summary>
        /// 通过OLE采用Select字段大小
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <returns>该列数据类型大小</returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // Same lookup as GetColumnsDataTypeOfTable, with the same two exceptions for a
                // missing table and a missing field.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                string columnNameRst = "";
                if (schemaTable.Rows.Count == 0)
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                foreach (DataRow dr in schemaTable.Rows)
                {
                    columnNameRst = dr["COLUMN_NAME"].ToString();
                    // CHARACTER_MAXIMUM_LENGTH is DBNull for columns without a character length,
                    // and DBNull.ToString() gives an empty string. A text column of size 50
                    // returns "50"; a number column returns "".
                    if (columnNameRst.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        return dr["CHARACTER_MAXIMUM_LENGTH"].ToString();
                }
                throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
        }
        /// <summary>
        /// 通过OLE采用Select字段属性大小
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <param name="propKey">属性键</param>
        /// <returns>该列大时候属性</returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName, string propKey)
        {
            string columnNameRst = string.Empty;
            // This overload takes the same arguments plus propKey, but goes through DAO instead of
            // OLE DB. propKey only appears in the error messages and has no part in the lookup.
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                // The file is opened as the application's current database. The finally block
                // closes it again on every path, including the early returns inside the loops.
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Tables and fields are both matched without regard to case. The first field that
                // matches decides the result, so the method never moves past it to later fields.
                foreach (TableDef tableDef in db.TableDefs)
                {
                    if (!tableDef.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    foreach (Field table in tableDef.Fields)
                    {
                        if (!table.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        // The result starts as the field's numeric DAO "Type" property, turned
                        // into a string.
                        string result = table.Properties["Type"].Value.ToString();

                        // When the field's Attributes value is exactly 17, the type code is
                        // returned as is and the size is never read. Any other combination of
                        // attribute bits goes on to the switch.
                        if (table.Attributes == 17)
                        {
                            return result;
                        }

                        // For the listed type codes the type code itself is returned. Every other
                        // type returns the field's "Size" property instead. So a caller gets one
                        // of two kinds of number, depending on the field's type.
                        switch (result)
                        {
                            case "2":
                            case "3":
                            case "4":
                            case "6":
                            case "7":
                            case "15":
                            case "19":
                            case "20":
                            case "21":
                                return result;
                            default:
                                return table.Properties["Size"].Value.ToString();
                        }
                    }
                }
                // Reached when no table or no field matches. The message names propKey, though the
                // lookup did not use it.
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException aex)
            {
                // This catch comes first so that the method's own not-found exception passes
                // through unchanged. Without it, the general catch below would wrap it a second
                // time.
                throw aex;
            }
            catch (Exception ex)
            {
                // Every other failure, such as a COM error from Access, is wrapped with the table,
                // field and key names, and only the inner message text is kept.
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Runs after every return and every throw. The ref arguments let CloseAccess clear
                // the db variable once it has been closed.
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 采用OleDB方式读取Access列字段信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>返回列集合</returns>
        public List<string> GetColumnsOfTable(string tableName)
        {
            List<string> columnList = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // Returns column names in the order the provider's schema rowset lists them. A
                // table that does not exist gives an empty list rather than an exception.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                foreach (DataRow dr in schemaTable.Rows)
                {
                    columnList.Add(dr["COLUMN_NAME"].ToString());
                }
            }
            return columnList;
        }
        /// <summary>
        /// 采用OleDb方式读取Access列字段信息是否存在
        /// </summary>
        public bool IsExistsColumnsOfTable(string tableName, string columnName)
        {
            string columnNameRst = "";
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // Unlike the other column lookups, this one is case-sensitive. It trims the stored
                // name but not columnName, so " Name" never matches a column called "Name", and
                // "name" does not match it either.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                foreach (DataRow dr in schemaTable.Rows)
                {
                    columnNameRst = dr["COLUMN_NAME"].ToString();
                    // Columns with an empty or null name are skipped before the comparison. A
                    // missing table gives false rather than an exception.
                    if (!string.IsNullOrEmpty(columnNameRst) && columnName.Equals(columnNameRst.Trim()))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 采用OleDb方式读取Access主键
        /// </summary>
        internal List<string> GetPrimaryKeyOfColumns(string tableName)
        {
            List<string> colNameList = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The restriction array names the table, but the loop below checks TABLE_NAME
                // again without regard to case and drops any row for another table.
                DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
                string tableNameRst = "";
                foreach (DataRow dr in schemaTable.Rows)
                {
                    tableNameRst = Convert.ToString(dr["TABLE_NAME"]);
                    // A composite key adds one entry per key column, in the order the rowset
                    // returns them. A table without a primary key, or a missing table, gives an
                    // empty list.
                    if (!tableNameRst.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    colNameList.Add(Convert.ToString(dr["COLUMN_NAME"]));
                }
            }
            return colNameList;
        }
        /// <summary>
        /// 采用COM方式读取Access唯一索引
        /// </summary>
        internal string GetUniqueKeyOfColumns(string tableName, string columnName, string propKey)
        {
            string columnNameRst = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (TableDef tableDef in db.TableDefs)
                {
                    // Every table is skipped unless propKey is "IsUniqueKey" (in any case). Any
                    // other key always ends in the not-found exception below, even when the table
                    // exists.
                    if (!tableDef.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase) || !propKey.Equals("IsUniqueKey", StringComparison.OrdinalIgnoreCase))
                        continue;
                    for (int i = 0; i < tableDef.Indexes.Count; i++)
                    {
                        // Index names are compared with ==, so this match is exact and
                        // case-sensitive. It finds an index whose name equals columnName, which is
                        // not necessarily an index on a column of that name.
                        if (tableDef.Indexes[i].Name == columnName)
                        {
                            bool bUnionKey = tableDef.Indexes[i].Unique;
                            // bool.ToString() gives "True" or "False" with a capital letter,
                            // unlike the lowercase "true" strings returned elsewhere in this
                            // class.
                            return bUnionKey.ToString();
                        }
                    }
                    // When the table exists but no index carries that name, the answer is a
                    // sentence rather than an exception. Callers comparing the result with "True"
                    // or "False" must allow for this third kind of value.
                    return "'" + columnName + "'字段不是索引";
                }
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 采用OleDb方式读取Access系统对象
        /// </summary>
        [Obsolete("这个方法不推荐使用,涉及权限问题，如果调用会抛出不能读的错误消息.")]
        internal List<string> QuerySysObjects(AccessSysObjTypeEnu asoEnu)
        {
            // Builds the SQL for the requested object type and runs it over OLE DB. The first
            // column of each row, which is the object name, is collected in the order the query
            // sorts it.
            string queryString = GetSqlBySysObjType(asoEnu);
            DataTable dt = this.QueryAccTableDataBySql(queryString);
            List<string> result = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                result.Add(dr[0].ToString());
            }
            return result;
        }
        /// <summary>
        /// 根据系统对象类型取得SQL语句
        /// </summary>
        private string GetSqlBySysObjType(AccessSysObjTypeEnu asoEnu)
        {
            string queryString = string.Empty;
            // Each case selects names from the Access system table for one object type, leaves out
            // names that start with "~", and sorts the result by name. The numeric Type filters
            // are taken as they stand.
            switch (asoEnu)
            {
                case AccessSysObjTypeEnu.Query:
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=5 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Form:
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=-32768 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Table:
                    // The table case also leaves out names whose first four characters are "Msys",
                    // so the database's own system tables do not appear in the list.
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (Left$([Name],4) <> 'Msys') AND (MSysObjects.Type)=1 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Report:
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32764 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Module:
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32761 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Macro:
                    queryString = @"SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32766 ORDER BY MSysObjects.Name";
                    break;
            }
            // An enum value without a case returns an empty string, and the callers then run that
            // empty text as their query.
            return queryString;
        }
        /// <summary>
        /// 通过构建准备的系统表SQL采用获取Table属性值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="propKey">属性名</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetTablePropInfo(string tableName, string propKey, AccessTableSchemaEnum accEnum)
        {
            string resultVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Tables are matched without regard to case. The three special enum values return
                // computed answers before propKey is looked at; every other value reads the table
                // property named by propKey.
                foreach (TableDef tableDef in db.TableDefs)
                {
                    if (!tableDef.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    switch (accEnum)
                    {
                        case AccessTableSchemaEnum.FieldNumber:
                            {
                                // For the FieldNumber case the answer is the count of fields in
                                // the table definition. For example, a table with 5 fields gives
                                // "5".
                                short s = tableDef.Fields.Count;
                                return s.ToString();
                            }
                        case AccessTableSchemaEnum.FieldFrozenColumns:
                            {
                                // One is subtracted from the stored FrozenColumns value. For
                                // example, a stored 3 comes back as "2", and a stored 1 comes back
                                // as "0".
                                return Convert.ToString(Convert.ToSingle(tableDef.Properties["FrozenColumns"].Value) - 1);
                            }
                        case AccessTableSchemaEnum.RowHeight:
                            {
                                // The stored RowHeight is divided by 20. For example, a stored 300
                                // becomes "15", and a stored 250 becomes "12.5". A value that is
                                // not numeric makes Convert.ToSingle throw, and the general catch
                                // wraps that failure.
                                return Convert.ToString(Convert.ToSingle(tableDef.Properties["RowHeight"].Value) / 20);
                            }
                    }
                    // A property that does not exist on the table makes the Properties indexer
                    // throw. The general catch then wraps that as an AccessResultException. The
                    // value returned is whatever ToString gives for the stored value.
                    object propValue = tableDef.Properties[propKey].Value;
                    resultVal = propValue.ToString();
                    if ((accEnum == AccessTableSchemaEnum.DatasheetBackColor) || (accEnum == AccessTableSchemaEnum.DatasheetForeColor))
                    {
                        return resultVal;
                    }
                    return resultVal;
                }
                // Reached only when no table name matches.
                throw new AccessResultException("未找到指定Table'" + tableName);
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表'" + tableName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 访问数据库选项信息，如图片缓存大小
        /// </summary>
        public string GetDatabaseOptionsInfo(string propKey)
        {
            string resultVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                // Reads an Access application option by name through GetOption while the database
                // is open. db is never assigned in this method, so the close helper only closes
                // the current database.
                return (Convert.ToString(app.GetOption(propKey)));
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取数据库选项信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 访问数据库属性
        /// </summary>
        public string GetDatabasePropVal(string propKey)
        {
            string resultVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Database-level DAO properties are scanned by name without regard to case. The
                // first match is returned through Convert.ToString, so a null value becomes an
                // empty string.
                foreach (Microsoft.Office.Interop.Access.Dao.Property property in db.Properties)
                {
                    if (propKey.Equals(property.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return (Convert.ToString(property.Value));
                    }
                }
                throw new AccessResultException("未找到指定数据库的属性'" + propKey + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取数据库属性信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 访问数据库执行常用Query执行
        /// </summary>
        public string ExecuteScalarCount(string strSQL)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand comm = new OleDbCommand(strSQL, conn))
                {
                    comm.Connection.Open();
                    // Returns the first column of the first row as text. A DBNull value becomes an
                    // empty string. The command is created and disposed inside the connection's
                    // using block.
                    string nums = comm.ExecuteScalar().ToString();
                    conn.Close();
                    // ReleaseObjectPool clears the OLE DB pooled resources after the connection
                    // has been closed.
                    OleDbConnection.ReleaseObjectPool();
                    return nums;
                }
            }
        }
        /// <summary>
        /// 访问数据库查询图片大小
        /// </summary>
        public string GetImageSize(string strSQL)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand comm = new OleDbCommand(strSQL, conn))
                {
                    comm.Connection.Open();
                    object readers = comm.ExecuteScalar();
                    // A missing row or a null blob both count as size "0", so callers cannot tell
                    // the two cases apart.
                    if (readers == null || readers == DBNull.Value)
                    {
                        return "0";
                    }
                    else
                    {
                        // The query is run a second time and the result cast to byte[], so the
                        // selected column must hold binary data. The answer is the byte count; for
                        // example, a 2048-byte picture gives "2048".
                        System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])comm.ExecuteScalar());
                        return ms.Length.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// 访问数据库比较SQL执行的结果集(热区评分规则类型2)
        /// </summary>
        public string CompareRecord(string stdSqlString, string ksSqlString)
        {
            DataTable stdAnswerDataTable = new DataTable();
            DataTable ksDataAnswerTable = new DataTable();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
                {
                    conn.Open();
                    // Both queries run on one open connection through one adapter. The standard
                    // query fills the first table, then the command text is swapped and the second
                    // query fills the other table.
                    OleDbDataAdapter myda = new OleDbDataAdapter(stdSqlString, conn);
                    try
                    {
                        myda.Fill(stdAnswerDataTable);
                        // Changing CommandText reuses the same command object, so the second Fill
                        // needs no new adapter. The finally block disposes the adapter even if
                        // either Fill throws.
                        myda.SelectCommand.CommandText = ksSqlString;
                        myda.Fill(ksDataAnswerTable);
                    }
                    finally
                    {
                        myda.Dispose();
                    }
                }
                // The result is "true" only when neither table has a row missing from the other.
                // Row order and repeated rows do not count, as getDifferentRecords explains.
                DataTable diffResultTable = getDifferentRecords(stdAnswerDataTable, ksDataAnswerTable);
                if (diffResultTable.Rows.Count == 0)
                    return "true";
            }
            catch (Exception ex)
            {
                // Any failure, including a SQL error in either query or a column mismatch inside
                // the comparison, is rethrown as AccessResultException with only the original
                // message.
                throw new AccessResultException(ex.Message);
            }
            // Reached when the difference table has at least one row.
            return "false";
        }
        /// <summary>
        /// 获取两个DataTable中不同记录
        /// </summary>
        /// <param name="firstDataTable">第一个DataTable</param>
        /// <param name="secondDataTable">第二个DataTable</param>
        /// <returns>不同记录的DataTable</returns>
        private DataTable getDifferentRecords(DataTable firstDataTable, DataTable secondDataTable)
        {
            //创建返回不同记录的DataTable
            DataTable dataTableReturn = new DataTable("ResultDataTable");
            //创建DataSet，以存放两个DataTable
            DataSet dataSet = new DataSet();
            try
            {
                // The caller's own tables are renamed here, so the names they had before the call
                // are lost. The copies added next carry these names into the DataSet.
                firstDataTable.TableName = "FirstTable";
                secondDataTable.TableName = "SecondTable";
                //添加两个表的拷贝
                dataSet.Tables.AddRange(new DataTable[] { firstDataTable.Copy(), secondDataTable.Copy() });
                //创建第一个DataColumn数组，DataColumn在下面两个DataRelation中要用到
                DataColumn[] dataColumns1 = new DataColumn[dataSet.Tables[0].Columns.Count];
                // Every column takes part in the match, so two rows count as equal only when all
                // their values line up position by position. The DataRelation constructor needs
                // both arrays to have the same length and matching column types; otherwise it
                // fails.
                for (int i = 0; i < dataColumns1.Length; i++)
                    dataColumns1[i] = dataSet.Tables[0].Columns[i];

                //创建第二个DataColumn数组，DataColumn在下面两个DataRelation中要用到
                DataColumn[] dataColumns2 = new DataColumn[dataSet.Tables[1].Columns.Count];
                for (int i = 0; i < dataColumns2.Length; i++)
                    dataColumns2[i] = dataSet.Tables[1].Columns[i];

                DataRelation relation;//DataRelation，表示DataTable之间父/子关系
                DataRelation relation2;
                //创建第一个DataRelation
                relation = new DataRelation(String.Empty, dataColumns1, dataColumns2, false);
                dataSet.Relations.Add(relation);
                //创建第二个DataRelation
                relation2 = new DataRelation(String.Empty, dataColumns2, dataColumns1, false);
                // The second relation points the other way, so rows present only in the second
                // table can be found too. Together the two relations give a symmetric difference.
                dataSet.Relations.Add(relation2);

                //创建不同记录的DataTable的结构
                for (int i = 0; i < firstDataTable.Columns.Count; i++)
                {
                    // The result takes its column names and types from the first table. Rows from
                    // the second table are loaded into this layout by position.
                    dataTableReturn.Columns.Add(firstDataTable.Columns[i].ColumnName, firstDataTable.Columns[i].DataType);
                }
                //开始提取数据
                dataTableReturn.BeginLoadData();
                //当relation的parent值不能在子表中找到对应的子记录时，返回该记录
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    //找到dataRow的子记录,存在childRows数组中
                    DataRow[] childRows = dataRow.GetChildRows(relation);
                    // A first-table row with no matching row in the second table goes into the
                    // result. For example, with first {(1,a),(2,b)} and second {(2,b),(3,c)},
                    // (1,a) is added here and (3,c) in the next loop.
                    if (childRows == null || childRows.Length == 0)
                    {
                        dataTableReturn.LoadDataRow(dataRow.ItemArray, true);
                    }

                }
                //当relation2的parent值不能在子表中找到对应的子记录时，返回该记录
                foreach (DataRow dataRow in dataSet.Tables[1].Rows)
                {
                    //找到dataRow的子记录,存在childRows数组中
                    DataRow[] childRows = dataRow.GetChildRows(relation2);
                    // Matching is by existence, not by count. If the first table holds (1,a) twice
                    // and the second holds it once, both copies still find a child row, so neither
                    // is reported.
                    if (childRows == null || childRows.Length == 0)
                    {
                        dataTableReturn.LoadDataRow(dataRow.ItemArray, true);
                    }
                }
                //所有的rows都给了参数，该过程完成
                dataTableReturn.EndLoadData();
            }
            finally
            {
                // Only the DataSet holding the copies is disposed. The returned table was never
                // added to it and stays usable.
                dataSet.Dispose();
            }
            return dataTableReturn;
        }
        /// <summary>
        /// 读取Access数据库的sql语句比较结果
        /// </summary>
        /// <param name="stdAnswerDt">标准答案的执行SQL结果集</param>
        /// <param name="queryName">Query名称</param>
        /// <returns>返回标准答案和考生查询结果集是否相同，未找到查询时返回null</returns>
        /// <exception cref="AccessResultException">查询列与要求不一致</exception>
        public string GetAccessDaoRecordSet(DataTable stdAnswerDt, string queryName)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            string retVal = string.Empty;
            try
            {
                // Looks for a saved query with the given name, ignoring case, and runs it through
                // DAO. Its rows are gathered into a table shaped like the standard answer and
                // compared with that answer.
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    if (!queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    Recordset rs = queryDef.OpenRecordset();
                    // Clone copies only the column layout of the standard answer, so every row in
                    // this table comes from the query being checked.
                    DataTable ksQueryResultTable = stdAnswerDt.Clone();
                    int rowNums = 0;
                    // The check on column count and names runs only while reading the first row. A
                    // query that returns no rows skips that check and is compared as an empty
                    // table.
                    while (!rs.EOF)
                    {
                        DataRow newRow = ksQueryResultTable.NewRow();
                        //验证列名与数量相同
                        if (rowNums == 0)
                        {
                            //名称集合
                            List<string> ksColNamesLst = new List<string>();
                            foreach (Field field in rs.Fields)
                            {
                                ksColNamesLst.Add(field.Name);
                            }
                            // The column count must match exactly. For example, a standard answer
                            // with 3 columns and a query returning 4 fields throws the count
                            // message before any values are compared.
                            int standarCountColNum = stdAnswerDt.Columns.Count;
                            //考生与标准答案列对比
                            if (standarCountColNum != ksColNamesLst.Count)
                            {
                                throw new AccessResultException("考生作答的查询列数目和要求的列数目不一致！");
                            }
                            //列名一样的
                            foreach (DataColumn dc in stdAnswerDt.Columns)
                            {
                                // Every standard column name must appear among the query's field
                                // names, ignoring case. Since the counts already match, this also
                                // means no extra field can slip in.
                                if (ksColNamesLst.FindIndex(x => x.Equals(dc.ColumnName, StringComparison.OrdinalIgnoreCase)) == -1)
                                {
                                    throw new AccessResultException("考生作答的查询列名和要求的列名不一致！");
                                }
                            }
                        }
                        foreach (Field field in rs.Fields)
                        {
                            // Values are copied into the row by field name. A value that does not
                            // suit the standard column's type makes the assignment throw, and the
                            // exception leaves this method as is.
                            newRow[field.Name] = field.Value;
                        }
                        ksQueryResultTable.Rows.Add(newRow);
                        rs.MoveNext();
                        rowNums++;
                    }
                    rs.Close();
                    // The two tables are compared with the same symmetric difference as
                    // CompareRecord. Row order does not matter.
                    var diffResultTable = getDifferentRecords(stdAnswerDt, ksQueryResultTable);
                    if (diffResultTable.Rows.Count == 0)
                        return "true";
                    return "false";
                }
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
            // Null means no query had the given name. There is no catch block here, so other
            // failures reach the caller unwrapped, after the finally block has closed the
            // database.
            return null;
        }
        /// <summary>
        /// 访问Access数据库依据查询名称取得记录集合
        /// </summary>
        private Recordset GetRecordset(string queryName)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                // Returns the recordset of the first query whose name matches without regard to
                // case, or null if none does. The finally block runs CloseAccess on both paths.
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    if (!queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    return queryDef.OpenRecordset();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
            return null;
        }
        /// <summary>
        /// 采用COM方式读取Access系统对象
        /// </summary>
        internal List<string> QuerySysObjectsByCom(AccessSysObjTypeEnu asoEnu)
        {
            // Same SQL as QuerySysObjects, but it runs through DAO on the database opened in
            // Access instead of through OLE DB.
            List<string> ret = new List<string>();
            string queryString = GetSqlBySysObjType(asoEnu);
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            Recordset recordSet = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                recordSet = db.OpenRecordset(queryString);
                while (!recordSet.EOF)
                {
                    // Only the first field, the object name, is kept for each record, in the order
                    // given by the query's ORDER BY.
                    ret.Add(recordSet.Fields[0].Value.ToString());
                    recordSet.MoveNext();
                }
            }
            finally
            {
                this.CloseAccess(ref app, ref db, ref recordSet);
            }
            return ret;
        }
        /// <summary>
        /// 关闭打开的ACCESS
        /// </summary>
        private void CloseAccess(ref Microsoft.Office.Interop.Access.Application app, ref Database db, ref Recordset rs)
        {
            try
            {
                // The order is recordset, then database, then the application's current database,
                // so nothing is closed before the objects that depend on it. Each reference is set
                // to null through ref, which also clears the caller's variable.
                if (rs != null) { rs.Close(); rs = null; }
                if (db != null) { db.Close(); db = null; }
                // The application object itself is left running; only its current database is
                // closed.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // Runs from finally blocks, so an exception thrown here replaces whatever the try
                // block was returning or throwing.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }
        /// <summary>
        /// 关闭打开的ACCESS
        /// </summary>
        private void CloseAccess(ref Microsoft.Office.Interop.Access.Application app, ref Database db)
        {
            try
            {
                // Same as the three-argument overload, for callers that hold no recordset.
                if (db != null) { db.Close(); db = null; }
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }
        /// <summary>
        /// 通过COM采用Select字段数据信息
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <param name="propKey">属性名称</param>
        /// <returns>该列的属性</returns>
        public string GetTableFieldPropVal(string tableName, string columnName, string propKey)
        {
            string result = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                // Only the first table with a matching name is searched, then the first field with
                // a matching name, then that field's DAO properties by name. Every match ignores
                // case.
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (TableDef tableDef in db.TableDefs)
                {
                    if (!tableName.Equals(tableDef.Name, StringComparison.OrdinalIgnoreCase))
                        continue;
                    foreach (Field field in tableDef.Fields)
                    {
                        if (!field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        foreach (Microsoft.Office.Interop.Access.Dao.Property nptProp in field.Properties)
                        {
                            // Convert.ToString turns a null property value into an empty string
                            // instead of throwing.
                            if (!propKey.Equals(nptProp.Name, StringComparison.OrdinalIgnoreCase))
                                continue;
                            return Convert.ToString(nptProp.Value);
                        }
                        // These breaks stop the search after the first matching field and table.
                        // If the property is missing there, no other table or field is tried, and
                        // the method ends in the not-found exception.
                        break;
                    }
                    break;
                }
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 判定指定的类型的系统对象否在
        /// </summary>
        /// <param name="sysObjName">系统对象名称</param>
        /// <param name="asoEnu">Access系统对象类型</param>
        /// <returns>存在为真</returns>
        internal bool IsExistOfSysObj(AccessSysObjTypeEnu asoEnu, string sysObjName)
        {
            // Answers by listing every object of the type through DAO. The cost is one Access
            // session per call, whatever the result.
            List<string> querys = this.QuerySysObjectsByCom(asoEnu);
            if (querys == null || querys.Count == 0)
                return false;
            // An empty or null name only asks whether any object of this type exists. It returns
            // true whenever the list is not empty.
            if (string.IsNullOrEmpty(sysObjName))
                return true;
            foreach (string str in querys)
            {
                // The given name is trimmed and compared without regard to case. The listed names
                // are used as stored.
                if (sysObjName.Trim().Equals(str, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 通过COM取得命名列字段(Table)属性信息
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="columnName">列字段名</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetFieldPropInfo(string tableName, string columnName, AccessTableSchemaEnum accEnum)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Only the table with a matching name is searched. fileIndex counts every field
                // visited, so when the match is found it holds the field's 1-based position in the
                // table's field order.
                foreach (TableDef tableDef in db.TableDefs)
                {
                    if (!tableDef.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // For fields ID, Name, Age and column "age", fileIndex reaches 3.
                    // FieldPosition then returns "3", and BeforeField reads Fields[1], which is
                    // Name.
                    int fileIndex = 0;
                    foreach (Field field in tableDef.Fields)
                    {
                        fileIndex++;
                        if (!field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        switch (accEnum)
                        {
                            case AccessTableSchemaEnum.ValidationRule:
                                return field.ValidationRule;
                            case AccessTableSchemaEnum.FieldPosition:
                                // The position is 1-based, counted in the order of the table
                                // definition's Fields collection.
                                return fileIndex.ToString();
                            case AccessTableSchemaEnum.ValidationText:
                                return field.ValidationText;
                            case AccessTableSchemaEnum.RowSource:
                                return Convert.ToString(field.Properties[FieldProp_RowSource].Value);
                            case AccessTableSchemaEnum.RowSourceType:
                                // Double quotes are removed, so a stored "\"Table/Query\"" comes
                                // back as Table/Query.
                                return Convert.ToString(field.Properties["RowSourceType"].Value).Replace("\"", "");
                            case AccessTableSchemaEnum.BeforeField:
                                // fileIndex - 2 is the zero-based index of the field just before
                                // the match. The answer is that earlier field's SourceField, not
                                // its Name.
                                return Convert.ToString(tableDef.Fields[fileIndex - 2].SourceField);
                            case AccessTableSchemaEnum.FieldFormat:
                                {
                                    return Convert.ToString(field.Properties["Format"].Value);
                                }
                            case AccessTableSchemaEnum.FieldDecimalPlaces:
                                return Convert.ToString(field.Properties["DecimalPlaces"].Value);
                            case AccessTableSchemaEnum.FieldExpression:
                                return Convert.ToString(field.Properties["Expression"].Value);
                            case AccessTableSchemaEnum.FieldColumnWidth:
                                return Convert.ToString(field.Properties["ColumnWidth"].Value);
                            case AccessTableSchemaEnum.ColumnOrder:
                                return Convert.ToString(field.Properties["ColumnOrder"].Value);
                            case AccessTableSchemaEnum.FieldDescription:
                                return Convert.ToString(field.Properties["Description"].Value);
                        }
                    }
                }
                // Also reached when the field is found but accEnum has no case in the switch. The
                // loop then moves on and finds no other match.
                throw new AccessResultException("未找到指定的表和列字段");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                // The message carries the stack trace of the inner failure rather than its message
                // text.
                throw new AccessResultException("表'" + tableName + "'中列字段'" + columnName + "读取" + accEnum.ToString() + "'  信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 通过OLE采用Select字段数据信息
        /// </summary>
        /// <param name="queryName">查询SQL名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <param name="accQueryEnu">Access查询枚举类型</param>
        /// <returns>该列的属性</returns>
        internal string GetQueryFieldInfo(string queryName, string columnName, AccessQueryEnum accQueryEnu)
        {
            string resultVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Queries are matched by name without regard to case. The FieldNumber case answers
                // straight from the query's field count, and every other case first finds the
                // field named columnName.
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    if (!queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // columnName is ignored for FieldNumber. For example, a query with 4 output
                    // fields returns "4" even when columnName is empty.
                    if (accQueryEnu == AccessQueryEnum.FieldNumber)
                    {
                        short s = queryDef.Fields.Count;
                        return s.ToString();
                    }
                    foreach (Field field in queryDef.Fields)
                    {
                        if (!field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        switch (accQueryEnu)
                        {
                            case AccessQueryEnum.SourceTable:
                                return field.SourceTable;
                            case AccessQueryEnum.SourceField:
                                return field.SourceField;
                            case AccessQueryEnum.FieldFormat:
                                {
                                    string result = field.Properties["Format"].Value.ToString();
                                    // Built-in format names are matched exactly and with case,
                                    // then replaced by their Chinese labels. For example, "Short
                                    // Date" becomes 短日期, while "short date" passes through
                                    // unchanged.
                                    switch (result)
                                    {
                                        case "General Number":
                                            result = "常规数字";
                                            break;
                                        case "Fixed":
                                            result = "固定";
                                            break;
                                        case "Standard":
                                            result = "标准";
                                            break;
                                        case "Percent":
                                            result = "百分比";
                                            break;
                                        case "Scientific":
                                            result = "科学记数";
                                            break;
                                        case "General Date":
                                            result = "常规日期";
                                            break;
                                        case "Long Date":
                                            result = "长日期";
                                            break;
                                        case "Medium Date":
                                            result = "中日期";
                                            break;
                                        case "Short Date":
                                            result = "短日期";
                                            break;
                                        case "Long Time":
                                            result = "长时间";
                                            break;
                                        case "Medium Time":
                                            result = "中时间";
                                            break;
                                        case "Short Time":
                                            result = "短时间";
                                            break;
                                        case "True/False":
                                            result = "真/假";
                                            break;
                                        case "Yes/No":
                                            result = "是/否";
                                            break;
                                        case "On/Off":
                                            result = "开/关";
                                            break;
                                        default:
                                            // A format that is not in the list is returned
                                            // unchanged, unless it starts with the two characters
                                            // "€#" and also contains "€-#". In that case it is
                                            // reported with the euro label.
                                            if ((result.Length >= 2 && result.Substring(0, 2) == "€#") && (result.IndexOf("€-#") != -1))
                                            {
                                                result = "欧元";
                                            }
                                            break;
                                    }
                                    // A format property that does not exist on the field makes the
                                    // lookup throw. The general catch then wraps that failure with
                                    // the stack trace.
                                    return result;
                                }
                            case AccessQueryEnum.DecimalPlaces:
                                return field.Properties["DecimalPlaces"].Value.ToString();
                            case AccessQueryEnum.Expression:
                                return field.Properties["Expression"].Value.ToString();
                        }
                    }
                }
                // Reached when the query or the field is missing, or when accQueryEnu has no case
                // for the field that was found.
                throw new AccessResultException("未找到指定Query'" + queryName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取'" + queryName + "'Query中列字段'" + columnName + "'信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 取得查询的SQL语句
        /// </summary>
        /// <param name="queryName">查询名称</param>
        /// <returns>返回指定查询名的SQL语句</returns>
        public string GetQuerySQLString(string queryName)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                // Returns the SQL text stored with the first query whose name matches without
                // regard to case.
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    if (!queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    return queryDef.SQL;
                }
                throw new AccessResultException("未找到指定Query'" + queryName + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取Query'" + queryName + "'SQL时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 执行指定名称的查询
        /// </summary>
        /// <param name="queryName">查询名称</param>
        public void ExecuteQuery(string queryName)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    if (!queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // dbFailOnError makes DAO raise an error rather than run the query partway.
                    // The empty catch below then swallows that error.
                    queryDef.Execute(RecordsetOptionEnum.dbFailOnError);
                    // Only the first matching query runs. Every exception from opening or running
                    // is discarded, so a missing query and a failed run both return silently; only
                    // a failure while closing reaches the caller.
                    break;
                }
            }
            catch
            {
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 通过COM取得命名列报表属性信息
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="columnName">列字段名</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetReportCtlPropInfo(string reportName, string columnName, AccessReportEnum accEnum)
        {
            string ctlProp = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // The report is opened in Design view so that its control properties can be read.
                // The finally block closes it without saving.
                app.OpenCurrentDatabase(AccessDBFile);
                // SetWarnings(0) turns off Access confirmation prompts and Visible = false hides
                // the window, so no prompt waits for user input while the report is open.
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                // The Reports collection holds only open reports, so the report must be opened
                // here before the loop below can find it.
                app.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                Report report = null;
                foreach (Report reportItem in app.Reports)
                {
                    // The given name is trimmed, but the comparison with the open report's name
                    // keeps case, unlike the control match further down.
                    if (reportName.Trim().Equals(reportItem.Name))
                    {
                        report = reportItem;
                        break;
                    }
                }
                if (null == report)
                    throw new AccessResultException("未找到指定报表'" + reportName);
                foreach (Microsoft.Office.Interop.Access.Control control in report.Controls)
                {
                    // Control names are trimmed on both sides and compared without regard to case.
                    // The first matching control decides the answer.
                    if (!control.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                        continue;
                    switch (accEnum)
                    {
                        // An existing control returns "true", but a missing control never returns
                        // "false": it ends in the not-found exception below.
                        case AccessReportEnum.IsExistsCtlOfReport:
                            return "true";
                        case AccessReportEnum.IsExistsLabelCtlOfReport:
                            Microsoft.Office.Interop.Access.Label lb = control as Microsoft.Office.Interop.Access.Label;
                            if (lb != null)
                            {
                                return "true";
                            }
                            return "false";
                        case AccessReportEnum.GetCtlType:
                            // Returns the .NET type name of the control object as seen through
                            // interop, not an Access control-type value.
                            return control.GetType().ToString();
                        case AccessReportEnum.GetSectionOfCtlReport:
                            Microsoft.Office.Interop.Access.TextBox tb = control as Microsoft.Office.Interop.Access.TextBox;
                            if (tb != null)
                            {
                                return tb.Section.ToString();
                            }
                            Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                            if (label != null)
                            {
                                return label.Section.ToString();
                            }
                            // Section numbers are read only from text boxes and labels. Any other
                            // control type gives an empty string.
                            return ctlProp;
                    }
                    // Format and ControlSource are read only from text boxes. A matching control
                    // of any other type returns an empty string instead of an error.
                    AccessReportEnum[] TBproperties = { AccessReportEnum.ReportBodyPropFormat, AccessReportEnum.ReportBodyPropControlSource };
                    if (TBproperties.Contains(accEnum))
                    {
                        TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                        if (textBox != null)
                        {
                            switch (accEnum)
                            {
                                case AccessReportEnum.ReportBodyPropControlSource:
                                    return textBox.ControlSource;
                                case AccessReportEnum.ReportBodyPropFormat:
                                    return textBox.Format;
                            }
                        }
                        return ctlProp;
                    }
                    // Position, text, colour and font cases each try TextBox, then Label, then
                    // CommandButton where that property applies, and return an empty string for
                    // other control types.
                    switch (accEnum)
                    {
                        case AccessReportEnum.ReportControlTop:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    // Top and Left are converted to centimetres through
                                    // ConvertToCm, so report positions come back in centimetres.
                                    // Form positions from GetPropertieOfCtl stay in raw units.
                                    var top = this.ConvertToCm(textBox.Top);
                                    return (top).ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return (this.ConvertToCm(label.Top)).ToString();
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportControlLeft:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return (this.ConvertToCm(textBox.Left)).ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return (this.ConvertToCm(label.Left)).ToString();
                                }
                                return ctlProp;
                            }
                        // A text box gives its Text, while a label and a command button give their
                        // Caption.
                        case AccessReportEnum.GetReportCtlText:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.Text;
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.Caption;
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.Caption;
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlForeColor:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.ForeColor.ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.ForeColor.ToString();
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.ForeColor.ToString();
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlBackColor:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.BackColor.ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.BackColor.ToString();
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.BackColor.ToString();
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlFontName:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.FontName;
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.FontName;
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.FontName;
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlFontSize:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.FontSize.ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.FontSize.ToString();
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.FontSize.ToString();
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlFontWeight:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.FontWeight.ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.FontWeight.ToString();
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.FontWeight.ToString();
                                }
                                return ctlProp;
                            }
                        case AccessReportEnum.ReportCtlFontItalic:
                            {
                                TextBox textBox = control as Microsoft.Office.Interop.Access.TextBox;
                                if (textBox != null)
                                {
                                    return textBox.FontItalic.ToString();
                                }
                                Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
                                if (label != null)
                                {
                                    return label.FontItalic.ToString();
                                }
                                Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
                                if (cmdButton != null)
                                {
                                    return cmdButton.FontItalic.ToString();
                                }
                                return ctlProp;
                            }
                    }
                }
                // Reached when no control matches the name, or when accEnum has no case in the
                // switches for the matching control.
                throw new AccessResultException("未找到指定Report'" + reportName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'列字段'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Closes the report without saving, so opening it in Design view never changes the
                // file.
                this.CloseReportAccess(ref app, reportName);
            }
        }
        /// <summary>
        /// 取得报表分组级别
        /// </summary>
        internal string GetReportGroupLevel(string reportName, string column, AccessReportEnum accEnum)
        {
            string stdVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // Opens the report the same way as GetReportCtlPropInfo. Here the column argument
                // is read as a group-level index, not as a control name.
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                app.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                Report report = null;
                foreach (Report reportItem in app.Reports)
                {
                    if (reportName.Trim().Equals(reportItem.Name))
                    {
                        report = reportItem;
                        break;
                    }
                }
                if (null == report)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                switch (accEnum)
                {
                    case AccessReportEnum.ReportGroupLevel:
                        // column must be numeric. Convert.ToInt32("1") selects group level 1, and
                        // text that is not numeric throws; the general catch then wraps that
                        // failure.
                        return report.get_GroupLevel(Convert.ToInt32(column)).ControlSource;
                    case AccessReportEnum.GroupInterval:
                        return Convert.ToString(report.get_GroupLevel(Convert.ToInt32(column)).GroupInterval);
                    case AccessReportEnum.ReportSortOrder:
                        return report.get_GroupLevel(Convert.ToInt32(column)).SortOrder.ToString();
                }
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'属性信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, reportName);
            }
            // An empty string comes back for any accEnum without a case in the switch above.
            return stdVal;
        }
        /// <summary>
        /// 通过COM取得考生Report属性信息
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetReportPropInfo(string reportName, AccessReportEnum accEnum)
        {
            string ksVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // Same report opening and lookup as the other report methods. It reads only the
                // report's RecordSource or Caption; every other enum value gives an empty string.
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                app.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                Report report = null;
                foreach (Report reportItem in app.Reports)
                {
                    if (reportName.Trim().Equals(reportItem.Name))
                    {
                        report = reportItem;
                        break;
                    }
                }
                if (null == report)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                switch (accEnum)
                {
                    case AccessReportEnum.ReportRecordSource:
                        return report.RecordSource;
                    case AccessReportEnum.ReportCaption:
                        return report.Caption;
                }
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, reportName);
            }
            // Reached for any accEnum other than the two handled cases.
            return ksVal;
        }
        /// <summary>
        /// 采用反射读取报表属性值
        /// </summary>
        public string GetRepPropValueByTypeProp(string reportName, string ctlName, string ctlType, string ctlPropMethodName)
        {
            string ctlProp = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // Same report opening and lookup as the other report methods, but the property is
                // picked by name at run time instead of by enum.
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                app.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);

                Report report = null;
                foreach (Report reportItem in app.Reports)
                {
                    if (reportName.Trim().Equals(reportItem.Name))
                    {
                        report = reportItem;
                        break;
                    }
                }
                if (null == report)
                    throw new AccessResultException("未找到指定报表'" + reportName);

                foreach (Microsoft.Office.Interop.Access.Control control in report.Controls)
                {
                    if (!control.Name.Trim().Equals(ctlName.Trim(), StringComparison.OrdinalIgnoreCase))
                        continue;
                    // The public properties of the control's runtime type are searched for one
                    // whose name matches ctlPropMethodName without regard to case.
                    System.Type myType1 = control.GetType();
                    PropertyInfo[] PropertyInfoAttr = myType1.GetProperties();
                    foreach (PropertyInfo PropInfo1 in PropertyInfoAttr)
                    {
                        if (PropInfo1.MemberType == MemberTypes.Property && PropInfo1.Name.Equals(ctlPropMethodName, StringComparison.OrdinalIgnoreCase))
                        {
                            // A property whose value is null makes ToString throw. The general
                            // catch then wraps that as an AccessResultException.
                            return (PropInfo1.GetValue(control, null).ToString());
                        }
                    }
                    // When no property name matches, the member is asked for by name through
                    // InvokeMember with GetProperty. Only the first control with a matching name
                    // is tried.
                    return Convert.ToString(myType1.InvokeMember(ctlPropMethodName, BindingFlags.GetProperty, null, control, null));
                }
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, reportName);
            }
            // Returns an empty string when no control matched.
            return ctlProp;
        }
        /// <summary>
        /// Report关闭
        /// </summary>
        private void CloseReportAccess(ref Microsoft.Office.Interop.Access.Application app, string reportName)
        {
            try
            {
                // An empty or null name skips closing any report and only closes the current
                // database. GetVBSourceCode relies on this.
                if (!string.IsNullOrEmpty(reportName))
                {
                    // Closes the named object as a report with acSaveNo, so any design changes
                    // made while it was open are discarded.
                    app.DoCmd.Close(Microsoft.Office.Interop.Access.AcObjectType.acReport, reportName, Microsoft.Office.Interop.Access.AcCloseSave.acSaveNo);
                }
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // As with CloseAccess, an exception thrown here from a finally block replaces the
                // method's own result or exception.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }
        /// <summary>
        /// 通过COM取得考生Form属性信息
        /// </summary>
        /// <param name="formName">表单名称</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetFormPropInfo(string formName, AccessFormEnum accEnum)
        {
            string ksVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // The form is opened in Design view with its own property settings and a normal
                // window, while warnings are off and Access is hidden.
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                app.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                // The form is taken from the open forms collection by exact name. A name that is
                // not open makes this indexer throw, and the catch wraps that failure.
                Microsoft.Office.Interop.Access.Form frm = app.Forms[formName];
                // Each enum value is checked in turn, and the first match returns that form
                // property as text. Byte-valued properties such as ScrollBars come back as their
                // number, for example "3".
                if (accEnum == AccessFormEnum.ScrollbarStatus)
                {
                    byte value = frm.ScrollBars;
                    return value.ToString();
                }
                if (accEnum == AccessFormEnum.MaxMinButtonStatus)
                {
                    byte value = frm.MinMaxButtons;
                    return value.ToString();
                }
                if (accEnum == AccessFormEnum.FormCaption)
                {
                    return frm.Caption.ToString();
                }
                if (accEnum == AccessFormEnum.FormBorderStyle)
                {
                    byte value = frm.BorderStyle;
                    return value.ToString();
                }
                if (accEnum == AccessFormEnum.FormRecordSelectors)
                {
                    return frm.RecordSelectors.ToString();
                }
                if (accEnum == AccessFormEnum.FormNavigationButtons)
                {
                    return frm.NavigationButtons.ToString();
                }
                if (accEnum == AccessFormEnum.FormDividingLines)
                {
                    return frm.DividingLines.ToString();
                }
                if (accEnum == AccessFormEnum.FormControlBox)
                {
                    return frm.ControlBox.ToString();
                }
                if (accEnum == AccessFormEnum.FormRecordSource)
                {
                    return frm.RecordSource.ToString();
                }
                if (accEnum == AccessFormEnum.FormFilter)
                {
                    return frm.Filter.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowAdd)
                {
                    return frm.AllowAdditions.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowEdit)
                {
                    return frm.AllowEdits.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowDelete)
                {
                    return frm.AllowDeletions.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowFilter)
                {
                    return frm.AllowFilters.ToString();
                }
                if (accEnum == AccessFormEnum.FormCloseButton)
                {
                    return frm.CloseButton.ToString();
                }
                if (accEnum == AccessFormEnum.FormPicture)
                {
                    return frm.Picture.ToString();
                }
                if (accEnum == AccessFormEnum.FormPictureTiling)
                {
                    return frm.PictureTiling.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, formName);
            }
            // An empty string comes back when accEnum matches none of the checks above. Every
            // exception, including AccessResultException, is wrapped once more by the single
            // catch.
            return ksVal;
        }
        /// <summary>
        /// 通过COM取得考生Form控件属性信息
        /// </summary>
        /// <param name="formName">表单名称</param>
        /// <param name="columnName">控件名</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>属性值</returns>
        internal string GetFormCtrlPropInfo(string formName, string columnName, AccessFormEnum accEnum)
        {
            string ksVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                // Opens the form like GetFormPropInfo. It then finds the first control whose
                // trimmed name matches columnName without regard to case.
                app.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                Microsoft.Office.Interop.Access.Form frm = app.Forms[formName];
                foreach (Microsoft.Office.Interop.Access.Control ctl in frm.Controls)
                {
                    if (!ctl.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                        continue;
                    switch (accEnum)
                    {
                        // The control is tried against each type that has an OnClick property, in
                        // the order written. The first type that fits returns its OnClick setting,
                        // and a control of none of these types gives an empty string.
                        case AccessFormEnum.CmdButtonOnClick:
                            Microsoft.Office.Interop.Access.CommandButton cmd = ctl as Microsoft.Office.Interop.Access.CommandButton;
                            if (cmd != null)
                            {
                                return cmd.OnClick;
                            }
                            Microsoft.Office.Interop.Access.TextBox textBox = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (textBox != null)
                            {
                                return textBox.OnClick;
                            }
                            Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                            if (label != null)
                            {
                                return label.OnClick;
                            }
                            Microsoft.Office.Interop.Access.ComboBox comboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox != null)
                            {
                                return comboBox.OnClick;
                            }
                            Microsoft.Office.Interop.Access.CheckBox checkBox = ctl as Microsoft.Office.Interop.Access.CheckBox;
                            if (checkBox != null)
                            {
                                return checkBox.OnClick;
                            }
                            Microsoft.Office.Interop.Access.TabControl tabControl = ctl as Microsoft.Office.Interop.Access.TabControl;
                            if (tabControl != null)
                            {
                                return tabControl.OnClick;
                            }
                            Microsoft.Office.Interop.Access.NavigationControl nav = ctl as Microsoft.Office.Interop.Access.NavigationControl;
                            if (nav != null)
                            {
                                return nav.OnClick;
                            }
                            Microsoft.Office.Interop.Access.NavigationButton navButton = ctl as Microsoft.Office.Interop.Access.NavigationButton;
                            if (navButton != null)
                            {
                                return navButton.OnClick;
                            }
                            Microsoft.Office.Interop.Access.OptionGroup optGroup = ctl as Microsoft.Office.Interop.Access.OptionGroup;
                            if (optGroup != null)
                            {
                                return optGroup.OnClick;
                            }
                            Microsoft.Office.Interop.Access.ToggleButton toggleButton = ctl as Microsoft.Office.Interop.Access.ToggleButton;
                            if (toggleButton != null)
                            {
                                return toggleButton.OnClick;
                            }
                            Microsoft.Office.Interop.Access.ListBox listBox = ctl as Microsoft.Office.Interop.Access.ListBox;
                            if (listBox != null)
                            {
                                return listBox.OnClick;
                            }
                            Microsoft.Office.Interop.Access.Rectangle rect = ctl as Microsoft.Office.Interop.Access.Rectangle;
                            if (rect != null)
                            {
                                return rect.OnClick;
                            }
                            Microsoft.Office.Interop.Access.Attachment attachment = ctl as Microsoft.Office.Interop.Access.Attachment;
                            if (attachment != null)
                            {
                                return attachment.OnClick;
                            }
                            Microsoft.Office.Interop.Access.OptionButton optButton = ctl as Microsoft.Office.Interop.Access.OptionButton;
                            if (optButton != null)
                            {
                                return optButton.OnClick;
                            }
                            Microsoft.Office.Interop.Access.ObjectFrame objFrame = ctl as Microsoft.Office.Interop.Access.ObjectFrame;
                            if (objFrame != null)
                            {
                                return objFrame.OnClick;
                            }
                            Microsoft.Office.Interop.Access.BoundObjectFrame boundObjFrame = ctl as Microsoft.Office.Interop.Access.BoundObjectFrame;
                            if (boundObjFrame != null)
                            {
                                return boundObjFrame.OnClick;
                            }
                            Microsoft.Office.Interop.Access.Image image = ctl as Microsoft.Office.Interop.Access.Image;
                            if (image != null)
                            {
                                return image.OnClick;
                            }
                            return ksVal;
                        // A found control returns "true". A missing control falls through to the
                        // not-found exception rather than returning "false".
                        case AccessFormEnum.IsExistsCtl:
                            return "true";
                        case AccessFormEnum.GetCtlText:
                            Microsoft.Office.Interop.Access.TextBox textBox1 = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (textBox1 != null)
                            {
                                return textBox1.Text;
                            }
                            Microsoft.Office.Interop.Access.Label label1 = ctl as Microsoft.Office.Interop.Access.Label;
                            if (label1 != null)
                            {
                                return label1.Caption;
                            }
                            Microsoft.Office.Interop.Access.CommandButton cmd1 = ctl as Microsoft.Office.Interop.Access.CommandButton;
                            if (cmd1 != null)
                            {
                                return cmd1.Caption;
                            }
                            return ksVal;
                        case AccessFormEnum.FormBodyPropControlSource:
                            Microsoft.Office.Interop.Access.TextBox textBox2 = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (textBox2 != null)
                            {
                                return textBox2.ControlSource;
                            }
                            Microsoft.Office.Interop.Access.ComboBox comboBox2 = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox2 != null)
                            {
                                return comboBox2.ControlSource;
                            }
                            return ksVal;
                        // The row-source cases read only combo boxes. List boxes and other
                        // controls return an empty string.
                        case AccessFormEnum.FormCtlRowSource:
                            Microsoft.Office.Interop.Access.ComboBox comboBox3 = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox3 != null)
                            {
                                return comboBox3.RowSource;
                            }
                            return ksVal;
                        case AccessFormEnum.FormCtlRowSourceType:
                            Microsoft.Office.Interop.Access.ComboBox comboBox4 = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox4 != null)
                            {
                                return comboBox4.RowSourceType;
                            }
                            return ksVal;
                        default:
                            // Every other property goes to GetPropertieOfCtl. That method throws
                            // when the control's type does not support the property.
                            return GetPropertieOfCtl(ctl, accEnum);
                    }
                }
                // Reached only when no control on the form has the given name.
                throw new AccessResultException("未找到指定Form'" + formName + "'中'" + columnName + "'");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "'中'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, formName);
            }
        }
        /// <summary>
        /// 通过COM取得考生Form中指定控件按Tab顺序排列的名称
        /// </summary>
        /// <param name="formName">表单名称</param>
        /// <param name="columnNames">逗号分隔的控件名</param>
        /// <returns>按TabIndex排序后逗号分隔的控件名</returns>
        public string GetFormTabIndex(string formName, string columnNames)
        {
            string ksVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                // Opens the form like GetFormPropInfo. It then collects the listed controls with
                // their tab index and returns their names sorted by tab index.
                app.OpenCurrentDatabase(AccessDBFile);
                app.DoCmd.SetWarnings(0);
                app.Visible = false;
                app.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);
                Microsoft.Office.Interop.Access.Form frm = app.Forms[formName];
                // Empty entries are dropped, but entries are not trimmed. A list written as "a, b"
                // holds " b", which never equals a trimmed control name.
                var atts = columnNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                List<string> filterCtls = new List<string>(atts);
                List<AccessFormTabIndex> ctlTabIndex = new List<AccessFormTabIndex>();
                foreach (Microsoft.Office.Interop.Access.Control ctl in frm.Controls)
                {
                    // The loop runs over the form's controls, not over the list, so names that
                    // appear twice in the list still give one entry each. Listed names with no
                    // control are left out of the result.
                    if (filterCtls.FindIndex(s => s.Equals(ctl.Name.Trim(), StringComparison.OrdinalIgnoreCase)) == -1)
                        continue;
                    // Controls of a type not checked below keep tab index 0, which sorts them
                    // first.
                    int tabIndex = 0;
                    Microsoft.Office.Interop.Access.TextBox txt = ctl as Microsoft.Office.Interop.Access.TextBox;
                    if (txt != null)
                    {
                        tabIndex = txt.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.CheckBox chk = ctl as Microsoft.Office.Interop.Access.CheckBox;
                    if (chk != null)
                    {
                        tabIndex = chk.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.CommandButton cmd = ctl as Microsoft.Office.Interop.Access.CommandButton;
                    if (cmd != null)
                    {
                        tabIndex = cmd.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.TabControl tab = ctl as Microsoft.Office.Interop.Access.TabControl;
                    if (tab != null)
                    {
                        tabIndex = tab.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.WebBrowserControl web = ctl as Microsoft.Office.Interop.Access.WebBrowserControl;
                    if (web != null)
                    {
                        tabIndex = web.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.NavigationControl nav = ctl as Microsoft.Office.Interop.Access.NavigationControl;
                    if (nav != null)
                    {
                        tabIndex = nav.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.NavigationButton navBtn = ctl as Microsoft.Office.Interop.Access.NavigationButton;
                    if (navBtn != null)
                    {
                        tabIndex = navBtn.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.OptionGroup optGrp = ctl as Microsoft.Office.Interop.Access.OptionGroup;
                    if (optGrp != null)
                    {
                        tabIndex = optGrp.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.ComboBox cboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                    if (cboBox != null)
                    {
                        tabIndex = cboBox.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.ToggleButton tgl = ctl as Microsoft.Office.Interop.Access.ToggleButton;
                    if (tgl != null)
                    {
                        tabIndex = tgl.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.ListBox lst = ctl as Microsoft.Office.Interop.Access.ListBox;
                    if (lst != null)
                    {
                        tabIndex = lst.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.Attachment att = ctl as Microsoft.Office.Interop.Access.Attachment;
                    if (att != null)
                    {
                        tabIndex = att.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.OptionButton optBtn = ctl as Microsoft.Office.Interop.Access.OptionButton;
                    if (optBtn != null)
                    {
                        tabIndex = optBtn.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.ObjectFrame objFrame = ctl as Microsoft.Office.Interop.Access.ObjectFrame;
                    if (objFrame != null)
                    {
                        tabIndex = objFrame.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.SubForm sub = ctl as Microsoft.Office.Interop.Access.SubForm;
                    if (sub != null)
                    {
                        tabIndex = sub.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.BoundObjectFrame boundFrame = ctl as Microsoft.Office.Interop.Access.BoundObjectFrame;
                    if (boundFrame != null)
                    {
                        tabIndex = boundFrame.TabIndex;
                    }
                    Microsoft.Office.Interop.Access.CustomControl cust = ctl as Microsoft.Office.Interop.Access.CustomControl;
                    if (cust != null)
                    {
                        tabIndex = cust.TabIndex;
                    }
                    // The control's own trimmed name goes into the result, with its stored case
                    // rather than the case used in the request.
                    ctlTabIndex.Add(new AccessFormTabIndex(ctl.Name.Trim(), tabIndex));
                }
                // OrderBy is stable, so controls with equal tab indexes keep the order of the
                // form's Controls collection. For example, txtA, cmdOK and txtB with tab indexes
                // 2, 0 and 1 give "cmdOK,txtB,txtA".
                var query = ctlTabIndex.OrderBy(p => p.TabIndex).ToList();
                return string.Join(",", query.Select(p => p.FormCtlName).ToArray());
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref app, formName);
            }
        }
        /// <summary>
        /// 通过COM取得表格间关系
        /// </summary>
        /// <param name="table">主表名</param>
        /// <param name="foreignTable">外表名</param>
        /// <param name="accEnum">访问注册表字段存储属性枚举类型</param>
        /// <returns>存在为真，否则为假</returns>
        internal string GetTableRelations(string table, string foreignTable, AccessRelationEnum accEnum)
        {
            string resultVal = string.Empty;
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                // Relations are matched on both table names without regard to case. The direction
                // counts: swapping table and foreignTable does not find the same relation.
                app.OpenCurrentDatabase(AccessDBFile);
                db = app.CurrentDb();
                foreach (Microsoft.Office.Interop.Access.Dao.Relation relation in db.Relations)
                {
                    // TableRelations returns "true" for the first match. RelAttributes returns the
                    // relation's numeric Attributes as a string.
                    if (table.Equals(relation.Table, StringComparison.OrdinalIgnoreCase) && foreignTable.Equals(relation.ForeignTable, StringComparison.OrdinalIgnoreCase))
                    {
                        switch (accEnum)
                        {
                            case AccessRelationEnum.TableRelations:
                                return "true";
                            case AccessRelationEnum.RelAttributes:
                                return Convert.ToString(relation.Attributes);
                        }
                    }
                }
                // A missing relation, or a match with an accEnum that has no case, both end here
                // with an exception rather than "false".
                throw new AccessResultException("根据指定条件Table(" + table + "）ForeignTable(" + foreignTable + ")未找到考生作答Relation信息");
            }
            catch (AccessResultException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取考生数据库中Relation信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref app, ref db);
            }
        }
        /// <summary>
        /// 通过COM取得查询的VB代码
        /// </summary>
        /// <param name="beginFlag">开始标记</param>
        /// <param name="endFlag">结束标记</param>
        /// <returns>属性值</returns>
        internal string GetVBSourceCode(string beginFlag, string endFlag)
        {
            Microsoft.Office.Interop.Access.Application app = AccessAppMng.GetAccessAppIns();
            try
            {
                List<string> vbsList = new List<string>();
                // The VBA modules are read from the project of the database that has just been
                // opened. Nothing is opened in Design view, so the close below only has the
                // database to close.
                app.OpenCurrentDatabase(AccessDBFile);
                var componentCount = app.VBE.ActiveVBProject.VBComponents.Count;
                foreach (Microsoft.Vbe.Interop.VBComponent component in app.VBE.ActiveVBProject.VBComponents)
                {
                    Microsoft.Vbe.Interop.CodeModule codeModule = component.CodeModule;
                    if (codeModule.CountOfLines > 0)
                    {
                        // get_Lines(1, CountOfLines) returns each module's whole text. Modules
                        // with no lines are skipped, so the list holds one entry per module that
                        // has code, in the order the project lists its components.
                        vbsList.Add(codeModule.get_Lines(1, codeModule.CountOfLines));
                    }
                }
                // The module texts and the two markers go to StringUtils.SubTextByFlag, and its
                // result is returned unchanged.
                return StringUtils.SubTextByFlag(vbsList, beginFlag, endFlag);
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取VB代码信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Passing null skips closing a report, so only the current database is closed.
                this.CloseReportAccess(ref app, null);
            }
        }
        #region 私有方法(特殊处理)
        /// <summary>
        /// 取得报表左、上位置信息
        /// </summary>
        private double ConvertToCm(short srcData)
        {
            // The input is taken as twips, 1440 to the inch and 2.54 cm to the inch, and the
            // result is rounded to three decimals with midpoint values rounded away from zero. For
            // example, 1440 gives 2.54 and 567 gives 1.
            return Math.Round((srcData) * 2.54 / 1440, 3, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 取得表单控件指定属性值
        /// </summary>
        private string GetPropertieOfCtl(Microsoft.Office.Interop.Access.Control control, AccessFormEnum accEnum)
        {
            // Tries each supported control type in turn, and the first type the control casts to
            // decides the answer. Each type supports only its own set of properties and throws for
            // the rest. Top, Left, Width and Height come back as raw values, without the
            // conversion ConvertToCm applies to reports.
            Microsoft.Office.Interop.Access.CheckBox ctrlCheckBox = control as Microsoft.Office.Interop.Access.CheckBox;
            if (ctrlCheckBox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlCheckBox.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        // Check boxes offer position, size, enabled state, default value, special
                        // effect and lock state, but no font or colour properties.
                        return ctrlCheckBox.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlCheckBox.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlCheckBox.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlCheckBox.Height.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlCheckBox.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlCheckBox.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    // FormCtlSpecialEffect and FormSpecialEffect are treated alike here and for
                    // every other type that has a SpecialEffect property.
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlCheckBox.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlCheckBox.Locked.ToString();
                    default:
                        // A property this control type does not support throws at once, and no
                        // other control type is tried.
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Text boxes support the widest set of properties, including font settings and
            // InputMask.
            Microsoft.Office.Interop.Access.TextBox ctrlTextBox = control as Microsoft.Office.Interop.Access.TextBox;
            if (ctrlTextBox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlTextBox.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlTextBox.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlTextBox.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlTextBox.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlTextBox.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlTextBox.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlTextBox.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlTextBox.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlTextBox.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlTextBox.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlTextBox.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlTextBox.Height.ToString();
                    case AccessFormEnum.FormCtlInputMask:
                        return ctrlTextBox.InputMask.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlTextBox.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlTextBox.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlTextBox.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlTextBox.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlTextBox.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Labels have no Enabled, Locked, DefaultValue or InputMask cases. Asking a label for
            // these throws.
            Microsoft.Office.Interop.Access.Label ctrlLabel = control as Microsoft.Office.Interop.Access.Label;
            if (ctrlLabel != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlLabel.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlLabel.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlLabel.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlLabel.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlLabel.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlLabel.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlLabel.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlLabel.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlLabel.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlLabel.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlLabel.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlLabel.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlLabel.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlLabel.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.CommandButton ctrlCommandButton = control as Microsoft.Office.Interop.Access.CommandButton;
            if (ctrlCommandButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlCommandButton.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlCommandButton.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlCommandButton.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlCommandButton.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlCommandButton.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlCommandButton.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlCommandButton.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlCommandButton.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlCommandButton.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlCommandButton.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlCommandButton.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlCommandButton.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlCommandButton.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlCommandButton.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.TabControl ctrlTabControl = control as Microsoft.Office.Interop.Access.TabControl;
            if (ctrlTabControl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlTabControl.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlTabControl.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlTabControl.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlTabControl.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlTabControl.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlTabControl.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlTabControl.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlTabControl.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlTabControl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlTabControl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlTabControl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlTabControl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlTabControl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlTabControl.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.WebBrowserControl ctrlWebControl = control as Microsoft.Office.Interop.Access.WebBrowserControl;
            if (ctrlWebControl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlWebControl.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlWebControl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlWebControl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlWebControl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlWebControl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlWebControl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlWebControl.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlWebControl.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.NavigationControl ctrlNavContrl = control as Microsoft.Office.Interop.Access.NavigationControl;
            if (ctrlNavContrl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlNavContrl.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlNavContrl.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlNavContrl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlNavContrl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlNavContrl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlNavContrl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlNavContrl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlNavContrl.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlNavContrl.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.NavigationButton ctrlNavBtn = control as Microsoft.Office.Interop.Access.NavigationButton;
            if (ctrlNavBtn != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlNavBtn.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlNavBtn.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlNavBtn.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlNavBtn.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlNavBtn.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlNavBtn.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlNavBtn.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlNavBtn.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlNavBtn.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlNavBtn.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlNavBtn.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlNavBtn.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlNavBtn.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlNavBtn.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.OptionGroup ctrlOptionGroup = control as Microsoft.Office.Interop.Access.OptionGroup;
            if (ctrlOptionGroup != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlOptionGroup.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlOptionGroup.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlOptionGroup.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlOptionGroup.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlOptionGroup.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlOptionGroup.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlOptionGroup.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlOptionGroup.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlOptionGroup.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlOptionGroup.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlOptionGroup.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Page breaks support only the section and the top and left position.
            Microsoft.Office.Interop.Access.PageBreak ctrlPageBreak = control as Microsoft.Office.Interop.Access.PageBreak;
            if (ctrlPageBreak != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlPageBreak.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlPageBreak.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlPageBreak.Left.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ComboBox ctrlCombox = control as Microsoft.Office.Interop.Access.ComboBox;
            if (ctrlCombox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlCombox.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlCombox.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlCombox.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlCombox.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlCombox.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlCombox.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlCombox.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlCombox.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlCombox.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlCombox.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlCombox.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlCombox.Height.ToString();
                    case AccessFormEnum.FormCtlInputMask:
                        return ctrlCombox.InputMask.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlCombox.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlCombox.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlCombox.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlCombox.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlCombox.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Lines have no colour other than the border colour, and no enabled state.
            Microsoft.Office.Interop.Access.Line ctrlLine = control as Microsoft.Office.Interop.Access.Line;
            if (ctrlLine != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlLine.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlLine.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlLine.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlLine.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlLine.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlLine.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlLine.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ToggleButton ctrlToggleButton = control as Microsoft.Office.Interop.Access.ToggleButton;
            if (ctrlToggleButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlToggleButton.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlToggleButton.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlToggleButton.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlToggleButton.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlToggleButton.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlToggleButton.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlToggleButton.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlToggleButton.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlToggleButton.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlToggleButton.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlToggleButton.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlToggleButton.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlToggleButton.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlToggleButton.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlToggleButton.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlToggleButton.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ListBox ctrlListBox = control as Microsoft.Office.Interop.Access.ListBox;
            if (ctrlListBox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlListBox.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return ctrlListBox.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return ctrlListBox.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return ctrlListBox.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return ctrlListBox.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlListBox.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return ctrlListBox.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return ctrlListBox.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlListBox.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlListBox.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlListBox.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlListBox.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlListBox.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlListBox.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlListBox.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlListBox.SpecialEffect.ToString();

                    case AccessFormEnum.FormCtlLocked:
                        return ctrlListBox.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.Rectangle ctrlRect = control as Microsoft.Office.Interop.Access.Rectangle;
            if (ctrlRect != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlRect.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlRect.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlRect.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlRect.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlRect.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlRect.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlRect.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlRect.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.Attachment ctrlAttach = control as Microsoft.Office.Interop.Access.Attachment;
            if (ctrlAttach != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlAttach.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlAttach.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlAttach.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlAttach.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlAttach.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlAttach.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlAttach.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlAttach.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlAttach.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlAttach.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.OptionButton ctrlOptionButton = control as Microsoft.Office.Interop.Access.OptionButton;
            if (ctrlOptionButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlOptionButton.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlOptionButton.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlOptionButton.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlOptionButton.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlOptionButton.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlOptionButton.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlOptionButton.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return ctrlOptionButton.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlOptionButton.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlOptionButton.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ObjectFrame ctrlObjFrame = control as Microsoft.Office.Interop.Access.ObjectFrame;
            if (ctrlObjFrame != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlObjFrame.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlObjFrame.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlObjFrame.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlObjFrame.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlObjFrame.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlObjFrame.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlObjFrame.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlObjFrame.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlObjFrame.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlObjFrame.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.SubForm ctrlSubForm = control as Microsoft.Office.Interop.Access.SubForm;
            if (ctrlSubForm != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlSubForm.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlSubForm.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlSubForm.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlSubForm.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlSubForm.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlSubForm.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlSubForm.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlSubForm.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlSubForm.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.BoundObjectFrame ctrlBund = control as Microsoft.Office.Interop.Access.BoundObjectFrame;
            if (ctrlBund != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlBund.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlBund.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlBund.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlBund.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlBund.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlBund.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlBund.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlBund.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlBund.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlBund.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.Image ctrlImage = control as Microsoft.Office.Interop.Access.Image;
            if (ctrlImage != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlImage.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ctrlImage.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlImage.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlImage.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlImage.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlImage.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlImage.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlImage.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.CustomControl ctrlCustomCtrl = control as Microsoft.Office.Interop.Access.CustomControl;
            if (ctrlCustomCtrl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ctrlCustomCtrl.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ctrlCustomCtrl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ctrlCustomCtrl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ctrlCustomCtrl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ctrlCustomCtrl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ctrlCustomCtrl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ctrlCustomCtrl.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ctrlCustomCtrl.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ctrlCustomCtrl.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Reached when the control is of none of the listed types, whatever property was asked
            // for.
            throw new AccessResultException("未找到指定名称的有效控件。");
        }
        #endregion
    }
}
