using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace HXUpdateExe
{
    public sealed class SQLiteHelper
    {
        /// <summary>
        /// 备份数据库(复制数据库文件)
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="bakPath"></param>
        public static void BackupDataBase(string connString, string bakPath)
        {
            string dbFile = new SQLiteConnectionStringBuilder(connString).DataSource;
            string bakFile = Path.GetFileNameWithoutExtension(dbFile) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
            string saveFileName = Path.Combine(bakPath, bakFile);

            if (File.Exists(saveFileName))
            {
                File.Delete(saveFileName);
            }
            File.Copy(dbFile, saveFileName);
        }

        /// <summary>
        /// 执行SQL文件
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="sqlFile"></param>
        public static void ExcuteSql(string connString, string sqlFile)
        {
            string sql;
            using (StreamReader sr = new StreamReader(sqlFile, System.Text.Encoding.UTF8))
            {
                sql = sr.ReadToEnd();
            }
            using (SQLiteConnection sqlConnection = new SQLiteConnection(connString))
            {
                sqlConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(sql, sqlConnection))
                {
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
