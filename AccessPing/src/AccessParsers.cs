/*
 * Turns an Access database file plus a question's parameters into a KsAnswerOfString result.
 * AccessParseParamOfSqlQry.GetKsAnswer checks that the file exists, maps PropKey onto
 * AccessSqlQryEnum, builds an AccessParserUtils for the file and runs the one SQL-based check
 * chosen by that value. It writes the outcome into KsAnswerTxt, and in most branches it stores
 * failures in ErrInfo or KsAnswerDescription instead of throwing. GetKsAnswerInfo on
 * KsAnswerOfString then folds those fields into one display string.
 */
namespace AccessPing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime;
    using System.Linq;
    using Microsoft.Office.Interop.Access;
    using Microsoft.Office.Interop.Access.Dao;
    using System.Data;
    using System.Data.OleDb;
    using AccessPing.ParseParam;
    using Microsoft.Office.Core;

    #region KsAnswer System

    /// <summary>
    /// AccessPing中使用的答案解析类
    /// </summary>
    internal class KsAnswerOfString
    {
        /// <summary>
        /// 返回学生的答案
        /// </summary>
        public string KsAnswerTxt { get; set; }

        /// <summary>
        /// 如果返回不是单一值，且不等于标准答案时，返回的答题简要信息
        /// </summary>
        public string KsAnswerDescription { get; set; }

        /// <summary>
        /// 当出现其他错误时，返回的详细错误信息
        /// </summary>
        public string ErrInfo { get; set; }

        /// <summary>
        /// 提供返回的结构体列表
        /// </summary>
        public List<string> LstResult { get; set; }

        /// <summary>
        /// 返回答案的简要说明
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerDesc() 
        {
            // Returns only the stored short description, without the answer text that
            // GetKsAnswerInfo adds.
            return KsAnswerDescription;
        }

        /// <summary>
        /// 返回答案的详细信息
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerInfo()
        {
            // Starts empty, so an object with no list, no text and no description yields "" rather
            // than null.
            string result = "";
            // A non-empty LstResult takes precedence over KsAnswerTxt, and the text is used only
            // when the list is null or empty.
            if (LstResult != null && LstResult.Count > 0)
            {
                // Example: LstResult ["a","b"] with KsAnswerDescription "x" gives "a||b【x】".
                result = string.Join("||", LstResult.ToArray());
            }
            else if (!string.IsNullOrEmpty(KsAnswerTxt))
            {
                result = KsAnswerTxt;
            }
            // The description is appended in 【】 brackets whether the body came from the list, from
            // the text, or is empty.
            if (!string.IsNullOrEmpty(KsAnswerDescription))
            {
                result = result + "【" + KsAnswerDescription + "】";
            }
            return result;
        }
    }

    #endregion KsAnswer System
}

namespace AccessPing.ParseParam
{
    using System;
    using System.IO;

    #region Access解析相关类

    /// <summary>
    /// Answers SQL-driven checks against an Access file: PropKey selects the check, and SQLString
    /// and StdAnswerSQLString supply the statements or query name it uses.
    /// </summary>
    internal class AccessParseParamOfSqlQry : IFindParseParam
    {
        #region IFindParseParam	Members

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

        #region Ext

        /// <summary>
        /// 【查询时，需要执行的SQL语句】
        /// </summary>
        public string SQLString { get; set; }

        /// <summary>
        /// 【查询时，需要执行的SQL语句】；StdAnswerSQLString为标准的SQL语句的查询结果
        /// </summary>
        public string StdAnswerSQLString { get; set; }

        #endregion Ext

        /// <summary>
        /// Returns early with ErrInfo set when the file is missing or PropKey is unsupported, and
        /// only then opens the file through AccessParserUtils.
        /// </summary>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString kac = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                kac.ErrInfo = "文件不存在!";
                return kac;
            }
            // NotSupport is the fallback: a PropKey that Enum.Parse rejects (null, empty or
            // unknown) is treated the same as one that names NotSupport.
            AccessSqlQryEnum qt = AccessSqlQryEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "qrycount" and "QryCount" select the same check.
                qt = (AccessSqlQryEnum)Enum.Parse(typeof(AccessSqlQryEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                qt = AccessSqlQryEnum.NotSupport;
            }
            if (qt == AccessSqlQryEnum.NotSupport)
            {
                kac.ErrInfo = "不支持的属性类型！";
                return kac;
            }
            // Created only after both early exits, so a missing file or bad key never reaches the
            // database.
            AccessParserUtils apu = new AccessParserUtils(FilePathName);
            switch (qt)
            {
                case AccessSqlQryEnum.QryCount:
                    try
                    {
                        // The count comes back already as a string and is stored unchanged as the
                        // answer.
                        kac.KsAnswerTxt = apu.ExecuteScalarCount(this.SQLString);
                    }
                    catch (Exception ex)
                    {
                        kac.ErrInfo = "执行Sql语句'" + this.SQLString + "'时出错：" + ex.Message;
                    }
                    break;

                case AccessSqlQryEnum.ImageSize:
                    try
                    {
                        kac.KsAnswerTxt = apu.GetImageSize(this.SQLString);
                    }
                    catch (Exception e)
                    {
                        kac.ErrInfo = "执行Sql语句'" + this.SQLString + "'时出错：" + e.Message;
                    }
                    break;

                case AccessSqlQryEnum.RecordEqual:
                    try
                    {
                        // The standard statement is passed first and the candidate statement
                        // second; the comparison result string becomes the answer.
                        kac.KsAnswerTxt = apu.CompareRecord(this.StdAnswerSQLString, this.SQLString);
                    }
                    catch
                    {
                        // No exception detail reaches the answer here; only a fixed message is
                        // stored.
                        kac.ErrInfo = "执行Sql出错，详细信息请查看日志";
                    }
                    break;

                case AccessSqlQryEnum.RecordEqualOfQueryReplace:
                    // Here SQLString is passed as the name of a saved query whose SQL text is read
                    // back, and this branch has no try block, so exceptions reach the caller.
                    string querySqlText = apu.GetQuerySQLString(this.SQLString);
                    // The query's Access-style wildcards are converted before comparing it with
                    // the standard statement.
                    string sqlnewText = this.ReplacLikeOperator(querySqlText);
                    kac.KsAnswerTxt = apu.CompareRecord(this.StdAnswerSQLString, sqlnewText);
                    break;

                case AccessSqlQryEnum.RecordEqualOfDao:
                    try
                    {
                        // The standard answer rows are loaded into a DataTable first and then
                        // checked against SQLString.
                        System.Data.DataTable y = apu.QueryAccTableDataBySql(this.StdAnswerSQLString);
                        kac.KsAnswerTxt = apu.GetAccessDaoRecordSet(y, this.SQLString);
                    }
                    catch (AccessResultException arex)
                    {
                        // An AccessResultException is treated as a graded outcome and goes into
                        // the description, while any other exception goes into ErrInfo.
                        kac.KsAnswerDescription = arex.Message;
                    }
                    catch (Exception ex)
                    {
                        kac.ErrInfo = ex.Message;
                    }
                    break;
            }
            return kac;
        }

        /// <summary>
        /// From the first "like" found case-insensitively onward, every "*" becomes "%" and every
        /// "?" becomes "_", and the text before it is left alone. Example: "SELECT * FROM T WHERE n
        /// LIKE 'A*'" keeps the leading "*" and becomes "... LIKE 'A%'".
        /// </summary>
        private string ReplacLikeOperator(string ksQuerySqlText)
        {
            string _like = "like";
            int index = ksQuerySqlText.IndexOf(_like, StringComparison.OrdinalIgnoreCase);
            string newText;
            // With no "like" in the text, it is returned unchanged.
            if (index == -1)
            {
                newText = ksQuerySqlText;
            }
            else
            {
                newText = ksQuerySqlText.Substring(0, index) + ksQuerySqlText.Substring(index).Replace("*", "%").Replace("?", "_");
            }
            return newText;
        }

        #endregion IFindParseParam Members

        #region IFindParseParam Member

        public string GetFindParseParamToString()
        {
            // Always throws, so callers must not use this member on this type.
            throw new NotImplementedException();
        }

        #endregion IFindParseParam Member
    }
    #endregion Access解析相关类
}
