/*
 * Answers report checks on an Access file. After confirming the file exists and mapping PropKey
 * case-insensitively onto AccessReportEnum, GetKsAnswer sorts the supported values into four
 * families. Each family goes to a matching AccessParserUtils call: control properties, grouping
 * and sorting levels, report-level properties, and a lookup steered by Define1 and Define2. The
 * returned string is used as the answer as is, and errors land in ErrInfo.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    class AccessParseParamOfReport : IFindParseParam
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

        public string Define7{ get; set; }

        public string Define8 { get; set; }
        
        public string ReportName { get; set; }
        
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
            AccessReportEnum accessRepEnuTmp = AccessReportEnum.NotSupport;
            // Null or unknown keys become NotSupport through the catch and are rejected with the
            // unsupported-type message.
            try
            {
                accessRepEnuTmp = (AccessReportEnum)Enum.Parse(typeof(AccessReportEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                accessRepEnuTmp = AccessReportEnum.NotSupport;
            }
            if (accessRepEnuTmp == AccessReportEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {

                // The parser is created inside the try, so a failure while constructing it also
                // ends up in ErrInfo.
                AccessParserUtils accParser = new AccessParserUtils(FilePathName);
                switch (accessRepEnuTmp)
                {
                    // These values share one call that receives ReportName, ColumnName and the
                    // value itself. A further control property only reaches the parser once it is
                    // listed among these labels.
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
                        {
                            string ksResultTmp = accParser.GetReportCtlPropInfo(this.ReportName, this.ColumnName, accessRepEnuTmp);
                            ksResult.KsAnswerTxt = ksResultTmp;
                        }
                        break;
                    // Grouping and sorting values pass ColumnName to GetReportGroupLevel together
                    // with the chosen value.
                    case AccessReportEnum.ReportGroupLevel:
                    case AccessReportEnum.GroupInterval:
                    case AccessReportEnum.ReportSortOrder:
                        {
                            string ksResultTmp = accParser.GetReportGroupLevel(this.ReportName, this.ColumnName, accessRepEnuTmp);
                            ksResult.KsAnswerTxt = ksResultTmp;
                        }
                        break;
                    // Report-wide properties take no control name, so only ReportName and the
                    // value are passed.
                    case AccessReportEnum.ReportRecordSource:
                    case AccessReportEnum.ReportCaption:
                        {
                            string ksResultTmp = accParser.GetReportPropInfo(this.ReportName, accessRepEnuTmp);
                            ksResult.KsAnswerTxt = ksResultTmp;
                        }
                        break;
                    case AccessReportEnum.ReportPropValueByTypeProp:
                        {
                            // This lookup also forwards Define1 and Define2 unchanged to the
                            // parser.
                            string ksResultTmp = accParser.GetRepPropValueByTypeProp(this.ReportName,this.ColumnName, this.Define1, this.Define2);
                            ksResult.KsAnswerTxt = ksResultTmp;
                        }
                        break;
                    // Any parsed value not listed above leaves the answer empty and sets no error.
                    default:
                        break;
                }
            }
            catch (AccessResultException arex)
            {
                // Parser errors keep their own text, and any other exception becomes the generic
                // failure message.
                ksResult.ErrInfo = arex.Message;
            }
            catch (Exception)
            {
                ksResult.ErrInfo = "获取信息或执行失败";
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
