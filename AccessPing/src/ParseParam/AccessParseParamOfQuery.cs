/*
 * Answers questions about a saved query in an Access file. GetKsAnswer checks that the file
 * exists, maps PropKey onto AccessQueryEnum and, for a supported value, calls AccessParserUtils to
 * read a column property, the field count or the query's SQL text, or to run the query. Results
 * and failures land in one KsAnswerOfString. The SQLString check can read or write the static
 * AccessParserUtils.UpSQLResult depending on Define8, so one call can reuse the SQL text another
 * call saved. It also parses INSERT statements into field lists or membership results, with
 * IsContains as a helper.
 */
namespace AccessPing.ParseParam
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime;

    /// <summary>
    /// Inspects one saved query named by QueryName, and ColumnName selects a column or, for
    /// SQLString, a parsing mode.
    /// </summary>
    internal class AccessParseParamOfQuery : IFindParseParam
    {
        #region IFindParseParam Members

        public string PropKey { get; set; }

        public string PropKeyDesc { get; set; }

        public string PropKeyParam { get; set; }

        public string ReturnDataType { get; set; }

        /// <summary>
        /// Holds the "@@"-separated required fields for Insert_From, or the "|" and ";" groups that
        /// IsContains checks.
        /// </summary>
        public string Define1 { get; set; }

        public string Define2 { get; set; }

        public string Define3 { get; set; }

        public string Define4 { get; set; }

        public string Define5 { get; set; }

        public string Define6 { get; set; }

        public string Define7 { get; set; }

        /// <summary>
        /// Controls SQL caching: "保留SQL结果" saves the read SQL text, and "取上次结果" reuses the saved
        /// text instead of reading it.
        /// </summary>
        public string Define8 { get; set; }

        #region Ext

        /// <summary>
        /// Name of the saved query in the Access file that every check reads.
        /// </summary>
        public string QueryName { get; set; }

        public string ColumnName { get; set; }

        #endregion Ext

        /// <summary>
        /// Unlike the SQL variant, this method nests if/else blocks instead of returning early, and
        /// it leaves through the single return at the end except for the IsContains path.
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString kac = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                kac.ErrInfo = "文件不存在!";
            }
            else
            {
                AccessQueryEnum qt = AccessQueryEnum.NotSupport;
                try
                {
                    // Parsing ignores case; null, empty or unknown keys throw and fall back to
                    // NotSupport.
                    qt = (AccessQueryEnum)Enum.Parse(typeof(AccessQueryEnum), this.PropKey, true);
                }
                catch (Exception)
                {
                    qt = AccessQueryEnum.NotSupport;
                }
                if (qt == AccessQueryEnum.NotSupport)
                {
                    kac.ErrInfo = "不支持的属性类型！";
                }
                else
                {
                    // Created only when the file exists and the key is supported.
                    AccessParserUtils apu = new AccessParserUtils(FilePathName);
                    switch (qt)
                    {
                        case AccessQueryEnum.SourceTable:
                            try
                            {
                                // The chained assignment stores the value as the answer and keeps
                                // a local copy for the emptiness test.
                                string result = kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, ColumnName, qt);
                                if (string.IsNullOrEmpty(result))
                                {
                                    // An empty result is reported as a description, not an error,
                                    // so it counts as an answer of "not found".
                                    kac.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息";
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception ex)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息时出错。\r\n" + ex.Message;
                            }
                            break;
                        case AccessQueryEnum.SourceField:
                            try
                            {
                                string result = kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, ColumnName, qt);
                                if (string.IsNullOrEmpty(result))
                                {
                                    kac.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息";
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                // An AccessResultException message becomes the description, while
                                // other exceptions give a fixed message without detail.
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息时出错，具体请参见日志";
                            }
                            break;
                        case AccessQueryEnum.FieldFormat:
                            try
                            {
                                string result = kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, ColumnName, qt);
                                if (string.IsNullOrEmpty(result))
                                {
                                    kac.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的格式";
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Format信息时出错，具体请参见日志";
                            }
                            break;
                        case AccessQueryEnum.FieldNumber:
                            // Column is passed empty because the count covers the whole query;
                            // a failure is reported through the answer object.
                            try
                            {
                                // Stores whatever count string the call returns, with no emptiness
                                // check.
                                kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, "", qt);
                            }
                            catch (AccessResultException arex)
                            {
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception ex)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query的FieldNumber信息时出错。\r\n" + ex.Message;
                            }
                            break;
                        case AccessQueryEnum.DecimalPlaces:
                            try
                            {
                                string result = kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, ColumnName, qt);
                                if (string.IsNullOrEmpty(result))
                                {
                                    // An empty value is read as "decimal places not set".
                                    kac.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的小数位数";
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的DecimalPlaces信息时出错，具体请参见日志";
                            }
                            break;
                        case AccessQueryEnum.Expression:
                            try
                            {
                                // An empty value is read as "no expression set" for the column.
                                string result = kac.KsAnswerTxt = apu.GetQueryFieldInfo(QueryName, ColumnName, qt);
                                if (string.IsNullOrEmpty(result))
                                {
                                    kac.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的表达式";
                                }
                            }
                            catch (AccessResultException arex)
                            {
                                kac.KsAnswerDescription = arex.Message;
                            }
                            catch (Exception)
                            {
                                kac.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Expression信息时出错，具体请参见日志";
                            }
                            break;
                        case AccessQueryEnum.SQLString:
                            // Filled either from the shared cache or from the query, then narrowed
                            // according to ColumnName.
                            string result1 = "";
                            if (this.Define8 == "取上次结果")
                            {
                                // Reads the static value without checking it, so it holds whatever
                                // an earlier call with "保留SQL结果" saved, or its initial value if
                                // none did.
                                result1 = AccessParserUtils.UpSQLResult;
                            }
                            else
                            {
                                try
                                {
                                    // Line breaks become spaces so that later parsing sees the
                                    // statement on one line.
                                    result1 = apu.GetQuerySQLString(QueryName).Replace("\r\n", " ");
                                    SaveSQLResult(result1);
                                }
                                catch (Exception ex)
                                {
                                    kac.ErrInfo = "读取'" + QueryName + "'Query的SQL语句时出错。\r\n" + ex.Message;
                                    // Leaves the switch with ErrInfo set and skips all parsing
                                    // below.
                                    break;
                                }
                            }
                            if (this.ColumnName.Equals("Insert_Into") || this.ColumnName.Equals("Insert_FromMore"))
                            {
                                // Every space is removed, so "INSERT INTO T (a, b) SELECT x, y
                                // FROM S" becomes "INSERTINTOT(a,b)SELECTx,yFROMS" before any
                                // index lookup.
                                result1 = result1.Replace(" ", "");
                                string tem = "";
                                try
                                {
                                    if (this.ColumnName.Equals("Insert_Into"))
                                    {
                                        string tableName = this.PropKeyDesc;
                                        // If the table name plus "(" is missing, the lookup fails
                                        // with an exception caught below.
                                        // Example: "INSERTINTOT(a,b)SELECT..." with table "T"
                                        // gives start 12 and the list "a,b".
                                        int startIndex = result1.ToUpper().IndexOf(tableName.ToUpper() + "(");
                                        if (startIndex < 0)
                                        {
                                            throw new ArgumentException(tableName);
                                        }
                                        // Moves past the table name and its "(" to the first
                                        // listed field.
                                        startIndex += tableName.Length + 1;
                                        // The index is relative to the substring, so it serves
                                        // directly as the length of the field list.
                                        int endIndex = result1.Substring(startIndex).IndexOf(")");
                                        tem = result1.Substring(startIndex, endIndex);
                                    }
                                    else if (this.ColumnName.Equals("Insert_FromMore"))
                                    {
                                        // Takes the text between the first "SELECT" and the first
                                        // "FROM"; the +6 skips "SELECT". Example:
                                        // "INSERTINTOT(a,b)SELECTx,yFROMS" gives "x,y".
                                        int startIndex = result1.ToUpper().IndexOf("SELECT") + 6;
                                        int endIndex = result1.ToUpper().IndexOf("FROM");
                                        tem = result1.Substring(startIndex, endIndex - startIndex);
                                    }
                                    if (string.IsNullOrEmpty(this.Define1))
                                    {
                                        // With no Define1, the fields become LstResult, which
                                        // GetKsAnswerInfo later joins with "||".
                                        kac.LstResult = tem.Split(',').ToList();
                                    }
                                    else
                                    {
                                        // Returns the object built by IsContains right away, so
                                        // kac is replaced and the break below is not reached on
                                        // this path.
                                        return kac = IsContains(tem);
                                    }
                                }
                                catch
                                {
                                    // Any failure in the parsing above, including the
                                    // ArgumentException for a missing table, ends here with one
                                    // message naming the table and the list sought.
                                    kac.ErrInfo = "未找到表" + this.PropKeyDesc + string.Format("的插入{0}", this.ColumnName.Equals("Insert_Into") ? "字段列表" : "来源字段");
                                }
                                break;
                            }

                            else if (this.ColumnName.Equals("Insert_From"))
                            {
                                try
                                {
                                    string tableName = this.PropKeyDesc;
                                    // Uses the same SELECT-to-FROM slice as Insert_FromMore, with
                                    // spaces kept because no removal happens on this path.
                                    int startIndex = result1.ToUpper().IndexOf("SELECT") + 6;
                                    int endIndex = result1.ToUpper().IndexOf("FROM");
                                    result1 = result1.Substring(startIndex, endIndex - startIndex);
                                    // Define1 lists the required source fields separated by "@@";
                                    // the answer is "false" as soon as one is missing from the list.
                                    string[] arr = this.Define1.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                                    // Starts as "true" and is set to "false" at the first required
                                    // field that is missing.
                                    kac.KsAnswerTxt = "true";
                                    // The extracted select list is returned as the description so
                                    // the actual fields can be shown.
                                    kac.KsAnswerDescription = result1;
                                    for (int i = 0; i < arr.Count(); i++)
                                    {
                                        // The test is a case-insensitive substring match, so "ab"
                                        // counts as present inside "xaby".
                                        if (!result1.ToUpper().Contains(arr[i].ToUpper()))
                                        {
                                            kac.KsAnswerTxt = "false";
                                            break;
                                        }
                                    }
                                }
                                catch
                                {
                                    kac.ErrInfo = "未找到表" + this.PropKeyDesc + "的插入来源字段";
                                }
                                break;
                            }
                            else
                            {
                                // Any other ColumnName returns the whole SQL text unparsed.
                                kac.KsAnswerTxt = result1;
                            }
                            break;

                        case AccessQueryEnum.ExecuteQuery:
                            try
                            {
                                // Success yields the fixed answer "0" below, and a failure yields
                                // ErrInfo instead.
                                apu.ExecuteQuery(QueryName);
                            }
                            catch (Exception ex)
                            {
                                kac.ErrInfo = "执行查询'" + QueryName + "'时出错。\r\n" + ex.Message;
                                break;
                            }
                            kac.KsAnswerTxt = "0";
                            kac.KsAnswerDescription = "执行查询'" + QueryName + "'";
                            break;
                    }
                }
            }
            return kac;
        }

        /// <summary>
        /// Saves the SQL text in the static field only when Define8 asks for it, and leaves any
        /// earlier value in place otherwise.
        /// </summary>
        private void SaveSQLResult(string ksResult)
        {
            if (Define8 == "保留SQL结果")
            {
                AccessParserUtils.UpSQLResult = ksResult;
            }
        }

        /// <summary>
        /// Define1 is split on "|" into groups and each group on ";" into alternatives; a group is
        /// True when any alternative occurs in str after both are upper-cased and stripped of
        /// spaces and parentheses. Example: Define1 "a;b|c" with str "A,B" gives "True|False".
        /// </summary>
        private KsAnswerOfString IsContains(string str)
        {
            KsAnswerOfString kac = new KsAnswerOfString();
            if (!string.IsNullOrEmpty(this.Define1))
            {
                string[] arrOr = this.Define1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s1 in arrOr)
                {
                    bool blnHaving = false;
                    string[] arr = s1.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s2 in arr)
                    {
                        // The same normalisation runs on both sides, so "(a, b)" and "A,B" compare
                        // equal.
                        string ss1 = str.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        string ss2 = s2.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        if (ss1.Contains(ss2))
                        {
                            blnHaving = true;
                            break;
                        }
                    }
                    // Appending to the initially null text works because string concatenation
                    // treats null as empty; bool.ToString gives "True" or "False".
                    kac.KsAnswerTxt += blnHaving + "|";

                }
                // The description lists the groups with each ";" shown as " 或 ".
                kac.KsAnswerDescription = string.Format("是否包含{0}", this.Define1.Replace(";", " 或 "));
                // Drops the trailing "|" left by the last group.
                kac.KsAnswerTxt = kac.KsAnswerTxt.Trim(new char[] { '|' });
            }
            return kac;
        }

        public string GetFindParseParamToString()
        {
            // Always throws, so callers must not use this member on this type.
            throw new NotImplementedException();
        }

        #endregion IFindParseParam Members
    }
}
