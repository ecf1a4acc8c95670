/*
 * Reads data, schema and design settings out of one Access database file so callers can check
 * them, mostly returning strings such as "true", a count or a property value. Data and column
 * schemas come through short-lived OLE DB connections built from GetConnectionString. Design
 * properties of tables, queries, relations, reports, forms, options and VBA modules come through
 * the Access application from AccessAppMng and DAO. Each COM-based method opens the file as the
 * current database and closes it in a finally block, so the shared application has no database
 * open when the next call starts. Record checks compare DataTables through getDifferentRecords,
 * and failures surface as AccessResultException.
 */
using System;
using System.Data;
using System.Reflection;
using Microsoft.Office.Interop.Access.Dao;
using System.Data.OleDb;
using Application = Microsoft.Office.Interop.Access.Application;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AccessPing.ParseParam
{
    /// <summary>
    /// 解析Database工具类,为后续应用时判断用
    /// </summary>
    internal class AccessParserUtils
    {
        /// <summary>
        /// Name of the DAO field property read by the RowSource case of GetFieldPropInfo; the other
        /// property names in that method are written inline as literals.
        /// </summary>
        const string FieldProp_RowSource = "RowSource";
        #region 属性
        /// <summary>
        /// 要解析的Access数据库路径
        /// </summary>
        private string AccessDBFile { get; set; }
        /// <summary>
        /// 按不同指定的解析规则,返回最终的解析结果
        /// </summary>
        public static string UpSQLResult { get; set; }
        #endregion

        #region 构造函数和属性访问
        /// <summary>
        /// The constructor only stores the path and opens nothing. A wrong or missing file
        /// therefore surfaces on the first call, either as an OLE DB Open failure or as an
        /// OpenCurrentDatabase error wrapped in AccessResultException.
        /// </summary>
        public AccessParserUtils(string accessDBFile)
        {
            // Every later call reads this path: the OLE DB methods take it through
            // GetConnectionString, and the COM methods pass it to OpenCurrentDatabase.
            AccessDBFile = accessDBFile;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 返回数据库的连接字符串
        /// </summary>
        /// <returns>连接字符串</returns>
        public string GetConnectionString()
        {
            // Uses the ACE OLEDB 12.0 provider with the stored path inserted as is, so that
            // provider must be installed. Every OLE DB method builds a new connection from this
            // string and disposes it before returning.
            return @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AccessDBFile + ";" + "Persist Security Info=False";
        }

        /// <summary>
        /// 根据指定的表名和列名，返回表记录集
        /// </summary>
        /// <param name="tableName">表名，可为空则返回全部</param>
        /// <param name="colNames">列名，可为空则返回的制定表名全部列信息</param>
        /// <returns>查询的数据表</returns>
        public DataTable QueryAccTableData(string tableName, List<string> colNames)
        {
            // When colNames is null or empty the query selects all columns. For ["Id","Name"] the
            // list becomes "Id, Name", so the query reads "SELECT Id, Name FROM T". Column and
            // table names are inserted verbatim, so any name that needs brackets must already have
            // them.
            string colName = " * "; if (colNames != null && colNames.Count > 0)
            {
                colName = string.Join(", ", colNames.ToArray());
            }
            // The using block closes the connection once Fill has finished, but the DataTable it
            // returns is disconnected and stays usable after that.
            using (var accdata = new OleDbConnection(GetConnectionString())) //连接数据库.
            {
                // Opening explicitly keeps the connection open for the whole Fill. A missing file
                // or provider throws here as an OleDbException, which this method does not wrap.
                accdata.Open(); //打开数据库
                //查询Sql语句为SELECT 列名称 FROM 表名称
                string query = "SELECT " + colName + " FROM " + tableName + "";
                //创建一个数据适配器
                var da = new OleDbDataAdapter(query, accdata);
                // A fresh table is used, so Fill creates its columns from the result schema before
                // adding the rows.
                var datatable = new DataTable();
                // Syntax errors or unknown tables and columns throw from Fill and reach the caller
                // unwrapped.
                da.Fill(datatable);//用结果集数据填充数据表
                return datatable;
            }
        }
        /// <summary>
        /// 返回SQLString的查询结果
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <returns>查询的数据表</returns>
        public DataTable QueryAccTableDataBySql(string strSQL)
        {
            // Runs strSQL exactly as given and returns whatever rowset it produces.
            // QuerySysObjects relies on this method for its MSysObjects query.
            using (var accdata = new OleDbConnection(GetConnectionString())) //连接数据库.
            {
                accdata.Open(); //打开数据库
                // The adapter uses strSQL as its select command; a statement that returns no
                // rowset leaves the table without columns or rows.
                var da = new OleDbDataAdapter(strSQL, accdata);
                var datatable = new DataTable();
                da.Fill(datatable);//用查询结果填充表
                // The table is returned after the using block has closed the connection, which
                // Fill does not need once it has finished.
                return datatable;
            }
        }
        /// <summary>
        /// 判断数据库中是否存在指定的表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>返回判断结果，为true则存在，否则不存在</returns>
        public bool isExistTable(string tableName)
        {
            // GetTableNames opens its own connection, so each call reads the current list of user
            // tables.
            var list = this.GetTableNames();
            foreach (string item in list)
            {
                // The match ignores case, so "orders" finds "Orders". A null tableName throws
                // NullReferenceException on the first table name.
                if (tableName.Equals(item, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            // Also reached when the database has no user tables at all.
            return false;
        }

        /// <summary>
        /// 返回当前数据库中所有的表名
        /// </summary>
        /// <returns></returns>
        private List<string> GetTableNames()
        {
            // Table names are collected before the connection closes, so the list stays valid
            // afterwards.
            List<string> tableNames = new List<string>();
            using (var accdata = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                accdata.Open();//打开数据库
                //读取表信息
                var dt = accdata.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                //遍历每个表的名称
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Column 2 of the OLE DB Tables schema rowset is TABLE_NAME. The first two
                    // columns are catalog and schema.
                    tableNames.Add(dt.Rows[i].ItemArray[2].ToString());
                }
            }
            return tableNames;
        }
        /// <summary>
        /// 返回表中指定的列的类型
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string GetColumnsDataTypeOfTable(string tableName, string columnName)
        {
            // Set only on the matching branch, just before it is returned.
            string typeVal;
            using (var connection = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                connection.Open();//打开数据库
                //读取列信息
                var dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                string cn = "";
                // An empty rowset is taken to mean that the table does not exist. The check runs
                // before any column is compared.
                if (dt.Rows.Count == 0)
                {
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                }
                foreach (DataRow row in dt.Rows)
                {
                    // The name from the schema is compared without trimming, but the comparison
                    // ignores case.
                    cn = row["COLUMN_NAME"].ToString();
                    if (cn.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // DATA_TYPE holds an OleDbType code, and Enum.GetName returns the name of
                        // the matching OleDbType member. It returns null when the code has no
                        // member.
                        typeVal = Enum.GetName(typeof(OleDbType), row["DATA_TYPE"]);
                        return typeVal;
                    }
                }
            }
            // Reached when the table exists but none of its columns matches columnName, so the
            // message names both.
            throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
        }

        /// <summary>
        /// 返回表中指定的列的大小
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName)
        {
            // Set only on the matching branch, just before it is returned.
            string sizeVal;
            using (var connection = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                connection.Open();//打开数据库
                //读取列信息
                var dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                // An empty rowset means that the table was not found, the same rule as in
                // GetColumnsDataTypeOfTable.
                string cn = ""; if (dt.Rows.Count == 0)
                {
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                }
                foreach (DataRow row in dt.Rows)
                {
                    cn = row["COLUMN_NAME"].ToString();
                    if (cn.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // CHARACTER_MAXIMUM_LENGTH is DBNull for columns that are not character
                        // columns, and DBNull.ToString() gives an empty string. A Text(50) column
                        // gives "50".
                        sizeVal = (row["CHARACTER_MAXIMUM_LENGTH"].ToString());
                        return sizeVal;
                    }
                }

            }
            // The table exists, but no column name matched, ignoring case.
            throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
        }

        /// <summary>
        /// 返回指定表中指定列的大小（字节）
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <returns>指定列的大小（字节）</returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName, string propKey)
        {
            // Despite sharing a name with the OLE DB method, this overload reads the DAO field
            // definitions. propKey is used only in the error messages.
            string retValue = string.Empty;
            // Every COM method takes its Application from AccessAppMng, opens the file, reads, and
            // closes in finally; the same open-read-close order must be kept.
            Application access = AccessAppMng.GetAccessAppIns();
            // Stays null until CurrentDb succeeds, so CloseAccess can tell whether there is a
            // Database to close.
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                // The file opens as the current database, non-exclusive with an empty password.
                // This must come before CurrentDb, which returns the database that is open.
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                // A linear scan of all TableDefs with a case-insensitive name match, because DAO
                // indexing by name would throw on a miss instead of falling through to the
                // not-found message.
                foreach (TableDef table in db.TableDefs)
                {
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Field field in table.Fields)
                        {
                            if (field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            {
                                // The DAO Type property is read as its numeric code, converted to
                                // a string, so the switch below compares text such as "4".
                                var type = field.Properties["Type"].Value.ToString();
                                // The whole Attributes value is compared with 17, not a single
                                // bit. A field that has any further attribute bit set misses this
                                // branch and goes on to the type switch.
                                if (field.Attributes == 17)//表自动编号是示17
                                {
                                    return type;
                                }
                                // For the type codes listed here the method returns the type code
                                // itself instead of a size. Callers therefore get a type number
                                // for those fields and a Size for the others.
                                switch (type)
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
                                        return type;
                                }

                                // For every other type the DAO Size property is returned; a text
                                // field defined with 50 characters gives "50".
                                return field.Properties["Size"].Value.ToString();
                            }
                        }
                    }
                }
                // Reached when no table or no field in the matching table has the given name,
                // ignoring case.
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ere)
            {
                // The method's own not-found exception passes through as it is, so it is not
                // wrapped a second time by the general handler below.
                throw ere;

            }
            catch (Exception ex)
            {
                // Any COM or DAO failure, including a missing Type or Size property, is wrapped
                // with the table, column and property names. The original message is appended.
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Runs on success and on failure, so the shared Access application releases the
                // file before the next COM call opens it again.
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// 返回指定表中的所有列名
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <returns>指定表中的所有列名</returns>
        public List<string> GetColumnsOfTable(string tableName)
        {
            // Unlike GetColumnsDataTypeOfTable, an unknown table gives an empty list here, not an
            // exception.
            var cols = new List<string>();
            using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                connection.Open();//打开数据库
                //读取列信息
                var dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                foreach (DataRow row in dt.Rows)
                {
                    cols.Add(row["COLUMN_NAME"].ToString());
                }
            }
            return cols;
        }


        /// <summary>
        /// 判断指定的表中是否存在指定的列
        /// </summary>
        /// <param name="tableName">指定的表名</param>
        /// <param name="columnName">指定的列名</param>
        /// <returns>返回判断结果，为true则存在，否则不存在</returns>
        public bool IsExistsColumnsOfTable(string tableName, string columnName)
        {
            // Holds the last schema name read; only the comparison inside the loop uses it.
            string cn = "";
            using (var connection = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                connection.Open();//打开数据库
                //读取列信息
                var dt = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                foreach (DataRow row in dt.Rows)
                {
                    cn = row["COLUMN_NAME"].ToString();
                    // Unlike the other lookups, this comparison is ordinal and case-sensitive, and
                    // only the schema name is trimmed. "name" does not match a column "Name", and
                    // " Name" does not match "Name".
                    if (!string.IsNullOrEmpty(cn) && columnName.Equals(cn.Trim()))
                    {
                        return true;
                    }
                }
                // Also returned when the table does not exist, because its rowset is empty.
                return false;
            }
        }

        /// <summary>
        /// 返回指定表中的所有主键
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <returns>指定表中的所有主键</returns>
        internal List<string> GetPrimaryKeyOfColumns(string tableName)
        {
            var cols = new List<string>();
            using (var accdata = new OleDbConnection(GetConnectionString()))//连接数据库.
            {
                accdata.Open();//打开数据库
                //读取列信息
                var dt = accdata.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
                string retTbName = "";
                foreach (DataRow row in dt.Rows)
                {
                    // The table name is checked again, ignoring case, before a row is accepted, so
                    // only key columns of the requested table reach the list.
                    retTbName = Convert.ToString(row["TABLE_NAME"]);
                    if (retTbName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        // A compound key adds one entry per column; a table with no primary key
                        // gives an empty list.
                        cols.Add(Convert.ToString(row["COLUMN_NAME"]));
                    }

                }
            }
            return cols;
        }

        /// <summary>
        /// 返回指定表中的列的指定的属性值
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <param name="columnName">指定列名</param>
        /// <param name="propKey"></param>
        /// <returns>是否为唯一索引</returns>
        internal string GetUniqueKeyOfColumns(string tableName, string columnName, string propKey)
        {
            // Reads from the DAO Indexes collection, not from OLE DB, because index uniqueness
            // comes from the TableDef.
            string retValue = string.Empty;

            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    // A table counts as matched only when propKey is "IsUniqueKey", ignoring case.
                    // With any other propKey no table matches and the not-found exception is
                    // thrown.
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase) && propKey.Equals("IsUniqueKey", StringComparison.OrdinalIgnoreCase))
                    {
                        for (int i = 0; i < table.Indexes.Count; i++)
                        {
                            // The index Name is compared with columnName exactly and
                            // case-sensitively. This compares index names, not the fields an index
                            // covers.
                            if (table.Indexes[i].Name == columnName)
                            {
                                // Unique is a bool, so the result is "True" or "False" in .NET
                                // casing.
                                var result = table.Indexes[i].Unique;

                                return result.ToString();
                            }
                        }
                        // A table without an index of that name returns this message text instead
                        // of throwing, so callers must not treat every return value as a bool.
                        return "'" + columnName + "'字段不是索引";
                    }
                }
                // Reached when no table matched the name, or when propKey was not "IsUniqueKey".
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Closes the database whatever the outcome, as every DAO method here does.
                CloseAccess(ref access, ref db);
            }

        }

        /// <summary>
        /// 返回所有的系统对象
        /// </summary>
        /// <param name="asoEnu">系统对象类型</param>
        /// <returns>所有的系统对象列表</returns>
        [Obsolete("这个方法不推荐使用,涉及权限问题，如果调用会抛出不能读的错误消息.")]
        internal List<string> QuerySysObjects(AccessSysObjTypeEnu asoEnu)
        {
            // The Obsolete attribute makes each call site produce a compiler warning carrying the
            // permission note. QuerySysObjectsByCom runs the same SQL through DAO.
            string sql = GetSqlBySysObjType(asoEnu);
            // The system-table query runs through the ordinary OLE DB path, so any read failure
            // surfaces there unwrapped.
            DataTable dt = this.QueryAccTableDataBySql(sql);
            List<string> retList = new List<string>();

            foreach (DataRow row in dt.Rows)//转到列表中去
            {
                // Column 0 is MSysObjects.Name, the only column the generated SQL selects.
                retList.Add(row[0].ToString());
            }
            return retList;
        }

        /// <summary>
        /// Maps an object kind to a query on MSysObjects that selects names by that kind's Type
        /// code. Every query skips names starting with '~' and sorts by name.
        /// </summary>
        private string GetSqlBySysObjType(AccessSysObjTypeEnu asoEnu)
        {
            // Stays empty for any kind without a case, and running an empty SQL string then fails
            // in the caller.
            string retSql = string.Empty;
            switch (asoEnu)
            {
                case AccessSysObjTypeEnu.Query:
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=5 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Form:
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=-32768 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Table:
                    // The Table query also drops names beginning with "Msys", so Access's own
                    // system tables are not listed as user tables.
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (Left$([Name],4) <> 'Msys') AND (MSysObjects.Type)=1 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Report:
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32764 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Module:
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32761 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Macro:
                    retSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32766 ORDER BY MSysObjects.Name";
                    break;
                // An unknown kind leaves retSql empty, so the caller's query fails instead of
                // returning an empty list.
                default: break;
            }
            return retSql;
        }

        /// <summary>
        /// 返回指定表的指定的属性值（老方法，暂时保留）
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <param name="propKey">属性名</param>
        /// <param name="accEnum">属性类型</param>
        /// <returns>属性值</returns>
        internal string GetTablePropInfo(string tableName, string propKey, AccessTableSchemaEnum accEnum)
        {
            // This path is still used for table-level properties. Column-level ones go through
            // GetFieldPropInfo.
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                // Case-insensitive scan, so a wrong name falls through to the not-found exception
                // instead of a DAO lookup error.
                foreach (TableDef table in db.TableDefs)
                {
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        switch (accEnum)
                        {
                            // The field count is read from the TableDef; propKey is ignored for
                            // this case.
                            case AccessTableSchemaEnum.FieldNumber: { return table.Fields.Count.ToString(); }
                            // One is subtracted from the stored FrozenColumns value: a stored 3
                            // gives "2". Concatenating with "" formats the float with the current
                            // culture.
                            case AccessTableSchemaEnum.FieldFrozenColumns: { return Convert.ToSingle(table.Properties["FrozenColumns"].Value) - 1 + ""; }
                            // The stored RowHeight is divided by 20: a stored 300 gives "15".
                            case AccessTableSchemaEnum.RowHeight: { return Convert.ToSingle(table.Properties["RowHeight"].Value) / 20 + ""; }
                            default:
                                // Every other enum value reads the table property named propKey. A
                                // property that is not set throws from DAO and is wrapped by the
                                // general handler.
                                var propValue = table.Properties[propKey].Value.ToString();
                                if (accEnum == AccessTableSchemaEnum.DatasheetBackColor || accEnum == AccessTableSchemaEnum.DatasheetForeColor)
                                {
                                    return propValue;

                                }
                                return propValue;
                        }
                    }
                }
                // No TableDef matched tableName, ignoring case.
                throw new AccessResultException("未找到指定Table'" + tableName);
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                // Wraps DAO errors such as a missing table property. The message names only the
                // table.
                throw new AccessResultException("获取表'" + tableName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// 获取Database选项设置的信息
        /// </summary>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public string GetDatabaseOptionsInfo(string propKey)
        {
            // Reads an option of the Access application, not a stored database property;
            // GetDatabasePropVal covers those.
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                // GetOption takes an option name, such as the ones shown in Access's Options
                // dialog. Convert.ToString turns a null result into an empty string.
                string result = Convert.ToString(access.GetOption(propKey));
                return result;
            }
            catch (Exception ex)
            {
                // This handler catches every exception, including AccessResultException, and wraps
                // it.
                throw new AccessResultException("获取数据库选项信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // db is never assigned here, so CloseAccess skips db.Close and only closes the
                // current database.
                CloseAccess(ref access, ref db);
            }

        }


        /// <summary>
        /// Looks up a database-level DAO property by name, ignoring case, and returns its value
        /// converted to a string.
        /// </summary>
        public string GetDatabasePropVal(string propKey)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                // The loop variable is a Property, despite the name table. The whole Properties
                // collection is scanned so that a missing name reaches the exception below.
                foreach (Microsoft.Office.Interop.Access.Dao.Property table in db.Properties)
                {
                    if (propKey.Equals(table.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToString returns an empty string for a null value instead of
                        // throwing.
                        return Convert.ToString(table.Value);
                    }
                }
                // No property of that name exists on the database.
                throw new AccessResultException("未找到指定数据库的属性'" + propKey + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;
            }
            catch (Exception ex)
            {
                // The message carries only the DAO error text, not the property name.
                throw new AccessResultException("获取数据库属性信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// 返回非空记录的个数
        /// </summary>
        /// <param name="strSQL">统计条数的sql string</param>
        /// <returns>非空记录的个数</returns>
        public string ExecuteScalarCount(string strSQL)
        {
            // Returns the first column of the first row as a string. It is named for counting
            // queries but works with any scalar SQL.
            using (OleDbConnection objConnection = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand objCmd = new OleDbCommand(strSQL, objConnection))
                {
                    // Opens through the command's Connection, which is the same objConnection
                    // object.
                    objCmd.Connection.Open();
                    //保证非空，如果为空则抛异常，在上一层处理。
                    string result = objCmd.ExecuteScalar().ToString();
                    // ReleaseObjectPool takes effect only for connections that are already closed,
                    // so the explicit Close has to come first.
                    objConnection.Close();
                    // Lets OLE DB release its pooled provider objects once the last connection is
                    // gone instead of keeping them alive after the call.
                    OleDbConnection.ReleaseObjectPool();
                    return result;
                }
            }
        }

        /// <summary>
        /// 返回图片大小。
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public string GetImageSize(string strSQL)
        {
            // Returns the byte length of a binary value selected by strSQL, such as an OLE object
            // or image column, as a string.
            using (OleDbConnection objConnection = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand objCmd = new OleDbCommand(strSQL, objConnection))
                {
                    objCmd.Connection.Open();
                    // The scalar is the first column of the first row; no row gives null and an
                    // empty field gives DBNull.
                    object bits = objCmd.ExecuteScalar();
                    if ((bits == null) || (bits == DBNull.Value))
                    {
                        // Both null and DBNull are treated as size zero, so an empty or missing
                        // picture gives "0".
                        return "0";
                    }

                    // The command runs a second time here and the cast needs byte[]; any other
                    // type throws InvalidCastException to the caller.
                    MemoryStream imgStream = new MemoryStream((byte[])objCmd.ExecuteScalar());  // binary image data
                    long imgLength = imgStream.Length;          // image file length  
                    // The stream length equals the array length, so a 2048-byte value gives
                    // "2048".
                    return imgLength.ToString();
                }
            }
        }
        /// <summary>
        /// 比较两表中的记录信息
        /// </summary>
        /// <param name="stdSqlString">标准记录集</param>
        /// <param name="ksSqlString">考生记录集</param>
        /// <returns>true表相同,false不同</returns>
        public string CompareRecord(string stdSqlString, string ksSqlString)
        {
            // Both tables are filled from the same open connection. Their column lists must match
            // in count and type for the comparison below to run.
            DataTable stdTable = new DataTable();
            DataTable ksTable = new DataTable();
            try
            {
                using (var accdata = new OleDbConnection(GetConnectionString()))//连接数据库.
                {
                    accdata.Open();//打开数据库
                    //利用OleDbDataAdapter来填充DataTable
                    using (OleDbDataAdapter da = new OleDbDataAdapter(stdSqlString, accdata))
                    {
                        // The adapter opens no new connection because it already holds the open
                        // one.
                        da.Fill(stdTable);
                        // The adapter is reused for the second query by swapping only its command
                        // text. Fill then builds the columns for ksTable from that result.
                        da.SelectCommand.CommandText = ksSqlString;
                        da.Fill(ksTable);
                    }
                }
                // The difference holds rows found in either table but not in the other, matching
                // on every column.
                DataTable differentRecords = this.getDifferentRecords(stdTable, ksTable);
                if (differentRecords.Rows.Count == 0)
                {
                    // The string "true" means that no row differs in either direction.
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a column mismatch between the two queries, is rethrown
                // with only the original message.
                throw new AccessResultException(ex.Message);
            }
        }
        /// <summary>
        /// 对两个表的记录进行比对,找出不相同的记录。
        /// </summary>
        /// <param name="firstDataTable">第1个表</param>
        /// <param name="secondDataTable">第2个表</param>
        /// <returns>对存在差异的记录的描述</returns>
        private DataTable getDifferentRecords(DataTable firstDataTable, DataTable secondDataTable)
        {
            // Renaming gives the two copies distinct names, since a DataSet cannot hold two tables
            // with the same name. The caller's own tables keep these names after the call returns.
            firstDataTable.TableName = "FirstTable";
            secondDataTable.TableName = "SecondTable";

            //创建一张临时表(用于返回两张数据表的所有差异记录)
            DataTable dtReturn = new DataTable("ResultDataTable");

            //通过dataSet来运算两张数据表的差异记录
            DataSet ds = new DataSet();
            try
            {
                // 先将两个DataTable添加到DataSet表集合中
                ds.Tables.AddRange(new DataTable[] { firstDataTable.Copy(), secondDataTable.Copy() });

                //DataSet中创建表关系．以两张表的全部字段建立关系
                DataColumn[] parentColumns = new DataColumn[ds.Tables[0].Columns.Count];
                int i = 0;
                for (i = 0; i < parentColumns.Length; i++)
                {
                    parentColumns[i] = ds.Tables[0].Columns[i];
                }

                // The child side must have the same number of columns with matching data types.
                // Otherwise building the relation throws, which CompareRecord wraps.
                DataColumn[] childColumns = new DataColumn[ds.Tables[1].Columns.Count];
                for (i = 0; i < childColumns.Length; i++)
                {
                    childColumns[i] = ds.Tables[1].Columns[i];
                }
                // Passing false creates no unique or foreign-key constraints, so duplicate rows
                // and unmatched rows are allowed in both copies.
                DataRelation r1 = new DataRelation(string.Empty, parentColumns, childColumns, false);
                ds.Relations.Add(r1);


                // The same columns in reverse let rows of the second table look up matches in the
                // first.
                DataRelation r2 = new DataRelation(string.Empty, childColumns, parentColumns, false);
                ds.Relations.Add(r2);

                //创建返回DataTable的结构
                for (i = 0; i < firstDataTable.Columns.Count; i++)
                {
                    // The result takes its schema from the first table. Rows from the second table
                    // are loaded by position into these columns.
                    dtReturn.Columns.Add(firstDataTable.Columns[i].ColumnName, firstDataTable.Columns[i].DataType);
                }

                // 利用DataSet的表关系来实现查找差异数据，并将差异数据插入到DataTable中
                dtReturn.BeginLoadData();
                foreach (DataRow parentRow in ds.Tables[0].Rows)
                {
                    // A first-table row with no child has no row in the second table with all
                    // values equal.
                    DataRow[] childRows = parentRow.GetChildRows(r1);
                    if (childRows == null || childRows.Length == 0)
                        dtReturn.LoadDataRow(parentRow.ItemArray, true);
                }

                // Second pass: rows of the second table with no equal row in the first. Example:
                // first {A,B}, second {A,C} gives B from the first pass and C from the second.
                foreach (DataRow parentRow in ds.Tables[1].Rows)
                {
                    // Multiplicity is not compared. A row present twice in one table and once in
                    // the other has a match both ways, so it is not reported.
                    DataRow[] childRows = parentRow.GetChildRows(r2);
                    if (childRows == null || childRows.Length == 0)
                        dtReturn.LoadDataRow(parentRow.ItemArray, true);
                }
                dtReturn.EndLoadData();
            }
            finally { ds.Dispose(); }
            return dtReturn;
        }
        /// <summary>
        /// 用DAO查询指定的QueryName的查询对象,并和标准答案比对
        /// </summary>
        /// <param name="stdAnswerDt">标准答案</param>
        /// <param name="queryName">查询名</param>
        /// <returns>返回true则和答案一致,否则返回false</returns>
        public string GetAccessDaoRecordSet(DataTable stdAnswerDt, string queryName)
        {
            // Rebuilds the result of a saved query as a DataTable shaped like the answer table,
            // then compares the two with getDifferentRecords. It returns "true", "false", or null
            // when no query has that name.
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            string retValue = string.Empty;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                // Saved queries are searched by name, ignoring case; the first match is used.
                foreach (Microsoft.Office.Interop.Access.Dao.QueryDef query in db.QueryDefs)
                {
                    if (query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Type.Missing leaves the recordset type, options and lock mode at their
                        // DAO defaults.
                        Microsoft.Office.Interop.Access.Dao.Recordset resultRecord = query.OpenRecordset(Type.Missing, Type.Missing, Type.Missing);
                        // Clone copies only the columns of the answer table, so the rebuilt rows
                        // are typed the same way for the comparison.
                        DataTable ksAnswerDt = stdAnswerDt.Clone();
                        int rowIndex = 0;
                        while (!resultRecord.EOF)//下一次行记录
                        {
                            DataRow dr = ksAnswerDt.NewRow();
                            // The column check runs only on the first row. A query that returns no
                            // rows skips it and gives an empty table, which matches only an empty
                            // answer table.
                            if (rowIndex == 0)
                            {
                                List<string> fields = new List<string>();
                                foreach (Microsoft.Office.Interop.Access.Dao.Field f in resultRecord.Fields)
                                { 
                                    fields.Add(f.Name);
                                }
                                int count = stdAnswerDt.Columns.Count;
                                // A different column count fails at once, before names are
                                // compared.
                                if (count != fields.Count)
                                {
                                    throw new AccessResultException("考生作答的查询列数目和要求的列数目不一致！");
                                }
                                // Every answer column must appear among the query's field names,
                                // ignoring case. Together with the equal count this means the two
                                // sets of names are the same.
                                foreach (DataColumn dc in stdAnswerDt.Columns)
                                {
                                    Predicate<string> exits = x => x.Equals(dc.ColumnName, StringComparison.OrdinalIgnoreCase);
                                    if (fields.FindIndex( exits) == -1)
                                    {
                                        throw new AccessResultException("考生作答的查询列名和要求的列名不一致！");
                                    }
                                }
                            }
                            foreach (Microsoft.Office.Interop.Access.Dao.Field f in resultRecord.Fields)
                            {
                                // Values are written by field name, and DataColumnCollection looks
                                // up names ignoring case, so a field named "id" fills the column
                                // "ID".
                                dr[f.Name] = f.Value;
                            }
                            ksAnswerDt.Rows.Add(dr);
                            // MoveNext advances until EOF ends the loop; rowIndex only marks the
                            // first pass.
                            resultRecord.MoveNext();
                            rowIndex++;
                        }
                        // The recordset is closed before the comparison, while the database is
                        // still open.
                        resultRecord.Close();
                        DataTable diffAnswerDt = getDifferentRecords(stdAnswerDt, ksAnswerDt);
                        if (diffAnswerDt.Rows.Count == 0)
                        {
                            return "true";
                        }
                        else
                        {
                            // Any row that differs in either direction gives "false"; column
                            // problems throw instead.
                            return "false";
                        }
                    }


                }

            }
            finally
            {
                // No catch block here, so AccessResultException and DAO errors reach the caller as
                // they are, after the database is closed.
                CloseAccess(ref access, ref db);
            }

            // Reached only when no saved query has the requested name.
            return null;
        }
        /// <summary>
        /// 返回指定Recordset结果记录
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        private Microsoft.Office.Interop.Access.Dao.Recordset GetRecordset(string queryName)
        {
            // Looks up a saved query by name, ignoring case, and opens a recordset from it with
            // DAO defaults.
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (Microsoft.Office.Interop.Access.Dao.QueryDef query in db.QueryDefs)
                {
                    if (query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        return query.OpenRecordset(Type.Missing, Type.Missing, Type.Missing);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are rethrown without being wrapped, unlike the public DAO methods.
                throw ex;
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }

            // Null means that no saved query has that name.
            return null;
        }

        /// <summary>
        /// 采用COM的方式查询指定类型的系统对象
        /// </summary>
        /// <param name="asoEnu"></param>
        /// <returns></returns>
        internal List<string> QuerySysObjectsByCom(AccessSysObjTypeEnu asoEnu)
        {
            // Same MSysObjects SQL as QuerySysObjects, but run through DAO in the Access
            // application.
            List<string> retList = new List<string>();
            string sql = this.GetSqlBySysObjType(asoEnu);

            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            Microsoft.Office.Interop.Access.Dao.Recordset rs = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                // The SQL from GetSqlBySysObjType runs as a DAO recordset; an empty SQL string for
                // an unknown kind fails here.
                rs = db.OpenRecordset(sql, Type.Missing, Type.Missing, Type.Missing);
                while (!rs.EOF)
                {
                    // Fields[0] is the selected Name column. Values are read as strings in the
                    // SQL's name order.
                    retList.Add(rs.Fields[0].Value.ToString());
                    rs.MoveNext();
                }
            }
            finally
            {
                // This overload also closes the recordset, so it is closed before the database.
                CloseAccess(ref access, ref db, ref rs);
            }
            return retList;
        }

        /// <summary>
        /// Closes in dependency order: recordset, then Database, then the application's current
        /// database. The ref parameters let it set the caller's variables to null.
        /// </summary>
        private void CloseAccess(ref Application app, ref Microsoft.Office.Interop.Access.Dao.Database db, ref Microsoft.Office.Interop.Access.Dao.Recordset rs)
        {
            try
            {
                if (rs != null)
                {
                    rs.Close();
                    rs = null;
                }
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                // Always runs, even when db is null, so a method that only called
                // OpenCurrentDatabase is also closed.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // Any close error is wrapped and thrown from the caller's finally block, where it
                // replaces any exception already leaving the caller's try block.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// Same close order without a recordset, used by the DAO methods that keep only a Database.
        /// </summary>
        private void CloseAccess(ref Application app, ref Microsoft.Office.Interop.Access.Dao.Database db)
        {
            try
            {
                if (db != null)
                {
                    db.Close();
                    db = null;
                }

                // Closing the current database leaves the shared application without an open file
                // for the next COM call.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 返回指定表中的列的指定名称的属性值
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <param name="columnName">指定列名</param>
        /// <param name="propKey">属性名</param>
        /// <returns>属性值</returns>
        public string GetTableFieldPropVal(string tableName, string columnName, string propKey)
        {
            // Reads any named DAO property of a field, so it covers properties that
            // GetFieldPropInfo has no enum value for.
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Field field in table.Fields)
                        {
                            if (field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            {
                                // The field's Properties collection is scanned so that a missing
                                // name reaches the not-found exception instead of a DAO error.
                                foreach (Microsoft.Office.Interop.Access.Dao.Property prop in field.Properties)
                                {
                                    if (propKey.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Convert.ToString gives an empty string for a null
                                        // property value.
                                        return Convert.ToString(prop.Value);
                                    }
                                }
                                // Stops after the first matching field even when its property was
                                // not found, so a later field with the same name is never checked.
                                break;
                            }
                        }
                        // Likewise stops after the first matching table, so control goes straight
                        // to the not-found exception.
                        break;
                    }
                }
                // Covers a missing table, a missing field and a missing property.
                throw new AccessResultException("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;
            }
            catch (Exception ex)
            {
                // Wraps DAO errors raised while reading a property value.
                throw new AccessResultException("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// 判断指定类型的系统对象是否存在
        /// </summary>
        /// <param name="asoEnu">系统对象类型</param>
        /// <param name="sysObjName">系统对象名，为空则只判断该类型对象是否存在</param>
        /// <returns>存在则为true</returns>
        internal bool IsExistOfSysObj(AccessSysObjTypeEnu asoEnu, string sysObjName)
        {
            // Lists the objects of the given kind through DAO; any error in that listing reaches
            // the caller.
            List<string> sysObjs = QuerySysObjectsByCom(asoEnu);
            if (sysObjs == null || sysObjs.Count == 0)
            {
                // No objects of that kind means false whatever name was asked for.
                return false;
            }
            if (string.IsNullOrEmpty(sysObjName))
            {
                // With a null or empty name the question is only whether any object of the kind
                // exists.
                return true;
            }
            foreach (string item in sysObjs)
            {
                // The requested name is trimmed and compared ignoring case; the names from
                // MSysObjects are used as they are.
                if (sysObjName.Trim().Equals(item, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 返回指定表中的列的指定的属性值
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <param name="columnName">指定列名</param>
        /// <param name="accEnum">属性类型</param>
        /// <returns>属性值</returns>
        internal string GetFieldPropInfo(string tableName, string columnName, AccessTableSchemaEnum accEnum)
        {
            // Reads one design property of a table field, chosen by accEnum, through the field's
            // TableDef in DAO.
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();

                foreach (TableDef table in db.TableDefs)
                {
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {

                        // i counts fields from 1 as the loop goes, so when a name matches it holds
                        // that field's 1-based position.
                        int i = 0;
                        foreach (Field field in table.Fields)
                        {
                            i++;
                            if (field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            {
                                // Enum values with no case here leave the switch. The field loop
                                // then goes on, and the not-found exception is thrown at the end.
                                switch (accEnum)
                                {
                                    case AccessTableSchemaEnum.ValidationRule:
                                        // ValidationRule and ValidationText are read as field
                                        // members directly, not through the Properties collection.
                                        return field.ValidationRule;
                                    case AccessTableSchemaEnum.FieldType:
                                        // FieldType gives no result here: the switch is left, the
                                        // loop goes on, and the call ends in the not-found
                                        // exception.
                                        break;
                                    case AccessTableSchemaEnum.RowSource:
                                        // RowSource exists only for fields with lookup settings.
                                        // On other fields the property lookup throws and the
                                        // general handler wraps it.
                                        return Convert.ToString(field.Properties[FieldProp_RowSource].Value);
                                    // Returns the 1-based position, so the third field of a table
                                    // gives "3".
                                    case AccessTableSchemaEnum.FieldPosition: return i + "";
                                    case AccessTableSchemaEnum.ValidationText: return field.ValidationText;
                                    case AccessTableSchemaEnum.RowSourceType://去掉引号
                                        {
                                            // Double quotes are removed from the stored value, so
                                            // a value stored with quotes around it is compared
                                            // without them.
                                            string result = Convert.ToString(field.Properties["RowSourceType"].Value).Replace("\"", "");
                                            return result;
                                        }
                                    case AccessTableSchemaEnum.BeforeField:
                                        {
                                            // Fields is 0-based, so index i - 2 is the field just
                                            // before the matched one. For the third field, i = 3
                                            // reads Fields[1]. For the first field the index is -1
                                            // and the DAO error is wrapped.
                                            var beforeName = Convert.ToString(((Microsoft.Office.Interop.Access.Dao.Field)((Microsoft.Office.Interop.Access.Dao.TableDef)table).Fields[i - 2]).SourceField);
                                            return beforeName;
                                        }
                                    case AccessTableSchemaEnum.FieldFormat:
                                        // These properties exist only once set on the field. A
                                        // missing one throws from DAO and is wrapped with the enum
                                        // name.
                                        return Convert.ToString(field.Properties["Format"].Value);
                                    case AccessTableSchemaEnum.FieldDecimalPlaces:
                                        return Convert.ToString(field.Properties["DecimalPlaces"].Value);
                                    case AccessTableSchemaEnum.FieldExpression: return Convert.ToString(field.Properties["Expression"].Value);
                                    case AccessTableSchemaEnum.FieldColumnWidth: return Convert.ToString(field.Properties["ColumnWidth"].Value);
                                    case AccessTableSchemaEnum.ColumnOrder: return Convert.ToString(field.Properties["ColumnOrder"].Value);
                                    case AccessTableSchemaEnum.FieldDescription: return Convert.ToString(field.Properties["Description"].Value);

                                }
                            }
                        }
                    }

                }
                // Reached for a missing table or field, and also for enum values with no case
                // above.
                throw new AccessResultException("未找到指定的表和列字段");
            }
            catch (AccessResultException ere)
            {
                throw ere;
            }
            catch (Exception ex)
            {
                // The stack trace is appended instead of the exception message, so the text shows
                // where the failure happened.
                throw new AccessResultException("表'" + tableName + "'中列字段'" + columnName + "读取" + accEnum.ToString() + "'  信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }


        }




        /// <summary>
        /// Reads one property of a saved query or of one of its output fields, chosen by
        /// accQueryEnu.
        /// </summary>
        internal string GetQueryFieldInfo(string queryName, string columnName, AccessQueryEnum accQueryEnu)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();

                foreach (QueryDef query in db.QueryDefs)
                {
                    if (query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        // FieldNumber is answered before any field name is compared, so columnName
                        // is ignored for it.
                        if (accQueryEnu == AccessQueryEnum.FieldNumber) { var result = query.Fields.Count; return result.ToString(); }
                        foreach (Field field in query.Fields)
                        {
                            // Output fields are matched by name, ignoring case. Unhandled enum
                            // values fall out of the switch and end in the not-found exception.
                            if (field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            {
                                switch (accQueryEnu)
                                {
                                    // SourceTable and SourceField give the base table and column
                                    // that a query field comes from; DAO leaves them empty for
                                    // calculated fields.
                                    case AccessQueryEnum.SourceTable: return field.SourceTable;
                                    case AccessQueryEnum.SourceField: return field.SourceField;

                                    case AccessQueryEnum.FieldFormat:
                                        {
                                            //dao库里的格式名称转换成中文名称
                                            string tmpFormat = ((Microsoft.Office.Interop.Access.Dao.Field)field).Properties["Format"].Value.ToString();
                                            // Maps the English names of the built-in formats that
                                            // DAO stores to their Chinese display names. Custom
                                            // formats are returned unchanged.
                                            switch (tmpFormat)
                                            {
                                                case "General Number": tmpFormat = "常规数字"; break;
                                                case "Fixed": tmpFormat = "固定"; break;
                                                case "Standard": tmpFormat = "标准"; break;
                                                case "Percent": tmpFormat = "百分比"; break;
                                                case "Scientific": tmpFormat = "科学记数"; break;
                                                case "General Date": tmpFormat = "常规日期"; break;
                                                case "Long Date": tmpFormat = "长日期"; break;
                                                case "Medium Date": tmpFormat = "中日期"; break;
                                                case "Short Date": tmpFormat = "短日期"; break;
                                                case "Long Time": tmpFormat = "长时间"; break;
                                                case "Medium Time": tmpFormat = "中时间"; break;
                                                case "Short Time": tmpFormat = "短时间"; break;
                                                case "True/False": tmpFormat = "真/假"; break;
                                                case "Yes/No": tmpFormat = "是/否"; break;
                                                case "On/Off": tmpFormat = "开/关"; break;
                                                default:
                                                    // A custom format that begins with "€#" and also
                                                    // contains "€-#" is reported as the euro currency
                                                    // format.
                                                    if (tmpFormat.StartsWith("€#", StringComparison.Ordinal) && tmpFormat.IndexOf("€-#") != -1) { tmpFormat = "欧元"; }
                                                    break;
                                            }
                                            return tmpFormat;
                                        }


                                    // Missing DecimalPlaces or Expression properties throw from
                                    // DAO and are wrapped with the query and column names.
                                    case AccessQueryEnum.DecimalPlaces: return (((Microsoft.Office.Interop.Access.Dao.Field)field).Properties["DecimalPlaces"].Value.ToString());
                                    case AccessQueryEnum.Expression: return (((Microsoft.Office.Interop.Access.Dao.Field)field).Properties["Expression"].Value.ToString());
                                }
                            }
                        }
                    }
                }
                // Reached for a missing query, a missing field, or an enum value with no case.
                throw new AccessResultException("未找到指定Query'" + queryName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取'" + queryName + "'Query中列字段'" + columnName + "'信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }

        }


        /// <summary>
        /// 返回指定Query的SQL
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        public string GetQuerySQLString(string queryName)
        {
            // Returns the stored SQL text of a saved query, matched by name ignoring case.
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (Microsoft.Office.Interop.Access.Dao.QueryDef query in db.QueryDefs)
                {
                    if (query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        return query.SQL;
                    }
                }
                throw new AccessResultException("未找到指定Query'" + queryName + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取Query'" + queryName + "'SQL时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// Runs a saved action query by name. If no query has that name, nothing runs and no error
        /// is raised.
        /// </summary>
        public void ExecuteQuery(string queryName)
        {
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (QueryDef query in db.QueryDefs)
                {
                    if (query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        // dbFailOnError makes DAO roll back and throw when any row fails, and the
                        // exception is wrapped below.
                        query.Execute(Microsoft.Office.Interop.Access.Dao.RecordsetOptionEnum.dbFailOnError);
                        // Only the first query with that name, ignoring case, is executed.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AccessResultException("执行查询Query时出错。出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// 返回报表中指定控件的属性信息
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="columnName"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        internal string GetReportCtlPropInfo(string reportName, string columnName, AccessReportEnum accEnum)
        {
            // Opens a report in design view and reads one property of a named control, chosen by
            // accEnum.
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");

                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口
                // The Reports collection holds only open reports, so the report has to be opened
                // before the loop can find it. Design view exposes the control layout properties.
                access.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, Type.Missing, Type.Missing, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, Type.Missing);

                Microsoft.Office.Interop.Access.Report report = null;
                foreach (Microsoft.Office.Interop.Access.Report r in access.Reports)
                {
                    // The report name is trimmed and then compared case-sensitively, unlike the
                    // case-insensitive control match below.
                    if (reportName.Trim().Equals(r.Name))
                    {
                        report = r;
                        break;
                    }
                }
                if (report == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                foreach (Microsoft.Office.Interop.Access.Control ctl in report.Controls)
                {
                    // Controls match by trimmed name, ignoring case; the first match decides the
                    // result.
                    if (ctl.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        switch (accEnum)
                        {
                            // Existence is confirmed just by reaching a matching control.
                            case AccessReportEnum.IsExistsCtlOfReport: { return "true"; }
                            case AccessReportEnum.IsExistsLabelCtlOfReport:
                                {
                                    Microsoft.Office.Interop.Access.Label lbl = ctl as Microsoft.Office.Interop.Access.Label;
                                    // Returns "false" for a control that exists but is not a
                                    // Label.
                                    if (lbl != null) { return "true"; } else { return "false"; }
                                }

                            // Returns the .NET runtime type of the interop object, not an Access
                            // control type name.
                            case AccessReportEnum.GetCtlType: { return ctl.GetType().ToString(); }



                            case AccessReportEnum.GetSectionOfCtlReport: //0 Detail;1 ReportHeader;2 ReportFooter;3 PageHeader;4 PageFooter;5 GroupLevel1Header;6 GroupLevel1Footer;7 GroupLevel2Header;8 GroupLevel2Footer
                                {
                                    Microsoft.Office.Interop.Access.TextBox tb = ctl as Microsoft.Office.Interop.Access.TextBox;
                                    // Only text boxes and labels report a section; other control
                                    // types give an empty string.
                                    if (tb != null) { return tb.Section.ToString(); }

                                    Microsoft.Office.Interop.Access.Label lb = ctl as Microsoft.Office.Interop.Access.Label;
                                    if (lb != null) { return lb.Section.ToString(); }

                                    return retValue;
                                }
                            default:
                                {
                                    // ControlSource and Format are read only from text boxes.
                                    // Every other value goes to the second switch.
                                    int tmpFlag = (accEnum == AccessReportEnum.ReportBodyPropControlSource || accEnum == AccessReportEnum.ReportBodyPropFormat) ? 0 : 1;
                                    if (tmpFlag == 0)
                                    {
                                        Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                        if (textbox != null)
                                        {
                                            switch (accEnum)
                                            {
                                                case AccessReportEnum.ReportBodyPropControlSource: return textbox.ControlSource;
                                                case AccessReportEnum.ReportBodyPropFormat: return textbox.Format;
                                            }
                                        }
                                        // A matching control that is not a TextBox gives an empty
                                        // string for these two values.
                                        return retValue;
                                    }
                                    switch (accEnum)
                                    {
                                        case AccessReportEnum.ReportControlTop:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                // Top and Left are converted from twips to
                                                // centimetres by ConvertToCm, so 1440 gives "2.54".
                                                if (textbox != null) { var top = ConvertToCm(textbox.Top); return top.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var top = ConvertToCm(label.Top); return top.ToString(); }

                                                return retValue;

                                            }
                                        case AccessReportEnum.ReportControlLeft:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var left = ConvertToCm(textbox.Left); return left.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var left = ConvertToCm(label.Left); return left.ToString(); }

                                                return retValue;
                                            }
                                        case AccessReportEnum.GetReportCtlText:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox tmpTb = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (tmpTb != null)
                                                {
                                                    // Text boxes give Text; labels and command buttons
                                                    // give Caption.
                                                    return tmpTb.Text;
                                                }
                                                Microsoft.Office.Interop.Access.Label tmpLb = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (tmpLb != null)
                                                {
                                                    return tmpLb.Caption;
                                                }
                                                Microsoft.Office.Interop.Access.CommandButton tmpCb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (tmpCb != null)
                                                {
                                                    return tmpCb.Caption;
                                                }
                                                return retValue;
                                            }

                                        case AccessReportEnum.ReportCtlForeColor:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                // Colours are returned as the numeric values that
                                                // Access stores for them.
                                                if (textbox != null) { var foreColor = textbox.ForeColor; return foreColor.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var foreColor = label.ForeColor; return foreColor.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var foreColor = cmdb.ForeColor; return foreColor.ToString(); }

                                                return retValue;
                                            }
                                        case AccessReportEnum.ReportCtlBackColor:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var backColor = textbox.BackColor; return backColor.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var backColor = label.BackColor; return backColor.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var backColor = cmdb.BackColor; return backColor.ToString(); }

                                                return retValue;
                                            }


                                        case AccessReportEnum.ReportCtlFontName:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var fontName = textbox.FontName; return fontName.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var fontName = label.FontName; return fontName.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var fontName = cmdb.FontName; return fontName.ToString(); }

                                                return retValue;
                                            }
                                        case AccessReportEnum.ReportCtlFontSize:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var fontSize = textbox.FontSize; return fontSize.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var fontSize = label.FontSize; return fontSize.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var fontSize = cmdb.FontSize; return fontSize.ToString(); }

                                                return retValue;
                                            }
                                        case AccessReportEnum.ReportCtlFontWeight:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var fontWeight = textbox.FontWeight; return fontWeight.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var fontWeight = label.FontWeight; return fontWeight.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var fontWeight = cmdb.FontWeight; return fontWeight.ToString(); }

                                                return retValue;
                                            }
                                        case AccessReportEnum.ReportCtlFontItalic:
                                            {
                                                Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                                                if (textbox != null) { var fontItalic = textbox.FontItalic; return fontItalic.ToString(); }

                                                Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                                                if (label != null) { var fontItalic = label.FontItalic; return fontItalic.ToString(); }

                                                Microsoft.Office.Interop.Access.CommandButton cmdb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                                                if (cmdb != null) { var fontItalic = cmdb.FontItalic; return fontItalic.ToString(); }

                                                return retValue;
                                            }
                                    }

                                    // Enum values not handled above leave the switch. The loop
                                    // then checks later controls and finally throws not-found.
                                    break;
                                }
                        }
                    }
                }
                // Reached when no control matches, or when the requested value is not supported
                // for the control that matched.
                throw new AccessResultException("未找到指定Report'" + reportName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'列字段'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Closes the report without saving and then the database, even after an error.
                CloseReportAccess(ref access, reportName);
            }
        }

        ///报表里的GroupLevel属性,得到报表的数据来源等比较费折腾
        internal string GetReportGroupLevel(string reportName, string column, AccessReportEnum accEnum)
        {

            // Returned when accEnum is ReportCaption or any other value not listed in the switch.
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");

                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口

                // The report must be open to appear in access.Reports; this overload leaves the
                // other parameters at their defaults.
                access.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign);
                Microsoft.Office.Interop.Access.Report report = null;
                foreach (Microsoft.Office.Interop.Access.Report r in access.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        report = r;
                        break;
                    }
                }
                if (report == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }

                switch (accEnum)
                {
                    // column is parsed as a group-level index, and a non-numeric value throws a
                    // FormatException that is wrapped below. ControlSource is the field or
                    // expression the level groups on.
                    case AccessReportEnum.ReportGroupLevel: { return report.get_GroupLevel(Convert.ToInt32(column)).ControlSource; }
                    case AccessReportEnum.GroupInterval: { return Convert.ToString(report.get_GroupLevel(Convert.ToInt32(column)).GroupInterval); }
                    case AccessReportEnum.ReportSortOrder: { return report.get_GroupLevel(Convert.ToInt32(column)).SortOrder.ToString(); }
                    // ReportCaption has no group-level meaning here, so it yields the empty
                    // string; GetReportPropInfo covers it.
                    case AccessReportEnum.ReportCaption: break;
                    default: break;
                }
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'属性信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, reportName);
            }
            return retValue;
        }
        /// <summary>
        /// Reads a report-level property after opening the report in design view. Values without a
        /// case give an empty string.
        /// </summary>
        internal string GetReportPropInfo(string reportName, AccessReportEnum accEnum)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");

                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口

                // Opened so that the report appears in the Reports collection searched next.
                access.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign);
                Microsoft.Office.Interop.Access.Report report = null;
                foreach (Microsoft.Office.Interop.Access.Report r in access.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        report = r;
                        break;
                    }
                }
                if (report == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }

                switch (accEnum)
                {                   
                    // Returns the report's record source, which can be a table, a query name or
                    // SQL text.
                    case AccessReportEnum.ReportRecordSource: { return report.RecordSource; }
                    case AccessReportEnum.ReportCaption: { return report.Caption; }
                    // GroupInterval belongs to group levels and is handled by GetReportGroupLevel,
                    // so here it gives an empty string.
                    case AccessReportEnum.GroupInterval: break;
                    default: break;
                }
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, reportName);
            }
            return retValue;
        }


        /// <summary>
        /// Reads any property of a report control by name, using reflection and then late binding.
        /// ctlType is not used by the lookup.
        /// </summary>
        public string GetRepPropValueByTypeProp(string reportName, string ctlName, string ctlType, string ctlPropMethodName)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Report report = null;

            try
            {
                #region 与GetReportCtlPropInfo做一些区别
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口

                // Opened in design view so that the report is in access.Reports and its Controls
                // collection can be read.
                access.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign, Type.Missing, Type.Missing, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, Type.Missing);
                foreach (Microsoft.Office.Interop.Access.Report r in access.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        report = r;
                        break;
                    }
                }
                if (report == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                #endregion

                foreach (Microsoft.Office.Interop.Access.Control ctl in report.Controls)
                {
                    // The first control whose trimmed name matches, ignoring case, is used.
                    if (ctl.Name.Trim().Equals(ctlName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        //通过反射按属性名取得控件的属性值
                        Type type = ctl.GetType();
                        // Reflection is tried first and finds a property only if the runtime type
                        // declares it under the requested name, ignoring case.
                        var t = type.GetProperties();
                        foreach (var p in t)
                        {
                            if (p.MemberType == MemberTypes.Property && p.Name.Equals(ctlPropMethodName, StringComparison.OrdinalIgnoreCase))
                            {
                                // A null property value throws here on ToString, and the general
                                // handler wraps it.
                                string result = p.GetValue(ctl, null).ToString();

                                return result;
                            }

                        }
                        // If reflection finds no property, InvokeMember with GetProperty reads it
                        // by name through the COM object's late-bound interface. An unknown name
                        // throws and is wrapped.
                        return Convert.ToString(type.InvokeMember(ctlPropMethodName, BindingFlags.GetProperty, null, ctl, null));
                    }
                }
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, reportName);
            }
            // An empty string means that no control had the given name.
            return retValue;
        }
        /// <summary>
        /// Closes a named object without saving and then the current database. A null or empty name
        /// skips the first step, as GetVBSourceCode relies on.
        /// </summary>
        private void CloseReportAccess(ref Application app, string reportName)
        {
            try
            {
                if (!string.IsNullOrEmpty(reportName))
                {
                    // acSaveNo discards the design-view session, so reading properties never
                    // changes the file.
                    app.DoCmd.Close(Microsoft.Office.Interop.Access.AcObjectType.acReport, reportName, Microsoft.Office.Interop.Access.AcCloseSave.acSaveNo);
                }
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // Close errors are wrapped and thrown from the caller's finally block.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens a form in design view and returns one form-level property chosen by accEnum.
        /// Values without a branch give an empty string.
        /// </summary>
        internal string GetFormPropInfo(string formName, AccessFormEnum accEnum)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口
                // The Forms collection holds only open forms, so the form is opened first in
                // design view with its saved data settings.
                access.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, Type.Missing, Type.Missing, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal);


                // Indexing by name throws if the form did not open, and that error is wrapped
                // below.
                var form = access.Forms[formName];

                // Each check returns as soon as its value matches, so the order of these lines
                // does not change the result.
                if (accEnum == AccessFormEnum.ScrollbarStatus) { var result = form.ScrollBars; return result.ToString(); }
                if (accEnum == AccessFormEnum.MaxMinButtonStatus) { var result = form.MinMaxButtons; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormCaption) { var result = form.Caption; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormBorderStyle) { var result = form.BorderStyle; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormRecordSelectors) { var result = form.RecordSelectors; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormNavigationButtons) { var result = form.NavigationButtons; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormDividingLines) { var result = form.DividingLines; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormControlBox) { return form.ControlBox.ToString(); }
                if (accEnum == AccessFormEnum.FormRecordSource) { return form.RecordSource.ToString(); }
                if (accEnum == AccessFormEnum.FormFilter) { return form.Filter.ToString(); }
                if (accEnum == AccessFormEnum.FormAllowAdd) { var result = form.AllowAdditions; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormAllowEdit) { var result = form.AllowEdits; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormAllowDelete) { var result = form.AllowDeletions; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormAllowFilter) { var result = form.AllowFilters; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormCloseButton) { var result = form.CloseButton; return result.ToString(); }
                if (accEnum == AccessFormEnum.FormPicture) { var result = form.Picture; return result.ToString(); }
                // The properties are returned through ToString as Access reports them, for example
                // byte codes for ScrollBars and True or False for flags.
                if (accEnum == AccessFormEnum.FormPictureTiling) { var result = form.PictureTiling; return result.ToString(); }
            }
            catch (Exception ex)
            {
                // Every error, including AccessResultException, is wrapped with the form name.
                throw new AccessResultException("获取表单'" + formName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, formName);
            }
            return retValue;
        }


        /// <summary>
        /// Opens a form in design view and reads one property of a named control. The special cases
        /// come first, and the rest go to GetPropertieOfCtl.
        /// </summary>
        internal string GetFormCtrlPropInfo(string formName, string columnName, AccessFormEnum accEnum)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口
                access.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, Type.Missing, Type.Missing, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal);


                var form = access.Forms[formName];
                foreach (Microsoft.Office.Interop.Access.Control ctl in form.Controls)
                {

                    // The first control whose trimmed name matches, ignoring case, decides the
                    // result.
                    if (ctl.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        // OnClick holds the event setting text as stored on the control. Each
                        // supported control type is tried in turn, and other types give an empty
                        // string.
                        if (accEnum == AccessFormEnum.CmdButtonOnClick)//获取按钮所绑定的VB事件
                        {
                            Microsoft.Office.Interop.Access.CommandButton cb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                            if (cb != null) { return cb.OnClick; }

                            Microsoft.Office.Interop.Access.TextBox tb = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (tb != null) { return tb.OnClick; }

                            Microsoft.Office.Interop.Access.Label label = ctl as Microsoft.Office.Interop.Access.Label;
                            if (label != null) { return label.OnClick; }

                            Microsoft.Office.Interop.Access.ComboBox comobox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comobox != null) { return comobox.OnClick; }

                            Microsoft.Office.Interop.Access.CheckBox checkbox = ctl as Microsoft.Office.Interop.Access.CheckBox;
                            if (checkbox != null) { return checkbox.OnClick; }

                            Microsoft.Office.Interop.Access.TabControl tabControl = ctl as Microsoft.Office.Interop.Access.TabControl;
                            if (tabControl != null) { return tabControl.OnClick; }

                            Microsoft.Office.Interop.Access.NavigationControl navigationControl = ctl as Microsoft.Office.Interop.Access.NavigationControl;
                            if (navigationControl != null) { return navigationControl.OnClick; }

                            Microsoft.Office.Interop.Access.NavigationButton navigationButton = ctl as Microsoft.Office.Interop.Access.NavigationButton;
                            if (navigationButton != null) { return navigationButton.OnClick; }

                            Microsoft.Office.Interop.Access.OptionGroup optionGroup = ctl as Microsoft.Office.Interop.Access.OptionGroup;
                            if (optionGroup != null) { return optionGroup.OnClick; }

                            Microsoft.Office.Interop.Access.ToggleButton toggleButton = ctl as Microsoft.Office.Interop.Access.ToggleButton;
                            if (toggleButton != null) { return toggleButton.OnClick; }

                            Microsoft.Office.Interop.Access.ListBox listBox = ctl as Microsoft.Office.Interop.Access.ListBox;
                            if (listBox != null) { return listBox.OnClick; }

                            Microsoft.Office.Interop.Access.Rectangle rectangle = ctl as Microsoft.Office.Interop.Access.Rectangle;
                            if (rectangle != null) { return rectangle.OnClick; }

                            Microsoft.Office.Interop.Access.Attachment attachment = ctl as Microsoft.Office.Interop.Access.Attachment;
                            if (attachment != null) { return attachment.OnClick; }

                            Microsoft.Office.Interop.Access.OptionButton optionButton = ctl as Microsoft.Office.Interop.Access.OptionButton;
                            if (optionButton != null) { return optionButton.OnClick; }

                            Microsoft.Office.Interop.Access.ObjectFrame objectFrame = ctl as Microsoft.Office.Interop.Access.ObjectFrame;
                            if (objectFrame != null) { return objectFrame.OnClick; }

                            Microsoft.Office.Interop.Access.BoundObjectFrame boundObjectFrame = ctl as Microsoft.Office.Interop.Access.BoundObjectFrame;
                            if (boundObjectFrame != null) { return boundObjectFrame.OnClick; }

                            Microsoft.Office.Interop.Access.Image image = ctl as Microsoft.Office.Interop.Access.Image;
                            if (image != null) { return image.OnClick; }


                            return retValue;
                        }
                        if (accEnum == AccessFormEnum.IsExistsCtl)//判断对象是否存在
                        {
                            // Existence is confirmed just by reaching a matching control.
                            return "true";
                        }

                        if (accEnum == AccessFormEnum.GetCtlText)
                        {

                            // Text boxes give Text, while labels and command buttons give Caption;
                            // other control types give an empty string.
                            Microsoft.Office.Interop.Access.TextBox tmpTb = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (tmpTb != null)
                            {
                                return tmpTb.Text;
                            }
                            Microsoft.Office.Interop.Access.Label tmpLb = ctl as Microsoft.Office.Interop.Access.Label;
                            if (tmpLb != null)
                            {
                                return tmpLb.Caption;
                            }
                            Microsoft.Office.Interop.Access.CommandButton tmpCb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                            if (tmpCb != null)
                            {
                                return tmpCb.Caption;
                            }
                            return retValue;
                        }
                        if (accEnum == AccessFormEnum.FormBodyPropControlSource)
                        {
                            // Only text boxes and combo boxes carry a ControlSource here; other
                            // types give an empty string.
                            Microsoft.Office.Interop.Access.TextBox textbox = ctl as Microsoft.Office.Interop.Access.TextBox;
                            if (textbox != null)
                            {
                                return textbox.ControlSource;
                            }
                            Microsoft.Office.Interop.Access.ComboBox comboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox != null)
                            {
                                return comboBox.ControlSource;
                            }
                            return retValue;
                        }
                        // Only combo boxes are read for RowSource and RowSourceType, so list boxes
                        // give an empty string.
                        if (accEnum == AccessFormEnum.FormCtlRowSource) //列表框上支持这种属性
                        {
                            Microsoft.Office.Interop.Access.ComboBox comboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox != null)
                            {
                                return comboBox.RowSource;
                            }
                            return retValue;
                        }
                        if (accEnum == AccessFormEnum.FormCtlRowSourceType) //列表框上支持这种属性
                        {
                            Microsoft.Office.Interop.Access.ComboBox comboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                            if (comboBox != null)
                            {
                                return comboBox.RowSourceType;

                            }
                            return retValue;
                        }
                        // Everything else is resolved by control type in GetPropertieOfCtl, which
                        // throws for unsupported combinations.
                        return GetPropertieOfCtl(ctl, accEnum);
                    }
                }
                // Reached when no control on the form has the given name.
                throw new AccessResultException("未找到指定Form'" + formName + "'中'" + columnName + "'");
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "'中'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, formName);
            }
        }
        /// <summary>
        /// Returns the named controls of a form joined with commas, in their tab order. columnNames
        /// is a comma-separated list.
        /// </summary>
        public string GetFormTabIndex(string formName, string columnNames)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();


            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                access.DoCmd.SetWarnings(0);                //禁用一些系统警告信息
                access.Visible = false;                     //就这句话隐藏了Windows Vista Ms Access的应用层窗口
                access.DoCmd.OpenForm(formName, Microsoft.Office.Interop.Access.AcFormView.acDesign, Type.Missing, Type.Missing, Microsoft.Office.Interop.Access.AcFormOpenDataMode.acFormPropertySettings, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal);


                var form = access.Forms[formName];

                // Empty entries are dropped but the names are not trimmed, so "a, b" yields " b",
                // which never matches a control name.
                var columns = columnNames.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                var list = new List<string>(columns);
                List<AccessFormTabIndex> items = new List<AccessFormTabIndex>();

                foreach (Microsoft.Office.Interop.Access.Control ctl in form.Controls)
                {
                    // Each form control is checked once against the list, so a name repeated in
                    // columnNames still gives one entry. Names not on the form are left out.
                    Predicate<string> exits = s => s.Equals(ctl.Name.Trim(), StringComparison.OrdinalIgnoreCase);
                    if (list.FindIndex(exits) != -1)
                    {
                        // Control types not cast below keep 0 and sort ahead of controls with a
                        // real tab index.
                        int idx = 0;
                        Microsoft.Office.Interop.Access.TextBox tb = ctl as Microsoft.Office.Interop.Access.TextBox;
                        if (tb != null)
                        {
                            idx = tb.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.CheckBox checkbox = ctl as Microsoft.Office.Interop.Access.CheckBox;
                        if (checkbox != null)
                        {
                            idx = checkbox.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.CommandButton cb = ctl as Microsoft.Office.Interop.Access.CommandButton;
                        if (cb != null)
                        {
                            idx = cb.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.TabControl tabControl = ctl as Microsoft.Office.Interop.Access.TabControl;
                        if (tabControl != null)
                        {
                            idx = tabControl.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.WebBrowserControl webBrowserControl = ctl as Microsoft.Office.Interop.Access.WebBrowserControl;
                        if (webBrowserControl != null)
                        {
                            idx = webBrowserControl.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.NavigationControl navigationControl = ctl as Microsoft.Office.Interop.Access.NavigationControl;
                        if (navigationControl != null)
                        {
                            idx = navigationControl.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.NavigationButton navigationButton = ctl as Microsoft.Office.Interop.Access.NavigationButton;
                        if (navigationButton != null)
                        {
                            idx = navigationButton.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.OptionGroup optionGroup = ctl as Microsoft.Office.Interop.Access.OptionGroup;
                        if (optionGroup != null)
                        {
                            idx = optionGroup.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.ComboBox comboBox = ctl as Microsoft.Office.Interop.Access.ComboBox;
                        if (comboBox != null)
                        {
                            idx = comboBox.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.ToggleButton toggleButton = ctl as Microsoft.Office.Interop.Access.ToggleButton;
                        if (toggleButton != null)
                        {
                            idx = toggleButton.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.ListBox listBox = ctl as Microsoft.Office.Interop.Access.ListBox;
                        if (listBox != null)
                        {
                            idx = listBox.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.Attachment attachment = ctl as Microsoft.Office.Interop.Access.Attachment;
                        if (attachment != null)
                        {
                            idx = attachment.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.OptionButton optionButton = ctl as Microsoft.Office.Interop.Access.OptionButton;
                        if (optionButton != null)
                        {
                            idx = optionButton.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.ObjectFrame objectFrame = ctl as Microsoft.Office.Interop.Access.ObjectFrame;
                        if (objectFrame != null)
                        {
                            idx = objectFrame.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.SubForm subForm = ctl as Microsoft.Office.Interop.Access.SubForm;
                        if (subForm != null)
                        {
                            idx = subForm.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.BoundObjectFrame boundObjectFrame = ctl as Microsoft.Office.Interop.Access.BoundObjectFrame;
                        if (boundObjectFrame != null)
                        {
                            idx = boundObjectFrame.TabIndex;
                        }
                        Microsoft.Office.Interop.Access.CustomControl customControl = ctl as Microsoft.Office.Interop.Access.CustomControl;
                        if (customControl != null)
                        {
                            idx = customControl.TabIndex;
                        }

                        // The trimmed control name is stored, so the output uses the form's
                        // spelling and case, not the caller's.
                        items.Add(new AccessFormTabIndex(ctl.Name.Trim(), idx));
                    }
                }
                // OrderBy is a stable sort, so controls with equal TabIndex keep the order of the
                // Controls collection. TabIndex 2 for txtA and 0 for txtB gives "txtB,txtA".
                List<AccessFormTabIndex> result = items.OrderBy(p => p.TabIndex).ToList();

                retValue = string.Join(",", result.Select(p => p.FormCtlName).ToArray());

            }
            catch (Exception ex)
            {
                // Every error, including AccessResultException, is wrapped with the form name.
                throw new AccessResultException("获取表单'" + formName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseReportAccess(ref access, formName);
            }
            return retValue;
        }
        /// <summary>
        /// Finds a relationship between two tables in the DAO Relations collection and reports
        /// either its existence or its Attributes value.
        /// </summary>
        internal string GetTableRelations(string table, string foreignTable, AccessRelationEnum accEnum)
        {
            string retValue = string.Empty;
            Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (Microsoft.Office.Interop.Access.Dao.Relation rel in db.Relations)
                {
                    // The primary table and the foreign table must both match in that order,
                    // ignoring case, so swapping the two arguments finds a different relationship.
                    if (table.Equals(rel.Table, StringComparison.OrdinalIgnoreCase) && foreignTable.Equals(rel.ForeignTable, StringComparison.OrdinalIgnoreCase))
                    {
                        switch (accEnum)
                        {
                            case AccessRelationEnum.TableRelations: { return "true"; }
                            // Attributes is returned as the numeric DAO flag value of the
                            // relationship.
                            case AccessRelationEnum.RelAttributes: { return Convert.ToString(rel.Attributes); }
                        }
                    }
                }
                // Reached when no relationship matches, or when accEnum is neither of the two
                // handled values.
                throw new AccessResultException("根据指定条件Table(" + table + "）ForeignTable(" + foreignTable + ")未找到考生作答Relation信息");
            }
            catch (AccessResultException ere)
            {
                throw ere;

            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取考生数据库中Relation信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref access, ref db);
            }
        }

        /// <summary>
        /// Joins the code of every VBA component in the database and passes the text to
        /// StringUtils.SubTextByFlag to cut out what lies between the two flags.
        /// </summary>
        internal string GetVBSourceCode(string beginFlag, string endFlag)
        {
            Application access = AccessAppMng.GetAccessAppIns();
            try
            {
                List<string> codeItems = new List<string>();

                // The database has to be open so that VBE.ActiveVBProject refers to its VBA
                // project.
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                int componentCounts = access.VBE.ActiveVBProject.VBComponents.Count;
                foreach (Microsoft.Vbe.Interop.VBComponent component in access.VBE.ActiveVBProject.VBComponents) //遍历所有编译模块
                {
                    var items = component.CodeModule;
                    // Components with no lines are skipped so that they add no empty entries.
                    if (items.CountOfLines > 0)
                    {
                        // Lines takes a 1-based start line and a line count, so this reads each
                        // module's full text.
                        codeItems.Add(items.Lines[1, component.CodeModule.CountOfLines]);
                    }
                }
                string result = StringUtils.SubTextByFlag(codeItems, beginFlag, endFlag);
                return result;


            }
            catch (Exception e)
            {
                throw new AccessResultException("获取VB代码信息时出错，出错信息为:" + e.Message);
            }
            finally
            {
                // No report name is passed, so CloseReportAccess only closes the current database.
                CloseReportAccess(ref access, null);
            }
        }
        #endregion
        #region private方法
        /// <summary>
        /// 将Access数据库中的单位转换为厘米
        /// </summary>
        /// <param name="srcData">要转换的数据</param>
        /// <returns>转换过的数据</returns>
        private double ConvertToCm(short srcData)
        {
            // Converts twips to centimetres: there are 1440 twips per inch and 2.54 cm per inch.
            // Rounding to three places with midpoints away from zero turns 720 into 1.27 and 1000
            // into 1.764.
            return Math.Round((srcData * 2.54) / 1440, 3, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Casts the control to each supported type in turn. The first type that matches answers or
        /// throws for an enum value it does not support, so later types are never tried.
        /// </summary>
        private string GetPropertieOfCtl(Microsoft.Office.Interop.Access.Control control, AccessFormEnum accEnum)
        {
            // Checkboxes support layout, Enabled, DefaultValue, SpecialEffect and Locked, but no
            // font or colour values.
            Microsoft.Office.Interop.Access.CheckBox checkbox = control as Microsoft.Office.Interop.Access.CheckBox;
            if (checkbox != null)
            {
                switch (accEnum)
                {
                    // Top, Left, Width and Height are returned in twips as Access stores them, not
                    // converted to centimetres like the report methods.
                    case AccessFormEnum.GetSectionOfCtl: { var section = checkbox.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = checkbox.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = checkbox.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = checkbox.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = checkbox.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = checkbox.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = checkbox.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    // FormCtlSpecialEffect and FormSpecialEffect both read the control's own
                    // SpecialEffect.
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = checkbox.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = checkbox.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Text boxes are the only type here that supports every font, colour, InputMask and
            // border value.
            Microsoft.Office.Interop.Access.TextBox textbox = control as Microsoft.Office.Interop.Access.TextBox;
            if (textbox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = textbox.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = textbox.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = textbox.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = textbox.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = textbox.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = textbox.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = textbox.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = textbox.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = textbox.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = textbox.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = textbox.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = textbox.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlInputMask: { var inputMask = textbox.InputMask; return inputMask.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = textbox.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = textbox.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = textbox.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = textbox.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = textbox.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Labels throw for form-level values, text, and Enabled, which are listed only to make
            // that choice visible.
            Microsoft.Office.Interop.Access.Label label = control as Microsoft.Office.Interop.Access.Label;
            if (label != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = label.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = label.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = label.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = label.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = label.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = label.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = label.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = label.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = label.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = label.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = label.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = label.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = label.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = label.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormControlBox:
                    case AccessFormEnum.FormRecordSource:
                    case AccessFormEnum.FormFilter:
                    case AccessFormEnum.FormAllowAdd:
                    case AccessFormEnum.FormAllowEdit:
                    case AccessFormEnum.FormAllowDelete:
                    case AccessFormEnum.FormAllowFilter:
                    case AccessFormEnum.GetCtlText:
                    case AccessFormEnum.FormCtlEnabled://禁用
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Command buttons support font, colour and layout values but not DefaultValue,
            // SpecialEffect or Locked.
            Microsoft.Office.Interop.Access.CommandButton cmdButton = control as Microsoft.Office.Interop.Access.CommandButton;
            if (cmdButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = cmdButton.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = cmdButton.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = cmdButton.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = cmdButton.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = cmdButton.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = cmdButton.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = cmdButton.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = cmdButton.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = cmdButton.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = cmdButton.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = cmdButton.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = cmdButton.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = cmdButton.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = cmdButton.Enabled; return enabled.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.TabControl tabControl = control as Microsoft.Office.Interop.Access.TabControl;
            if (tabControl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = tabControl.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = tabControl.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = tabControl.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = tabControl.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = tabControl.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = tabControl.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = tabControl.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = tabControl.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = tabControl.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = tabControl.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = tabControl.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = tabControl.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = tabControl.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = tabControl.Enabled; return enabled.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.WebBrowserControl webBrowserControl = control as Microsoft.Office.Interop.Access.WebBrowserControl;
            if (webBrowserControl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = webBrowserControl.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = webBrowserControl.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = webBrowserControl.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = webBrowserControl.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = webBrowserControl.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = webBrowserControl.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = webBrowserControl.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = webBrowserControl.SpecialEffect; return specialEffect.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.NavigationControl navigationControl = control as Microsoft.Office.Interop.Access.NavigationControl;
            if (navigationControl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = navigationControl.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = navigationControl.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = navigationControl.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = navigationControl.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = navigationControl.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = navigationControl.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = navigationControl.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = navigationControl.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = navigationControl.SpecialEffect; return specialEffect.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.NavigationButton navigationButton = control as Microsoft.Office.Interop.Access.NavigationButton;
            if (navigationButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = navigationButton.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = navigationButton.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = navigationButton.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = navigationButton.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = navigationButton.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = navigationButton.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = navigationButton.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = navigationButton.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = navigationButton.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = navigationButton.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = navigationButton.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = navigationButton.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = navigationButton.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = navigationButton.Enabled; return enabled.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.OptionGroup optionGroup = control as Microsoft.Office.Interop.Access.OptionGroup;
            if (optionGroup != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = optionGroup.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = optionGroup.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = optionGroup.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = optionGroup.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = optionGroup.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = optionGroup.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = optionGroup.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = optionGroup.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = optionGroup.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = optionGroup.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = optionGroup.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // A page break exposes only its section and position.
            Microsoft.Office.Interop.Access.PageBreak pageBreak = control as Microsoft.Office.Interop.Access.PageBreak;
            if (pageBreak != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = pageBreak.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = pageBreak.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = pageBreak.Left; return left.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Combo boxes support the same set as text boxes, including InputMask and Locked.
            Microsoft.Office.Interop.Access.ComboBox comboBox = control as Microsoft.Office.Interop.Access.ComboBox;
            if (comboBox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = comboBox.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = comboBox.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = comboBox.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = comboBox.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = comboBox.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = comboBox.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = comboBox.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = comboBox.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = comboBox.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = comboBox.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = comboBox.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = comboBox.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlInputMask: { var inputMask = comboBox.InputMask; return inputMask.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = comboBox.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = comboBox.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = comboBox.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = comboBox.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = comboBox.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Lines support layout, border colour and special effect but not Enabled.
            Microsoft.Office.Interop.Access.Line line = control as Microsoft.Office.Interop.Access.Line;
            if (line != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = line.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = line.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = line.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = line.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = line.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = line.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = line.SpecialEffect; return specialEffect.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ToggleButton toggleButton = control as Microsoft.Office.Interop.Access.ToggleButton;
            if (toggleButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = toggleButton.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = toggleButton.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = toggleButton.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = toggleButton.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = toggleButton.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = toggleButton.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = toggleButton.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = toggleButton.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = toggleButton.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = toggleButton.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = toggleButton.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = toggleButton.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = toggleButton.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = toggleButton.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = toggleButton.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = toggleButton.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ListBox listBox = control as Microsoft.Office.Interop.Access.ListBox;
            if (listBox != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = listBox.Section; return section.ToString(); }
                    case AccessFormEnum.GetFontName: { var fontName = listBox.FontName; return fontName.ToString(); }
                    case AccessFormEnum.GetFontSize: { var fontSize = listBox.FontSize; return fontSize.ToString(); }
                    case AccessFormEnum.FormCtlFontBold: { var fontBold = listBox.FontBold; return fontBold.ToString(); }
                    case AccessFormEnum.FormCtlForeColor: { var foreColor = listBox.ForeColor; return foreColor.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = listBox.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlFontWeight: { var fontWeight = listBox.FontWeight; return fontWeight.ToString(); }
                    case AccessFormEnum.FormCtlFontUnderline: { var underline = listBox.FontUnderline; return underline.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = listBox.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = listBox.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = listBox.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = listBox.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = listBox.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = listBox.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = listBox.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = listBox.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = listBox.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Rectangles have no Enabled or Locked, so only appearance and layout are read.
            Microsoft.Office.Interop.Access.Rectangle rectangle = control as Microsoft.Office.Interop.Access.Rectangle;
            if (rectangle != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = rectangle.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = rectangle.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = rectangle.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = rectangle.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = rectangle.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = rectangle.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = rectangle.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = rectangle.SpecialEffect; return specialEffect.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.Attachment attachment = control as Microsoft.Office.Interop.Access.Attachment;
            if (attachment != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = attachment.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = attachment.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = attachment.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = attachment.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = attachment.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = attachment.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = attachment.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = attachment.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = attachment.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = attachment.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.OptionButton optionButton = control as Microsoft.Office.Interop.Access.OptionButton;
            if (optionButton != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = optionButton.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = optionButton.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = optionButton.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = optionButton.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = optionButton.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = optionButton.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = optionButton.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.DefaultValue: { var defalutValue = optionButton.DefaultValue; return defalutValue.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = optionButton.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = optionButton.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.ObjectFrame objectFrame = control as Microsoft.Office.Interop.Access.ObjectFrame;
            if (objectFrame != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = objectFrame.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = objectFrame.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = objectFrame.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = objectFrame.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = objectFrame.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = objectFrame.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = objectFrame.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = objectFrame.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = objectFrame.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = objectFrame.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.SubForm subForm = control as Microsoft.Office.Interop.Access.SubForm;
            if (subForm != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = subForm.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = subForm.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = subForm.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = subForm.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = subForm.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = subForm.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = subForm.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = subForm.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = subForm.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.BoundObjectFrame boundObjFrame = control as Microsoft.Office.Interop.Access.BoundObjectFrame;
            if (boundObjFrame != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = boundObjFrame.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = boundObjFrame.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = boundObjFrame.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = boundObjFrame.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = boundObjFrame.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = boundObjFrame.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = boundObjFrame.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = boundObjFrame.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = boundObjFrame.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = boundObjFrame.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Microsoft.Office.Interop.Access.Image image = control as Microsoft.Office.Interop.Access.Image;
            if (image != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl: { var section = image.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlBackColor: { var backColor = image.BackColor; return backColor.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = image.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = image.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = image.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = image.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = image.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = image.SpecialEffect; return specialEffect.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Custom controls are checked last; a control of any other type ends in the exception
            // below.
            Microsoft.Office.Interop.Access.CustomControl customControl = control as Microsoft.Office.Interop.Access.CustomControl;
            if (customControl != null)
            {
                switch (accEnum)
                {

                    case AccessFormEnum.GetSectionOfCtl: { var section = customControl.Section; return section.ToString(); }
                    case AccessFormEnum.FormCtlTop: { var top = customControl.Top; return top.ToString(); }
                    case AccessFormEnum.FormCtlLeft: { var left = customControl.Left; return left.ToString(); }
                    case AccessFormEnum.FormCtlWidth: { var width = customControl.Width; return width.ToString(); }
                    case AccessFormEnum.FormCtlHeight: { var height = customControl.Height; return height.ToString(); }
                    case AccessFormEnum.FormCtlBorderColor: { var borderColor = customControl.BorderColor; return borderColor.ToString(); }
                    case AccessFormEnum.FormCtlEnabled: { var enabled = customControl.Enabled; return enabled.ToString(); }
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect: { var specialEffect = customControl.SpecialEffect; return specialEffect.ToString(); }
                    case AccessFormEnum.FormCtlLocked: { var locked = customControl.Locked; return locked.ToString(); }
                    default: throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Reached when the control is none of the types cast above.
            throw new AccessResultException("未找到指定名称的有效控件。");
        }
        #endregion
    }
}
