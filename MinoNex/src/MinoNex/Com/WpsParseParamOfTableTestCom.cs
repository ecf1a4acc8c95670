/*
 * Reads one property of a table, row, cell or cell text in a WPS Writer document and returns it as
 * text for scoring. The inherited OpvbKey.PropKey picks the property and is parsed, ignoring case,
 * into KSWpsTableTestEnum. TableNo, Row and Col locate the target, all counted from 1, and
 * ConversionUnit picks the unit for widths and heights. GetKsAnswer checks in order: that it was
 * given a _Document, that the key is supported, and that the table exists. Only then does it
 * branch on the key. Failures come back in ErrInfo rather than as exceptions: a missing table, row
 * or column gets its own message, and any exception from the document gets a generic one.
 */
extern alias Wps;
using System;
using System.Linq;
using MinoNex.ParseParam;
using MinoNex.Utils;
using Wps::Word;
using Word = Wps::Word;

namespace MinoNex.Com
{
    /// <summary>
    /// 表格的属性评判
    /// </summary>
    class WpsParseParamOfTableTestCom : IFindParseParam
    {
        #region 基本属性
        /// <summary>
        /// Position of the table among the document's tables, counted from 1. The value -1 makes
        /// the Points, Font, Bold, Color, FindCellText and CellNotExistMayBeCellIsMerge loops
        /// accept any table.
        /// </summary>
        public int TableNo { get; set; }
        /// <summary>
        /// Row and Col locate the target cell, counted from 1. The existence branches compare them
        /// with the table's counts before anything is read from the cell.
        /// </summary>
        public int Row { get; set; }
        public int Col { get; set; }

        /// <summary>
        /// 单位转换:毫米,厘米,英寸
        /// </summary>
        public string ConversionUnit { get; set; }

        public int Count { get; set; }
        #endregion

        /// <summary>
        /// 表格属性赋默认值
        /// </summary>
        public WpsParseParamOfTableTestCom()
        {
            // The defaults point at the top-left cell of the first table and report lengths in
            // millimetres.
            this.TableNo = 1;
            this.Row = 1;
            this.Col = 1;
            this.ConversionUnit = "毫米";

            Count = 1;
        }

        /// <summary>
        /// Returns the value of one table property as text in KsAnswerTxt, or an explanation in
        /// ErrInfo. Every path hands back the same result object, and no exception leaves the
        /// method.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            // A null obj, or an object of any other type, fails this cast. It then returns with
            // only ErrInfo set.
            _Document wpsApp = obj as _Document;
            if (wpsApp == null)
            {
                result.ErrInfo = "[WpsParseParamOfTableTestCom]不是要求的WPS._Document类型";
                return result;
            }

            KSWpsTableTestEnum ksWpsTableTestEnum = KSWpsTableTestEnum.NotSupport; //查找属性值
            try
            {
                // Enum.Parse throws on a null or unknown name, and the catch maps that to
                // NotSupport. A numeric string such as "99" parses without throwing, to a value
                // with no name, and is handled only by the final else.
                ksWpsTableTestEnum = (KSWpsTableTestEnum)Enum.Parse(typeof(KSWpsTableTestEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksWpsTableTestEnum = KSWpsTableTestEnum.NotSupport;
            }
            // NotSupport arrives here either from a failed parse or from a PropKey that names
            // NotSupport itself, such as "notsupport" or "0".
            if (ksWpsTableTestEnum == KSWpsTableTestEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try
            {
                int i = this.TableNo;
                // Only an index above Tables.Count is rejected here. This lets TableNo = -1
                // through to the loop branches below, where it matches any table.
                int iCount = wpsApp.Tables.Count;
                //是否存在
                if (i > iCount)
                {
                    result.ErrInfo = "指定的第" + i + "个表格在文档中未找到！";
                    return result;
                }
                #region
                //存在        
                if (ksWpsTableTestEnum == KSWpsTableTestEnum.IsExistsTable)//表格是否存在
                {
                    int j = this.Row;
                    int jsCount = wpsApp.Tables[this.TableNo].Rows.Count;
                    //是否存在
                    if (j > jsCount)
                    {
                        result.ErrInfo = "指定的第" + j + "行未在第" + i + "个表格中找到！";
                        return result;
                    }
                    int k = this.Col;
                    // The column is checked against the cells of that particular row, not against
                    // Columns.Count. Example: if row 2 has only 3 cells but the table has 4
                    // columns, Col = 4 fails with the row-and-column message.
                    int ksCount = wpsApp.Tables[this.TableNo].Rows[j].Cells.Count;
                    //是否存在
                    if (k > ksCount)
                    {
                        result.ErrInfo = "指定的第" + j + "行,第" + k + "未在第" + i + "个表格中找到！";
                        return result;
                    }
                    result.KsAnswerTxt = "true";//评分引擎[ksAnswerTst.Contains(matchValue)],只能true
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.IsExistsTableWithRowsColumnsCount)//指定行列数的表格是否存在
                {
                    int j = this.Row;
                    int jsCount = wpsApp.Tables[this.TableNo].Rows.Count;
                    //是否存在
                    if (j > jsCount)
                    {
                        result.ErrInfo = "指定的第" + j + "行未在第" + i + "个表格中找到！";
                        return result;
                    }
                    j = this.Col;
                    // Example: a table of 3 rows and 4 columns with Row = 3 and Col = 5 passes the
                    // row check and fails here. The message then names column 5 and table i.
                    jsCount = wpsApp.Tables[this.TableNo].Columns.Count;
                    //是否存在
                    if (j > jsCount)
                    {
                        result.ErrInfo = "第" + j + "列未在第" + i + "个表格中找到！";
                        return result;
                    }
                    result.KsAnswerTxt = "true";//评分引擎[ksAnswerTst.Contains(matchValue)],只能true 
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_InsideLineStyle)
                {
                    //内边线样式
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.InsideLineStyle.ToString();
                    // This branch and the border, colour and alignment branches that follow store
                    // ToString() of the property. An enum-typed value therefore gives its member
                    // name and a numeric value gives its digits, and the expected answer must use
                    // the same form.
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_OutsideLineStyle)
                {
                    //外边线样式
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.OutsideLineStyle.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_OutsideLineWidth)
                {
                    //外边线粗细
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.OutsideLineWidth.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_OutsideColor)
                {
                    //外边线颜色
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.OutsideColor.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_InsideLineWidth)
                {
                    //内边线粗细
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.InsideLineWidth.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_InsideColor)
                {
                    //内边线颜色
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Borders.InsideColor.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Table_Alignment)
                {
                    //对齐方式
                    result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Rows.Alignment.ToString();
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Points)
                {
                    //字号
                    int tabI = 0;
                    foreach (Table tab in wpsApp.Tables)//遍历所有表格
                    {
                        tabI = tabI + 1;
                        // tabI numbers the tables from 1 as the loop visits them. A table
                        // qualifies when it matches TableNo, or TableNo is -1, and has at least
                        // Row rows and Col columns. The loop then reads Cell(Row, Col) of the
                        // first table that qualifies.
                        if ((this.TableNo == -1 || this.TableNo == tabI) && tab.Rows.Count >= this.Row && tab.Columns.Count >= this.Col)
                        {
                            string wpsPoints = tab.Cell(this.Row, this.Col).Range.Font.Size.ToString();
                            // The size text is passed by ref, so ScoringConst.Wps_FontNumb can
                            // rewrite it before it is stored as the answer.
                            ScoringConst.Wps_FontNumb(ref wpsPoints);
                            result.KsAnswerTxt = wpsPoints;
                            break;
                        }
                    }
                    // If no table qualifies, neither KsAnswerTxt nor ErrInfo is assigned before
                    // this return.
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Font)
                {
                    //字体名称  
                    int tabI = 0;
                    foreach (Table tab in wpsApp.Tables)//遍历所有表格
                    {
                        tabI = tabI + 1;
                        if ((this.TableNo == -1 || this.TableNo == tabI) && tab.Rows.Count >= this.Row && tab.Columns.Count >= this.Col)
                        {
                            result.KsAnswerTxt = tab.Cell(this.Row, this.Col).Range.Font.Name;
                            break;
                        }
                    }
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Bold)
                {
                    //粗体
                    int tabI = 0;
                    foreach (Table tab in wpsApp.Tables)//遍历所有表格
                    {
                        tabI = tabI + 1;
                        if ((this.TableNo == -1 || this.TableNo == tabI) && tab.Rows.Count >= this.Row && tab.Columns.Count >= this.Col)
                        {
                            //要兼顾只有一个表格的操作，兼顾单元格合并操作
                            result.KsAnswerTxt = (tab.Cell(this.Row, this.Col).Range.Font.Bold * -1).ToString();
                            // Multiplying by -1 turns a bold value of -1 into "1" and leaves 0 as
                            // "0".
                            break;
                        }
                    }
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Color)
                {
                    //颜色
                    int tabI = 0;
                    foreach (Table tab in wpsApp.Tables)//遍历所有表格
                    {
                        tabI = tabI + 1;
                        if ((this.TableNo == -1 || this.TableNo == tabI) && tab.Rows.Count >= this.Row && tab.Columns.Count >= this.Col)
                        {
                            // The colour is stored as the digits of its numeric value.
                            result.KsAnswerTxt = tab.Cell(this.Row, this.Col).Range.Font.Color.ToString();
                            break;
                        }
                    }
                    return result;
                }
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.FindCellText)
                {
                    //指定单元格文本
                    int tabI = 0;
                    foreach (Table tab in wpsApp.Tables)//遍历所有表格
                    {
                        // The first large-enough table that matches TableNo wins because of the
                        // break.
                        tabI = tabI + 1;
                        if ((this.TableNo == -1 || this.TableNo == tabI) && tab.Rows.Count >= this.Row && tab.Columns.Count >= this.Col)
                        {
                            result.KsAnswerTxt = tab.Cell(this.Row, this.Col).Range.Text;
                            break;
                        }
                    }
                    return result;
                }
                #endregion
                else if (ksWpsTableTestEnum == KSWpsTableTestEnum.CellWidth || ksWpsTableTestEnum == KSWpsTableTestEnum.CellHeight
                    || ksWpsTableTestEnum == KSWpsTableTestEnum.RowHeight || ksWpsTableTestEnum == KSWpsTableTestEnum.ColumnWidth
                    || ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_Shading_BackColor || ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_Alignment
                    || ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_VAlignment || ksWpsTableTestEnum == KSWpsTableTestEnum.CellNotExistMayBeCellIsMerge)
                {
                    //存在        
                    int j = this.Row;
                    // These branches check only the row before reading the table. A Cell call that
                    // throws for a position that does not exist drops into the outer catch and
                    // gives the generic error. The exception is CellNotExistMayBeCellIsMerge,
                    // which catches that error itself.
                    int jsCount = wpsApp.Tables[this.TableNo].Rows.Count;
                    //是否存在
                    if (j > jsCount)
                    {
                        result.ErrInfo = "指定的第" + j + "行未在第" + i + "个表格中找到！";
                        return result;
                    }
                    j = this.Col;
                    jsCount = wpsApp.Tables[this.TableNo].Columns.Count;

                    if (ksWpsTableTestEnum == KSWpsTableTestEnum.CellWidth)//单元格宽度
                    {
                        // The width in points is passed with ConversionUnit to
                        // ScoringConst.PointsToCm_Mm_Inch. The result is stored as text, as are
                        // the heights and column width below.
                        result.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(wpsApp.Tables[this.TableNo].Cell(this.Row, this.Col).Width, this.ConversionUnit).ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.CellHeight) //单元格高度
                    {
                        result.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(wpsApp.Tables[this.TableNo].Cell(this.Row, this.Col).Height, this.ConversionUnit).ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.RowHeight)//行高
                    {
                        // A row whose HeightRule is auto gets ErrInfo and no answer text. Other
                        // rules report Rows[Row].Height converted to ConversionUnit.
                        if (wpsApp.Tables[this.TableNo].Rows[this.Row].HeightRule != Word.WdRowHeightRule.wdRowHeightAuto)
                        {
                            result.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(wpsApp.Tables[this.TableNo].Rows[this.Row].Height, this.ConversionUnit).ToString();
                        }
                        else
                        {
                            result.ErrInfo = "此行行高被设置为自动";
                        }
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.ColumnWidth)//列宽
                    {
                        result.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(wpsApp.Tables[this.TableNo].Columns[this.Col].Width, this.ConversionUnit).ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_Shading_BackColor)
                    {
                        //底纹背景色 backColor 
                        result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Cell(this.Row, this.Col).Shading.BackgroundPatternColor.ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_Alignment)
                    {
                        //对齐方式 水平对齐方式 WdParagraphAlignmentCenter；wdAlignParagraphCenter=1，居中对齐
                        result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Cell(this.Row, this.Col).Range.Paragraphs.Alignment.ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.Cell_VAlignment)
                    {
                        //垂直对齐方式 i=1垂直居中对齐 Top 0
                        result.KsAnswerTxt = wpsApp.Tables[this.TableNo].Cell(this.Row, this.Col).VerticalAlignment.ToString();
                    }
                    else if (ksWpsTableTestEnum == KSWpsTableTestEnum.CellNotExistMayBeCellIsMerge)
                    {
                        //查找表格指定单元格是否不存在 用于判断单元格是否不存在可能单元格是合并的
                        int tabI = 0;
                        foreach (Table tab in wpsApp.Tables)//遍历所有表格
                        {
                            tabI = tabI + 1;
                            // Unlike the other loops, this one does not filter tables by size. The
                            // first table matching TableNo, or the first table at all when TableNo
                            // is -1, is probed.
                            if (this.TableNo == -1 || this.TableNo == tabI)
                            {
                                try
                                {
                                    // "false" is written before the probe. A Cell call that
                                    // succeeds therefore leaves "false", and only a call that
                                    // throws replaces it.
                                    result.KsAnswerTxt = "false";
                                    tab.Cell(this.Row, this.Col);
                                }
                                catch
                                {
                                    // "true" means Cell(Row, Col) threw for this table, which the
                                    // branch treats as a missing or merged cell.
                                    result.KsAnswerTxt = "true";
                                }
                                break;
                            }
                        }
                        return result;
                    }
                    // Returns whichever of KsAnswerTxt or ErrInfo the branch above set.
                    return result;
                }
                else
                {
                    // Every named member of KSWpsTableTestEnum has a branch above. So this is
                    // reached only by a numeric PropKey that parsed to a value with no name.
                    result.ErrInfo = "查找的属性【" + ksWpsTableTestEnum.ToString() + "】不存在,请检查在Xml中定义的PropKey值是否正确。";
                    return result;
                }
            }
            catch
            {
                // Any exception thrown from the document calls above ends up here, including a bad
                // index or a failing Cell call. The caller then sees the same generic message.
                result.ErrInfo = "无效属性信息";
            }
            return result;

        }
    }
}
