using System;
using System.Data;
using MySqlConnector;
using System.IO;

namespace HXUpdateExe
{
    public sealed class MySQLHelper
    {
        /// <summary>
        /// Opens the connection only when it is not open, so ExcuteSql's loop reuses one
        /// connection; null-valued input parameters become DBNull.Value.
        /// </summary>
        static void PrepareCommand(MySqlCommand command, MySqlConnection connection, CommandType commandType, string commandText, MySqlParameter[] parms)
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();

            // 把连接指派给来自池中的或者新创建的命令
            command.Connection = connection;
            command.CommandTimeout = 600;
            // 设置命令字符串
            command.CommandText = commandText;
            //指派命令的应用范围，对于存储过程，想当然的把它设置为CommandType.StoredProcedure
            command.CommandType = commandType;

            // 如果命令携带参数
            if (parms != null && parms.Length > 0)
            {
                //  定义命令需要的每个参数并且追加到命令对象的参数集合中

                foreach (MySqlParameter parameter in parms)
                {
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                }
                command.Parameters.AddRange(parms);
            }
        }
        public static int ExecuteNonQuery(MySqlConnection connection, CommandType commandType, string commandText, params MySqlParameter[] parms)
        {
            MySqlCommand command = new MySqlCommand();
            PrepareCommand(command, connection, commandType, commandText, parms);
            int val = command.ExecuteNonQuery();
            // Detaches the parameters so they can be added to another command; the connection
            // stays open for the next call.
            command.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="bakPath"></param>
        public static void BackupDataBase(string connString, string bakPath)
        {
            MySqlConnection sqlConnection = null;
            try
            {
                sqlConnection = new MySqlConnection(connString);
                string dbName = sqlConnection.Database;
                string bakFile = dbName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                string saveFileName = Path.Combine(bakPath, bakFile);

                if (File.Exists(saveFileName))
                {
                    File.Delete(saveFileName);
                }
                
                // MySqlBackup works through this command, so the connection has to be assigned and
                // opened before ExportToFile writes the export to saveFileName.
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    using (MySqlBackup mb = new MySqlBackup(cmd))
                    {
                        cmd.Connection = sqlConnection;
                        sqlConnection.Open();
                        mb.ExportToFile(saveFileName);
                        sqlConnection.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (sqlConnection != null)
                {
                    if (sqlConnection.State == ConnectionState.Open) sqlConnection.Close();
                    sqlConnection.Dispose();
                    sqlConnection = null;
                }
            }
        }

        /// <summary>
        /// The line's text outside block comments, trimmed; blockComment carries an open comment
        /// from one line to the next.
        /// </summary>
        internal static string CodeOutsideComments(string line, ref bool blockComment)
        {
            string code = "";
            int pos = 0;
            while (pos < line.Length)
            {
                int mark = line.IndexOf(blockComment ? "*/" : "/*", pos);
                if (mark < 0)
                {
                    if (!blockComment) code += line.Substring(pos);
                    break;
                }
                if (!blockComment) code += line.Substring(pos, mark - pos) + " ";
                blockComment = !blockComment;
                pos = mark + 2;
            }
            return code.Trim();
        }

        /// <summary>
        /// Drops comments as the SQL Server splitter does; a line whose remaining text ends with ;
        /// closes the statement, so a mid-line ; does not split and several statements on one line
        /// stay one item.
        /// </summary>
        static System.Collections.ArrayList GetSqlList(string sqlFile)
        {
            System.Collections.ArrayList sqlArray = new System.Collections.ArrayList();
            string sql = "";
            string tmpStr = "";
            bool blockComment = false;
            using (StreamReader sr = new StreamReader(sqlFile, System.Text.Encoding.UTF8))
            {
                while (sr.Peek() > -1)
                {
                    tmpStr = sr.ReadLine().Trim();
                    if (!blockComment && tmpStr.StartsWith("--"))
                        continue;

                    tmpStr = CodeOutsideComments(tmpStr, ref blockComment);

                    // A bare ; line is ignored when nothing is pending but ends a pending
                    // statement; e.g. lines SELECT 1 then ; give SELECT 1 followed by CRLF and ;.
                    if (tmpStr != "" && (tmpStr != ";" || sql.Trim() != ""))
                    {
                        if (tmpStr.EndsWith(";"))
                        {
                            sql += tmpStr;
                            sqlArray.Add(sql);
                            sql = "";
                        }
                        else
                        {
                            sql += tmpStr;
                            sql += "\r\n";
                        }
                    }
                }
                // A final statement without a closing semicolon is still returned and run.
                if (sql.Trim().Length > 0)
                {
                    sqlArray.Add(sql);
                }
            }
            return sqlArray;
        }
        /// <summary>
        /// Statements run in file order on the connection opened by the first ExecuteNonQuery; with
        /// no transaction, an error stops the loop and earlier statements stay applied.
        /// </summary>
        public static void ExcuteSql(string connString, string sqlFile)
        {
            MySqlConnection sqlConnection = null;
            try
            {
                System.Collections.ArrayList sqlList=GetSqlList(sqlFile);
                sqlConnection = new MySqlConnection(connString);

                foreach (string item in sqlList)
                {
                    if (item != null && item != "")
                    {
                        ExecuteNonQuery(sqlConnection, CommandType.Text, item);
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                if (sqlConnection != null)
                {
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        sqlConnection.Close();
                    }
                    sqlConnection.Dispose();
                    sqlConnection = null;
                }
            }
        }
    }
}
