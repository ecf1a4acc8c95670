/*
 * Reads one chart property from an Excel workbook opened through COM interop and returns it as
 * text in a KsAnswerOfString, with failures put in ErrInfo rather than thrown. GetKsAnswer turns
 * the PropKey string into an ExcelChartsEnu value and finds the chart. It first looks for a chart
 * sheet matched by name, then for an embedded chart on the worksheet ExcelComSheets.Find returns.
 * A single switch then reads the asked property from that chart, one of its series, one of its
 * axes or one data point. The static helpers do the cell arithmetic: GetChartDataRange folds
 * series formulas into one bounding block, IsInBlock tests a cell against a block, and CellOf and
 * ColumnName convert between A1 addresses and row and column numbers. The settings it reads
 * (OpvbKey, SheetName, SheetNameAlias, FndChartIndex, Find_SeriesIndex, Find_SeriesPoints,
 * Define1) are never set here and must hold their values before the call.
 */
using System;
using System.Collections.Generic;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : GalleRio.ParseParam.AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Separator placed between names by the SeriesAllName and ChartShapes keys, so three
        /// series come back as "A,B,C" with no trailing comma.
        /// </summary>
        public const String StringSplitConst = ",";

        /// <summary>
        /// Reads the property PropKey names (ExcelChartsEnu) of the FndChartIndex-th chart (from 1) on
        /// the sheet named SheetName (a chart sheet of that name is the chart itself), else on the
        /// SheetNameAlias-th worksheet. Find_SeriesIndex and Find_SeriesPoints pick a series and a
        /// point; for the axis keys Define1 names the axis ("分类"/"X" the category axis, else the value
        /// axis; "次" the secondary one; for FormatAxis also what is read). Failures come back in ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Every exit returns this one object; the early error exits fill only ErrInfo and
            // leave the answer text unset.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            Microsoft.Office.Interop.Excel._Workbook workbook = obj as Microsoft.Office.Interop.Excel._Workbook;
            // obj is taken with as, so a wrong type yields a message instead of an
            // InvalidCastException.
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfChartsCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            // NotSupport serves as the starting value and as the fallback when parsing fails.
            GalleRio.ParseParam.ExcelChartsEnu chartsEnu = GalleRio.ParseParam.ExcelChartsEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "haschart" and "HasChart" pick the same key. A null,
                // empty or unknown PropKey makes Enum.Parse throw, and the catch turns that into
                // NotSupport, so a bad name and a key literally named NotSupport get the same
                // message.
                chartsEnu = (GalleRio.ParseParam.ExcelChartsEnu)Enum.Parse(typeof(GalleRio.ParseParam.ExcelChartsEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                chartsEnu = GalleRio.ParseParam.ExcelChartsEnu.NotSupport;
            }
            if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // From here on every step touches COM objects, and any exception, such as an
            // out-of-range series or point number, is caught at the end and reported as one
            // generic message.
            try
            {
                Microsoft.Office.Interop.Excel.Chart chart = null;
                Microsoft.Office.Interop.Excel.ChartObject chartObject = null;
                // Chart sheets are searched first and matched by name ignoring case. On this path
                // chartObject stays null, and later cases use that to tell a chart sheet from an
                // embedded chart.
                foreach (Microsoft.Office.Interop.Excel.Chart chartSheet in workbook.Charts)
                {
                    if (chartSheet.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        chart = chartSheet;
                        break;
                    }
                }
                // No chart sheet matched, so the chart has to be an embedded ChartObject on a
                // worksheet.
                if (chart == null)
                {
                    Microsoft.Office.Interop.Excel.Worksheet sheet = ExcelComSheets.Find(workbook, SheetName, SheetNameAlias);
                    if (sheet == null)
                    {
                        ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                        return ksAnswer;
                    }
                    // ChartObjects() without an argument returns the collection; its count drives
                    // both the HasChart answer and the bounds check below.
                    int chartCount = ((Microsoft.Office.Interop.Excel.ChartObjects)sheet.ChartObjects()).Count;
                    // A FndChartIndex of zero or below is treated as the first chart, e.g. 0
                    // becomes 1.
                    int chartIndex = FndChartIndex <= 0 ? 1 : FndChartIndex;
                    // HasChart answers before the bounds check, so a missing chart comes back as
                    // "False" rather than as an error; e.g. two charts and index 3 gives "False".
                    if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.HasChart)
                    {
                        ksAnswer.KsAnswerTxt = (chartCount >= chartIndex).ToString();
                        return ksAnswer;
                    }
                    // This key is handled ahead of the index check because it looks at every chart
                    // on the sheet rather than the FndChartIndex-th one, and a sheet with no
                    // charts answers "False".
                    if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.IsExistChartOfRange)
                    {
                        // Whether a chart of the sheet lies wholly inside the cells Define1 names ("A10:H25").
                        bool inside = false;
                        foreach (Microsoft.Office.Interop.Excel.ChartObject co in (Microsoft.Office.Interop.Excel.ChartObjects)sheet.ChartObjects())
                        {
                            // A chart counts only if both its top-left and bottom-right cells fall
                            // inside the block; one such chart is enough to make the answer True.
                            inside |= IsInBlock(co.TopLeftCell.Address, Define1) && IsInBlock(co.BottomRightCell.Address, Define1);
                        }
                        ksAnswer.KsAnswerTxt = inside.ToString();
                        return ksAnswer;
                    }
                    // Every other key needs the FndChartIndex-th chart to exist, e.g. index 3 on a
                    // sheet with two charts stops here.
                    if (chartCount < chartIndex)
                    {
                        ksAnswer.ErrInfo = "没有找到第" + chartIndex + "个Chart";
                        return ksAnswer;
                    }
                    // ChartObjects(index) returns the index-th embedded chart counting from 1,
                    // which matches chartIndex.
                    chartObject = (Microsoft.Office.Interop.Excel.ChartObject)sheet.ChartObjects(chartIndex);
                    chart = chartObject.Chart;
                }
                else if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.HasChart)
                {
                    // A chart sheet is itself the chart, so HasChart is true without looking at
                    // FndChartIndex.
                    ksAnswer.KsAnswerTxt = true.ToString();
                    return ksAnswer;
                }

                // The series the series keys read (Find_SeriesIndex, from 1).
                Func<Microsoft.Office.Interop.Excel.Series> series = () => (Microsoft.Office.Interop.Excel.Series)chart.SeriesCollection(Find_SeriesIndex);
                // The axis the axis keys read.
                string axisName = Define1 ?? "";
                // The word 分类, or an "X" in either case, selects the category axis (1); anything
                // else selects the value axis (2). E.g. "x轴" gives 1, "数值轴" gives 2, and a null
                // Define1 gives 2.
                int axisType = axisName.Contains("分类") || axisName.ToUpper().Contains("X") ? 1 : 2;
                // Group 2 is the secondary axis group and 1 the primary, e.g. "次数值轴" gives type 2,
                // group 2.
                int axisGroup = axisName.Contains("次") ? 2 : 1;
                // Both this and the series lambda are evaluated only when a case calls them, so a
                // bad Find_SeriesIndex or a missing axis throws only for the keys that read them.
                Func<dynamic> axis = () => chart.Axes(axisType, axisGroup);

                switch (chartsEnu)
                {
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartType:
                        // ChartType is an XlChartType enum, so the boxed value converts to its
                        // member name, such as "xlColumnClustered".
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartType);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartName:
                        // An embedded chart takes its name from the ChartObject container; a chart
                        // sheet uses the Chart's own Name.
                        ksAnswer.KsAnswerTxt = chartObject != null ? chartObject.Name : chart.Name;
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartLocked:
                        // Locked is read from the ChartObject container, so a chart sheet answers
                        // with an empty string rather than an error.
                        ksAnswer.KsAnswerTxt = chartObject != null ? chartObject.Locked.ToString() : "";
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartRange:
                        // The cells the chart covers, e.g. "D2:J16".
                        if (chartObject == null)
                        {
                            ksAnswer.ErrInfo = "图表工作表没有单元格位置";
                            return ksAnswer;
                        }
                        // TopLeftCell and BottomRightCell give absolute addresses like "$D$2";
                        // removing every "$" turns "$D$2:$J$16" into "D2:J16".
                        ksAnswer.KsAnswerTxt = (chartObject.TopLeftCell.Address + ":" + chartObject.BottomRightCell.Address).Replace("$", "");
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.HasChartTitle:
                        ksAnswer.KsAnswerTxt = chart.HasTitle.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartTitle:
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartTitle:
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartTitleFormula:
                    case GalleRio.ParseParam.ExcelChartsEnu.GetTitleOverlay:
                        // All four title keys share this guard, so a chart without a title gets a
                        // clear message before ChartTitle is touched instead of falling into the
                        // generic catch.
                        if (!chart.HasTitle)
                        {
                            ksAnswer.ErrInfo = "图表没有标题";
                            return ksAnswer;
                        }
                        if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.GetChartTitleFormula)
                            ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartTitle.Formula);
                        else if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.GetTitleOverlay)
                            // A title laid over the chart is one not included in the layout.
                            ksAnswer.KsAnswerTxt = (!(bool)chart.ChartTitle.IncludeInLayout).ToString();
                        else
                            ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartTitle.Text);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GapWidth:
                        // Only the first chart group's gap width is read; in a chart that mixes
                        // chart types, the other groups are not consulted.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartGroups(1).GapWidth);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetPlotBy:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.PlotBy);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartStyle:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartStyle);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartColor:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.ChartColor);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetHasLegend:
                        ksAnswer.KsAnswerTxt = chart.HasLegend.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.LegendAttr:
                        if (!chart.HasLegend)
                        {
                            ksAnswer.ErrInfo = "图表没有图例";
                            return ksAnswer;
                        }
                        // The legend is read only after HasLegend is true; its Position comes back
                        // as text through Convert.ToString.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)chart.Legend.Position);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetHasDataTable:
                        ksAnswer.KsAnswerTxt = chart.HasDataTable.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetDataTableShowType:
                        if (!chart.HasDataTable)
                        {
                            ksAnswer.ErrInfo = "图表没有模拟运算表";
                            return ksAnswer;
                        }
                        // ShowLegendKey decides which of the two fixed answer texts is returned.
                        ksAnswer.KsAnswerTxt = (bool)chart.DataTable.ShowLegendKey ? "显示图例项标示" : "无图例项标示";
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesAllName:
                        {
                            List<string> names = new List<string>();
                            // SeriesCollection() without an argument is the whole collection,
                            // walked in series order; a chart with no series gives an empty
                            // string.
                            foreach (Microsoft.Office.Interop.Excel.Series s in (System.Collections.IEnumerable)chart.SeriesCollection())
                            {
                                names.Add(s.Name);
                            }
                            ksAnswer.KsAnswerTxt = string.Join(StringSplitConst, names);
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesName:
                        ksAnswer.KsAnswerTxt = series().Name;
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesChartType:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().ChartType);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesValue:
                        ksAnswer.KsAnswerTxt = GetSeriesValues(series());
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesXValues:
                        ksAnswer.KsAnswerTxt = GetSeriesXValues(series());
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesFormula:
                        ksAnswer.KsAnswerTxt = series().Formula;
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetPrimarySecondaryAxisOfSeries:
                        {
                            int group = Convert.ToInt32((object)series().AxisGroup);
                            // AxisGroup 1 is reported as the primary axis and 2 as the secondary;
                            // any other value comes back as its number.
                            ksAnswer.KsAnswerTxt = group == 1 ? "主坐标轴" : (group == 2 ? "次坐标轴" : group.ToString());
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetPrimarySecondaryAxis:
                        // This asks whether the chart shows a value axis (2) in the secondary
                        // group (2), independently of Define1.
                        ksAnswer.KsAnswerTxt = chart.get_HasAxis(2, 2).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesInteriorSolidThemeColor:
                        // The series is cast to dynamic to reach Format.Fill late-bound; the
                        // answer is the fill's ObjectThemeColor value.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)((dynamic)series()).Format.Fill.ForeColor.ObjectThemeColor);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetHasDataLabel:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().HasDataLabels);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesPointsHasDataLabel:
                        // Points(n) counts data points from 1 within the series chosen by
                        // Find_SeriesIndex.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().Points(Find_SeriesPoints).HasDataLabel);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesPointsDataLabelValue:
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesPointsDataLabelStyle:
                        {
                            dynamic point = series().Points(Find_SeriesPoints);
                            // The label is read only after HasDataLabel confirms it exists, so a
                            // point without one yields a message naming the point number.
                            if (!(bool)point.HasDataLabel)
                            {
                                ksAnswer.ErrInfo = "第" + Find_SeriesPoints + "个数据点没有数据标签";
                                return ksAnswer;
                            }
                            dynamic label = point.DataLabel;
                            if (chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.SeriesPointsDataLabelValue)
                            {
                                ksAnswer.KsAnswerTxt = Convert.ToString((object)label.Text);
                                break;
                            }
                            // What the label shows, in Excel's dialog order.
                            string shown = "";
                            if ((bool)label.ShowSeriesName) shown += "系列名称|";
                            if ((bool)label.ShowCategoryName) shown += "类别名称|";
                            if ((bool)label.ShowValue) shown += "值|";
                            if ((bool)label.ShowPercentage) shown += "百分比|";
                            // Each piece is appended with a trailing "|" that is trimmed at the
                            // end; e.g. value and percentage shown gives "值|百分比", and nothing
                            // shown gives an empty string.
                            ksAnswer.KsAnswerTxt = shown.Trim('|');
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.Trendlines:
                    case GalleRio.ParseParam.ExcelChartsEnu.Trendlines_DisplayRSquared:
                    case GalleRio.ParseParam.ExcelChartsEnu.Trendlines_DisplayEquation:
                        {
                            // Trendlines() without an argument is the collection; only its first
                            // trendline is read, so a second trendline on the same series is never
                            // reported.
                            dynamic trendlines = series().Trendlines();
                            if (trendlines.Count == 0)
                            {
                                ksAnswer.ErrInfo = "第" + Find_SeriesIndex + "个数据系列没有趋势线";
                                return ksAnswer;
                            }
                            // Item(1) is the first trendline; the key chooses whether its Type,
                            // DisplayRSquared or DisplayEquation is returned.
                            dynamic trendline = trendlines.Item(1);
                            ksAnswer.KsAnswerTxt = Convert.ToString((object)(chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.Trendlines ? trendline.Type
                                : chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.Trendlines_DisplayRSquared ? trendline.DisplayRSquared : trendline.DisplayEquation));
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.MarkerStyle:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().MarkerStyle);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.MarkerSize:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().MarkerSize);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.MarkerBackgroundColor:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)series().MarkerBackgroundColor);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.IsExistAxes:
                        // This uses the axisType and axisGroup decoded from Define1, e.g. "次分类轴"
                        // asks get_HasAxis(1, 2).
                        ksAnswer.KsAnswerTxt = chart.get_HasAxis(axisType, axisGroup).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetMinimumScale:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().MinimumScale);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetMaximumScale:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().MaximumScale);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetMajorUnit:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().MajorUnit);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetMinorUnit:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().MinorUnit);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GerMajorTickMark:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().MajorTickMark);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetCrossesAt:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().CrossesAt);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetNumberFormat:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().TickLabels.NumberFormat);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetGridlines:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)axis().HasMajorGridlines);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetAxesLine:
                        // Line.Visible is an MsoTriState: msoTrue is -1, so anything but 0 shows.
                        ksAnswer.KsAnswerTxt = (Convert.ToInt32((object)axis().Format.Line.Visible) != 0).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.AxisTitle:
                    case GalleRio.ParseParam.ExcelChartsEnu.AxisTitleFontColor:
                    case GalleRio.ParseParam.ExcelChartsEnu.AxisTitleOrientation:
                        {
                            dynamic theAxis = axis();
                            // An axis title is read only after HasTitle is true, the same guard as
                            // for the chart title.
                            if (!(bool)theAxis.HasTitle)
                            {
                                ksAnswer.ErrInfo = "坐标轴没有标题";
                                return ksAnswer;
                            }
                            dynamic title = theAxis.AxisTitle;
                            // The key chooses one of three attributes of the same title: its text,
                            // its font colour as a number, or its orientation.
                            ksAnswer.KsAnswerTxt = Convert.ToString((object)(chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.AxisTitle ? title.Text
                                : chartsEnu == GalleRio.ParseParam.ExcelChartsEnu.AxisTitleFontColor ? title.Font.Color : title.Orientation));
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.FormatAxis:
                        {
                            // Define1 names the axis and what is read: 最小值, 最大值, 主要单位, 次要单位.
                            dynamic theAxis = axis();
                            string format = "";
                            // Parts are emitted in the fixed order 最小值, 最大值, 主要单位, 次要单位, whatever
                            // order Define1 lists them in; e.g. "数值轴最大值最小值" on an axis running 0
                            // to 100 gives "最小值:0|最大值:100".
                            if (axisName.Contains("最小值")) format += "最小值:" + Convert.ToString((object)theAxis.MinimumScale) + "|";
                            if (axisName.Contains("最大值")) format += "最大值:" + Convert.ToString((object)theAxis.MaximumScale) + "|";
                            if (axisName.Contains("主要单位")) format += "主要单位:" + Convert.ToString((object)theAxis.MajorUnit) + "|";
                            if (axisName.Contains("次要单位")) format += "次要单位:" + Convert.ToString((object)theAxis.MinorUnit) + "|";
                            ksAnswer.KsAnswerTxt = format.Trim('|');
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetHasLegendBorderLine:
                        if (!chart.HasLegend)
                        {
                            ksAnswer.ErrInfo = "图表没有图例";
                            return ksAnswer;
                        }
                        // This applies the same MsoTriState test used for axis lines to the legend
                        // border, after the check that the legend exists.
                        ksAnswer.KsAnswerTxt = (Convert.ToInt32((object)chart.Legend.Format.Line.Visible) != 0).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.SeriesLine:
                        {
                            // The series' line: hidden, or its colour and width.
                            dynamic line = ((dynamic)series()).Format.Line;
                            // For a visible line the colour is the RGB integer and the width the
                            // weight in points; e.g. a red 2-point line gives "颜色:255|宽度:2".
                            ksAnswer.KsAnswerTxt = Convert.ToInt32((object)line.Visible) == 0 ? "无线条"
                                : string.Format("颜色:{0}|宽度:{1}", line.ForeColor.RGB, line.Weight);
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartShapes:
                        {
                            // The names of the shapes drawn on the chart.
                            List<string> shapes = new List<string>();
                            foreach (Microsoft.Office.Interop.Excel.Shape shape in chart.Shapes)
                            {
                                shapes.Add(shape.Name);
                            }
                            ksAnswer.KsAnswerTxt = string.Join(StringSplitConst, shapes);
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartFill:
                        ksAnswer.KsAnswerTxt = GetChartFill(chart);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartFillForeColor:
                        {
                            string kind = "";
                            // GetChartObject returns the chart part to read and reports a kind
                            // through the ref argument, which this case ignores; a null part
                            // becomes an error before Format is touched.
                            dynamic part = GetChartObject(chart, ref kind);
                            if (part == null)
                            {
                                ksAnswer.ErrInfo = "Define1没有指定图表元素";
                                return ksAnswer;
                            }
                            ksAnswer.KsAnswerTxt = Convert.ToString((object)part.Format.Fill.ForeColor.RGB);
                        }
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartFormat:
                        ksAnswer.KsAnswerTxt = GetChartFormat(chart);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ChartCustomProperties:
                        ksAnswer.KsAnswerTxt = GetChartCustomProperties(chart);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ShowAllFieldButtons:
                        ksAnswer.KsAnswerTxt = chart.ShowAllFieldButtons.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ShowReportFilterFieldButtons:
                        ksAnswer.KsAnswerTxt = chart.ShowReportFilterFieldButtons.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ShowLegendFieldButtons:
                        ksAnswer.KsAnswerTxt = chart.ShowLegendFieldButtons.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ShowAxisFieldButtons:
                        ksAnswer.KsAnswerTxt = chart.ShowAxisFieldButtons.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.ShowValueFieldButtons:
                        ksAnswer.KsAnswerTxt = chart.ShowValueFieldButtons.ToString();
                        break;
                    // This case is reached only for chart sheets, because on a worksheet this key
                    // has already returned inside the lookup above.
                    case GalleRio.ParseParam.ExcelChartsEnu.IsExistChartOfRange:
                        // A chart sheet has no cells to lie in.
                        ksAnswer.KsAnswerTxt = false.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.GetChartDataRange:
                        ksAnswer.KsAnswerTxt = GetChartDataRange(chart);
                        break;
                    case GalleRio.ParseParam.ExcelChartsEnu.FormatDataSeries:
                        {
                            // The format of series Find_SeriesIndex; Define1 names what is read: 填充颜色,
                            // 线条颜色, 线条宽度, 短划线类型.
                            dynamic part = series();
                            string asked = Define1 ?? "";
                            string format = "";
                            // As with FormatAxis, parts come out in a fixed order regardless of
                            // Define1's order; e.g. "线条宽度填充颜色" on a series with a blue fill and a
                            // 1.5-point line gives "填充颜色:16711680|线条宽度:1.5".
                            if (asked.Contains("填充颜色")) format += "填充颜色:" + Convert.ToString((object)part.Format.Fill.ForeColor.RGB) + "|";
                            if (asked.Contains("线条颜色")) format += "线条颜色:" + Convert.ToString((object)part.Format.Line.ForeColor.RGB) + "|";
                            if (asked.Contains("线条宽度")) format += "线条宽度:" + Convert.ToString((object)part.Format.Line.Weight) + "|";
                            // DashStyle is read as a number and named by DashStyleName, so a style
                            // outside its table reads as 无.
                            if (asked.Contains("短划线类型")) format += "短划线类型:" + DashStyleName(Convert.ToInt32((object)part.Format.Line.DashStyle)) + "|";
                            ksAnswer.KsAnswerTxt = format.Trim('|');
                            // Only this key fills KsAnswerDescription, labelling the answer with
                            // the series number, e.g. "系列2格式".
                            ksAnswer.KsAnswerDescription = string.Format("系列{0}格式", Find_SeriesIndex);
                        }
                        break;
                    default:
                        // Enum members that have no case here, including ones that parsed
                        // successfully, end with the same message as an unknown key.
                        ksAnswer.ErrInfo = "不支持的属性类型！";
                        break;
                }
            }
            catch
            {
                // Any COM or runtime binder failure from the lookup or the switch ends here with
                // one generic message, and the exception itself is discarded.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// The chart's source data: the block spanning every reference of its series formulas
        /// (=SERIES(name,categories,values,order)), "$" dropped, with the sheet of the first one, e.g. "数据!A1:B5";
        /// empty when no series refers to cells.
        /// </summary>
        private static string GetChartDataRange(Microsoft.Office.Interop.Excel.Chart chart)
        {
            // sheetName keeps the first sheet seen. top and left start at int.MaxValue and bottom
            // and right at 0, so the first reference sets all four bounds.
            string sheetName = null;
            int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
            foreach (Microsoft.Office.Interop.Excel.Series s in (System.Collections.IEnumerable)chart.SeriesCollection())
            {
                // References in the arguments: [sheet!]cell[:cell], a sheet name may be quoted; literals
                // in quotes or braces are skipped.
                string formula = System.Text.RegularExpressions.Regex.Replace(s.Formula ?? "", @"""[^""]*""|\{[^}]*\}", "");
                // Group 1 is the optional sheet name (quoted with apostrophes, or a run without
                // commas, brackets, "=" or "!"), group 2 is the first cell and group 3 the
                // optional second cell of a range. Quoted and braced literals were stripped just
                // before, so a series name written as text is not taken for a reference.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(formula,
                    @"(?:('[^']+'|[^,()=!']+)!)?(\$?[A-Za-z]{1,3}\$?\d+)(?::(\$?[A-Za-z]{1,3}\$?\d+))?"))
                {
                    // Only the first sheet-qualified reference sets the sheet. Trim removes spaces
                    // but keeps the apostrophes of a quoted name, so "'My Data'!A1" yields "'My
                    // Data'".
                    if (sheetName == null && m.Groups[1].Success) sheetName = m.Groups[1].Value.Trim();
                    // Both corners of a range, or the lone cell of a single reference, widen the
                    // bounds. E.g. for =SERIES(数据!$B$1,数据!$A$2:$A$5,数据!$B$2:$B$5,1), rows run 1 to
                    // 5 and columns 1 (A) to 2 (B); the trailing 1 has no letters and is not a
                    // cell.
                    foreach (System.Text.RegularExpressions.Group g in new[] { m.Groups[2], m.Groups[3] })
                    {
                        if (!g.Success) continue;
                        int[] cell = CellOf(g.Value);
                        top = Math.Min(top, cell[0]); left = Math.Min(left, cell[1]);
                        bottom = Math.Max(bottom, cell[0]); right = Math.Max(right, cell[1]);
                    }
                }
            }
            // Rows start at 1, so bottom is still 0 exactly when no reference matched.
            if (bottom == 0)
            {
                return "";
            }
            // The block is rebuilt from numbers, so it carries no "$" markers; the sheet prefix is
            // left off when no reference named a sheet.
            return (sheetName == null ? "" : sheetName + "!") + ColumnName(left) + top + ":" + ColumnName(right) + bottom;
        }

        /// <summary>Whether the cell address lies in the block ("A10:H25", or one cell); "$" ignored.</summary>
        private static bool IsInBlock(string address, string block)
        {
            // A block without ":" is a single cell, so the first and last corners are the same; a
            // null block becomes "", whose corner parses as row 0, column 0.
            string[] corners = (block ?? "").Split(':');
            int[] cell = CellOf(address), from = CellOf(corners[0]), to = CellOf(corners[corners.Length - 1]);
            // Min and Max let the corners come in either order, so "H25:A10" acts like "A10:H25";
            // e.g. "$C$12" (row 12, column 3) lies inside it.
            return cell[0] >= Math.Min(from[0], to[0]) && cell[0] <= Math.Max(from[0], to[0])
                && cell[1] >= Math.Min(from[1], to[1]) && cell[1] <= Math.Max(from[1], to[1]);
        }

        /// <summary>Row and column (from 1) of a cell address such as "$B$12".</summary>
        private static int[] CellOf(string address)
        {
            // Letters and digits are read independently and any other character, such as "$", is
            // skipped; an address with no digits gives row 0.
            int row = 0, col = 0;
            foreach (char ch in address.ToUpper())
            {
                // Columns use bijective base 26 with A = 1, so "AB" gives 1 × 26 + 2 = 28, and
                // "$AB$12" yields row 12, column 28.
                if (ch >= 'A' && ch <= 'Z') col = col * 26 + (ch - 'A' + 1);
                else if (ch >= '0' && ch <= '9') row = row * 10 + (ch - '0');
            }
            return new[] { row, col };
        }

        /// <summary>
        /// Turns a column number counted from 1 back into letters, the inverse of the column part
        /// of CellOf; 0 or less gives an empty string.
        /// </summary>
        private static string ColumnName(int n)
        {
            string name = "";
            for (; n > 0; n = (n - 1) / 26)
            {
                // Subtracting 1 before the % and / keeps Z (26) a single letter. E.g. for 28, 27 %
                // 26 = 1 gives B, then n = 27 / 26 = 1 gives A, so the result is "AB".
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }

        /// <summary>The dash style's name as the PowerPoint chart reader gives it (1 to 9, else 无).</summary>
        private static string DashStyleName(int style)
        {
            string[] names = { "实线", "方点", "圆点", "短划线", "划线-点", "划线-点-点", "长线划", "长线划-点", "长划线-点-点" };
            // Styles are numbered from 1, so style 1 maps to the first name and style 4 to 短划线; 0,
            // negatives and anything above 9 give 无.
            return style >= 1 && style <= names.Length ? names[style - 1] : "无";
        }
    }
}
