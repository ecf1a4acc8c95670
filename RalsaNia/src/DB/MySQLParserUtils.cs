/*
 * Runs SQL through MySql.Data against the connection string given to the constructor, opening a
 * fresh connection for each call and disposing it when the call ends. GetColumnsData turns a
 * result set into text, joining fields with '^' and rows with '|'.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;

namespace RalsaNia.DB
{
    /// <summary>
    /// Mysql数据库读取工具类
    /// </summary>
    internal class MySQLParserUtils
    {
        private string ConnStr { get; set; }
        //实例化并接收数据库连接字符串
        public MySQLParserUtils(string connStr)
        {
            ConnStr = connStr;
        }

        public object ExecuteScalar(string sql)
        {
            using (MySqlConnection con = new MySqlConnection(ConnStr))
            {
                MySqlCommand cmd = new MySqlCommand(sql, con);
                con.Open();
                // Only the first column of the first row is returned.
                return cmd.ExecuteScalar();
            }
        }
        //给定查询sql语句，以此查询记录的特定列，并以自定义格式返回，如果不写columnsName的话则返回默认格式
        public string GetColumnsData(string sql,string columnsName)
        {
            string str = string.Empty;
            using (MySqlConnection con = new MySqlConnection(ConnStr))
            {
                MySqlCommand cmd = new MySqlCommand(sql, con);
                if (!(con.State == System.Data.ConnectionState.Open ))
                {
                    con.Open();
                }
                MySqlDataReader drData = null;
                try
                {
                    drData = cmd.ExecuteReader();
                }
                catch (Exception ex)
                {
                    // Execution errors are rethrown with the SQL text placed before the driver's
                    // message.
                    throw new Exception("sql无法执行:" + sql+","+ex.Message);
                }
                while (drData.Read())
                {
                    // Without column names every field is taken in result order; byte arrays are
                    // decoded as UTF-8, and DBNull becomes the text NULL.
                    if (string.IsNullOrWhiteSpace(columnsName))
                    {
                        for (int i = 0; i < drData.FieldCount; i++)
                        {
                            if (drData[i] is byte[])
                            {
                                str += System.Text.Encoding.UTF8.GetString(drData[i] as byte[]) + "^";
                            }
                            else
                                str += (drData[i] == DBNull.Value ? "NULL" : drData[i].ToString()) + "^";
                        }
                    }
                    else
                    {
                        // Names are split on '^' and looked up by name, so the output order
                        // follows columnsName rather than the query.
                        string[] items = columnsName.Split(new string[] { '^'.ToString() }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var item in items)
                        {
                            if (drData[item] is byte[])
                            {
                                str += System.Text.Encoding.UTF8.GetString(drData[item] as byte[]) + "^";
                            }
                            else
                                str += (drData[item] == DBNull.Value ? "NULL" : drData[item].ToString()) + "^";
                        }
                    }
                    // Drops the row's trailing '^' and ends the row with '|'. Example: rows (1,
                    // 'a') and (2, NULL) build "1^a|2^NULL|".
                    str = str.Substring(0, str.Length - 1) + "|";
                }
            }
            if (string.IsNullOrWhiteSpace(str))
                return "";
            // No rows gives ""; otherwise the final '|' is cut, giving "1^a|2^NULL" for the
            // example.
            return str.Substring(0, str.Length - 1);
        }
    }
}
