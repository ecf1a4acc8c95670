/*
 * Reads one property of a chart on a PowerPoint slide through COM interop and returns it as text
 * in a KsAnswerOfString. GetKsAnswer turns the property key into a PptChartEnum value and checks
 * SlideNum and ChartNum. It then walks the slide's shapes, counting only those that hold a chart,
 * and on reaching the ChartNum-th chart branches on the enum value. Simple properties are read
 * inline; the rest go to private helpers that fill the shared result object or return their own.
 * Series value lists are flattened into comma-separated text by JoinToString and
 * RemoveLastSplitChar, with numeric entries rounded to two decimals. Failures inside the lookup
 * are caught and reported through ErrInfo rather than thrown.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using FenlaFen.ParseParam;
using pp = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Interop.PowerPoint;
using Core = Microsoft.Office.Core;
using FenlaFen.Utils;

namespace FenlaFen.Com {
    /// <summary>
    /// Chart-property reader used through the AbstractPptParseParamOfChart contract; the settings
    /// it reads (SlideNum, ChartNum, SeriesIndex, Find, Define1 to Define8) select which chart and
    /// which property to report.
    /// </summary>
    class PptParseParamOfChartCom : AbstractPptParseParamOfChart {

        /// <summary>
        /// Expects an open presentation object. Every outcome is returned in one KsAnswerOfString:
        /// the value in KsAnswerTxt, optional wording in KsAnswerDescription, and problems in
        /// ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath) {
            var result = new KsAnswerOfString();

            // The `as` cast gives null for any other object type, so a wrong argument becomes an
            // ErrInfo message instead of an InvalidCastException.
            var presentation = obj as pp._Presentation;
            if (presentation == null) {
                result.ErrInfo = "[PptParseParamOfChartCom]不是要求的MSPowerPoint._Presentation类型！";
                return result;
            }

            PptChartEnum enumValue = PptChartEnum.NotSupport;
            try {
                // Parsing ignores case. An unknown or null key throws, and the catch maps it to
                // NotSupport, so the single check below rejects both unknown keys and the explicit
                // NotSupport value.
                enumValue = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), this.OpvbKey.PropKey, true);
            } catch (Exception) {
                enumValue = PptChartEnum.NotSupport;
            }
            if (PptChartEnum.NotSupport == enumValue) {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try {

                //技巧：对于序号、幻灯片页号等数据，以 1 为起始基数；对于坐标轴、数组、等具有明显起始位置要求的，以 0 为基数；
                //细节：要考虑对象数量为 0 时作为边界异常的情况，取值为基数时由于计数关系可能存在越界异常。
                var slidesCount = presentation.Slides.Count;
                // Slides are indexed from 1, so a SlideNum above the slide count is rejected here
                // before the indexer is used.
                if (slidesCount < SlideNum) {
                    result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return result;
                }
                var slide = presentation.Slides[SlideNum];
                int shapesCount = slide.Shapes.Count;
                // This compares ChartNum with the number of all shapes, not the number of charts.
                // With 5 shapes of which 2 are charts, ChartNum 3 passes this check, finds no
                // third chart in the loop, and ends with the "未找到指定的图表相关对象" message.
                if (this.ChartNum > shapesCount) {
                    result.ErrInfo = "未在指定的位置找到Chart！";
                    return result;
                }

                // ChartCount does not use ChartNum. It counts every shape whose HasChart is
                // msoTrue; for shapes [text, chart, picture, chart] the answer is "2".
                if (PptChartEnum.ChartCount == enumValue) {
                    int nCount = 0;
                    for (int i = 1; i <= shapesCount; i++) {
                        if (Core.MsoTriState.msoTrue == slide.Shapes[i].HasChart)
                            ++nCount;
                    }
                    result.KsAnswerTxt = nCount.ToString();
                    return result;
                }
                // iChartNum counts only chart-bearing shapes, so ChartNum is a 1-based position
                // among charts, not a shape index. For shapes [title, chart, chart], ChartNum 2
                // selects the shape at index 3.
                int iChartNum = 0;
                for (int i = 1; i <= shapesCount; i++) {
                    if (Core.MsoTriState.msoTrue != slide.Shapes[i].HasChart)
                        continue;
                    ++iChartNum;
                    if (ChartNum != iChartNum) continue;
                    // Only the matching shape's chart is fetched. Every branch below returns by
                    // the end of this iteration, so later charts are never examined.
                    var chart = slide.Shapes[i].Chart;
                    if (PptChartEnum.HasChart == enumValue) {
                        // This branch is reached only after a chart was found, so it always
                        // answers "true". A missing chart produces ErrInfo after the loop, not
                        // "false".
                        result.KsAnswerTxt = "true";
                    } else if (PptChartEnum.ChartType == enumValue) {
                        // ChartType and ChartStyle are written with ToString, so an enum-typed
                        // value appears as its member name, for example xlColumnClustered.
                        result.KsAnswerTxt = chart.ChartType.ToString();
                    } else if (PptChartEnum.ChartStyle == enumValue) {
                        result.KsAnswerTxt = chart.ChartStyle.ToString();
                    } else if (PptChartEnum.HasDataTable == enumValue) {
                        result.KsAnswerTxt = chart.HasDataTable.ToString();

                    } else if (PptChartEnum.HasLegend == enumValue) {
                        result.KsAnswerTxt = chart.HasLegend.ToString();
                    } else if (PptChartEnum.HasTitle == enumValue) {
                        result.KsAnswerTxt = chart.HasTitle.ToString();
                    } else if (PptChartEnum.ChartTitle == enumValue) {
                        result.KsAnswerTxt = chart.ChartTitle.Text;
                    } else if (PptChartEnum.ChartTitleOverlay == enumValue) {
                        // With a title present, the title's bottom edge (Top + Height) is compared
                        // with the plot area's top. Title Top 10 and Height 30 give a bottom of
                        // 40: a plot top of 35 reports "居中覆盖", while a plot top of 50 reports
                        // "图表上方".
                        if (chart.HasTitle) {
                            double titleHeight = chart.ChartTitle.Height;
                            double titleTop = chart.ChartTitle.Top;
                            double chartPlotArea = chart.PlotArea.Top;
                            if ((titleHeight + titleTop) > chartPlotArea) {
                                result.KsAnswerTxt = "居中覆盖";
                            } else {
                                result.KsAnswerTxt = "图表上方";
                            }
                        } else {
                            result.KsAnswerTxt = "无标题";
                        }
                        // The description is set whichever of the three answers was chosen.
                        result.KsAnswerDescription = "标题位置";

                    } else if (PptChartEnum.HasPivotFields == enumValue) {
                        result.KsAnswerTxt = chart.HasPivotFields.ToString();

                    } else if (PptChartEnum.HeightPercent == enumValue) {
                        result.KsAnswerTxt = chart.HeightPercent.ToString();
                    } else if (PptChartEnum.GapDepth == enumValue) {
                        result.KsAnswerTxt = chart.GapDepth.ToString();
                    } else if (PptChartEnum.ChartBackWall == enumValue) {//背景属性
                        // This branch and the next return the helper's own new result object
                        // directly instead of the one built here.
                        return this.GetChartBackWallPropVals(chart);
                    } else if (PptChartEnum.ChartPlotProps == enumValue) {//绘图属性
                        return this.GetChartPlotProps(chart);
                    } else if (PptChartEnum.IsSeriesXValuesContainText == enumValue) {
                        // 轴值是否包含特定文本(Find)；序列索引（SeriesIndex）
                        //判断目标轴上是否包含特定的文本

                        #region
                        try {
                            // SeriesIndex is 1-based. Any failure inside this block is reported as
                            // the answer "false", not as ErrInfo.
                            int cnt = chart.SeriesCollection().Count;
                            if (cnt < SeriesIndex) {
                                result.KsAnswerTxt = "false";
                            }
                            // SeriesCollection(SeriesIndex) returns an untyped object, so it is
                            // cast to the interop Series type before XValues is read.
                            var series = (Office.Series)chart.SeriesCollection(SeriesIndex);
                            StringBuilder strBld = new StringBuilder();
                            foreach (var obj2 in series.XValues as Array) {
                                JoinToString(strBld, obj2.ToString());
                                // This is an ordinal substring test on each X value's text. The
                                // first hit returns "true". If no value matches, the answer is
                                // "false".
                                if (obj2 != null && obj2.ToString().Contains(Find)) {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                            }
                            result.KsAnswerTxt = "false";
                        } catch {
                            // Any exception in the block ends here, including an index past the
                            // series count or XValues that cannot be used as an Array, so the
                            // caller always sees "false" for these failures.
                            result.KsAnswerTxt = "false";
                        }
                        #endregion
                    } else if (PptChartEnum.SeriesXValues == enumValue
                        || PptChartEnum.SeriesValue == enumValue
                        || PptChartEnum.MarkerStyle == enumValue
                        || PptChartEnum.MarkerSize == enumValue
                        || PptChartEnum.MarkerBackgroundColor == enumValue
                        || PptChartEnum.ChartDataLabelValue == enumValue
                        || PptChartEnum.SeriesChartType == enumValue
                        ) {

                        #region
                        //层次：序列集合 -> 序列 -> 序列点的集合 -> 序列点。图表数据标签保存在序列点中；图表数据保存在序列对象中；
                        int nCountSeries = chart.SeriesCollection().count;
                        // Unlike the text-search branch, a SeriesIndex above the series count is
                        // reported through ErrInfo here.
                        if (nCountSeries < SeriesIndex) {
                            result.ErrInfo = "没有设置轴值...";
                            return result;
                        }
                        var pptSeries = (Office.Series)chart.SeriesCollection(SeriesIndex);
                        if (pptSeries != null) {

                            switch (enumValue) {
                                case PptChartEnum.SeriesValue:
                                    // Values are flattened in order with nulls dropped and numbers
                                    // rounded; series values {1.234, null, 5} give "1.23,5".
                                    result.KsAnswerTxt = GetSeriesValues(pptSeries);
                                    break;
                                case PptChartEnum.SeriesXValues:
                                    result.KsAnswerTxt = GetSeriesXValues(pptSeries);
                                    break;
                                case PptChartEnum.MarkerStyle:
                                    result.KsAnswerTxt = pptSeries.MarkerStyle.ToString();
                                    break;
                                case PptChartEnum.MarkerSize:
                                    result.KsAnswerTxt = pptSeries.MarkerSize.ToString();
                                    break;
                                case PptChartEnum.MarkerBackgroundColor:
                                    result.KsAnswerTxt = pptSeries.MarkerBackgroundColor.ToString();
                                    break;
                                case PptChartEnum.ChartDataLabelValue:
                                    result.KsAnswerTxt = "";
                                    if (pptSeries.HasDataLabels) {
                                        // DataLabels().Count is read again on each pass, and
                                        // labels are indexed from 1. Each label text is followed
                                        // by "|", so labels "10" and "20" give "10|20|" with the
                                        // trailing bar kept.
                                        for (int j = 1; j <= pptSeries.DataLabels().Count; j++) {
                                            result.KsAnswerTxt = (string)(result.KsAnswerTxt + (pptSeries.DataLabels(j).Text + "|"));
                                        }
                                    } else {
                                        // "#" stands for "no data labels", and the description
                                        // explains it, so this case can be told apart from an
                                        // empty label text.
                                        result.KsAnswerTxt = "#";
                                        result.KsAnswerDescription = "图表未设置数据标签";
                                    }

                                    // Because of the verbatim literal, Find must contain a
                                    // backslash followed by the letter r, not a carriage-return
                                    // character. When it does, real carriage returns are removed
                                    // from the collected text; the \n check below works the same
                                    // way for line feeds.
                                    if (Find.Contains(@"替换\r")) {
                                        result.KsAnswerTxt = result.KsAnswerTxt.Replace("\r", "");
                                    }
                                    if (Find.Contains(@"替换\n")) {
                                        result.KsAnswerTxt = result.KsAnswerTxt.Replace("\n", "");
                                    }

                                    break;
                                case PptChartEnum.SeriesChartType:
                                    result.KsAnswerTxt = pptSeries.ChartType.ToString();
                                    break;

                            }
                        } else {
                            result.KsAnswerDescription = "没有查找到指定的目标轴。";
                        }
                        #endregion x
                    } else if (PptChartEnum.ChartShapeText == enumValue) {

                        //获取图表图形内的文本

                        #region
                        result.KsAnswerTxt = "";
                        // Shapes drawn inside the chart are read one by one from index 1. A shape
                        // without a usable text frame throws, and the empty catch skips it, so it
                        // adds neither text nor a "|" separator.
                        for (int j = 1; j <= chart.Shapes.Count; j++) {
                            try {
                                result.KsAnswerTxt += chart.Shapes[j].TextFrame.TextRange.Text + "|";
                            } catch {
                                ;
                            }
                        }
                        // When Find is exactly "1", slide shapes whose top-left corner lies
                        // strictly inside a box are also read. The box starts at the chart's
                        // Parent Top and Left and takes the plot area's width and height. For a
                        // chart at left 100, top 50 with a 300 by 200 plot area, a shape at (150,
                        // 120) is included; a shape at left 100 is not, because the comparisons
                        // are strict, and this also excludes the chart's own shape.
                        if (Find == "1") {

                            double plotTop = chart.Parent.Top;
                            double plotLeft = chart.Parent.Left;
                            double plotWidth = chart.PlotArea.Width;
                            double plotHeight = chart.PlotArea.Height;

                            // All slide shapes are scanned, including other charts. Any shape
                            // inside the box that has no readable text is skipped by the catch.
                            for (int j = 1; j <= slide.Shapes.Count; j++) {
                                double top = slide.Shapes[j].Top;
                                double left = slide.Shapes[j].Left;
                                if (top > plotTop && top < plotTop + plotHeight && left > plotLeft && left < plotLeft + plotWidth) {
                                    try {
                                        result.KsAnswerTxt += slide.Shapes[j].TextFrame.TextRange.Text + "|";
                                    } catch {
                                        ;
                                    }
                                }
                            }
                        }
                        // The stripping runs after both text sources have been collected, so it
                        // applies to chart-internal and slide shapes alike.
                        if (Find.Contains(@"替换\r")) {
                            result.KsAnswerTxt = result.KsAnswerTxt.Replace("\r", "");
                        }
                        if (Find.Contains(@"替换\n")) {
                            result.KsAnswerTxt = result.KsAnswerTxt.Replace("\n", "");
                        }
                        #endregion x
                    } else if (PptChartEnum.ChartShapeAttr == enumValue) {

                        #region
                        // Define1 has two roles here. It decides whether nearby slide shapes are
                        // added, and its keywords choose which attributes are written for each
                        // shape.
                        string strKs = "";
                        List<Office.Shape> autoShapes = new List<Office.Shape>();
                        for (int j = 1; j <= chart.Shapes.Count; j++) {
                            autoShapes.Add(chart.Shapes[j]);
                        }

                        // Slide shapes are chosen with the same strict box test that
                        // ChartShapeText uses.
                        if (Define1.Contains("包含幻灯片图形")) {
                            double plotTop = chart.Parent.Top;
                            double plotLeft = chart.Parent.Left;
                            double plotWidth = chart.PlotArea.Width;
                            double plotHeight = chart.PlotArea.Height;
                            for (int j = 1; j <= slide.Shapes.Count; j++) {
                                double top = slide.Shapes[j].Top;
                                double left = slide.Shapes[j].Left;
                                if (top > plotTop && top < plotTop + plotHeight && left > plotLeft && left < plotLeft + plotWidth) {
                                    autoShapes.Add(slide.Shapes[j]);
                                }
                            }
                        }

                        var target = Define1;
                        // For each shape, up to two pieces are added in this order: the
                        // AutoShapeType name, then the FindShapeStyle output. The whole Define1
                        // text is passed on as the style selector. With Define1 "AutoShapeType"
                        // and two shapes, the result after trimming looks like
                        // "msoShapeRectangle|msoShapeOval".
                        foreach (var shape in autoShapes) {
                            if (target.Contains("AutoShapeType")) {
                                strKs += string.Format("{0}|", shape.AutoShapeType);
                            }
                            if (target.Contains("形状效果") || target.Contains("形状轮廓") || target.Contains("形状填充")) {
                                strKs += PptComUntils.FindShapeStyle(shape, target) + "|";
                            }
                        }
                        // Trim('|') removes any number of bars at both ends only; an empty piece
                        // in the middle still leaves "||".
                        result.KsAnswerTxt = strKs.Trim('|');
                        #endregion
                    } else if (PptChartEnum.ChartAreaLineColor == enumValue) {

                        #region
                        // The RGB value is written as a single integer in the Office packing R +
                        // G*256 + B*65536, so pure red gives "255" and pure blue gives "16711680".
                        result.KsAnswerTxt = chart.ChartArea.Format.Line.ForeColor.RGB.ToString();
                        #endregion
                    } else if (PptChartEnum.ChartGridlines == enumValue) {

                        #region
                        //判断网格线主轴的水平和垂直的次要主要网格线的设置
                        var pptAxis0 = (pp.Axis)chart.Axes(2, pp.XlAxisGroup.xlPrimary);
                        // Axis type 2 is the value axis and 1 is the category axis. Horizontal
                        // gridlines belong to the value axis and vertical gridlines to the
                        // category axis, which is why pptAxis0 fills the two "水平" slots and
                        // pptAxis1 fills the two "垂直" slots.
                        var pptAxis1 = (pp.Axis)chart.Axes(1, pp.XlAxisGroup.xlPrimary);
                        result.KsAnswerTxt = string.Format("主轴主要水平网格线_{0}|主轴主要垂直网格线_{1}|主轴次要水平网格线_{2}|主轴次要垂直网格线_{3}", pptAxis0.HasMajorGridlines.ToString(), pptAxis1.HasMajorGridlines.ToString(), pptAxis0.HasMinorGridlines.ToString(), pptAxis1.HasMinorGridlines.ToString());

                        #endregion
                    } else if (PptChartEnum.ChartAxis == enumValue) {

                        #region
                        //是否包含纵坐标轴和横坐标轴
                        var nAxis = (pp.Axis)chart.Axes(1, pp.XlAxisGroup.xlPrimary);
                        var nAxis2 = (pp.Axis)chart.Axes(2, pp.XlAxisGroup.xlPrimary);
                        // Convert.ToBoolean on a number is true for any non-zero value, so an axis
                        // is reported as present when the category axis has a non-zero Height or
                        // the value axis has a non-zero Width.
                        result.KsAnswerTxt = string.Format("主要横坐标轴_{0}|主要纵坐标轴_{1}", Convert.ToBoolean(nAxis.Height).ToString(), Convert.ToBoolean(nAxis2.Width).ToString());
                        #endregion
                    } else if (PptChartEnum.ChartAxisTitles == enumValue) {

                        #region
                        //获取横纵坐标轴中的标题
                        var nAxis = (pp.Axis)chart.Axes(1, pp.XlAxisGroup.xlPrimary);
                        string strCondition = string.Empty;
                        // The category axis title comes first and the value axis title second,
                        // joined by ";". If only one axis has a title, that title is the whole
                        // answer; if neither has one, the answer is an empty string.
                        if (nAxis.HasTitle) {
                            strCondition = nAxis.AxisTitle.Text;
                        }
                        var nAxis2 = (pp.Axis)chart.Axes(2, pp.XlAxisGroup.xlPrimary);
                        if (nAxis2.HasTitle) {
                            strCondition = String.IsNullOrEmpty(strCondition) ? nAxis2.AxisTitle.Text : (strCondition + ";" + nAxis2.AxisTitle.Text);
                        }
                        result.KsAnswerTxt = strCondition;


                        #endregion
                    } else if (PptChartEnum.ChartAxisTickMarkSpacing == enumValue) {

                        #region
                        //判断坐标轴刻度线标识的间距的数值的
                        var pptAxis = (pp.Axis)chart.Axes(1, pp.XlAxisGroup.xlPrimary);
                        // The spacing is always read from the primary category axis; Define1 is
                        // not consulted in this branch.
                        result.KsAnswerTxt = pptAxis.TickMarkSpacing.ToString();

                        #endregion
                    } else if (PptChartEnum.ChartAxisMinScale == enumValue
                        || PptChartEnum.ChartAxisMaxScale == enumValue
                        || PptChartEnum.ChartAxisMajorUnit == enumValue
                        || PptChartEnum.ChartAxisHasMajorGridlines == enumValue
                        || PptChartEnum.FormatAxis == enumValue
                        ) {

                        #region
                        // The helper writes into this same result object, and it is returned at
                        // once.
                        GetChartAxisProps(result, enumValue, chart);

                        return result;
                        #endregion
                    } else if (PptChartEnum.FormatDataSeries == enumValue) {

                        #region
                        // Define1 holds the 1-based point number and Define2 the property text. A
                        // non-numeric Define1 makes Convert.ToInt32 throw, which ends in the outer
                        // catch.
                        int intSeriesPoint = Convert.ToInt32(Define1);
                        GetChartSeriesProps(result, chart, SeriesIndex, intSeriesPoint, Define2);
                        return result;
                        #endregion
                    } else if (PptChartEnum.ChartAnimationEffect == enumValue
                        || PptChartEnum.TextLevelEffect == enumValue
                        ) {

                        #region
                        // Animation is read from the shape that holds the chart, through its
                        // AnimationSettings, and only when Animate is msoTrue; otherwise the
                        // missing effect goes to ErrInfo.
                        if (slide.Shapes[i].AnimationSettings.Animate == Core.MsoTriState.msoTrue) {
                            switch (enumValue) {
                                case PptChartEnum.ChartAnimationEffect:
                                    // EntryEffect is an enum, so its member name becomes the
                                    // answer.
                                    result.KsAnswerTxt = slide.Shapes[i].AnimationSettings.EntryEffect.ToString();
                                    result.KsAnswerDescription = "动画效果名称";
                                    break;
                                case PptChartEnum.TextLevelEffect:
                                    result.KsAnswerTxt = slide.Shapes[i].AnimationSettings.TextLevelEffect.ToString();
                                    break;
                            }
                        } else {
                            result.ErrInfo = "未设置动画效果.";
                        }
                        #endregion
                    } else if (PptChartEnum.ChartSeriesPointsDataLabelStyle == enumValue
                        ) {

                        #region
                        // This branch takes the series index from Define1 instead of SeriesIndex,
                        // the point from Define2, and the label property name from Define3.
                        int intSeriesIndex = Convert.ToInt32(Define1);
                        int intSeriesPoint = Convert.ToInt32(Define2);
                        this.GetSeriesPointDataLabelStyle(result, chart, intSeriesIndex, intSeriesPoint, Define3);

                        #endregion
                    } else if (PptChartEnum.ChartSeriesName == enumValue
                        ) {

                        #region
                        this.GetChartSeriesName(result, chart);

                        #endregion
                    } else if (PptChartEnum.ChartLegendPosition == enumValue
                        ) {

                        #region
                        // The legend position is read only when HasLegend is true. It returns as
                        // an enum name, for example xlLegendPositionRight.
                        if (chart.HasLegend) {
                            result.KsAnswerTxt = chart.Legend.Position.ToString();
                            return result;
                        } else {
                            result.ErrInfo = "未设置图例";
                        }

                        #endregion
                    }
                    // Any branch that has not returned already returns here, after the first chart
                    // that matched ChartNum.
                    return result;
                }//For end

                // This is reached only when the loop finds fewer charts on the slide than
                // ChartNum.
                result.ErrInfo = "未找到指定的图表相关对象";
            } catch {
                // Any exception from slide, shape or chart access in the try block ends here with
                // one generic message.
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }

        /// <summary>
        ///获取chart背景(BackWall、SideWall、Floor)属性值(BackWall:背景墙;SideWall:侧面背景;Floor:地面背景)
        /// </summary>
        /// <param name="chart"></param>
        /// <returns></returns>
        private KsAnswerOfString GetChartBackWallPropVals(Office.Chart chart) {
            var result = new KsAnswerOfString();
            // The value is held as dynamic because the three surfaces are different interop types.
            // Fill and its members are therefore resolved at run time by name.
            dynamic propValue = null;
            if (string.IsNullOrEmpty(Define1)) {
                result.ErrInfo = "Define1参数为空！";
                return result;
            }
            if ("BackWall".Equals(Define1, StringComparison.OrdinalIgnoreCase)) {//BackWall:背景墙
                propValue = chart.BackWall;
            } else if ("SideWall".Equals(Define1, StringComparison.OrdinalIgnoreCase)) {//SideWall:侧面背景
                propValue = chart.SideWall;
            } else if ("Floor".Equals(Define1, StringComparison.OrdinalIgnoreCase)) {//Floor:地面背景
                propValue = chart.Floor;
            }
            // An unrecognised Define1 leaves propValue null, and that is reported here.
            if (propValue == null) {
                result.ErrInfo = "获取指定背景对象为空！";
                return result;
            }
            if (propValue == null || string.IsNullOrEmpty(Define2)) {
                result.ErrInfo = "Define2参数为空！";
                return result;
            }

            if ("FillType".Equals(Define2, StringComparison.OrdinalIgnoreCase)) {//FillType:1、Solid：纯色填充,2、Patterned:舒适设计单色填充,3、Gradient：渐进填充图案,4、Picture：图片或纹理填充,5、Textured：预设纹理填充
                // Fill.Type is written as its enum member name, for example msoFillSolid or
                // msoFillGradient.
                result.KsAnswerTxt = propValue.Fill.Type.ToString();
            } else if ("GradientStyle".Equals(Define2, StringComparison.OrdinalIgnoreCase)) {//GradientStyle:渐变方向
                result.KsAnswerTxt = propValue.Fill.GradientStyle.ToString();
            } else if ("PresetGradientType".Equals(Define2, StringComparison.OrdinalIgnoreCase)) {//PresetGradientType:渐变类型
                result.KsAnswerTxt = propValue.Fill.PresetGradientType.ToString();
            } else if ("PresetTexture".Equals(Define2, StringComparison.OrdinalIgnoreCase)) {//PresetTexture:纹理样式
                result.KsAnswerTxt = propValue.Fill.PresetTexture.ToString();
            } else if ("TextureType".Equals(Define2, StringComparison.OrdinalIgnoreCase)) {//TextureType:纹理模式
                result.KsAnswerTxt = propValue.Fill.TextureType.ToString();
            }
            return result;
        }
        /// <summary>
        ///获取chart绘图区域位置或尺寸属性值(获取绘图区相对图表区的左距上距，以及占图表的宽和图表的比例)(Height-Left-Top-Width-InsideHeight-InsideLeft-InsideTop-InsideWidth(Height:高度;Left:左距;Top:上距;Width:宽度;InsideHeight:绘图区域高度;InsideLeft:绘图区域左距;InsideTop:绘图区域上距;InsideWidth:绘图区宽度))
        /// </summary>
        /// <param name="chart"></param>
        /// <returns></returns>
        private KsAnswerOfString GetChartPlotProps(Office.Chart chart) {
            var result = new KsAnswerOfString();
            result.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(chart.PlotArea, Define8).ToString();
            return result;
        }

        /// <summary>
        /// 坐标信息（x,y轴的Format信息、tick)
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="pptEnum"></param>
        /// <param name="chart"></param>
        private void GetChartAxisProps(KsAnswerOfString ksResult, PptChartEnum pptEnum, Office.Chart chart) {
            var iAxisGroup = 1;//坐标轴类型（1为X轴，2为Y轴）
            if (!string.IsNullOrEmpty(Define1) && StringUtils.IsInteger(Define1)) {
                iAxisGroup = Convert.ToInt32(Define1);
            }
            var nAxis = default(pp.Axis);
            if (Define2.Contains("次要坐标轴")) {
                nAxis = (pp.Axis)chart.Axes(iAxisGroup, pp.XlAxisGroup.xlSecondary);
            } else {
                nAxis = (pp.Axis)chart.Axes(iAxisGroup, pp.XlAxisGroup.xlPrimary);
            }

            // Each case writes exactly one answer. Only FormatAxis builds a composite string,
            // driven by keywords in Define2.
            switch (pptEnum) {
                //坐标轴相关
                case (PptChartEnum.ChartAxisMinScale):
                    ksResult.KsAnswerTxt = nAxis.MinimumScale.ToString();
                    break;
                case (PptChartEnum.ChartAxisMaxScale):
                    // "最大值";
                    ksResult.KsAnswerTxt = nAxis.MaximumScale.ToString();
                    break;
                case (PptChartEnum.ChartAxisMajorUnit):
                    //坐标刻度单位;
                    ksResult.KsAnswerTxt = nAxis.MajorUnit.ToString();
                    break;
                case PptChartEnum.ChartAxisHasMajorGridlines:
                    //判断图表坐标轴网格线是否存在
                    ksResult.KsAnswerTxt = nAxis.HasMajorGridlines.ToString();
                    break;
                case PptChartEnum.FormatAxis://Define2:标签
                    var defStr = Define2;
                    var propStr = "";

                    // With Define2 containing "刻度线标记", "主要类型" and "次要类型", the text becomes
                    // "刻度线标记（主要类型:<major>|次要类型:<minor>）". If only "主要类型" is requested, the "|"
                    // stays before the full-width closing parenthesis, because the final Trim
                    // removes bars only at the ends.
                    if (defStr.Contains("刻度线标记")) {
                        propStr += "刻度线标记（";
                        if (defStr.Contains("主要类型")) {
                            propStr += string.Format("主要类型:{0}|", nAxis.MajorTickMark.ToString());
                        }
                        if (defStr.Contains("次要类型")) {
                            propStr += string.Format("次要类型:{0}", nAxis.MinorTickMark.ToString());
                        }
                        propStr += "）";
                    }
                    if (defStr.Contains("坐标轴位置")) {//坐标轴位置
                        // If the AxisBetweenCategories read throws, placeholder text is added
                        // instead of ending the whole lookup.
                        try {
                            propStr += string.Format("坐标轴位置是否在刻度线之间:{0}|", nAxis.AxisBetweenCategories.ToString());
                        } catch {
                            propStr += "未找到坐标轴位置属性|";
                        }
                    }
                    //对“坐标轴字体设置”的支持
                    if (defStr.Contains("坐标轴字体设置")) {
                        // The asterisk is part of the keyword, so Define2 must contain "*字体"
                        // literally for the font name to be added; "字号" is checked on its own.
                        if (defStr.Contains("*字体")) {
                            propStr += string.Format("字体:{0}|", nAxis.TickLabels.Font.Name);
                        }
                        if (defStr.Contains("字号")) {
                            propStr += string.Format("字号:{0}|", nAxis.TickLabels.Font.Size);
                        }
                    }
                    if (defStr.Contains("数字格式")) {//数字格式"数值型", "General"
                        propStr += string.Format("数字格式：{0}|", nAxis.TickLabels.NumberFormat.ToString());
                    }
                    // Only the final trailing bar is removed; inner bars stay as separators.
                    ksResult.KsAnswerTxt = propStr.Trim('|');
                    break;
            }
            // Only axis type 1 is labelled "X轴". Every other value, including ones that are
            // neither 1 nor 2, is labelled "Y轴".
            ksResult.KsAnswerDescription = iAxisGroup == 1 ? "X轴" : "Y轴";
        }
        /// <summary>
        /// 指定图表Series格式信息
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="chart"></param>
        /// <param name="seriesIndex"></param>
        /// <param name="seriesPoint"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        private void GetChartSeriesProps(KsAnswerOfString ksResult, Office.Chart chart, int seriesIndex, int seriesPoint, string propName) {

            int iSeriesCount = chart.SeriesCollection().count;
            var ppSeries = (Office.Series)chart.SeriesCollection(seriesIndex);
            var ppPoint = (Office.Point)ppSeries.Points(seriesPoint);

            string str = "";
            if (propName.Contains("线条") && propName.Contains("短划线类型")) {
                str += "短划线类型:";
                // Dash style numbers outside 1 to 9 all read as 无.
                switch (Convert.ToInt32(ppPoint.Format.Line.DashStyle)) {
                    case 1: str += "实线";
                        break;
                    case 2: str += "方点";
                        break;
                    case 3: str += "圆点";
                        break;
                    case 4: str += "短划线";
                        break;
                    case 5: str += "划线-点";
                        break;
                    case 6: str += "划线-点-点";
                        break;
                    case 7: str += "长线划";
                        break;
                    case 8: str += "长线划-点";
                        break;
                    case 9: str += "长划线-点-点";
                        break;
                    default: str += "无";
                        break;
                }
                str += "|";
            }
            ksResult.KsAnswerTxt = str;
            ksResult.KsAnswerDescription = string.Format("系列{0}第{1}个数据点格式", seriesIndex.ToString(), seriesPoint.ToString());
        }

        /// <summary>
        /// 获取chart系列线名称(为空表示获取所有，数值表示获取指定系列名)
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="chart"></param>
        /// <returns></returns>
        private void GetChartSeriesName(KsAnswerOfString ksResult, Office.Chart chart) {
            int iSeriesCount = chart.SeriesCollection().count;
            if (string.IsNullOrEmpty(Define1)) {//为空时获取所有系列线名称集合
                StringBuilder strBuilder = new StringBuilder();
                foreach (var item in chart.SeriesCollection()) {
                    var ppSeries = (Office.Series)item;
                    strBuilder.Append(ppSeries.Name + ";");
                }

                ksResult.KsAnswerTxt = strBuilder.ToString();
            } else {
                int iSeriesIndex = 1;
                if (StringUtils.IsInteger(Define1)) {//系列线默认为1
                    iSeriesIndex = Convert.ToInt32(Define1);
                }

                var ppSeries = (Office.Series)chart.SeriesCollection(iSeriesIndex);
                ksResult.KsAnswerTxt = ppSeries.Name;
            }
        }


        /// <summary>
        /// dataLabelName chooses which flag or value of the point's DataLabel to report, and any
        /// unlisted name falls to the number format. Any COM failure, such as a point without a
        /// label or an index out of range, is turned into ErrInfo.
        /// </summary>
        private void GetSeriesPointDataLabelStyle(KsAnswerOfString ksResult, Office.Chart chart, int seriesIndex, int seriesPoint, string dataLabelName) {
            try {
                switch (dataLabelName) {
                    case "显示范围":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowRange.ToString();
                        break;
                    case "系列名称":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowSeriesName.ToString();
                        break;
                    case "类别名称":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowCategoryName.ToString();
                        break;
                    case "值":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowValue.ToString();
                        break;
                    case "百分比":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowPercentage.ToString();
                        break;
                    case "图例项标示":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowLegendKey.ToString();
                        break;
                    case "标签位置":
                        // The position enum is converted to an integer and compared with the
                        // interop constants. Only the four listed positions are given text; any
                        // other position leaves KsAnswerTxt as it was.
                        int nshowLabelPosition = Convert.ToInt32(chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position);
                        switch (nshowLabelPosition) {
                            case (int)Office.XlDataLabelPosition.xlLabelPositionCenter://居中
                                ksResult.KsAnswerTxt = "居中";
                                break;
                            case (int)Office.XlDataLabelPosition.xlLabelPositionOutsideEnd:
                                ksResult.KsAnswerTxt = "数据标签外";
                                break;
                            case (int)Office.XlDataLabelPosition.xlLabelPositionInsideEnd:
                                ksResult.KsAnswerTxt = "数据标签内";
                                break;
                            case (int)Office.XlDataLabelPosition.xlLabelPositionBestFit:
                                ksResult.KsAnswerTxt = "最佳匹配";
                                break;
                        }
                        break;
                    case "数据标签位置":
                        // Unlike "标签位置", this case returns the raw enum member name instead of
                        // mapped text.
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position.ToString();
                        break;
                    case "数据标签字体大小":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Font.Size.ToString();
                        break;
                    default://数据标签数字格式
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.NumberFormat.ToString();
                        break;
                }
            } catch {
                ksResult.ErrInfo = "未设置数据标签格式!";
            }
        }


        /// <summary>
        /// Values comes back as an untyped object and is treated as an Array. Null entries are
        /// dropped, each remaining entry goes through JoinToString, and the one trailing comma is
        /// then removed.
        /// </summary>
        private string GetSeriesValues(Office.Series ArrySeries) {
            var strContent = new StringBuilder(string.Empty);
            string strReturn = string.Empty;
            foreach (var item in ArrySeries.Values as Array) {
                if (item == null) {
                    continue;
                }
                JoinToString(strContent, item);
            }
            strReturn = RemoveLastSplitChar(strContent.ToString());
            return strReturn;
        }

        /// <summary>
        /// Works like GetSeriesValues but on the category (X) values. Text categories are kept
        /// verbatim, so {"一月","二月"} gives "一月,二月".
        /// </summary>
        private string GetSeriesXValues(Office.Series ArrySeries) {
            var result = string.Empty;
            var strContent = new StringBuilder(string.Empty);
            foreach (var item in ArrySeries.XValues as Array) {
                if (item == null) {
                    continue;
                }
                JoinToString(strContent, item);
            }
            result = RemoveLastSplitChar(strContent.ToString());
            return result;
        }
        /// <summary>
        /// Entries that parse as double are rounded to two places before a comma is appended; the
        /// rest are appended as text. Math.Round(double, int) rounds halves to even, so "0.125"
        /// becomes "0.12", and "3.14159" becomes "3.14". Parsing and the double-to-text conversion
        /// both use the current culture.
        /// </summary>
        private void JoinToString(StringBuilder sb, object item) {
            if (IsNumeric(item.ToString())) {
                // The comma here is a literal that must match StringSplitConst, because
                // RemoveLastSplitChar strips only that constant.
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            } else {
                sb.Append(item.ToString() + ",");
            }
        }

        /// <summary>
        /// 去除字符串结尾的逗号，供数组转为单一字符串使用
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc) {
            if (String.IsNullOrWhiteSpace(strSrc))
                return strSrc;
            if (strSrc.EndsWith(StringSplitConst))
                return strSrc.Substring(0, strSrc.Length - StringSplitConst.Length);
            return strSrc;
        }

        /// <summary>
        /// 是否是一个数字
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc) {
            if (string.IsNullOrEmpty(strSrc))
                return false;
            double value;
            if (double.TryParse(strSrc, out value))
                return true;
            return false;
        }
        /// <summary>
        /// This is the separator that RemoveLastSplitChar looks for at the end of joined value
        /// lists.
        /// </summary>
        public const string StringSplitConst = ",";
    }
}
