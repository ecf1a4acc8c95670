/*
 * Answers a query about a report in an Access database file, chosen by PropKey and mapped to an
 * AccessReportEnum case. GetKsAnswer checks that the file exists, parses the key, and then sends
 * the case to one of four AccessParserUtils lookups: control properties, grouping and sorting,
 * report-level properties, or a property found through Define1 and Define2. Every lookup needs
 * ReportName, and all except the report-level ones also need ColumnName. Results,
 * AccessResultException messages and other errors go into separate fields of a single
 * KsAnswerOfString, which is returned.
 */
using System;

//需要的名称空间
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using System.IO;
using System.Xml.Serialization;

namespace AccessPing.ParseParam
{
    /// <summary>
    /// Access分析格式的传入参数模型
    /// </summary>
    class AccessParseParamOfReport : IFindParseParam
    {
        #region IFindParseParam 成员
        /// <summary>
        /// 属性类型
        /// </summary>
        public string PropKey { get; set; }
        /// <summary>
        /// 属性类型描述
        /// </summary>
        public string PropKeyDesc { get; set; }
        /// <summary>
        /// 关键字参数 暂时废掉 使用针对模型的参数 比如对于Access  使用IF_ReportParam
        /// </summary>
        public string PropKeyParam { get; set; }

        /// <summary>
        /// 返回值的数据库类型
        /// </summary>
        public string ReturnDataType { get; set; }

        /// <summary>
        /// 预定义1
        /// </summary>
        public string Define1 { get; set; }
        /// <summary>
        /// 预定义2
        /// </summary>
        public string Define2 { get; set; }
        /// <summary>
        /// 预定义3
        /// </summary>
        public string Define3 { get; set; }
        /// <summary>
        /// 预定义4
        /// </summary>
        public string Define4 { get; set; }
        /// <summary>
        /// 预定义5
        /// </summary>
        public string Define5 { get; set; }
        /// <summary>
        /// 预定义6
        /// </summary>
        public string Define6 { get; set; }
        /// <summary>
        /// 预定义7
        /// </summary>
        public string Define7 { get; set; }
        /// <summary>
        /// 预定义8
        /// </summary>
        public string Define8 { get; set; }
        #endregion

        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName { get; set; }
        /// <summary>
        /// 字段名称(对于报表Control对象 对于表为字段)
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 根据FilePathName返回具体的Ks结果
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksa = new KsAnswerOfString();
            if (!File.Exists(FilePathName))
            {
                ksa.ErrInfo = "文件不存在!";
            }
            else
            {
                AccessReportEnum accessRepPropEnum = AccessReportEnum.NotSupport;
                try
                {
                    // The match ignores case. A null PropKey or a name that is not in the enum
                    // throws, and the catch below turns that into NotSupport, so the caller gets
                    // the "unsupported property type" message in ErrInfo instead of an exception.
                    accessRepPropEnum = (AccessReportEnum)Enum.Parse(typeof(AccessReportEnum), this.PropKey, true);//枚举，类型，忽略大小写
                }
                catch (System.Exception)
                {
                    accessRepPropEnum = AccessReportEnum.NotSupport;
                }

                if (AccessReportEnum.NotSupport == accessRepPropEnum)
                {
                    ksa.ErrInfo = "不支持的属性类型！";
                }
                else
                {
                    // One parser instance, built from the checked path, serves whichever branch of
                    // the switch runs. Its construction is outside the per-branch try blocks.
                    AccessParserUtils apu = new AccessParserUtils(FilePathName);
                    // The case labels group the enum members by which parser method answers them.
                    // A parsed value that matches none of the labels runs no branch and returns an
                    // answer with no fields set by this method.
                    switch (accessRepPropEnum)
                    {
                        case AccessReportEnum.IsExistsCtlOfReport:
                        case AccessReportEnum.GetCtlType:
                        case AccessReportEnum.GetSectionOfCtlReport:
                        case AccessReportEnum.ReportBodyPropControlSource:
                        case AccessReportEnum.ReportControlTop:
                        case AccessReportEnum.ReportControlLeft:
                        case AccessReportEnum.IsExistsLabelCtlOfReport:
                        case AccessReportEnum.GetReportCtlText:
                        case AccessReportEnum.ReportCtlForeColor:
                        case AccessReportEnum.ReportCtlBackColor:
                        case AccessReportEnum.ReportCtlFontName:
                        case AccessReportEnum.ReportCtlFontSize:
                        case AccessReportEnum.ReportCtlFontWeight:
                        case AccessReportEnum.ReportCtlFontItalic:
                        case AccessReportEnum.ReportBodyPropFormat:
                            try
                            {
                                // Each of the fifteen control-level members above is passed
                                // through unchanged, so GetReportCtlPropInfo picks the property
                                // from the enum value. ColumnName names the report control, not a
                                // table field.
                                string strCaption = apu.GetReportCtlPropInfo(this.ReportName, this.ColumnName, accessRepPropEnum);
                                ksa.KsAnswerTxt = strCaption;
                            }
                            catch (AccessResultException arexp)
                            {
                                // In every branch an AccessResultException is kept apart from
                                // ordinary errors: only its message is stored, as
                                // KsAnswerDescription, and KsAnswerTxt is not assigned because the
                                // call threw before the assignment.
                                ksa.KsAnswerDescription = arexp.Message;
                            }
                            catch (System.Exception ex)
                            {
                                ksa.ErrInfo = ex.Message;
                            }
                            break;
                        case AccessReportEnum.ReportGroupLevel:
                        case AccessReportEnum.GroupInterval:
                        case AccessReportEnum.ReportSortOrder:
                            try
                            {
                                // Grouping level, group interval and sort order all take
                                // ColumnName as the field the grouping or sorting refers to,
                                // together with the specific enum member.
                                string strRecordSource = apu.GetReportGroupLevel(this.ReportName, this.ColumnName, accessRepPropEnum);
                                ksa.KsAnswerTxt = strRecordSource;
                            }
                            catch (AccessResultException arexp)
                            {
                                ksa.KsAnswerDescription = arexp.Message;
                            }
                            catch (System.Exception ex)
                            {
                                ksa.ErrInfo = ex.Message;
                            }
                            break;
                        case AccessReportEnum.ReportRecordSource:
                        case AccessReportEnum.ReportCaption:
                            try
                            {
                                // Record source and caption belong to the report itself, so
                                // ColumnName is not passed here.
                                string strRecordSource = apu.GetReportPropInfo(this.ReportName, accessRepPropEnum);
                                ksa.KsAnswerTxt = strRecordSource;
                            }
                            catch (AccessResultException arexp)
                            {
                                ksa.KsAnswerDescription = arexp.Message;
                            }
                            catch (System.Exception ex)
                            {
                                ksa.ErrInfo = ex.Message;
                            }
                            break;
                        case AccessReportEnum.ReportPropValueByTypeProp:
                            try
                            {
                                // This is the only branch that reads the Define properties.
                                // Define1 and Define2 are passed alongside ReportName and
                                // ColumnName and are not parsed by this method, so their meaning
                                // comes entirely from GetRepPropValueByTypeProp.
                                string strPropValue = apu.GetRepPropValueByTypeProp(this.ReportName, this.ColumnName, this.Define1, this.Define2);
                                ksa.KsAnswerTxt = strPropValue;
                            }
                            catch (AccessResultException arexp)
                            {
                                ksa.KsAnswerDescription = arexp.Message;
                            }
                            catch (System.Exception ex)
                            {
                                ksa.ErrInfo = ex.Message;
                            }
                            break;
                    }
                }
            }

            // At most one of KsAnswerTxt, KsAnswerDescription or ErrInfo is set by this method on
            // any path, so callers can tell a result, an expected lookup outcome and a failure
            // apart.
            return ksa;
        }
    }
}
