/*
 * Builds the expected answer of a query item by running SQL against a MySQL database and returning
 * the selected rows as text. The second '|' part of FilePathName is the connection string, and the
 * first is the directory holding SQL files. PropKey chooses whether the SQL comes from SQLString
 * or from the file SQLFileName. MySQLParserUtils.GetColumnsData runs it and formats the rows,
 * limited to ResultColumnsName when that is set.
 */
using RalsaNia.ParseParam;
using System;
using System.IO;
using System.Text;


namespace RalsaNia.DB
{
    /// <summary>
    /// 查询记录
    /// </summary>
    internal class MySQLParseParamOfQueryRecord : IFindParseParam
    {
        /// <summary>
        /// 预期的原SQL语句
        /// </summary>
        public string SQLString { get; set; }
        /// <summary>
        /// Sql文件的文件名（包括后缀'.txt'）
        /// </summary>
        public string SQLFileName { get; set; }
        /// <summary>
        /// 查询后生成的列名
        /// </summary>
        public string ResultColumnsName { get; set; }

        /// <summary>
        /// 查询记录生成预期结果
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // At least one '|' is required, because part 1 is read outside any try.
            string[] PathValueItem = FilePathName.Split('|');//0:答案目录//1:数据库连接字符串
            RalsaNia.ParseParam.KsAnswerOfString objKsAnswer = new RalsaNia.ParseParam.KsAnswerOfString();
            string WorkPath = PathValueItem[0];
            string DataSource = PathValueItem[1];
            MySQLQueryRecordEnum MyEnumType = MySQLQueryRecordEnum.NotSupport;

            try
            {
                // Parsed without regard to case; anything unparsable becomes NotSupport and stops
                // before a connection helper is created.
                MyEnumType = (MySQLQueryRecordEnum)Enum.Parse(typeof(MySQLQueryRecordEnum), PropKey, true);
            }
            catch (Exception)
            {
                MyEnumType = MySQLQueryRecordEnum.NotSupport;
            }
            if (MyEnumType == MySQLQueryRecordEnum.NotSupport)
            {
                objKsAnswer.ErrInfo = "不支持的属性类型！";
                return objKsAnswer;
            }
            MySQLParserUtils objParser = new MySQLParserUtils(DataSource);
            switch (MyEnumType)
            {
                case MySQLQueryRecordEnum.QueryRecordBySqlStr:
                    try
                    {
                        string strContent = objParser.GetColumnsData(SQLString, ResultColumnsName);
                        objKsAnswer.KsAnswerTxt = strContent;
                    }
                    catch
                    {
                        // The exception detail is discarded, so only a fixed message reaches
                        // ErrInfo.
                        objKsAnswer.ErrInfo = "执行Sql出错";
                    }
                    return objKsAnswer;
                case MySQLQueryRecordEnum.QueryRecordBySqlFile:
                    try
                    {
                        string fileName = Path.Combine(WorkPath, SQLFileName);
                        //判断是否存在后缀
                        if (!File.Exists(fileName))
                        {
                            // A name given without its ".txt" suffix is retried with it.
                            string strFileNameExt = fileName + ".txt";
                            if (!File.Exists(strFileNameExt))
                            {
                                objKsAnswer.ErrInfo = "找不到文件:" + fileName + "或" + strFileNameExt;
                                return objKsAnswer;
                            }
                            else fileName = strFileNameExt;
                        }
                        //读取文件
                        string strSql = File.ReadAllText(fileName, Encoding.Default);
                        //判断是否为空
                        if (string.IsNullOrWhiteSpace(strSql))
                        {
                            objKsAnswer.ErrInfo = fileName + "里没有内容";
                            return objKsAnswer;
                        }
                        // This is a plain substring test, so any occurrence rejects the file, even
                        // inside a name such as updated_at or in a comment. It applies only to the
                        // file mode.
                        if (strSql.IndexOf("delete", StringComparison.OrdinalIgnoreCase) > -1 ||
                            strSql.IndexOf("update", StringComparison.OrdinalIgnoreCase) > -1 ||
                            strSql.IndexOf("drop", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            objKsAnswer.ErrInfo = "sql语句中含有delete update drop 等关键字，原句为:" + strSql;
                            return objKsAnswer;
                        }
                        string strContent = objParser.GetColumnsData(strSql, ResultColumnsName);
                        objKsAnswer.KsAnswerTxt = strContent;
                    }
                    catch (Exception ex)
                    {

                        objKsAnswer.ErrInfo = ex.Message;
                    }
                    return objKsAnswer;
            }
            // Reached only for a parsed value that neither case handles, leaving both fields
            // unset.
            return objKsAnswer;

        }
    }
}
