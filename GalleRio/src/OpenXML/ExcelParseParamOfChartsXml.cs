/*
 * Reads one property of a bar chart data series from an open spreadsheet document and returns it
 * as answer text or an error message. GetKsAnswer parses the requested property from
 * OpvbKey.PropKey, finds the worksheet by name or position, then takes the FndChartIndex-th chart
 * part of its drawings and the Find_SeriesIndex-th series of the first 3-D or, failing that, flat
 * bar chart. For the solid-fill theme colour it reads the scheme colour and its luminance
 * adjustments, and TestExcelContentChange_xml turns the raw scheme name and index into display
 * labels, the index labels depending on the theme's name. Each call overwrites the two part
 * fields.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;
using DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// 图表操作继承类[内部OpenXML解析]
    /// </summary>
    class ExcelParseParamOfChartsXml : AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Workbook part of the document given to the latest GetKsAnswer call; it stays set after
        /// the call returns and is handed to TestExcelContentChange_xml for the theme lookup.
        /// </summary>
        private WorkbookPart wbPart = null;
        /// <summary>
        /// Worksheet part of the sheet found in the latest call; only GetKsAnswer reads it.
        /// </summary>
        private WorksheetPart sp = null;

        /// <summary>
        /// 获取结果
        /// </summary>
        /// <param name="obj">SpreadsheetDocument类型</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            // Each early return below sets only ErrInfo on this object; a successful read sets
            // KsAnswerTxt instead.
            KsAnswerOfString ksAns = new KsAnswerOfString();

            // 'as' gives null instead of throwing for any other argument type, including null, so
            // the caller gets an error message rather than an exception.
            SpreadsheetDocument spreaDoc = obj as SpreadsheetDocument;
            if (spreaDoc == null)
            {
                ksAns.ErrInfo = "[ExcelParseParamOfChartsXml]不是要求的SpreadsheetDocument类型";
                return ksAns;
            }


            // NotSupport doubles as the failure marker: Enum.Parse throws on an unknown name, and
            // the catch maps that to the same value as an explicitly unsupported property.
            ExcelChartsEnu chartsEnu = ExcelChartsEnu.NotSupport;
            try
            {
                // Matching ignores case, so e.g. "seriesinteriorsolidthemecolor" selects
                // SeriesInteriorSolidThemeColor.
                chartsEnu = (ExcelChartsEnu)Enum.Parse(typeof(ExcelChartsEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                chartsEnu = ExcelChartsEnu.NotSupport;
            }

            if (chartsEnu == ExcelChartsEnu.NotSupport)
            {
                ksAns.ErrInfo = "不支持的属性类型！";
                return ksAns;
            }

            // The lookups below can throw on a missing part or element, e.g. a sheet with no
            // drawings part; the catch at the end turns any such exception into the generic
            // invalid-property message, replacing any ErrInfo set earlier in this block.
            try
            {
                wbPart = spreaDoc.WorkbookPart;
                // The sheet is first looked up by display name. If that fails, SheetNameAlias is
                // its 1-based position in the workbook, e.g. alias 2 is the second sheet.
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    theSheet = wbPart.Workbook.Descendants<Sheet>().ElementAtOrDefault(SheetNameAlias - 1);
                    if (theSheet == null)
                    {
                        ksAns.ErrInfo = "不存在'" + SheetName + "'Sheet";
                        return ksAns;
                    }
                }

                // The sheet element carries only a relationship id; resolving it through the
                // workbook part yields the worksheet part that owns the drawings.
                sp = (WorksheetPart)wbPart.GetPartById((string)theSheet.Id);
                int chartCnt = sp.DrawingsPart.ChartParts.Count();
                // FndChartIndex is 1-based: with 2 charts, index 3 is rejected here and index 2
                // becomes element 1 on the next step.
                if (chartCnt < FndChartIndex)
                {
                    ksAns.ErrInfo = "没有找到第" + FndChartIndex + "个Chart";
                    return ksAns;
                }

                ChartPart achartPart = sp.DrawingsPart.ChartParts.ElementAtOrDefault(FndChartIndex - 1);
                // Only the first chart element of the chart space is examined.
                C.Chart achart = achartPart.ChartSpace.Descendants<C.Chart>().FirstOrDefault();
                //图表系列格式
                C.BarChartSeries abarChartSeries = null;
                // A 3-D bar chart takes precedence over a flat one, and a plot area with neither
                // leaves the series null; the series is picked by the 1-based Find_SeriesIndex
                // among all bar series of that chart.
                if (achart.PlotArea.Descendants<C.Bar3DChart>().FirstOrDefault() != null)
                {
                    abarChartSeries = achart.PlotArea.Descendants<C.Bar3DChart>().FirstOrDefault().Descendants<C.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1);
                }
                else if (achart.PlotArea.Descendants<C.BarChart>().FirstOrDefault() != null)
                {
                    // For a flat bar chart a missing series is reported by message; for a 3-D
                    // chart the series simply stays null.
                    if (achart.PlotArea.Descendants<C.BarChart>().FirstOrDefault().Descendants<C.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1) != null)
                    {
                        abarChartSeries = achart.PlotArea.Descendants<C.BarChart>().FirstOrDefault().Descendants<C.BarChartSeries>().ElementAtOrDefault(Find_SeriesIndex - 1);
                    }
                    else
                    {
                        ksAns.ErrInfo = "未设置过图表系列格式";
                    }
                }

                // Only this property produces answer text; no other supported value sets
                // KsAnswerTxt in this method.
                if (chartsEnu == ExcelChartsEnu.SeriesInteriorSolidThemeColor)
                {
                    // ThemeColorName1 holds the scheme colour name, ThemeColorName2 its numeric
                    // index, and the two Add strings the dark and light shading suffixes; the
                    // branches below fill at most one suffix.
                    String ThemeColorName1 = "";
                    String ThemeColorName2 = "";
                    String ThemeColorNameAdd1 = "";
                    String ThemeColorNameAdd2 = "";
                    if (abarChartSeries.ChartShapeProperties != null)
                    {
                        SolidFill aSolidFill = abarChartSeries.ChartShapeProperties.Descendants<SolidFill>().FirstOrDefault();
                        if (aSolidFill != null)
                        {
                            if (aSolidFill.SchemeColor != null)
                            {
                                // The enumeration name is lower-cased so it can be matched against
                                // the lower-case keys in TestExcelContentChange_xml.
                                ThemeColorName1 = aSolidFill.SchemeColor.Val.Value.ToString().ToLower();
                                // The same colour as the number of its enumeration member,
                                // compared below against "0", "1" and "2" and later mapped to a
                                // colour label.
                                ThemeColorName2 = Convert.ToInt32(aSolidFill.SchemeColor.Val.Value).ToString();
                                // -1 marks an absent adjustment element; present values are in
                                // thousandths of a percent, which the divisions by 1000 below rely
                                // on.
                                int LuminanceOffsetVal = -1;
                                int LuminanceModulationVal = -1;
                                if (aSolidFill.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault() != null)
                                {
                                    LuminanceOffsetVal = (int)aSolidFill.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault().Val;
                                }
                                if (aSolidFill.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault() != null)
                                {
                                    LuminanceModulationVal = (int)aSolidFill.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault().Val;
                                }
                                //如果只存在lumMod元素，则以lumMod元素值为准
                                if (LuminanceOffsetVal == -1 && LuminanceModulationVal > -1)
                                {
                                    // Integer division, e.g. lumMod 75000 gives 100 - 75 = "深色
                                    // 25%", while 66500 truncates to 66 and gives "深色 34%".
                                    ThemeColorNameAdd2 = "深色 " + (100 - LuminanceModulationVal / 1000) + "%";
                                }//如果只存lumOff元素，则以lumOff元素值为准
                                else if (LuminanceOffsetVal > -1 && LuminanceModulationVal == -1)
                                {
                                    // For example lumOff 40000 gives "淡色 40%".
                                    ThemeColorNameAdd1 = "淡色 " + (LuminanceOffsetVal / 1000) + "%";
                                }
                                else if (LuminanceOffsetVal > -1 && LuminanceModulationVal > -1)
                                {
                                    // With both adjustments present, indices 0 and 2 always get a
                                    // dark suffix and index 1 always a light one, whatever the
                                    // offset value.
                                    if (ThemeColorName2 == "0" || ThemeColorName2 == "2")//白色、黑色比较特殊
                                    {
                                        ThemeColorNameAdd2 = "深色 " + (100 - LuminanceModulationVal / 1000) + "%";
                                    }
                                    else if (ThemeColorName2 == "1")
                                    {
                                        ThemeColorNameAdd1 = "淡色 " + (LuminanceOffsetVal / 1000) + "%";
                                    }
                                    else if (Convert.ToInt32(ThemeColorName2) > 2)//其它颜色则用明度越高，则显示明色加，明度越低则显示深色加
                                    {
                                        // For higher indices the offset decides: lumMod 60000 with
                                        // lumOff 40000 gives 40, not below 40, so "淡色 40%"; with
                                        // lumOff 20000 instead the result is "深色 40%" from the
                                        // lumMod.
                                        if ((LuminanceOffsetVal / 1000) < 40)
                                        {
                                            ThemeColorNameAdd2 = "深色 " + (100 - LuminanceModulationVal / 1000) + "%";
                                        }
                                        else
                                        {
                                            ThemeColorNameAdd1 = "淡色 " + (LuminanceOffsetVal / 1000) + "%";
                                        }
                                    }
                                }

                                // Raw values are replaced by display labels; a value with no
                                // mapping becomes an empty string, and the separating space still
                                // appears in the answer.
                                ThemeColorName1 = TestExcelContentChange_xml("ThemeColorName1", wbPart, ThemeColorName1);
                                ThemeColorName2 = TestExcelContentChange_xml("SchemeColorName2", wbPart, ThemeColorName2);
                                // The answer is the index label, a space, the name label, then a
                                // comma and the suffix when one exists, e.g. "蓝色 个性色 1,深色 25%";
                                // with no suffix the comma is left out.
                                ksAns.KsAnswerTxt = ThemeColorName2 + " " + ThemeColorName1 + (String.IsNullOrWhiteSpace(ThemeColorNameAdd2 + ThemeColorNameAdd1) ? "" : "," + ThemeColorNameAdd2 + ThemeColorNameAdd1);

                            }
                            else if (aSolidFill.RgbColorModelHex != null)
                            {//RGB十六进制值转成十进制
                                // The hex value of the RGB colour element, e.g. "FF0000", becomes
                                // its decimal form 16711680 as the answer text.
                                ThemeColorName1 = aSolidFill.RgbColorModelHex.Val.Value;
                                ksAns.KsAnswerTxt = Convert.ToInt32(ThemeColorName1, 16).ToString();
                            }
                            else
                            {
                                // Reached for a solid fill that has neither a scheme colour nor a
                                // hex RGB colour element.
                                ksAns.ErrInfo = "第 " + Find_SeriesIndex + " 个数据系列的底纹颜色未设置成主题颜色";
                            }
                        }
                        else
                        {
                            ksAns.ErrInfo = "第 " + Find_SeriesIndex + " 个数据系列的底纹主题颜色未设置成纯色填充";
                        }
                    }
                    else
                    {
                        ksAns.ErrInfo = "未设置过第 " + Find_SeriesIndex + " 个数据系列的底纹的主题颜色";
                    }
                }//End if (chartsEnu == ExcelChartsEnu.SeriesInteriorSolidThemeColor)

            }
            catch
            {
                // Any exception from the lookup and read steps ends here instead of reaching the
                // caller, who sees only this message.
                ksAns.ErrInfo = "无效属性信息";
            }

            return ksAns;
        }//End GetKsAnswer

        #region 取内部OpenXml解出来文档，格式转成Excel需要格式
        /// <summary>
        /// 测试Excel数据格式转化
        /// </summary>
        /// <param name="tTestSource">转化类型：ThemeColorName1主题颜色名称；SchemeColorName2主题颜色序号</param>
        /// <param name="tTestContent">测试内容</param>
        /// <returns>测试结果</returns>
        public String TestExcelContentChange_xml(String tTestSource, WorkbookPart wbPart, String tTestContent)
        {
            // Starts empty and is returned unchanged for an unknown source kind or for a value
            // that has no case.
            String testStr = "";
            // This source maps a lower-cased scheme colour name; background, dark, light and text
            // colours accept both the long and the short form, e.g. "bg1" and "background1" both
            // give "背景 1".
            if (tTestSource == "ThemeColorName1")
            {
                switch (tTestContent)
                {
                    case "none":
                        testStr = "无";
                        break;
                    case "accent1":
                        testStr = "个性色 1";
                        break;
                    case "accent2":
                        testStr = "个性色 2";
                        break;
                    case "accent3":
                        testStr = "个性色 3";
                        break;
                    case "accent4":
                        testStr = "个性色 4";
                        break;
                    case "accent5":
                        testStr = "个性色 5";
                        break;
                    case "accent6":
                        testStr = "个性色 6";
                        break;
                    case "background1":
                    case "bg1":
                        testStr = "背景 1";
                        break;
                    case "background2":
                    case "bg2":
                        testStr = "背景 2";
                        break;
                    case "hyperlink":
                        testStr = "超链接颜色";
                        break;
                    case "followedHyperlink":
                        testStr = "已访问的超链接颜色";
                        break;
                    case "dark1":
                    case "dk1":
                        testStr = "深色主色 1";
                        break;
                    case "dark2":
                    case "dk2":
                        testStr = "深色主色 2";
                        break;
                    case "light1":
                    case "lt1":
                        testStr = "浅色主色 1";
                        break;
                    case "light2":
                    case "lt2":
                        testStr = "浅色主色 2";
                        break;
                    case "text1":
                    case "tx1":
                        testStr = "文本 1";
                        break;
                    case "text2":
                    case "tx2":
                        testStr = "文本 2";
                        break;
                    default:
                        break;
                }
            }
            else if (tTestSource == "SchemeColorName2")
            {
                // Index labels depend on the theme name; a workbook without a theme part throws
                // here, which GetKsAnswer's catch reports as invalid property info.
                String ThemeNameTxt = wbPart.ThemePart.Theme.Name.Value;
                // Two theme names share one colour list for indices 0 to 9; the second is the
                // first followed by two zero-width spaces.
                if (ThemeNameTxt == "Office 主题")
                {
                    switch (tTestContent)
                    {
                        case "0":
                            testStr = "白色";
                            break;
                        case "1":
                            testStr = "黑色";
                            break;
                        case "2":
                            testStr = "茶色";
                            break;
                        case "3":
                            testStr = "深蓝";
                            break;
                        case "4":
                            testStr = "蓝色";
                            break;
                        case "5":
                            testStr = "红色";
                            break;
                        case "6":
                            testStr = "橄榄色";
                            break;
                        case "7":
                            testStr = "紫色";
                            break;
                        case "8":
                            testStr = "水绿色";
                            break;
                        case "9":
                            testStr = "橙色";
                            break;
                        default:
                            break;
                    }
                }
                else if (ThemeNameTxt == "Office 主题\u200B\u200B")
                {
                    switch (tTestContent)
                    {
                        case "0":
                            testStr = "白色";
                            break;
                        case "1":
                            testStr = "黑色";
                            break;
                        case "2":
                            testStr = "茶色";
                            break;
                        case "3":
                            testStr = "深蓝";
                            break;
                        case "4":
                            testStr = "蓝色";
                            break;
                        case "5":
                            testStr = "红色";
                            break;
                        case "6":
                            testStr = "橄榄色";
                            break;
                        case "7":
                            testStr = "紫色";
                            break;
                        case "8":
                            testStr = "水绿色";
                            break;
                        case "9":
                            testStr = "橙色";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Any other theme name gets positional labels, index 0 giving "第一列" up to
                    // index 9 giving "第十列".
                    switch (tTestContent)
                    {
                        case "0":
                            testStr = "第一列";
                            break;
                        case "1":
                            testStr = "第二列";
                            break;
                        case "2":
                            testStr = "第三列";
                            break;
                        case "3":
                            testStr = "第四列";
                            break;
                        case "4":
                            testStr = "第五列";
                            break;
                        case "5":
                            testStr = "第六列";
                            break;
                        case "6":
                            testStr = "第七列";
                            break;
                        case "7":
                            testStr = "第八列";
                            break;
                        case "8":
                            testStr = "第九列";
                            break;
                        case "9":
                            testStr = "第十列";
                            break;
                        default:
                            break;
                    }
                }
            }

            return testStr;
        }
        #endregion

    }//End class

}//End namespace
