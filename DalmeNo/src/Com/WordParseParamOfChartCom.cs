/*
 * Reads one property of one chart in a Word document through Office interop and returns it as text
 * for scoring. GetKsAnswer checks that the input is a Word document and parses the property key
 * into WordChartEnu. It then asks GetChart for the chart by its 1-based number and switches on the
 * property to fill KsAnswerTxt, or ErrInfo when the value cannot be read. The chart number, series
 * index, point, format name and Define1 are inherited members, so they must be set before the
 * call. Interop exceptions raised during the lookup are caught and reported through ErrInfo, never
 * thrown to the caller.
 */
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using System;
using System.Linq;
using System.Text;

namespace DalmeNo.Com
{
    /// <summary>
    /// 实现图表属性获取
    /// </summary>
    partial class WordParseParamOfChartCom : AbstractWordParseParamOfChart
    {
        /// <summary>
        /// Every path returns a KsAnswerOfString, and failures travel in ErrInfo rather than as
        /// exceptions, so callers must check ErrInfo before trusting KsAnswerTxt.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(Object obj, String scoringResourcePath)
        {
            KsAnswerOfString kaInfo = new KsAnswerOfString();
            // The as-cast gives null both for a null argument and for an object of any other type,
            // and both cases get the same error.
            Microsoft.Office.Interop.Word._Document doc = obj as Microsoft.Office.Interop.Word._Document;
            if (doc == null)
            {
                kaInfo.ErrInfo = "[WordParseParamOfChartCom]不是要求的MSWord._Document类型";
                return kaInfo;
            }

            WordChartEnu propEnu = WordChartEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "charttype" selects ChartType; an unknown or null key
                // makes Enum.Parse throw, and the catch turns that into NotSupport.
                propEnu = (WordChartEnu)Enum.Parse(typeof(WordChartEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                propEnu = WordChartEnu.NotSupport;
            }
            // An explicit NotSupport key and an unparsable key both stop here, before any chart is
            // looked up.
            if (propEnu == WordChartEnu.NotSupport)
            {
                kaInfo.ErrInfo = "不支持的属性类型！";
                return kaInfo;
            }

            // Each property read below goes through COM. An exception from a missing axis, series,
            // point or group lands in the final catch, and text already appended to KsAnswerTxt
            // stays in place.
            try //避免取参异常
            {
                // GetChart numbers inline charts before floating ones, so the same ChartNum
                // selects a different chart if a chart changes between inline and floating layout.
                Microsoft.Office.Interop.Word.Chart chart = GetChart(doc, ChartNum);
                if (chart == null)
                {
                    kaInfo.ErrInfo = "文档中没有第'" + ChartNum + "'个图表!";
                    return kaInfo;
                }
                // The series cases and GapWidth read seriesIndex, which is clamped to at least 1.
                // The data-label cases read the raw SeriesIndex, so they do not get this default.
                int seriesIndex = SeriesIndex;
                if (seriesIndex < 1) seriesIndex = 1;//缺省1，向下兼容
                switch (propEnu)
                {
                    case WordChartEnu.ChartType:
                        kaInfo.KsAnswerTxt = chart.ChartType.ToString();
                        break;

                    case WordChartEnu.ChartStyle:
                        kaInfo.KsAnswerTxt = chart.ChartStyle.ToString();
                        // Only this case and AxisCustomAttr set KsAnswerDescription, which puts
                        // the chart number into the scoring note.
                        kaInfo.KsAnswerDescription = String.Format("第{0}个图表样式", ChartNum);//用于评分备注加入对象标识

                        break;

                    //图表背景填充类型
                    case WordChartEnu.ChartBgFillType:
                        kaInfo.KsAnswerTxt = chart.ChartArea.Fill.Type.ToString();
                    
                        break;

                    //获取图表标题
                    case WordChartEnu.ChartTitleCaption:
                        // ChartTitle is read only when HasTitle is true, so a chart without a
                        // title gives an error rather than an empty answer.
                        if (chart.HasTitle)
                        {
                            kaInfo.KsAnswerTxt = chart.ChartTitle.Caption;
                        }
                        else
                        {
                            kaInfo.ErrInfo = "没有设置标题";
                        }
                   
                        break;

                    //图表标题是否显示
                    case WordChartEnu.HasTitle:
                        kaInfo.KsAnswerTxt = chart.HasTitle.ToString();
                 
                        break;

                    //图表是否显示图例
                    case WordChartEnu.HasLegend:
                        kaInfo.KsAnswerTxt = chart.HasLegend.ToString();
                
                        break;

                    //获取图表图例位置
                    case WordChartEnu.GetHasLegend:
                        // A chart without a legend answers with an empty string rather than an
                        // error, so it compares as "".
                        kaInfo.KsAnswerTxt = chart.HasLegend ? chart.Legend.Position.ToString() : "";
                 
                        break;

                    //图表网格线
                    case WordChartEnu.ChartGridlines:
                        dynamic primaryValAxis = (Microsoft.Office.Interop.Word.Axis)chart.Axes(1, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        dynamic primaryCatAxis = (Microsoft.Office.Interop.Word.Axis)chart.Axes(2, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        // Four label_value pairs are joined by '|' in the order major horizontal,
                        // major vertical, minor horizontal, minor vertical. The horizontal values
                        // come from axis type 2 (xlValue) and the vertical ones from axis type 1
                        // (xlCategory). Example: True, False, False, False gives
                        // 主轴主要水平网格线_True|主轴主要垂直网格线_False|主轴次要水平网格线_False|主轴次要垂直网格线_False.
                        kaInfo.KsAnswerTxt = String.Format("主轴主要水平网格线_{0}|主轴主要垂直网格线_{1}|主轴次要水平网格线_{2}|主轴次要垂直网格线_{3}",
                            primaryCatAxis.HasMajorGridlines.ToString(), primaryValAxis.HasMajorGridlines.ToString(),
                            primaryCatAxis.HasMinorGridlines.ToString(), primaryValAxis.HasMinorGridlines.ToString());
               
                        break;

                    //图表标题与图表的其他项重叠
                    case WordChartEnu.ChartTitleIncludeInLayout:
                        if (chart.HasTitle)
                        {
                            kaInfo.KsAnswerTxt = chart.ChartTitle.IncludeInLayout.ToString();
                        }
                        else
                        {
                            kaInfo.ErrInfo = "没有设置标题";
                        }
                    
                        break;

                    case WordChartEnu.ChartPrimaryAxisMaxScale:
                        // If the chart has no primary value axis, Axes throws and the outer catch
                        // reports 无效属性信息.
                        dynamic chartPrimaryAxis = (Microsoft.Office.Interop.Word.Axis)chart.Axes(Microsoft.Office.Interop.Word.XlAxisType.xlValue, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        kaInfo.KsAnswerTxt = chartPrimaryAxis.MaximumScale.ToString();
                        break;

                    case WordChartEnu.ChartPrimaryAxisUnit:
                        dynamic chartUnitAxis = (Microsoft.Office.Interop.Word.Axis)chart.Axes(Microsoft.Office.Interop.Word.XlAxisType.xlValue, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        kaInfo.KsAnswerTxt = chartUnitAxis.MajorUnit.ToString();
                        break;

                    //图表坐标轴选项
                    case WordChartEnu.AxisCustomAttr:
                        // Starts empty because the checks below only append to it.
                        kaInfo.KsAnswerTxt = "";
                        dynamic chartAxis = (Microsoft.Office.Interop.Word.Axis)chart.Axes(Microsoft.Office.Interop.Word.XlAxisType.xlValue, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        // Each option is appended only when its keyword occurs in Define1, always
                        // in this fixed order whatever the order in Define1, and each is followed
                        // by '|'. Example: Define1 "最大值,最小值" with a scale from 0 to 100 builds
                        // "0|100|", which is trimmed to "0|100".
                        if (this.Define1.Contains("最小值"))
                        {
                            kaInfo.KsAnswerTxt += (chartAxis.MinimumScale + "|");
                        }
                        if (this.Define1.Contains("最大值"))
                        {
                            kaInfo.KsAnswerTxt += (chartAxis.MaximumScale + "|");
                        }
                        if (this.Define1.Contains("对数刻度"))
                        {
                            // LogBase can throw on an axis where it does not apply; the catch
                            // records 无 so the remaining options are still appended.
                            try
                            {
                                kaInfo.KsAnswerTxt += (chartAxis.LogBase + "|");
                            }
                            catch
                            {
                                kaInfo.KsAnswerTxt += "无|";
                            } 
                        }
                        if (this.Define1.Contains("横坐标轴交叉"))
                        {
                            kaInfo.KsAnswerTxt += (chartAxis.CrossesAt + "|");
                        }
                        // Both 显示单位 and 是否显示刻度单位标签 contain 单位, so this outer test passes whenever
                        // either inner test can; 单位 on its own passes here but matches neither
                        // inner test and appends nothing.
                        if (this.Define1.Contains("单位"))
                        {
                            if (this.Define1.Contains("显示单位"))
                            {
                                kaInfo.KsAnswerTxt += (chartAxis.DisplayUnit.ToString() + "|");
                            }
                            if (this.Define1.Contains("是否显示刻度单位标签"))
                            {
                                // This item is appended without a trailing '|'.
                                kaInfo.KsAnswerTxt += chartAxis.HasDisplayUnitLabel;
                            }
                        }
                    
                        // Trimming removes the '|' left after the last item; when no keyword
                        // matched, the answer stays empty.
                        kaInfo.KsAnswerTxt = kaInfo.KsAnswerTxt.Trim(new char[] { '|' });
                        kaInfo.KsAnswerDescription = String.Format("第{0}个图表坐标轴选项({1})", ChartNum, Define1);//用于评分备注加入对象标识
 
                        break;

                    //指定系列的数据
                    case WordChartEnu.SeriesValues:
                        // An index beyond the series count makes SeriesCollection throw, and the
                        // outer catch reports it.
                        dynamic seriesValues = (Microsoft.Office.Interop.Word.Series)chart.SeriesCollection(seriesIndex);
                        StringBuilder sbSeriesValues = new StringBuilder();
                        // Values is cast to Array so its elements can be enumerated in series
                        // order; if the cast yields null, the foreach throws into the outer catch.
                        foreach (var item in seriesValues.Values as Array)
                        {
                            ScoringConst.JoinToString(sbSeriesValues, item);
                        }
                        kaInfo.KsAnswerTxt = ScoringConst.RemoveLastSplitChar(sbSeriesValues.ToString());
                        break;

                    //间距宽度
                    case WordChartEnu.GapWidth:
                        // This looks up the chart group that holds the series with the clamped
                        // seriesIndex, matching the series by name.
                        dynamic targetSeries = chart.SeriesCollection(seriesIndex);
                        dynamic chartGroup = null;
                        // All groups and series are visited even after a match, and the null check
                        // keeps the first matching group, so two series with the same name resolve
                        // to the first group that holds either.
                        foreach (dynamic group in chart.ChartGroups())
                        {
                            foreach (dynamic groupSeries in group.SeriesCollection())
                            {
                                if (chartGroup == null && groupSeries.Name == targetSeries.Name) chartGroup = group;
                            }
                        }
                        // If no group matched, chartGroup is still null and this line throws,
                        // ending in the outer catch's 无效属性信息.
                        kaInfo.KsAnswerTxt = chartGroup.GapWidth.ToString();
                     
                        break;

                    //X轴参数
                    case WordChartEnu.SeriesXValues:
                        dynamic seriesXValues = (Microsoft.Office.Interop.Word.Series)chart.SeriesCollection(seriesIndex);
                        StringBuilder sbSeriesXValues = new StringBuilder();
                        // XValues holds the series' category values, and they are joined the same
                        // way as SeriesValues.
                        foreach (var item in seriesXValues.XValues as Array)
                        {
                            ScoringConst.JoinToString(sbSeriesXValues, item);
                        }
                        kaInfo.KsAnswerTxt = ScoringConst.RemoveLastSplitChar(sbSeriesXValues.ToString());

                        break;

                    case WordChartEnu.ChartSeriesTilte:
                        StringBuilder sb = new StringBuilder();
                        // Four calls append to one builder, in the order axis type 1 primary, type
                        // 1 secondary, type 2 primary, type 2 secondary; the answer's order
                        // follows these calls.
                        GetAxisTitle(sb, chart, 1, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        GetAxisTitle(sb, chart, 1, Microsoft.Office.Interop.Word.XlAxisGroup.xlSecondary);
                        GetAxisTitle(sb, chart, 2, Microsoft.Office.Interop.Word.XlAxisGroup.xlPrimary);
                        GetAxisTitle(sb, chart, 2, Microsoft.Office.Interop.Word.XlAxisGroup.xlSecondary);
                        kaInfo.KsAnswerTxt = sb.ToString();
                        break;

                    //设置指定系列点的标记形状
                    case WordChartEnu.MarkerStyle:
                        dynamic seriesMarkerStyle = (Microsoft.Office.Interop.Word.Series)chart.SeriesCollection(seriesIndex);
                        kaInfo.KsAnswerTxt = seriesMarkerStyle.MarkerStyle.ToString();
                        break;

                    //混合图表--图表类型及样式
                    case WordChartEnu.HasChartTypeContent:
                        string xlcType = chart.ChartType.ToString();
                        // Type and style are concatenated with no separator; for example,
                        // xlColumnClustered and 201 give "xlColumnClustered201".
                        kaInfo.KsAnswerTxt = xlcType + chart.ChartStyle.ToString();
                        break;

                    //指定系列中位于第二绘图区的数据点个数
                    case WordChartEnu.SecondaryPlotCount:
                        dynamic mixedSeries = (Microsoft.Office.Interop.Word.Series)chart.SeriesCollection(seriesIndex);
                        // The point count is the length of XValues, one point per category, and
                        // points are then visited by 1-based index from 1 through that count.
                        // Example: five categories with the last two in the secondary plot give
                        // "2".
                        int plotCount = (mixedSeries.XValues as Array).Length;
                        int isSecondaryPlotCount = 0;
                        for (int i = 1; i <= plotCount; i++)
                        {
                            dynamic point = mixedSeries.Points(i) as Microsoft.Office.Interop.Word.Point;
                            if (point.SecondaryPlot)
                            {
                                isSecondaryPlotCount++;
                            }
                        }
                        kaInfo.KsAnswerTxt = isSecondaryPlotCount.ToString();
                        break;

                    //设置数据系列图标为显示数据标签
                    case WordChartEnu.DataLabel:
                        // This case reads the clamped seriesIndex, while the two point-level
                        // data-label cases below pass SeriesIndex unclamped.
                        if (chart.SeriesCollection(seriesIndex).HasDataLabels)
                        {
                            kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(seriesIndex).DataLabels.Type);
                        }
                        else
                        {
                            kaInfo.ErrInfo = "没有设置数据标志";
                        }

                        break;

                    //整个对象指定系列的数据标签
                    case WordChartEnu.SeriesPointsDataLabelStyle:
                        try//避免取参报错
                        {
                            // Reading the point's DataLabel before the switch makes a point
                            // without a label, or an out-of-range SeriesIndex or point, fail here.
                            // Those failures end in this inner catch's message instead of the
                            // outer one, and a SeriesIndex of 0 is reported the same way.
                            Microsoft.Office.Interop.Word.DataLabel dataLabel = chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel;
                            // Find_SeriesPointsFormat chooses which label setting to read, and any
                            // name not listed falls to default and returns the label's
                            // NumberFormat.
                            switch (Find_SeriesPointsFormat)
                            {
                                case "显示范围":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowRange);
                                    break;
                                case "系列名称":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowSeriesName);
                                    break;
                                case "类别名称":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowCategoryName);
                                    break;
                                case "值":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowValue);
                                    break;
                                case "百分比":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowPercentage);
                                    break;
                                case "图例项标示":
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.ShowLegendKey);
                                    break;
                                case "标签位置":
                                    int dataLabelPosition = chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.Position;
                                    switch (dataLabelPosition)
                                    {
                                        // Two codes map to 居中: the enum's center value and the raw
                                        // -4018.
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionCenter://居中
                                        case -4018:
                                            kaInfo.KsAnswerTxt = "居中";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionLeft://靠左
                                            kaInfo.KsAnswerTxt = "靠左";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionRight://靠右
                                            kaInfo.KsAnswerTxt = "靠右";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionAbove://靠上
                                            kaInfo.KsAnswerTxt = "靠上";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionBelow://靠下
                                            kaInfo.KsAnswerTxt = "靠下";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionOutsideEnd://数据标签外
                                            kaInfo.KsAnswerTxt = "数据标签外";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionInsideEnd://数据标签内
                                            kaInfo.KsAnswerTxt = "数据标签内";
                                            break;
                                        case (int)Microsoft.Office.Interop.Word.XlDataLabelPosition.xlLabelPositionBestFit://最佳匹配
                                            kaInfo.KsAnswerTxt = "最佳匹配";
                                            break;
                                        // Codes outside this table are returned as their number,
                                        // so the answer still carries a value.
                                        default:
                                            kaInfo.KsAnswerTxt = Convert.ToString(dataLabelPosition);
                                            break;
                                    }
                                    break;
                                case "分隔符":
                                    string dataLabelSeparator = chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.Separator.ToString();
                                    // A single space and a newline get readable names, and any
                                    // other separator, such as ", ", is returned as it is.
                                    switch (dataLabelSeparator)
                                    {
                                        case " ":
                                            kaInfo.KsAnswerTxt = "空格";
                                            break;
                                        case "\n":
                                            kaInfo.KsAnswerTxt = "分行符";
                                            break;
                                        default:
                                            kaInfo.KsAnswerTxt = dataLabelSeparator;
                                            break;
                                    }
                                    break;
                                default:
                                    kaInfo.KsAnswerTxt = Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.NumberFormat);
                                    break;
                            }
                        }
                        catch
                        {
                            kaInfo.ErrInfo = "未设置数据标签格式!";
                        }

                        break;

                    case WordChartEnu.SeriesPointsDataLabelValue://设置指定系列点的数据标签数值：
                        try//避免取参报错
                        {
                            // Text is the label's displayed string, and SeriesIndex is used
                            // unclamped, as in the case above.
                            kaInfo.KsAnswerTxt =
                                Convert.ToString(chart.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel.Text);
                        }
                        catch
                        {
                            kaInfo.ErrInfo = "未设置数据标签!";
                        }
                        break;

                    case WordChartEnu.ChartFormat:
                        kaInfo.KsAnswerTxt = GetChartFormat(chart);
                        break;

                    case WordChartEnu.ChartCustomProperties:
                        kaInfo.KsAnswerTxt = GetChartCustomProperties(chart);
                        break;

                }
            }
            catch
            {
                // Any case that throws inside the outer try ends here, including a failure in the
                // chart lookup itself.
                kaInfo.ErrInfo = "无效属性信息";
            }
            return kaInfo;
        }

        /// <summary>
        /// 第chartNum个图表（从1计）：先数嵌入式图表，再接着数浮动图表；不存在时返回null
        /// </summary>
        private Microsoft.Office.Interop.Word.Chart GetChart(Microsoft.Office.Interop.Word._Document doc, int chartNum)
        {
            // num counts charts only, across both collections, so a chart's number is its position
            // among charts, not among shapes.
            int num = 0;
            foreach (Microsoft.Office.Interop.Word.InlineShape shape in doc.InlineShapes)
            {
                // The && short-circuits, so num increases only for shapes that hold a chart.
                // Example: with two inline charts and one floating chart, chartNum 3 returns the
                // floating one.
                if (shape.HasChart == Microsoft.Office.Core.MsoTriState.msoTrue && ++num == chartNum)
                {
                    return shape.Chart;
                }
            }
            foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
            {
                if (shape.HasChart == Microsoft.Office.Core.MsoTriState.msoTrue && ++num == chartNum)
                {
                    return shape.Chart;
                }
            }
            // Reached when chartNum is 0 or less or exceeds the number of charts, and GetKsAnswer
            // turns this null into an error message.
            return null;
        }
    }
}
