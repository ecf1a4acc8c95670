/*
 * Runs SQL Server script files and backups. ExcuteSql splits a script into batches at GO lines and
 * runs each through ExecuteNonQuery on one shared connection. BackupDataBase issues BACKUP
 * DATABASE to a timestamped file. Block comments are stripped by MySQLHelper.CodeOutsideComments,
 * which tracks an open comment across lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace HXUpdateExe
{
    public sealed class MSSQLHelper
    {
        /// <summary>
        /// Opens the connection only when it is not already open, so one connection serves many
        /// calls; closing it stays the caller's job.
        /// </summary>
        static void PrepareCommand(SqlCommand command, SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] parms)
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

                foreach (SqlParameter parameter in parms)
                {
                    // Input parameters left at null are set to DBNull.Value so they reach the
                    // server as SQL NULL.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                }
                command.Parameters.AddRange(parms);
            }
        }
        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] parms)
        {
            SqlCommand command = new SqlCommand();
            PrepareCommand(command, connection, commandType, commandText, parms);
            int val = command.ExecuteNonQuery();
            // Clearing detaches the parameters so the same SqlParameter objects can later join
            // another command; the connection stays open.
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
            SqlConnection sqlConnection = null;
            try
            {
                sqlConnection = new SqlConnection(connString);
                string dbName = sqlConnection.Database;
                // The file name is the database name from the connection string, an underscore, a
                // 14-digit local timestamp and .bak, e.g. Shop_ plus yyyyMMddHHmmss digits; an
                // existing file of that name is deleted first.
                string bakFile = dbName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                string saveFileName = Path.Combine(bakPath, bakFile);

                if (File.Exists(saveFileName))
                {
                    File.Delete(saveFileName);
                }
                // Name and path go in as parameters, which BACKUP DATABASE accepts as variables;
                // the path is resolved by the SQL Server process.
                string sqlBakupCommand = @" backup database @dbName to disk=@saveFileName";
                using (SqlCommand myCommand = new SqlCommand(sqlBakupCommand, sqlConnection))
                {
                    myCommand.Parameters.AddWithValue("@dbName", dbName);
                    myCommand.Parameters.AddWithValue("@saveFileName", saveFileName);
                    //300秒超时时间
                    myCommand.CommandTimeout = 300;
                    if (sqlConnection.State == ConnectionState.Closed)
                    {
                        sqlConnection.Open();
                    }
                    myCommand.ExecuteNonQuery();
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
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        sqlConnection.Close();
                    }
                    sqlConnection.Dispose();
                    sqlConnection = null;
                }
            }
        }
        /// <summary>
        /// Reads the file as UTF-8, drops whole-line -- comments and block comments, and joins the
        /// remaining trimmed lines with CRLF. A line starting with the word GO ends the batch and
        /// is itself discarded along with anything after GO.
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

                    tmpStr = MySQLHelper.CodeOutsideComments(tmpStr, ref blockComment);

                    if (tmpStr != "")
                    {
                        // The \b boundary makes GO, go; and GO 2 end a batch but not goto or go_x;
                        // consecutive GO lines add empty batches, which ExcuteSql skips.
                        if (System.Text.RegularExpressions.Regex.IsMatch(tmpStr, @"^go\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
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
                // Text after the last GO still becomes a batch unless it is only whitespace.
                if (sql.Trim().Length > 0)
                {
                    sqlArray.Add(sql);
                }
            }
            return sqlArray;
        }

        /// <summary>
        /// 执行SQL文件
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="sqlFile"></param>
        public static void ExcuteSql(string connString, string sqlFile)
        {
            // The first ExecuteNonQuery opens the connection and later batches reuse it; no
            // transaction wraps them, so a failing batch stops the run with earlier batches
            // already applied.
            SqlConnection sqlConnection = null;
            try
            {
                System.Collections.ArrayList sqlList=GetSqlList(sqlFile);
                sqlConnection = new SqlConnection(connString);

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

        public static void Note(string msg)
        {
            //log记录
            object obj = new object();
            lock (obj)
            {
                // Appends a line of the form [current time] msg to HXUpdate.log in the application
                // base directory.
                string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HXUpdate.log");

                //log全记录
                using (StreamWriter sw = new StreamWriter(filepath, true))
                {
                    sw.WriteLine(string.Format("[{1}] {0}", msg, DateTime.Now.ToString()));
                }
            }
        }
    }
}
