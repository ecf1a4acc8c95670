/*
 * Answers query checks on an Access file. GetKsAnswer validates the file, maps PropKey onto
 * AccessQueryEnum and then dispatches. Most cases read one property of a query column through
 * GetQueryFieldInfo. SQLString fetches the query's SQL and can cut out an INSERT target list or a
 * SELECT list for comparison, and ExecuteQuery runs the query. SaveSQLResult and the static
 * AccessParserUtils.UpSQLResult let one check store the SQL text for a later check to reuse, so
 * the storing call must run first, and IsContains turns an extracted list plus the patterns in
 * Define1 into a True/False verdict per pattern group.
 */
using System;
using System.IO;
using System.Linq;

namespace ZenvoVia.ParseParam
{
    class AccessParseParamOfQuery : IFindParseParam
    {
        #region IFindParseParam 成员
        /// <summary>
        /// 检测项目属性key值
        /// </summary>
        public string PropKey { get; set; }

        public string PropKeyDesc { get; set; }

        public string PropKeyParam { get; set; }
        public string ReturnDataType { get; set; }

        public string Define1 { get; set; }

        public string Define2 { get; set; }

        public string Define3 { get; set; }

        public string Define4 { get; set; }

        public string Define5 { get; set; }

        public string Define6 { get; set; }

        public string Define7 { get; set; }

        public string Define8 { get; set; }

        public string QueryName { get; set; }

        public string ColumnName { get; set; }

        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksResult.ErrInfo = "文件不存在!";
                return ksResult;
            }
            //变量声明
            AccessQueryEnum accessQueryEnuTmp = AccessQueryEnum.NotSupport;
            try
            {
                accessQueryEnuTmp = (AccessQueryEnum)Enum.Parse(typeof(AccessQueryEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessQueryEnuTmp = AccessQueryEnum.NotSupport;
            }
            if (accessQueryEnuTmp == AccessQueryEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {
                AccessParserUtils accParser = new AccessParserUtils(FilePathName);
                switch (accessQueryEnuTmp)
                {
                    case AccessQueryEnum.SourceTable:
                        // Each column case has its own try. A parser AccessResultException lands
                        // in KsAnswerDescription and leaves ErrInfo empty, while any other
                        // exception is reported in ErrInfo with the query and column named.
                        try
                        {
                            // The chained assignment stores the parser's value as the answer and
                            // also keeps it in tempValue for the test. An empty result gets an
                            // explanatory description but is still returned as the answer.
                            string tempValue = ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, this.ColumnName, accessQueryEnuTmp);
                            if (string.IsNullOrEmpty(tempValue))
                            {
                                ksResult.KsAnswerDescription = "未找到'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的SourceTable信息";
                            }
                        }
                        catch (AccessResultException arex)
                        {
                            ksResult.KsAnswerDescription = arex.Message;
                        }
                        catch (Exception ex)
                        {
                            // Only this case appends the underlying exception message. The other
                            // column cases point to the log instead.
                            ksResult.ErrInfo = "查找'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的SourceTable信息时出错。\r\n" + ex.Message;
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.SourceField:
                        try
                        {
                            string tempValue = ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, this.ColumnName, accessQueryEnuTmp);
                            if (string.IsNullOrEmpty(tempValue))
                            {
                                ksResult.KsAnswerDescription = "未找到'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的SourceField信息";
                            }
                        }
                        catch (AccessResultException arex)
                        {
                            ksResult.KsAnswerDescription = arex.Message;
                        }
                        catch (Exception)
                        {
                            ksResult.ErrInfo = "查找'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的SourceField信息时出错，具体请参见日志";
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.FieldFormat:
                        try
                        {
                            string tempValue = ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, this.ColumnName, accessQueryEnuTmp);
                            if (string.IsNullOrEmpty(tempValue))
                            {
                                ksResult.KsAnswerDescription = "未设置'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的格式";
                            }
                        }
                        catch (AccessResultException arex)
                        {
                            ksResult.KsAnswerDescription = arex.Message;
                        }
                        catch (Exception)
                        {
                            ksResult.ErrInfo = "查找'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的Format信息时出错，具体请参见日志";
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.FieldNumber:
                        // FieldNumber passes an empty column name. It has no inner try, so its
                        // failures fall through to the outer handlers and land in ErrInfo.
                        ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, "", accessQueryEnuTmp);

                        break;//一定要有break，否则就上下错号了

                    case AccessQueryEnum.DecimalPlaces:
                        try
                        {
                            string tempValue = ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, this.ColumnName, accessQueryEnuTmp);
                            if (string.IsNullOrEmpty(tempValue))
                            {
                                ksResult.KsAnswerDescription = "未设置'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的小数位数";
                            }
                        }
                        catch (AccessResultException arex)
                        {
                            ksResult.KsAnswerDescription = arex.Message;
                        }
                        catch (Exception)
                        {
                            ksResult.ErrInfo = "查找'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的DecimalPlaces信息时出错，具体请参见日志";
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.Expression:
                        try
                        {
                            string tempValue = ksResult.KsAnswerTxt = accParser.GetQueryFieldInfo(this.QueryName, this.ColumnName, accessQueryEnuTmp);
                            if (string.IsNullOrEmpty(tempValue))
                            {
                                ksResult.KsAnswerDescription = "未设置'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的表达式";
                            }
                        }
                        catch (AccessResultException arex)
                        {
                            ksResult.KsAnswerDescription = arex.Message;
                        }
                        catch (Exception)
                        {
                            ksResult.ErrInfo = "查找'" + this.QueryName + "'Query中列字段'" + this.ColumnName + "'的Expression信息时出错，具体请参见日志";
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.SQLString:
                        string QuerySQLString = "";
                        // When Define8 asks for the previous result, the SQL is taken from the
                        // static UpSQLResult set by an earlier check instead of from the file.
                        // Otherwise it is read fresh, with line breaks turned into spaces, and may
                        // be stored for later.
                        if (this.Define8 == "取上次结果")
                        {
                            QuerySQLString = AccessParserUtils.UpSQLResult;
                        }
                        else
                        {
                            QuerySQLString = accParser.GetQuerySQLString(this.QueryName).Replace("\r\n", " ");
                            SaveSQLResult(QuerySQLString);
                        }
                        // ColumnName selects the post-processing. Insert_Into and Insert_FromMore
                        // extract a list, Insert_From tests for required fields, and any other
                        // value returns the whole SQL text.
                        if (this.ColumnName.Equals("Insert_Into") || this.ColumnName.Equals("Insert_FromMore"))
                        {
                            // All spaces are removed, so the table name is followed directly by
                            // "(" and the list items carry no padding; the searches below rely on
                            // this.
                            QuerySQLString = QuerySQLString.Replace(" ", "");
                            string strInsert = "";
                            try
                            {
                                if (this.ColumnName.Equals("Insert_Into"))
                                {
                                    string name = this.PropKeyDesc;
                                    // When the table name plus "(" is absent, IndexOf gives −1 and
                                    // the not-found error is reported.
                                    int FoundIndex = QuerySQLString.ToUpper().IndexOf(name.ToUpper() + "(");
                                    if (FoundIndex < 0) throw new InvalidOperationException();
                                    // Worked example: INSERT INTO T1 (a, b) SELECT x, y FROM T2 is
                                    // stripped to INSERTINTOT1(a,b)SELECTx,yFROMT2. With name T1
                                    // the match is at 10 and StartIndex is 13. The next ")" is 3
                                    // characters on, so strInsert becomes "a,b".
                                    int StartIndex = FoundIndex + name.Length + 1;
                                    // If no ")" follows, IndexOf gives −1 and Substring throws,
                                    // which the catch reports as not found.
                                    int EndIndex = QuerySQLString.Substring(StartIndex).IndexOf(")");
                                    strInsert = QuerySQLString.Substring(StartIndex, EndIndex);
                                }
                                else if (this.ColumnName.Equals("Insert_FromMore"))
                                {
                                    // This takes the text between the first SELECT and the first
                                    // FROM, where 6 is the length of SELECT. In the example above
                                    // it yields "x,y".
                                    int StartIndex = QuerySQLString.ToUpper().IndexOf("SELECT") + 6;
                                    int EndIndex = QuerySQLString.ToUpper().IndexOf("FROM");
                                    strInsert = QuerySQLString.Substring(StartIndex, EndIndex - StartIndex);
                                }
                                // Without Define1 the list is returned split on commas in
                                // LstResult. With it, IsContains replaces the whole result object
                                // with a per-group verdict.
                                if (string.IsNullOrEmpty(Define1))
                                {
                                    ksResult.LstResult = strInsert.Split(new char[] { ',' }).ToList();
                                }
                                else
                                {
                                    ksResult = IsContains(strInsert);
                                }
                            }
                            catch
                            {
                                // Any failure of the extraction, including a missing match or an
                                // out-of-range substring, is reported as the insert list or source
                                // fields of table PropKeyDesc not being found.
                                ksResult.ErrInfo = "未找到表" + this.PropKeyDesc + string.Format("的插入{0}", this.ColumnName.Equals("Insert_Into") ? "字段列表" : "来源字段");
                            }
                        }
                        else if (this.ColumnName.Equals("Insert_From"))
                        {
                            try
                            {
                                // Unlike the two cases above, spaces are kept here, so the extract
                                // keeps its original spacing. The matching below is a
                                // case-insensitive substring search.
                                int StartIndex = QuerySQLString.ToUpper().IndexOf("SELECT") + 6;
                                int EndIndex = QuerySQLString.ToUpper().IndexOf("FROM");
                                QuerySQLString = QuerySQLString.Substring(StartIndex, EndIndex - StartIndex);
                                // Define1 lists the required source fields separated by "@@"; the
                                // verdict is "false" as soon as one is missing from the extract.
                                string[] fields = Define1.Split(new[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                                // The verdict starts as "true". The extracted select list is shown
                                // as the description whether or not a field is missing.
                                ksResult.KsAnswerTxt = "true";
                                ksResult.KsAnswerDescription = QuerySQLString;
                                for (int i = 0; i < fields.Count(); i++)
                                {
                                    if (!QuerySQLString.ToUpper().Contains(fields[i].ToUpper()))
                                    {
                                        ksResult.KsAnswerTxt = "false";
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                                ksResult.ErrInfo = "未找到表" + this.PropKeyDesc + "的插入来源字段";
                            }
                        }
                        else
                        {
                            ksResult.KsAnswerTxt = QuerySQLString;
                        }
                        break;//一定要有break，否则就上下错号了
                    case AccessQueryEnum.ExecuteQuery:
                        // The answer is "0" once the parser call returns without throwing.
                        accParser.ExecuteQuery(this.QueryName);
                        ksResult.KsAnswerTxt = "0";
                        ksResult.KsAnswerDescription = "执行查询'" + this.QueryName + "'";
                        break;
                    default:
                        break;
                }
            }
            catch (AccessResultException arex)
            {
                ksResult.ErrInfo = arex.Message;
            }
            catch (Exception)
            {
                ksResult.ErrInfo = "获取信息或执行失败";
            }
            return ksResult;
        }

        /// <summary>
        /// Stores the SQL text in the static UpSQLResult only when Define8 asks for it to be kept.
        /// The value then stays available to a later check in the same process that asks for the
        /// previous result.
        /// </summary>
        private void SaveSQLResult(string ksResult)
        {
            if (this.Define8 == "保留SQL结果")
            {
                AccessParserUtils.UpSQLResult = ksResult;
            }
        }

        /// <summary>
        /// Define1 holds groups separated by "|", each listing alternatives separated by ";". A
        /// group is True when any alternative occurs in the list after both are upper-cased and
        /// stripped of spaces and parentheses. For example, Define1 "a;b|c" against "A,X" gives
        /// True for the first group and False for the second. The answer is then "True|False" and
        /// the description reads 是否包含a 或 b|c.
        /// </summary>
        private KsAnswerOfString IsContains(string str)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (!string.IsNullOrEmpty(Define1))
            {
                string[] values = Define1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in values)
                {
                    bool flag = false;
                    string[] itme1 = item.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string it in itme1)
                    {
                        // Normalising both sides on each comparison lets a pattern written as
                        // "(a)" match "a" in the list.
                        string strbig = str.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        string strsmall = it.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        if (strbig.Contains(strsmall))
                        {
                            flag = true;
                            break;
                        }
                    }
                    ksResult.KsAnswerTxt += flag.ToString() + "|";
                }
                ksResult.KsAnswerDescription = string.Format("是否包含{0}", Define1.Replace(";", " 或 "));
                // Trimming removes the separator left after the last group.
                ksResult.KsAnswerTxt = ksResult.KsAnswerTxt.Trim(new char[] { '|' });
            }
            return ksResult;
        }

        public string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
