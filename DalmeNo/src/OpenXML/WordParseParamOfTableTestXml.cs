/*
 * Reads one formatting property of a numbered table from an OpenXML Word main document part and
 * returns it as answer text for scoring. GetKsAnswer casts the input to MainDocumentPart and
 * parses OpvbKey.PropKey into a WordTableTestEnum to choose the property. It then finds the table
 * by the one-based TableNo. Each branch reads the table style, the outer border theme color, style
 * or width, or the inner border theme color, style or width, and folds several sides into one
 * string or a mixed-setting message. Theme colors pass through word_TestContentChange_xml, which
 * turns XML names and enum numbers into display text.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DalmeNo.ParseParam;
using System.Xml.Linq;

namespace DalmeNo.OpenXML
{
    /// <summary>
    /// Scoring reader for Word table properties over the OpenXML object model; TableNo, the
    /// one-based table position it reads and sometimes writes, is an inherited member.
    /// </summary>
    class WordParseParamOfTableTestXml : AbstractWordParseParamOfTableTest
    {
        /// <summary>
        /// Reports every outcome through the returned object. ErrInfo holds a wrong input type, an
        /// unsupported key or any exception raised while reading. KsAnswerTxt holds a found value
        /// or a not-set or mixed message. KsAnswerDescription is used when the chosen table has no
        /// style. scoringResourcePath is not read anywhere in this method.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ret = new KsAnswerOfString();

            //转换
            MainDocumentPart mdPart = (obj as MainDocumentPart);

            // The as-cast yields null both for a null obj and for an object of any other type, so
            // both cases end here with the type message in ErrInfo and no answer text.
            if (mdPart == null)
            {
                ret.ErrInfo = "[WordParseParamOfTableTestXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return ret;
            }

            //属性类型
            WordTableTestEnum cellPropType = WordTableTestEnum.NotSupport;
            try
            {
                // Case-insensitive parse of the property key. An unknown name throws, and the
                // catch maps it to NotSupport, so the single check below covers both a bad key and
                // a key that names NotSupport directly.
                cellPropType = (WordTableTestEnum)Enum.Parse(typeof(WordTableTestEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                cellPropType = WordTableTestEnum.NotSupport;
            }
            if (cellPropType == WordTableTestEnum.NotSupport)
            {
                ret.ErrInfo = "不支持的属性类型！";
                return ret;
            }

            // Every property branch runs inside this try. A null dereference, an out-of-range
            // table index or a failed hex or enum conversion anywhere below lands in the catch,
            // which fills ErrInfo.
            try
            {
                // Only the TableStyle branch reads tables through this local; the other branches
                // go through mdPart.Document again, which reaches the same document.
                Document document = mdPart.Document;

                // Seven property kinds are handled. Any other parsed enum value matches no case,
                // so ret is returned with none of its fields set by this method.
                switch (cellPropType)
                {
                    case WordTableTestEnum.TableStyle:
                        //检查表格数是否对应
                        int num1 = (from l in (document.Body.Descendants<Table>()) select l).Count();
                        // A TableNo above the count is rejected before any table is visited.
                        // Example: with 2 tables and TableNo 3, the method returns 未找到指定的表格 in
                        // ErrInfo.
                        if (TableNo > num1)
                        {
                            ret.ErrInfo = "未找到指定的表格";
                            return ret;
                        }
                        else
                        {
                            // A zero or negative TableNo is clamped to 1 and written back to the
                            // inherited property, so the change persists for any later read of
                            // TableNo on this object.
                            if (TableNo <= 1)
                            {
                                TableNo = 1;
                            }
                        }
                        int n1 = 0;
                        // Walks the tables in the same order as the count above; n1 is the running
                        // one-based position, and only the TableNo-th table is examined.
                        foreach (Table t in document.Body.Descendants<Table>())
                        {
                            n1 = n1 + 1;
                            if (n1 == TableNo)
                            {
                                // Uses the first TableProperties found anywhere inside the chosen
                                // table, which may belong to a nested table. The style id in
                                // TableStyle.Val is returned as written, not as a display name.
                                if (t.Descendants<TableProperties>() != null && (from s in t.Descendants<TableProperties>() select s).FirstOrDefault().TableStyle != null)
                                {
                                    ret.KsAnswerTxt = (from s in t.Descendants<TableProperties>() select s).FirstOrDefault().TableStyle.Val.Value;
                                    return ret;
                                }
                            }
                        }
                        // Reached when the chosen table has no TableStyle. KsAnswerTxt is left
                        // unset and only this description is filled.
                        ret.KsAnswerDescription = "得到表格样式为空";
                        break;

                    //主题颜色(外框)
                    case WordTableTestEnum.OutsideLine_ThemeColor:
                        // Four scratch values are reused for each side in turn: topBorder1 holds
                        // the theme color's XML name, topBorder2 its enum number, topBorderTheme1
                        // the shade text and topBorderTheme2 the tint text. They are cleared
                        // before each later side, so one side's values do not carry into the next.
                        string topBorder1 = "";
                        string topBorder2 = "";
                        string topBorderTheme1 = "";
                        string topBorderTheme2 = "";
                        // One answer string per side; the four strings are compared after all
                        // sides have been read.
                        string TopBorderTestAnswer = "";
                        string RightBorderTestAnswer = "";
                        string BottomBorderTestAnswer = "";
                        string LeftBorderTestAnswer = "";
                        // Precondition: TableNo must lie between 1 and the number of tables.
                        // Outside that range, ElementAt throws and the catch sets ErrInfo, because
                        // this branch has no count check of its own.
                        Table tb7 = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        // A Table enumerates its direct child elements, so Count() > 0 tests only
                        // whether the table element has any children. An empty table element gets
                        // 未设置外框线.
                        if (tb7.Count() > 0)
                        {
                            // The top border is looked up first under the table's first
                            // TableProperties, which holds table-level borders. Only when none is
                            // found there is the first TableCellProperties in the table tried,
                            // meaning the first cell's own borders. The table must contain a
                            // TableProperties element for this expression to run without throwing.
                            TopBorder tb_TopBorder = (from TableBordersProp in ((from TableProp in tb7.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBordersProp).FirstOrDefault() ?? (from TableBordersProp in ((from TableCellProps in tb7.Descendants<TableCellProperties>() select TableCellProps).FirstOrDefault()).Descendants<TopBorder>() select TableBordersProp).FirstOrDefault();
                            if (tb_TopBorder != null)
                            {
                                if (tb_TopBorder.ThemeColor != null)
                                {
                                    // InnerText is the attribute text as written in the XML, such
                                    // as accent1. The second value is the integer of the parsed
                                    // enum. Each feeds its own lookup in
                                    // word_TestContentChange_xml.
                                    topBorder1 = tb_TopBorder.ThemeColor.InnerText;
                                    topBorder2 = Convert.ToInt32(tb_TopBorder.ThemeColor.Value).ToString();
                                }
                                if (tb_TopBorder.ThemeShade != null)
                                {
                                    // ThemeShade is a hex byte. The shown percentage is 100 minus
                                    // the byte's share of 255, rounded to the nearest whole
                                    // number. Example: BF is 191, 191 / 255 * 100 is about 74.9,
                                    // which rounds to 75, so the text is 深色 25%.
                                    double dblshade = Convert.ToInt32((tb_TopBorder.ThemeShade.Value), 16);
                                    topBorderTheme1 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";
                                }
                                if (tb_TopBorder.ThemeTint != null)
                                {
                                    // Tint uses the same formula. Example: hex 99 is 153, 153 /
                                    // 255 * 100 is 60, so the text is 淡色 40%. A value that is not
                                    // valid hex throws into the catch.
                                    double dblTint = Convert.ToInt32((tb_TopBorder.ThemeTint.Value), 16);
                                    topBorderTheme2 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }

                                // Both empty means the border has no themeColor attribute, so the
                                // side is reported as using a standard or other color, even if
                                // shade or tint text was built.
                                if (topBorder1 == "" && topBorder2 == "")
                                {
                                    TopBorderTestAnswer = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                                }
                                else
                                {
                                    // Converts the XML name and the enum number into display text.
                                    // Either lookup returns an empty string for a value it does
                                    // not map.
                                    topBorder1 = word_TestContentChange_xml("ThemeColorName1", mdPart, topBorder1);
                                    topBorder2 = word_TestContentChange_xml("ThemeColorName2", mdPart, topBorder2);
                                    // The answer has the form '<number name> <XML
                                    // name>,<shade><tint>'. Example: if the number maps to 蓝色 and
                                    // the name is accent1, with tint 99 and no shade, the answer
                                    // is '蓝色 强调文字颜色 1,淡色 40%'. With neither shade nor tint, the
                                    // string ends at the comma.
                                    TopBorderTestAnswer = topBorder2 + " " + topBorder1 + "," + topBorderTheme1.Trim() + topBorderTheme2.Trim();
                                }
                            }
                            else
                            {
                                TopBorderTestAnswer = "未设置外框线的上边。";
                            }
                            #region 右边
                            // The right side repeats the top-side steps after clearing the shared
                            // scratch values.
                            topBorder1 = "";
                            topBorder2 = "";
                            topBorderTheme1 = "";
                            topBorderTheme2 = "";
                            // Same two-step lookup as the top border: table-level RightBorder
                            // first, then the first cell's RightBorder.
                            RightBorder rightBorder = (from TableBordersProp in ((from TableProp in tb7.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBordersProp).FirstOrDefault() ?? (from TableBordersProp in ((from TableCellProps in tb7.Descendants<TableCellProperties>() select TableCellProps).FirstOrDefault()).Descendants<RightBorder>() select TableBordersProp).FirstOrDefault();
                            if (rightBorder != null)
                            {
                                if (rightBorder.ThemeColor != null)
                                {
                                    topBorder1 = rightBorder.ThemeColor.InnerText;
                                    topBorder2 = Convert.ToInt32(rightBorder.ThemeColor.Value).ToString();
                                }
                                if (rightBorder.ThemeShade != null)
                                {
                                    double dblshade = Convert.ToInt32((rightBorder.ThemeShade.Value), 16);
                                    topBorderTheme1 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";
                                }
                                if (rightBorder.ThemeTint != null)
                                {
                                    double dblTint = Convert.ToInt32((rightBorder.ThemeTint.Value), 16);
                                    topBorderTheme2 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }

                                if (topBorder1 == "" && topBorder2 == "")
                                {
                                    RightBorderTestAnswer = "外框线右边设置了标准色或其他颜色，而题目要求主题颜色。";
                                }
                                else
                                {
                                    topBorder1 = word_TestContentChange_xml("ThemeColorName1", mdPart, topBorder1);
                                    topBorder2 = word_TestContentChange_xml("ThemeColorName2", mdPart, topBorder2);
                                    RightBorderTestAnswer = topBorder2 + " " + topBorder1 + "," + topBorderTheme1.Trim() + topBorderTheme2.Trim();
                                }
                            }
                            else
                            {
                                // A side with no border in either place gets its own side-specific
                                // message, so it cannot match any other side's string.
                                RightBorderTestAnswer = "未设置外框线的右边。";
                            }
                            #endregion
                            #region 底边
                            // The bottom side follows the same steps, again starting from cleared
                            // scratch values.
                            topBorder1 = "";
                            topBorder2 = "";
                            topBorderTheme1 = "";
                            topBorderTheme2 = "";
                            // Table-level BottomBorder is preferred; the first cell's BottomBorder
                            // is used only when the table properties have none.
                            BottomBorder bottomBorder = (from TableBordersProp in ((from TableProp in tb7.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBordersProp).FirstOrDefault() ?? (from TableBordersProp in ((from TableCellProps in tb7.Descendants<TableCellProperties>() select TableCellProps).FirstOrDefault()).Descendants<BottomBorder>() select TableBordersProp).FirstOrDefault();
                            if (bottomBorder != null)
                            {
                                if (bottomBorder.ThemeColor != null)
                                {
                                    topBorder1 = bottomBorder.ThemeColor.InnerText;
                                    topBorder2 = Convert.ToInt32(bottomBorder.ThemeColor.Value).ToString();
                                }
                                if (bottomBorder.ThemeShade != null)
                                {
                                    double dblshade = Convert.ToInt32((bottomBorder.ThemeShade.Value), 16);
                                    topBorderTheme1 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";
                                }
                                if (bottomBorder.ThemeTint != null)
                                {
                                    double dblTint = Convert.ToInt32((bottomBorder.ThemeTint.Value), 16);
                                    topBorderTheme2 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }

                                if (topBorder1 == "" && topBorder2 == "")
                                {
                                    BottomBorderTestAnswer = "外框线底边设置了标准色或其他颜色，而题目要求主题颜色。";
                                }
                                else
                                {
                                    topBorder1 = word_TestContentChange_xml("ThemeColorName1", mdPart, topBorder1);
                                    topBorder2 = word_TestContentChange_xml("ThemeColorName2", mdPart, topBorder2);
                                    BottomBorderTestAnswer = topBorder2 + " " + topBorder1 + "," + topBorderTheme1.Trim() + topBorderTheme2.Trim();
                                }
                            }
                            else
                            {
                                BottomBorderTestAnswer = "未设置外框线的底边。";
                            }
                            #endregion
                            #region 左边
                            // The left side is the last of the four and uses the same steps.
                            topBorder1 = "";
                            topBorder2 = "";
                            topBorderTheme1 = "";
                            topBorderTheme2 = "";
                            // Table-level LeftBorder first, then the first cell's LeftBorder, as
                            // for the other sides.
                            LeftBorder leftBorder = (from TableBordersProp in ((from TableProp in tb7.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBordersProp).FirstOrDefault() ?? (from TableBordersProp in ((from TableCellProps in tb7.Descendants<TableCellProperties>() select TableCellProps).FirstOrDefault()).Descendants<LeftBorder>() select TableBordersProp).FirstOrDefault();
                            if (leftBorder != null)
                            {
                                if (leftBorder.ThemeColor != null)
                                {
                                    topBorder1 = leftBorder.ThemeColor.InnerText;
                                    topBorder2 = Convert.ToInt32(leftBorder.ThemeColor.Value).ToString();
                                }
                                if (leftBorder.ThemeShade != null)
                                {
                                    double dblshade = Convert.ToInt32((leftBorder.ThemeShade.Value), 16);
                                    topBorderTheme1 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";
                                }
                                if (leftBorder.ThemeTint != null)
                                {
                                    double dblTint = Convert.ToInt32((leftBorder.ThemeTint.Value), 16);
                                    topBorderTheme2 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }

                                if (topBorder1 == "" && topBorder2 == "")
                                {
                                    LeftBorderTestAnswer = "外框线左边设置了标准色或其他颜色，而题目要求主题颜色。";
                                }
                                else
                                {
                                    topBorder1 = word_TestContentChange_xml("ThemeColorName1", mdPart, topBorder1);
                                    topBorder2 = word_TestContentChange_xml("ThemeColorName2", mdPart, topBorder2);
                                    LeftBorderTestAnswer = topBorder2 + " " + topBorder1 + "," + topBorderTheme1.Trim() + topBorderTheme2.Trim();
                                }
                            }
                            else
                            {
                                LeftBorderTestAnswer = "未设置外框线的左边。";
                            }
                            #endregion
                            //最后
                            if (TopBorderTestAnswer == RightBorderTestAnswer
                                && RightBorderTestAnswer == BottomBorderTestAnswer
                                && BottomBorderTestAnswer == LeftBorderTestAnswer
                                || (from TableBordersProp in ((from TableProp in tb7.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBordersProp).FirstOrDefault() == null
                                && TopBorderTestAnswer == LeftBorderTestAnswer)
                            {
                                // Because && binds tighter than ||, this branch is taken either
                                // when all four side strings are equal, or when the table
                                // properties hold no TopBorder and top equals left. In the second
                                // case the sides came from the first cell, and right and bottom
                                // are not compared. Example: a first cell whose top and left
                                // borders give the same color text yields that text here.
                                ret.KsAnswerTxt = TopBorderTestAnswer;
                            }
                            else
                            {
                                // Any other combination, including one side with a color and
                                // another with a not-set message, is reported as a mixed theme
                                // color.
                                ret.KsAnswerTxt = "外框线主题颜色设置了混合色。";
                            }
                        }
                        else
                        {
                            // The table element has no children at all, so no border is reported.
                            ret.KsAnswerTxt = "未设置外框线。";
                        }
                        break;

                    //线型(外框)
                    case WordTableTestEnum.OutsideLineStyle:
                        // The outer line style reads only the table-level TableProperties, with no
                        // fallback to cell properties. Each side becomes the string form of its
                        // border Val, or a side-specific not-set message when the border or its
                        // Val is absent.
                        string TopBorderStyleAnswer = "";
                        string RightBorderStyleAnswer = "";
                        string BottomBorderStyleAnswer = "";
                        string LeftBorderStyleAnswer = "";
                        // Same precondition as the other border branches: an out-of-range TableNo
                        // throws in ElementAt and ends in the catch.
                        Table TestLie = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        if (TestLie.Count() > 0)
                        {
                            if ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<TopBorder>() != null)
                            {
                                // The same query is evaluated up to three times: once to test that
                                // a TopBorder exists, once to test its Val, and once to read it.
                                // The table must have a TableProperties element, or the query
                                // throws.
                                TopBorderStyleAnswer = (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault().Val == null ? "未设置外框线的上边。" : (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault().Val.ToString();
                            }
                            if ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<RightBorder>() != null)
                            {
                                RightBorderStyleAnswer = (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault().Val == null ? "未设置外框线的右边。" : (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault().Val.ToString();
                            }
                            if ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<BottomBorder>() != null)
                            {
                                BottomBorderStyleAnswer = (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault().Val == null ? "未设置外框线的底边。" : (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault().Val.ToString();
                            }
                            if ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<LeftBorder>() != null)
                            {
                                LeftBorderStyleAnswer = (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault().Val == null ? "未设置外框线的左边。" : (from TableBorders in ((from TableProp in TestLie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault().Val.ToString();
                            }

                            // All four strings must match exactly. Each not-set message names its
                            // own side, so a missing side never equals another side's string, and
                            // any missing side leads to the mixed-style message.
                            if (TopBorderStyleAnswer == RightBorderStyleAnswer
                                && RightBorderStyleAnswer == BottomBorderStyleAnswer
                                && BottomBorderStyleAnswer == LeftBorderStyleAnswer)
                            {
                                ret.KsAnswerTxt = TopBorderStyleAnswer;
                            }
                            else
                            {
                                ret.KsAnswerTxt = "外框线线型设置了混合型。";
                            }
                        }
                        else
                        {
                            ret.KsAnswerTxt = "未设置外框线。";
                        }
                        break;

                    //宽度(外框)
                    case WordTableTestEnum.OutsideLineWidth:
                        // Same shape as the line-style branch but reads Size, the w:sz attribute.
                        // OOXML measures w:sz in eighths of a point, and the raw number is
                        // returned unconverted; for example, 4 means a half-point line.
                        string TopBorderWidthAnswer = "";
                        string RightBorderWidthAnswer = "";
                        string BottomBorderWidthAnswer = "";
                        string LeftBorderWidthAnswer = "";
                        Table TestWidth = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        if (TestWidth.Count() > 0)
                        {
                            if ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<TopBorder>() != null)
                            {
                                // A border that exists but has no Size gets the not-set message,
                                // just as if the border were missing.
                                TopBorderWidthAnswer = (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault().Size == null ? "未设置外框线的上边。" : (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<TopBorder>() select TableBorders).FirstOrDefault().Size.ToString();
                            }
                            if ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<RightBorder>() != null)
                            {
                                RightBorderWidthAnswer = (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault().Size == null ? "未设置外框线的右边。" : (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBorders).FirstOrDefault().Size.ToString();
                            }
                            if ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<BottomBorder>() != null)
                            {
                                BottomBorderWidthAnswer = (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault().Size == null ? "未设置外框线的底边。" : (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableBorders).FirstOrDefault().Size.ToString();
                            }
                            if ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault().Descendants<LeftBorder>() != null)
                            {
                                LeftBorderWidthAnswer = (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault() == null || (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault().Size == null ? "未设置外框线的左边。" : (from TableBorders in ((from TableProp in TestWidth.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<LeftBorder>() select TableBorders).FirstOrDefault().Size.ToString();
                            }
                            // A single width is reported only when all four sides carry the same
                            // Size text.
                            if (TopBorderWidthAnswer == RightBorderWidthAnswer
                                && RightBorderWidthAnswer == BottomBorderWidthAnswer
                                && BottomBorderWidthAnswer == LeftBorderWidthAnswer)
                            {
                                ret.KsAnswerTxt = TopBorderWidthAnswer;
                            }
                            else
                            {
                                // Differing widths, or a mix of set and unset sides, give the
                                // mixed-width message.
                                ret.KsAnswerTxt = "外框线线型宽度设置了混合型。";
                            }
                        }
                        else
                        {
                            ret.KsAnswerTxt = "未设置外框线。";
                        }
                        break;

                    //主题颜色(内框)
                    case WordTableTestEnum.InsideLine_ThemeColor:
                        //一些变量的初始化
                        string LineTestQieButton3 = "";
                        // LineTestQieButton3 to 6 play the same roles as topBorder1, topBorder2
                        // and the shade and tint texts in the outer color branch.
                        // LineNeiKuangButtonInside collects the horizontal answer and
                        // LineNeiKuangButtonOut the vertical one.
                        string LineTestQieButton4 = "";
                        string LineTestQieButton5 = "";
                        string LineTestQieButton6 = "";
                        string LineNeiKuangButtonInside = "";
                        string LineNeiKuangButtonOut = "";
                        // The table index has the same precondition as the outer branches; a
                        // TableNo out of range throws into the catch.
                        Table LineTestQie = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        //判断内框线是否设置
                        if (LineTestQie.Count() > 0)
                        {
                            // Horizontal inner lines come from InsideHorizontalBorder in the first
                            // TableProperties. The first cell's BottomBorder stands in for them
                            // only when that element is absent.
                            InsideHorizontalBorder insideHorizontalBorder = (from TableCellProps in ((from TableProp in LineTestQie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableCellProps).FirstOrDefault();
                            if (insideHorizontalBorder != null)
                            {
                                #region 水平
                                //得到里边框的颜色
                                string Cooler = insideHorizontalBorder.Color.Value;
                                //判断对应的答案
                                if (insideHorizontalBorder.ThemeColor != null)
                                {
                                    // Same pair of values as in the outer branch: the XML name and
                                    // the enum number of the theme color.
                                    LineTestQieButton3 = insideHorizontalBorder.ThemeColor.InnerText;
                                    LineTestQieButton4 = Convert.ToInt32(insideHorizontalBorder.ThemeColor.Value).ToString();
                                }
                                if (insideHorizontalBorder.ThemeShade != null)
                                {
                                    // Same shade formula as above: for example, hex BF gives 深色
                                    // 25%.
                                    double dblshade = Convert.ToInt32((insideHorizontalBorder.ThemeShade.Value), 16);
                                    LineTestQieButton5 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";

                                }
                                if (insideHorizontalBorder.ThemeTint != null)
                                {
                                    double dblTint = Convert.ToInt32((insideHorizontalBorder.ThemeTint.Value), 16);
                                    LineTestQieButton6 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }
                                if (LineTestQieButton3 == "" && LineTestQieButton4 == "")
                                {
                                    // The horizontal line has no themeColor attribute, so the
                                    // answer becomes this standard-color message instead of a
                                    // color name.
                                    LineNeiKuangButtonInside = "内框线的水平线设置了标准色或其他颜色，而题目要求主题颜色。";
                                }
                                else
                                {
                                    LineTestQieButton3 = word_TestContentChange_xml("ThemeColorName1", mdPart, LineTestQieButton3);
                                    LineTestQieButton4 = word_TestContentChange_xml("ThemeColorName2", mdPart, LineTestQieButton4);
                                    // Built in the same '<number name> <XML name>,<shade><tint>'
                                    // format as the outer sides, so equal settings give equal
                                    // strings.
                                    LineNeiKuangButtonInside = LineTestQieButton4 + " " + LineTestQieButton3 + "," + LineTestQieButton5.Trim() + LineTestQieButton6.Trim();
                                }
                                #endregion
                            }
                            else if ((from TableCellProps in ((from TableProp in LineTestQie.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault() != null)
                            {
                                #region 水平
                                // Fallback source for the horizontal lines: the bottom edge of the
                                // first cell that has cell properties.
                                BottomBorder YTesTneiKuangButton = (from TableCellProps in ((from TableProp in LineTestQie.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault();
                                if (YTesTneiKuangButton != null)
                                {
                                    //判断对应的答案
                                    if (YTesTneiKuangButton.ThemeColor != null)
                                    {
                                        LineTestQieButton3 = YTesTneiKuangButton.ThemeColor.InnerText;
                                        LineTestQieButton4 = Convert.ToInt32(YTesTneiKuangButton.ThemeColor.Value).ToString();
                                    }
                                    if (YTesTneiKuangButton.ThemeShade != null)
                                    {
                                        double dblshade = Convert.ToInt32((YTesTneiKuangButton.ThemeShade.Value), 16);
                                        LineTestQieButton5 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";
                                    }
                                    if (YTesTneiKuangButton.ThemeTint != null)
                                    {
                                        double dblTint = Convert.ToInt32((YTesTneiKuangButton.ThemeTint.Value), 16);
                                        LineTestQieButton6 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                    }

                                    if (LineTestQieButton3 == "" && LineTestQieButton4 == "")
                                    {
                                        LineNeiKuangButtonInside = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                                    }
                                    else
                                    {
                                        LineTestQieButton3 = word_TestContentChange_xml("ThemeColorName1", mdPart, LineTestQieButton3);
                                        LineTestQieButton4 = word_TestContentChange_xml("ThemeColorName2", mdPart, LineTestQieButton4);
                                        LineNeiKuangButtonInside = LineTestQieButton4 + " " + LineTestQieButton3 + "," + LineTestQieButton5.Trim() + LineTestQieButton6.Trim();
                                    }
                                }
                                else
                                {
                                    // Reached only if the first cell has no bottom border.
                                    LineNeiKuangButtonInside = "未设置内框线的水平线。";
                                }
                                #endregion
                            }
                            else
                            {
                                // Neither the table properties nor the first cell define a
                                // horizontal border.
                                LineNeiKuangButtonInside = "未设置内框线的水平线";
                            }

                            #region 垂直
                            // The scratch values are cleared so the vertical side starts fresh;
                            // the horizontal result is already stored in LineNeiKuangButtonInside.
                            LineTestQieButton3 = "";
                            LineTestQieButton4 = "";
                            LineTestQieButton5 = "";
                            LineTestQieButton6 = "";

                            // Vertical lines come from InsideVerticalBorder, first under the table
                            // properties and then under the first cell properties. If both are
                            // absent, the first cell's RightBorder is tried next.
                            InsideVerticalBorder insideVerticalBorder = (from TableBordersProp in ((from TableProp in LineTestQie.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault() ?? (from TableBordersProp in ((from TableCellProps in LineTestQie.Descendants<TableCellProperties>() select TableCellProps).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault();
                            if (insideVerticalBorder != null)
                            {
                                //判断对应的答案
                                if (insideVerticalBorder.ThemeColor != null)
                                {
                                    LineTestQieButton3 = insideVerticalBorder.ThemeColor.InnerText;
                                    LineTestQieButton4 = Convert.ToInt32(insideVerticalBorder.ThemeColor.Value).ToString();
                                }
                                if (insideVerticalBorder.ThemeShade != null)
                                {
                                    double dblshade = Convert.ToInt32((insideVerticalBorder.ThemeShade.Value), 16);
                                    LineTestQieButton5 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";

                                }
                                if (insideVerticalBorder.ThemeTint != null)
                                {
                                    double dblTint = Convert.ToInt32((insideVerticalBorder.ThemeTint.Value), 16);
                                    LineTestQieButton6 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                }
                                if (LineTestQieButton3 == "" && LineTestQieButton4 == "")
                                {
                                    // A vertical line without a theme color ends the method at
                                    // once with this message, and the comparison with the
                                    // horizontal result is skipped.
                                    ret.KsAnswerTxt = "内框线的垂直线设置了标准色或其他颜色，而题目要求主题颜色。";
                                    return ret;
                                }
                                else
                                {
                                    LineTestQieButton3 = word_TestContentChange_xml("ThemeColorName1", mdPart, LineTestQieButton3);
                                    LineTestQieButton4 = word_TestContentChange_xml("ThemeColorName2", mdPart, LineTestQieButton4);
                                    // The vertical answer uses the same format as the horizontal
                                    // one, so that the two can be compared as plain strings.
                                    LineNeiKuangButtonOut = LineTestQieButton4 + " " + LineTestQieButton3 + "," + LineTestQieButton5.Trim() + LineTestQieButton6.Trim();
                                }
                            }
                            else if ((from TableBordersProp in ((from TableProp in LineTestQie.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBordersProp).FirstOrDefault() != null)
                            {

                                // The first cell's right edge stands in for the vertical inner
                                // lines when no InsideVerticalBorder exists.
                                RightBorder YTesTneiKuangButton = (from TableBordersProp in ((from TableProp in LineTestQie.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableBordersProp).FirstOrDefault();
                                if (YTesTneiKuangButton != null)
                                {
                                    //判断对应的答案
                                    if (YTesTneiKuangButton.ThemeColor != null)
                                    {
                                        LineTestQieButton3 = YTesTneiKuangButton.ThemeColor.InnerText;
                                        LineTestQieButton4 = Convert.ToInt32(YTesTneiKuangButton.ThemeColor.Value).ToString();
                                    }
                                    if (YTesTneiKuangButton.ThemeShade != null)
                                    {
                                        double dblshade = Convert.ToInt32((YTesTneiKuangButton.ThemeShade.Value), 16);
                                        LineTestQieButton5 = "深色 " + (100 - Convert.ToInt32((dblshade / 255 * 100))) + "%";

                                    }
                                    if (YTesTneiKuangButton.ThemeTint != null)
                                    {
                                        double dblTint = Convert.ToInt32((YTesTneiKuangButton.ThemeTint.Value), 16);
                                        LineTestQieButton6 = "淡色 " + (100 - Convert.ToInt32((dblTint / 255 * 100))) + "%";
                                    }
                                    if (LineTestQieButton3 == "" && LineTestQieButton4 == "")
                                    {
                                        // As with the InsideVerticalBorder path, a right border
                                        // without a theme color returns immediately, without
                                        // comparing the two directions.
                                        ret.KsAnswerTxt = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                                        return ret;
                                    }
                                    else
                                    {
                                        LineTestQieButton3 = word_TestContentChange_xml("ThemeColorName1", mdPart, LineTestQieButton3);
                                        LineTestQieButton4 = word_TestContentChange_xml("ThemeColorName2", mdPart, LineTestQieButton4);
                                        LineNeiKuangButtonOut = LineTestQieButton4 + " " + LineTestQieButton3 + "," + LineTestQieButton5.Trim() + LineTestQieButton6.Trim();
                                    }
                                }
                                else
                                {
                                    LineNeiKuangButtonOut = "未设置内框线的垂直线。";
                                }
                            }
                            else
                            {
                                // Neither an inside vertical border nor a first-cell right border
                                // was found.
                                LineNeiKuangButtonOut = "未设置内框线的垂直线。";
                            }
                            // A single color is reported only when the horizontal and vertical
                            // strings match exactly. A not-set message on one side and a color on
                            // the other differ, which gives the mixed-color message.
                            if (LineNeiKuangButtonInside == LineNeiKuangButtonOut)
                            {
                                ret.KsAnswerTxt = LineNeiKuangButtonInside;
                            }
                            else
                            {
                                ret.KsAnswerTxt = "内框线主题颜色设置了混合色。";
                            }
                            #endregion
                        }
                        else
                        {
                            ret.KsAnswerTxt = "未设置内框线。";
                        }
                        break;

                    //线型(内框)
                    case WordTableTestEnum.InsideLineStyle:
                        // LineTestQieButton1 holds the horizontal style and LineTestQieButton2 the
                        // vertical one. Each starts empty and stays empty when no source is found
                        // for its direction.
                        string LineTestQieButton1 = "";
                        string LineTestQieButton2 = "";
                        Table LineTestQie2 = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        //判断内框线是否设置
                        if (LineTestQie2.Count() > 0)
                        {
                            //水平先线型
                            if ((from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault() != null)
                            {
                                LineTestQieButton1 = (from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault().Val == null ? "未设置内框线的水平线。" : (from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault().Val.ToString();
                            }
                            else if ((from TableCellProps in ((from TableProp in LineTestQie2.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault() != null)
                            {
                                //水平线型2
                                BottomBorder LineTestTest = (from TableCellProps in ((from TableProp in LineTestQie2.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault();
                                // Fallback: the style of the first cell's bottom border.
                                LineTestQieButton1 = LineTestTest == null ? "未设置内框线的水平线。" : LineTestTest.Val.ToString();
                            }

                            //垂直方向
                            if ((from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault() != null)
                            {
                                // The vertical style prefers InsideVerticalBorder.Val, with its
                                // own not-set message when Val is missing.
                                LineTestQieButton2 = (from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault().Val == null ? "未设置内框线的垂直线。" : (from TableBordersProp in ((from TableProp in LineTestQie2.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault().Val.ToString();
                            }
                            else if ((from TableCellProps in ((from TableProp in LineTestQie2.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault() != null)
                            {
                                //垂直方向
                                RightBorder LineTestTest2 = (from TableCellProps in ((from TableProp in LineTestQie2.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableCellProps).FirstOrDefault();
                                // This vertical fallback is entered when the first cell has a
                                // BottomBorder, and it then reads that cell's RightBorder. A
                                // missing RightBorder gives the fixed message shown here.
                                LineTestQieButton2 = LineTestTest2 == null ? "未设置内框线的水平线。" : LineTestTest2.Val.ToString();
                            }

                            // Matching strings give one answer. If neither direction found a
                            // source, both strings stay empty and compare equal, so KsAnswerTxt
                            // becomes the empty string.
                            if (LineTestQieButton1 == LineTestQieButton2)
                            {
                                ret.KsAnswerTxt = LineTestQieButton1;
                            }
                            else
                            {
                                // Differing horizontal and vertical styles give the mixed-style
                                // message.
                                ret.KsAnswerTxt = "内框线线型设置了混合型。";
                            }
                        }
                        else
                        {
                            ret.KsAnswerTxt = "未设置内框线。";
                        }
                        break;

                    //宽度(内框)
                    case WordTableTestEnum.InsideLineWidth:
                        // Mirrors the inner-style branch but reads Size, in eighths of a point,
                        // instead of Val.
                        string LineTestQie2Answer1 = "";
                        string LineTestQie2Answer2 = "";
                        Table LineTestQie3 = (from l in (mdPart.Document.Body.Descendants<Table>()) select l).ElementAt(TableNo - 1);
                        //判断内框线是否设置
                        if (LineTestQie3.Count() > 0)
                        {
                            //水平先线型
                            if ((from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault() != null)
                            {
                                // Prefers the table-level InsideHorizontalBorder size, with a
                                // not-set message when Size is missing.
                                LineTestQie2Answer1 = (from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault().Size == null ? "未设置内框线的水平线。" : (from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideHorizontalBorder>() select TableBordersProp).FirstOrDefault().Size.ToString();
                            }
                            else if ((from TableCellProps in ((from TableProp in LineTestQie3.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault() != null)
                            {
                                //水平线型2
                                BottomBorder LineTestTest3 = (from TableCellProps in ((from TableProp in LineTestQie3.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault();
                                // Fallback: the size of the first cell's bottom border.
                                LineTestQie2Answer1 = LineTestTest3 == null ? "未设置内框线的水平线。" : LineTestTest3.Size.ToString();
                            }

                            //垂直方向
                            if ((from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault() != null)
                            {
                                // The vertical width prefers InsideVerticalBorder.Size from the
                                // table properties.
                                LineTestQie2Answer2 = (from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault().Size == null ? "未设置内框线的垂直线。" : (from TableBordersProp in ((from TableProp in LineTestQie3.Descendants<TableProperties>() select TableProp).FirstOrDefault()).Descendants<InsideVerticalBorder>() select TableBordersProp).FirstOrDefault().Size.ToString();
                            }
                            else if ((from TableCellProps in ((from TableProp in LineTestQie3.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<BottomBorder>() select TableCellProps).FirstOrDefault() != null)
                            {
                                //垂直方向
                                RightBorder LineTestTest2 = (from TableCellProps in ((from TableProp in LineTestQie3.Descendants<TableCellProperties>() select TableProp).FirstOrDefault()).Descendants<RightBorder>() select TableCellProps).FirstOrDefault();
                                // As in the style branch, this path depends on the first cell
                                // having a BottomBorder, and then reads its RightBorder size.
                                LineTestQie2Answer2 = LineTestTest2 == null ? "未设置内框线的水平线。" : LineTestTest2.Size.ToString();
                            }

                            // Equal widths give the single value. As in the style branch, two
                            // empty strings also count as equal.
                            if (LineTestQie2Answer1 == LineTestQie2Answer2)
                            {
                                ret.KsAnswerTxt = LineTestQie2Answer1;
                            }
                            else
                            {
                                // Differing horizontal and vertical widths give the mixed-width
                                // message.
                                ret.KsAnswerTxt = "内框线线型宽度设置了混合型。";
                            }
                        }
                        else
                        {
                            ret.KsAnswerTxt = "未设置内框线。";
                        }
                        break;
                }
            }
            catch
            {
                // Catch-all for the property branches: any exception becomes 无效属性信息 in ErrInfo,
                // and the method still returns ret.
                ret.ErrInfo = "无效属性信息";
            }
            return ret;
        }

        /// <summary>
        /// 转换Xml中的属性为中文
        /// </summary>
        /// <param name="tTestSource">要转换的属性名称</param>
        /// <param name="mdPart">与主题相关的MainDocumentPart</param>
        /// <param name="tTestContent">要转换的属性值</param>
        /// <returns></returns>
        public string word_TestContentChange_xml(string tTestSource, MainDocumentPart mdPart, string tTestContent)
        {
            // Returns an empty string for any tTestSource other than the two handled names, and
            // for any tTestContent missing from the chosen table. An unmapped value therefore
            // yields empty text rather than an error.
            string ret = "";
            switch (tTestSource)
            {
                case "ThemeColorName1":// "themeColor"主题颜色,属性有accent1、accent2、accent3、accent4、accent5、accent6、background1、background2、bg1(background1)、bg2(background2)、dark1、dark2、dk1(dark1)、dk2(dark2)、followedHyperlink、hyperlink、light1、light2、lt1(light1)、lt2(light2)、none、text1、text2、tx1(text1)、tx2(text2)

                    // Short and long XML names, such as bg1 and background1, map to the same
                    // display name.
                    switch (tTestContent)
                    {
                        case "none": ret = "无"; break;
                        case "accent1": ret = "强调文字颜色 1"; break;
                        case "accent2": ret = "强调文字颜色 2"; break;
                        case "accent3": ret = "强调文字颜色 3"; break;
                        case "accent4": ret = "强调文字颜色 4"; break;
                        case "accent5": ret = "强调文字颜色 5"; break;
                        case "accent6": ret = "强调文字颜色 6"; break;
                        case "background1":
                        case "bg1": ret = "背景 1"; break;
                        case "background2":
                        case "bg2": ret = "背景 2"; break;
                        case "hyperlink": ret = "超链接颜色"; break;
                        case "followedHyperlink": ret = "已访问的超链接颜色"; break;
                        case "dark1":
                        case "dk1": ret = "深色主色 1"; break;
                        case "dark2":
                        case "dk2": ret = "深色主色 2"; break;
                        case "light1":
                        case "lt1": ret = "浅色主色 1"; break;
                        case "light2":
                        case "lt2": ret = "浅色主色 2"; break;
                        case "text1":
                        case "tx1": ret = "文本 1"; break;
                        case "text2":
                        case "tx2": ret = "文本 2"; break;
                    }
                    break;
                // Maps the ThemeColor enum integer, passed as decimal text, to a name. The table
                // used depends on the document's theme name, so mdPart.ThemePart must exist;
                // otherwise the call throws, and from GetKsAnswer that lands in its catch.
                case "ThemeColorName2":
                    //首先判断主题名称      
                    string ThemeName = mdPart.ThemePart.Theme.Name.ToString();
                    if (ThemeName == "Office 主题\u200B\u200B")
                    {
                        switch (tTestContent)
                        {
                            case "13": ret = "白色"; break;
                            case "14": ret = "黑色"; break;
                            case "15": ret = "茶色"; break;
                            case "16": ret = "深蓝"; break;
                            case "4": ret = "蓝色"; break;
                            case "5": ret = "红色"; break;
                            case "6": ret = "橄榄色"; break;
                            case "7": ret = "紫色"; break;
                            case "8": ret = "水绿色"; break;
                            case "9": ret = "橙色"; break;
                        }
                    }
                    else
                    {
                        // Any other theme name reports a position instead of a color name,
                        // following the order of this table; for example, 13 becomes 第一列 and 4
                        // becomes 第五列.
                        switch (tTestContent)
                        {
                            case "13": ret = "第一列"; break;
                            case "14": ret = "第二列"; break;
                            case "15": ret = "第三列"; break;
                            case "16": ret = "第四列"; break;
                            case "4": ret = "第五列"; break;
                            case "5": ret = "第六列"; break;
                            case "6": ret = "第七列"; break;
                            case "7": ret = "第八列"; break;
                            case "8": ret = "第九列"; break;
                            case "9": ret = "第十列"; break;
                        }
                    }
                    break;
            }
            // The result is empty whenever no case above assigned it.
            return ret;
        }
    }
}
