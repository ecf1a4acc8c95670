/*
 * Turns one custom-parameter XML element into a concrete checker and asks that checker for the
 * value to examine in an Excel file. GetKsAnswer reads WepType from the stored element, always
 * asks for the COM way of parsing, and passes the element to ParseFindParam. ParseFindParam picks
 * a class by WepType, copies the element's attributes into its properties, and returns it.
 * GetKsAnswer then hands the file object and resource path to that checker. A PingException is
 * raised for unknown types, for types that lack the requested parsing way, and for a nested Custom
 * type. xeFindParams must be set before GetKsAnswer is called.
 */
using System;
using System.Xml;
using GalleRio.Utils;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    /// <summary>
    /// 自定义参数
    /// </summary>
    class ExcelParseParamOfCustom : IFindParseParam
    {
        /// <summary>
        /// Element that holds WepType and all the attributes for the checker that is built. It is
        /// read only when GetKsAnswer runs, so it must be assigned first; if it is null, the first
        /// GetAttribute call fails.
        /// </summary>
        public XmlElement xeFindParams;

        /**
         * <summary>
         * 按参数配置获取考核价值
         * </summary>
         * 
         * <param name="obj">excel文件对象</param>
         * <param name="scoringResourcePath">评分资源路径</param>
         * 
         * <returns>考核价值</returns>
         */
        public override KsAnswerOfString GetKsAnswer(object obj, String scoringResourcePath)
        {
            // XmlElement.GetAttribute returns an empty string when an attribute is absent. A
            // missing WepType therefore matches no branch and ends in the "unsupported type"
            // PingException.
            string WepType = xeFindParams.GetAttribute("WepType");
            //0 表示OpenXml方式，1表示COM方式
            int ParseType = 1;

            // Because ParseType is fixed at 1, the branches that exist only for OpenXML can never
            // succeed from here. The Subtotal branch always throws when reached through this call.
            IFindParseParam IXml = ParseFindParam(WepType, ParseType, xeFindParams);
            // A Custom checker built from this same element would only choose Custom again, so it
            // is refused here.
            if (IXml is ExcelParseParamOfCustom)
            {
                throw new PingException("暂不支持题型'" + WepType + "'的解析");
            }
            // The result comes entirely from the chosen checker. This class adds nothing to the
            // answer beyond picking and filling that checker.
            return IXml.GetKsAnswer(obj, scoringResourcePath);
        }

        /// <summary>
        /// 根据配置返回处理参数
        /// </summary>
        /// <param name="WepType">参数类型</param>
        /// <param name="xmlElement5">参数节点</param>
        /// <returns>对应配置的参数实体</returns>
        /// <param name="ParseType">对应配置的解析方式(0位OpenXML方式，1为Com方式)</param>
        private IFindParseParam ParseFindParam(string WepType, int ParseType, XmlElement xmlElement5)
        {
            // WepType is matched without regard to case, so "parafind" and "ParaFind" pick the
            // same branch. The branches are tried in order and the first match returns.
            if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // An OpenXML instance is created first and replaced below when ParseType is 1.
                // Both classes share the abstract base, so the attribute copying that follows
                // serves either way of parsing.
                AbstractExcelParseParamOfParaFind a = new OpenXML.ExcelParseParamOfParaFindXml();

                if (ParseType == 1)
                {
                    a = new ExcelParseParamOfParaFindCom();
                }

                a.SheetName = xmlElement5.GetAttribute("SheetName");
                // When SheetNameAlias is empty, 1 is used. Otherwise the text goes through
                // ScoringConst.SetFindParam. Most branches below repeat this same default.
                a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                a.Row = xmlElement5.GetAttribute("Row");
                a.Range = xmlElement5.GetAttribute("Range");
                a.FindParams = xmlElement5.GetAttribute("FindParams");
                // The attribute read here is named "FindReault". ParaTitleFind reads "FindResult"
                // instead, so the configuration for each type must use the name that its branch
                // reads.
                a.FindResult = xmlElement5.GetAttribute("FindReault");
                a.FindContent = xmlElement5.GetAttribute("Find");
                // An empty FindTableIndex gives 0. Any other text goes to Convert.ToInt32, which
                // throws FormatException if the text is not an integer, such as "a1".
                a.SheetIndex =  (xmlElement5.GetAttribute("FindTableIndex") != "") ? Convert.ToInt32(xmlElement5.GetAttribute("FindTableIndex")) : 0;
                // The number from SetFindParam is cast straight to BorderEnu. The cast does not
                // check the value, so a number outside the enum's members is kept as is.
                a.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                a.FormatString = xmlElement5.GetAttribute("FormatString");
                a.Define1 = xmlElement5.GetAttribute("Define1");
                a.Define2 = xmlElement5.GetAttribute("Define2");
                a.Define3 = xmlElement5.GetAttribute("Define3");
                a.Define4 = xmlElement5.GetAttribute("Define4");
                a.Define5 = xmlElement5.GetAttribute("Define5");
                a.Define6 = xmlElement5.GetAttribute("Define6");
                a.Define7 = xmlElement5.GetAttribute("Define7");
                a.Define8 = xmlElement5.GetAttribute("Define8");
                // The expected answer is built from the same element. Every branch that returns a
                // checker, except Custom, sets OpvbKey this way.
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            //考核Excel中单元格或区域在内部的边框样式
            else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Border has only a COM checker. When ParseType is 0 the element is rejected
                // rather than handled by another class.
                if (ParseType == 1)
                {
                    AbstractExcelParseParamOfBorder a = new ExcelParseParamOfBorderCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    a.Row = xmlElement5.GetAttribute("Row");
                    a.Range = xmlElement5.GetAttribute("Range");
                    a.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[Border]不存在OpenXML解析方式");
                }
            }
            //考核Excel中单元格或区域在条件样式
            else if ("FormatCondition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                AbstractExcelParseParamOfFormatCondition a = new OpenXML.ExcelParseParamOfFormatConditionXml();

                if (ParseType == 1)
                {
                    a = new ExcelParseParamOfFormatConditionCom();
                }

                a.SheetName = xmlElement5.GetAttribute("SheetName");
                a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                a.Row = xmlElement5.GetAttribute("Row");
                a.Range = xmlElement5.GetAttribute("Range");
                // An empty Find_FormatConditionsIndex is replaced with "0" before conversion, so a
                // missing attribute gives 0. Non-numeric text still throws in Convert.ToInt32.
                a.Find_FormatConditionsIndex = Convert.ToInt32(xmlElement5.GetAttribute("Find_FormatConditionsIndex") == "" ? "0" : xmlElement5.GetAttribute("Find_FormatConditionsIndex"));
                a.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                a.Define1 = xmlElement5.GetAttribute("Define1");
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            //excel工作表标签
            else if ("WorksheetTab".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParseParamOfWorkSheetTab a = new ExcelParseParamOfWorkSheetTabCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    // SheetNum gets no default here. An empty attribute is passed to SetFindParam
                    // unchanged.
                    a.SheetNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNum"));
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[WorksheetTab]不存在OpenXML解析方式");
                }
            }
            //图表
            else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Chart does not read Row or Range; it locates the chart through FndChartIndex and
                // the series fields below. It starts as an OpenXML instance and switches to COM
                // when ParseType is 1.
                AbstractExcelParseParamOfCharts a = new OpenXML.ExcelParseParamOfChartsXml();

                if (ParseType == 1)
                {
                    a = new ExcelParseParamOfChartsCom();
                }

                a.SheetName = xmlElement5.GetAttribute("SheetName");
                a.FndChartIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("FndChartIndex"));
                // Series index is forced to at least 1. If SetFindParam yields 0 or -2, 1 is
                // stored; if it yields 3, 3 is stored. SetFindParam is called twice on the same
                // text to compare and then to assign.
                a.Find_SeriesIndex = (ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesIndex")) <= 0 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesIndex")));
                a.Find_SeriesPoints = (ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints")) <= 0 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints")));
                // The point format comes from the attribute "PointsFormat", not from a name
                // matching the property.
                a.Find_SeriesPointsFormat = xmlElement5.GetAttribute("PointsFormat");
                a.SeriesName = xmlElement5.GetAttribute("SeriesName");
                a.SheetNameAlias = String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                // SortIndexNum defaults to 1 only when the attribute is empty. Unlike the series
                // fields above, a non-empty value that parses to 0 is kept as 0.
                a.SortIndexNum = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SortIndexNum")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SortIndexNum")));
                a.Define1 = xmlElement5.GetAttribute("Define1");
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            //文本段落中字体的样式
            else if ("ParaFont".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                AbstractExcelParamOfParaFont a = new OpenXML.ExcelParseParamOfParaFontXml();

                if (ParseType == 1)
                {
                    a = new ExcelParseParamOfParaFontCom();
                }

                a.SheetName = xmlElement5.GetAttribute("SheetName");
                a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                a.Row = xmlElement5.GetAttribute("Row");
                a.Col = xmlElement5.GetAttribute("Col");
                // This branch parses SortIndexNum with StringUtils.SetFindParam rather than
                // ScoringConst.SetFindParam, and it applies no default for an empty attribute.
                a.SortIndexNum = (StringUtils.SetFindParam(xmlElement5.GetAttribute("SortIndexNum")));
                a.Define1 = xmlElement5.GetAttribute("Define1");
                a.Define2 = xmlElement5.GetAttribute("Define2");
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            else if ("Subtotal".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Subtotal has only an OpenXML checker, so a COM request is refused before any
                // object is created.
                if (ParseType == 1)
                {
                    throw new PingException("[Subtotal]不存在Com解析方式");
                }
                AbstractExcelParamOfSubtotal a = new OpenXML.ExcelParseParamOfSubtotalXml();
                a.SheetName = xmlElement5.GetAttribute("SheetName");
                a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            //excel单一表格功能、样式判断
            else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParamOfTable a = new ExcelParseParamOfTableCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    // An empty FindTableIndex gives 0, and non-numeric text makes Convert.ToInt32
                    // throw. The value lands in FndTableIndex, while ParaFind uses the same
                    // attribute for SheetIndex.
                    a.FndTableIndex = (xmlElement5.GetAttribute("FindTableIndex") != "") ? Convert.ToInt32(xmlElement5.GetAttribute("FindTableIndex")) : 0;
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[Table]不存在OpenXML解析方式");
                }
            }
            //透视表
            else if ("PivotTable".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParamOfPivotTable a = new ExcelParseParamOfPivotTableCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    a.ExcelFieldName = xmlElement5.GetAttribute("ExcelFieldName");
                    a.FilterIndexNum = (ScoringConst.SetFindParam(xmlElement5.GetAttribute("FilterIndexNum")));
                    // PivotTablesNum defaults to 1 when empty. FilterIndexNum, just above, gets no
                    // such default.
                    a.PivotTablesNum = (String.IsNullOrEmpty(xmlElement5.GetAttribute("PivotTablesNum")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("PivotTablesNum")));
                    a.ExcelFieldType = xmlElement5.GetAttribute("ExcelFieldType");
                    a.SourceName = xmlElement5.GetAttribute("SourceName");
                    a.Range = xmlElement5.GetAttribute("Range");
                    // The Cell property is filled from the "Row" attribute. Configuration for
                    // pivot tables therefore gives the cell under Row.
                    a.Cell = xmlElement5.GetAttribute("Row");
                    a.Find = xmlElement5.GetAttribute("Find");
                    a.Define1 = xmlElement5.GetAttribute("Define1");
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[PivotTable]不存在OpenXML解析方式");
                }
            }
            //考核Excel中固定行列的查找结果判断
            else if ("ParaTitleFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParamOfParaTitleFind a = new ExcelParseParamOfParaTitleFindCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    a.Row = xmlElement5.GetAttribute("Row");
                    a.Range = xmlElement5.GetAttribute("Range");
                    a.Find = xmlElement5.GetAttribute("Find");
                    // FindNum is parsed with SetFindParam and has no default. FindResult is then
                    // read from "FindResult", spelled correctly in this branch.
                    a.FindNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("FindNum"));
                    a.FindResult = xmlElement5.GetAttribute("FindResult");
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[ParaTitleFind]不存在OpenXML解析方式");
                }
            }
            //考核Excel整体功能、样式判断
            else if ("Workbook".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                AbstractExcelParseParamOfWorkbook a = new OpenXML.ExcelParseParamOfWorkbookXml();

                if (ParseType == 1)
                {
                    a = new ExcelParseParamOfWorkbookCom();
                }

                // Workbook reads no SheetName; it needs only Find, the alias and the expected
                // answer. It is available both ways, starting as OpenXML and switching to COM when
                // ParseType is 1.
                a.Find = xmlElement5.GetAttribute("Find");
                a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return a;
            }
            //表考核excel中sheet表的判断
            else if ("Sheet".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParseParamOfWorkOrChartSheetTab a = new ExcelParseParamOfWorkOrChartSheetTabCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    // As with WorksheetTab, SheetNum is passed through SetFindParam without a
                    // default. This branch builds a class that handles both work sheets and chart
                    // sheets.
                    a.SheetNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNum"));
                   
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[Sheet]不存在OpenXML解析方式");
                }
            }
            else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType == 1)
                {
                    AbstractExcelParamOfPageSetup a = new ExcelParseParamOfPageSetupCom();
                    a.SheetName = xmlElement5.GetAttribute("SheetName");
                    a.SheetNameAlias = (String.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias")));
                    // Define1 follows three cases. Empty becomes "0". "H" or "V", in any case, is
                    // kept exactly as written, so "h" stays "h". Any other text is parsed by
                    // SetFindParam and turned back into a string.
                    a.Define1 = (String.IsNullOrEmpty(xmlElement5.GetAttribute("Define1"))) ? "0" : (("H".Equals(xmlElement5.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase) || "V".Equals(xmlElement5.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase)) ? xmlElement5.GetAttribute("Define1") : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Define1")).ToString());
                    a.Define2 = xmlElement5.GetAttribute("Define2");
                    a.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                    return a;
                }
                else
                {
                    throw new PingException("[PageSetup]不存在OpenXML解析方式");
                }
            }
            else if ("Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Custom is accepted only for COM and returns a new ExcelParseParamOfCustom
                // holding this same element. Only its element is set; OpvbKey is left untouched.
                if (ParseType == 1)
                {
                    // When reached from GetKsAnswer, this object is the one refused by the type
                    // check there.
                    ExcelParseParamOfCustom a = new ExcelParseParamOfCustom();
                    a.xeFindParams = xmlElement5;
                    return a;
                }
                else
                {
                    throw new PingException("[Custom]不存在OpenXML解析方式");
                }
            }
            else
                throw new PingException("暂不支持题型'" + WepType + "'的解析");
        }


    }
}
