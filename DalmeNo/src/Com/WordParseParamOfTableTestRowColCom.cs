/*
 * Reads table-related formatting and content from a Word document opened through COM interop and
 * returns it as text for grading. GetKsAnswer is the single entry point. It parses the property
 * key into a WordTableTestRowColEnum value, handles the Excel-object and Define1-driven cases
 * first, then checks TableNo against the table count, and finally reads the property directly or
 * through GetTableBorderProps, GetTableProps or GetTblCellShadingProps. All paths share the
 * inherited settings TableNo, Row, Col, Define1, Define3, Find and Count, where TableNo 999 means
 * "find by content" and -1 means "the first table" in the loops that test for it. Results go into
 * one KsAnswerOfString: KsAnswerTxt holds the graded answer, KsAnswerDescription holds explanatory
 * text, and ErrInfo holds the reason no answer was produced.
 */
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using MSWord = Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeNo.Com
{
    /// <summary>
    /// MSWord文档考试点配置类 属性提取
    /// </summary>
    class WordParseParamOfTableTestRowColCom : AbstractWordParseParamOfTableTestRowCol
    {
        /// <summary>
        /// 获取题库要求的属性值
        /// </summary>
        /// <param name="word"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object word, string scoringResourcePath)
        {
            // The result starts empty. Every branch below fills KsAnswerTxt, KsAnswerDescription
            // or ErrInfo on this one object and returns it, so fields set before a failure stay on
            // the returned result.
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // The `as` cast yields null for a null argument or any object that is not a Word
            // document. That case is reported through ErrInfo, and nothing is thrown to the
            // caller.
            MSWord._Document mswDoc = word as MSWord._Document;
            if (mswDoc == null)
            {
                ksResult.ErrInfo = "[WordParseParamOfTableTestRowColCom]不是要求的MSWord._Document类型";
                return ksResult;
            }

            // NotSupport doubles as the "could not parse" marker. A key that names no member, and
            // a key that names NotSupport itself, both end in the same error text.
            WordTableTestRowColEnum wpsEnu = WordTableTestRowColEnum.NotSupport;
            try
            {
                // Enum.Parse ignores case here, so "tablerowcount" selects TableRowCount. A
                // non-member name throws and is caught just below. A numeric string is also
                // accepted by Enum.Parse and produces that numeric value.
                wpsEnu = (WordTableTestRowColEnum)Enum.Parse(typeof(WordTableTestRowColEnum), OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                wpsEnu = WordTableTestRowColEnum.NotSupport;
            }
            // Stopping here keeps an unknown key from reaching the table checks, where it would
            // match no case and return an empty answer without an error.
            if (wpsEnu == WordTableTestRowColEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            // Every exception from here on, including those thrown inside the helper methods and
            // by COM calls on missing rows, cells or shapes, is caught at the end and becomes the
            // single error text "无效属性信息".
            try
            {
                // 100 caps how many tables the enumeration loops below visit. The same limit is
                // passed to GetTableBorderProps and GetTableProps. FindTable keeps its own copy of
                // the value.
                int tableMaxNum = 100;
                #region 链接到文档的Excel
                // These three keys are answered before any table lookup, so they also work on
                // documents without tables. Only inline shapes are scanned, and the loop returns
                // on the first object that qualifies, so the width and height come from that first
                // object.
                if (wpsEnu == WordTableTestRowColEnum.IsExistsLinkedOleExcelTable || wpsEnu == WordTableTestRowColEnum.ExcelTableWidth || wpsEnu == WordTableTestRowColEnum.ExcelTableHeight)
                {
                    foreach (MSWord.InlineShape inlineShape in mswDoc.InlineShapes)
                    {
                        // A linked OLE object qualifies only when LinkedExcelName contains the
                        // link's SourceName. The `&&` chain checks LinkFormat for null before
                        // SourceName is read.
                        if (inlineShape.Type == MSWord.WdInlineShapeType.wdInlineShapeLinkedOLEObject && inlineShape.LinkFormat != null && LinkedExcelName.Contains(inlineShape.LinkFormat.SourceName))
                        {
                            switch (wpsEnu)
                            {
                                case WordTableTestRowColEnum.IsExistsLinkedOleExcelTable:
                                    // The text is "true" in lower case and is not a bool's
                                    // ToString.
                                    ksResult.KsAnswerTxt = "true";
                                    ksResult.KsAnswerDescription = "找到链接的OLE表格";
                                    break;
                                case WordTableTestRowColEnum.ExcelTableWidth:
                                    // The point width is passed to ScoringConst.PToCm and
                                    // formatted with the current culture's ToString. Expected
                                    // answers therefore need to match that number format.
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(inlineShape.Width).ToString();
                                    break;
                                case WordTableTestRowColEnum.ExcelTableHeight:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(inlineShape.Height).ToString();
                                    break;
                            }
                            // The method returns after the first qualifying shape whatever the
                            // key, so later shapes in the document are never inspected.
                            return ksResult;
                        }
                        else if (inlineShape.Type == MSWord.WdInlineShapeType.wdInlineShapeEmbeddedOLEObject && inlineShape.OLEFormat != null && !string.IsNullOrEmpty(inlineShape.OLEFormat.ProgID) && inlineShape.OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower()))
                        {
                            // An embedded object qualifies when its ProgID contains "excel.sheet"
                            // after both sides are lower-cased. LinkedExcelName is not consulted
                            // for embedded objects, so any embedded Excel sheet counts.
                            switch (wpsEnu)
                            {
                                case WordTableTestRowColEnum.IsExistsLinkedOleExcelTable:
                                    ksResult.KsAnswerTxt = "true";
                                    ksResult.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                                    break;
                                case WordTableTestRowColEnum.ExcelTableWidth:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(inlineShape.Width).ToString();
                                    break;
                                case WordTableTestRowColEnum.ExcelTableHeight:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(inlineShape.Height).ToString();
                                    break;
                            }
                            return ksResult;
                        }
                    }
                    // No qualifying inline shape gives "false" with no description. This includes
                    // the width and height keys, which then receive "false" in place of a number.
                    ksResult.KsAnswerTxt = "false";
                    return ksResult;
                }
                #endregion

                #region 链接的OLE对象 绘图
                // Each of these three cases returns from inside its block. Only keys outside them
                // go on to the table-count check and the switch further down.
                switch (wpsEnu){
                    case WordTableTestRowColEnum.LinkedOLEObject:
                        #region 绘图
                        // Floating shapes are collected before inline shapes, so results list
                        // floating linked objects first. Only objects with a non-null LinkFormat,
                        // that is linked objects, enter the list.
                        List<object> oleObjectList = new List<object>();
                        foreach (MSWord.Shape shape in mswDoc.Shapes)
                        {
                            if (shape.LinkFormat != null)
                            {
                                oleObjectList.Add(shape);
                            }
                        }
                        foreach (MSWord.InlineShape inlineShape in mswDoc.InlineShapes)
                        {
                            if (inlineShape.LinkFormat != null)
                            {
                                oleObjectList.Add(inlineShape);
                            }
                        }
                        // name builds the graded answer and ksAnswerName builds the description
                        // with the measured values. Each segment ends in "|", and the trailing
                        // separators are trimmed at the end.
                        string name = "";
                        string ksAnswerName = "";
                        // The loop variable is dynamic because the list mixes Shape and
                        // InlineShape. LinkFormat, Width and Height are resolved at run time on
                        // whichever COM object is present.
                        foreach (dynamic oleItem in oleObjectList)
                        {
                            // Linked objects whose source is not in LinkedExcelName add nothing.
                            // If none match, both texts stay empty and no error is set.
                            if (LinkedExcelName.Contains(oleItem.LinkFormat.SourceName))
                            {
                                // Define1 acts as a list of requested checks tested with Contains.
                                // The output order is fixed by the code (source, width, height,
                                // auto-update) and not by the order in Define1.
                                if (Define1.Contains("源文件"))
                                {
                                    name += string.Format("文件：{0}|", oleItem.LinkFormat.SourceName);
                                }
                                ksAnswerName += oleItem.LinkFormat.SourceName + "|";
                                if (Define1.Contains("宽(范围)"))
                                {
                                    double width = Convert.ToDouble(ScoringConst.PToCm(oleItem.Width));
                                    // Example: Define1 "宽(范围):10-12|高(范围):5-6". The substring from
                                    // the label is "宽(范围):10-12|高(范围):5-6", and splitting on "|"
                                    // leaves "宽(范围):10-12". Splitting on the label, both colons,
                                    // "、" and "-" while dropping empties gives ["10","12"].
                                    string rangeContent = Define1.Substring(Define1.IndexOf("宽(范围)"));
                                    rangeContent = rangeContent.Split('|')[0];
                                    string[] range = rangeContent.Split(new[] { "宽(范围)", ":", "：", "、", "-" }, StringSplitOptions.RemoveEmptyEntries);
                                    // Both bounds are inclusive, so a width of exactly 10 or 12
                                    // passes. Because "-" is a separator, a bound cannot be
                                    // negative. Fewer than two numbers throws on range[1] and ends
                                    // in the outer catch.
                                    bool isEqual = width >= Convert.ToDouble(range[0]) && width <= Convert.ToDouble(range[1]);
                                    // The answer records only the range and whether the width fell
                                    // inside it, for example "宽（10-12）：True". The measured width
                                    // goes to the description alone.
                                    name += string.Format("宽（{0}-{1}）：{2}|", range[0], range[1], isEqual);
                                    ksAnswerName += string.Format("实际宽：{0}|", width.ToString());
                                }
                                if (Define1.Contains("高(范围)"))
                                {
                                    // The height check mirrors the width check, with its own
                                    // label, so the two ranges in Define1 are parsed independently
                                    // of each other.
                                    double height = Convert.ToDouble(ScoringConst.PToCm(oleItem.Height));
                                    string rangeContent = Define1.Substring(Define1.IndexOf("高(范围)"));
                                    rangeContent = rangeContent.Split('|')[0];
                                    string[] range = rangeContent.Split(new[] { "高(范围)", ":", "：", "、", "-" }, StringSplitOptions.RemoveEmptyEntries);
                                    bool isEqual = height >= Convert.ToDouble(range[0]) && height <= Convert.ToDouble(range[1]);
                                    name += string.Format("高（{0}-{1}）：{2}|", range[0], range[1], isEqual);
                                    ksAnswerName += string.Format("实际高：{0}|", height.ToString());
                                }
                                if (Define1.Contains("是否自动更新"))
                                {
                                    // AutoUpdate is written through ToString, giving the bool text
                                    // "True" or "False" with a capital letter.
                                    name += string.Format("是否自动更新：{0}|", oleItem.LinkFormat.AutoUpdate.ToString());
                                }
                            }
                        }
                        // An empty result, with no matching link or no requested checks, returns
                        // empty texts and no ErrInfo.
                        ksResult.KsAnswerTxt = name.Trim('|');
                        ksResult.KsAnswerDescription = ksAnswerName.Trim('|');
                        return ksResult;
                    #endregion
                    case WordTableTestRowColEnum.TableCustomAttr:
                        #region 区域1 表格属性
                        // FindTable is called before the generic table-count check, so TableNo 999
                        // resolves by content here.
                        MSWord.Table tblattr = FindTable(mswDoc);
                        // "是否存在" overrides every other attribute in Define1. The answer is a
                        // bool's ToString, "True" or "False", and a missing table is not an error
                        // in this case.
                        if (Define1.Contains("是否存在"))
                        {
                            ksResult.KsAnswerTxt = (tblattr != null).ToString();
                        }
                        else
                        {
                            if (tblattr == null)
                            {
                                // Example: TableNo 999 with Define3 "成绩" gives "文档中不存在包含'成绩'的表格！".
                                // Any other number keeps the "第N个表格" wording.
                                ksResult.ErrInfo = string.Format("文档中不存在第{0}个表格！", TableNo).Replace("第999个表格", string.Format("包含'{0}'的表格", Define3));
                                return ksResult;
                            }
                            else
                            {
                                // "页" is matched as a substring, so the start page is computed
                                // whenever either page label appears. The two sub-checks then
                                // decide which segments are written.
                                if (Define1.Contains("页"))
                                {
                                    // A collapsed range at the table's first character gives the
                                    // page on which the table begins. Information returns an
                                    // object that is assigned to int.
                                    int startpageNo = mswDoc.Range(tblattr.Range.Start, tblattr.Range.Start).Information[MSWord.WdInformation.wdActiveEndPageNumber];
                                    if (Define1.Contains("起始页"))
                                    {
                                        ksResult.KsAnswerTxt += string.Format("起始页：{0}|", startpageNo.ToString());
                                    }
                                    if (Define1.Contains("总页数"))
                                    {
                                        int len = tblattr.Range.Text.Length;
                                        // A Word table's range text ends with cell and row marks.
                                        // The table end is moved back to just before the last
                                        // "\r\a" so the end page is the page of the final cell
                                        // text and not the position after the table. For example,
                                        // a Range.Text of length 50 whose last "\r\a" is at index
                                        // 48 gives alat = 2, so the end page is read at Range.End
                                        // - 2.
                                        int alat = len - tblattr.Range.Text.LastIndexOf("\r\a");
                                        int tblend = tblattr.Range.End - alat;

                                        int endpageNo = mswDoc.Range(tblend, tblend).Information[MSWord.WdInformation.wdActiveEndPageNumber];
                                        // Pages spanned counts both ends. A table that starts on
                                        // page 3 and ends on page 4 reports 2.
                                        ksResult.KsAnswerTxt += string.Format("总页数：{0}|", (endpageNo - startpageNo + 1).ToString());
                                    }
                                }
                                if (Define1.Contains("表格后文字"))
                                {
                                    // Define1 must hold "表格后文字：" followed by exactly three digits
                                    // giving the number of characters to read after the table. For
                                    // example, "表格后文字：010" reads 10 characters. Fewer than three
                                    // characters after the label makes Substring throw, and any
                                    // non-digit makes Convert.ToInt32 throw. Both end in the outer
                                    // "无效属性信息".
                                    int Num = Convert.ToInt32(Define1.Substring(Define1.IndexOf("表格后文字：") + 6, 3));
                                    // The +6 skips the six characters of "表格后文字：". The index
                                    // counts characters from the table's end. For example, End 500
                                    // with Num 10 asks for the range 500 to 510.
                                    int index = tblattr.Range.End + Num;
                                    // The requested span is clamped to the end of the last
                                    // paragraph so that mswDoc.Range is never asked to run past
                                    // the document.
                                    if (mswDoc.Paragraphs.Last.Range.End < index)
                                    {
                                        index = mswDoc.Paragraphs.Last.Range.End;
                                    }
                                    // Carriage returns and line feeds are removed from the whole
                                    // segment, so paragraph marks between the table and the text
                                    // do not appear in the answer.
                                    ksResult.KsAnswerTxt += string.Format("表格后文字：{0}|", mswDoc.Range(tblattr.Range.End, index).Text).Replace("\r", "").Replace("\n", "");
                                }
                                if (Define1.Contains("自动调整"))
                                {
                                    string get = "";
                                    // Only the three width types listed map to text. Any other
                                    // PreferredWidthType adds an empty segment, which leaves an
                                    // extra "|" when it is not at either end.
                                    switch (tblattr.PreferredWidthType)
                                    {
                                        case MSWord.WdPreferredWidthType.wdPreferredWidthAuto:
                                            get += "根据内容调整表格";
                                            break;
                                        case MSWord.WdPreferredWidthType.wdPreferredWidthPercent:
                                            get += "根据窗口调整表格";
                                            break;
                                        case MSWord.WdPreferredWidthType.wdPreferredWidthPoints:
                                            get += "固定列宽";
                                            break;
                                    }
                                    ksResult.KsAnswerTxt += get + "|";
                                }
                                // Example: TableNo 2 and Define1 "起始页|总页数" give "表格2起始页|总页数". With
                                // 999 the "表格999" prefix is removed, leaving Define1 alone.
                                ksResult.KsAnswerDescription = string.Format("表格{0}{1}", TableNo, Define1).Replace("表格999", "");
                                // Trimming drops only the separators at the ends. Segments keep
                                // the fixed order page, following text, auto-fit, whatever the
                                // order in Define1.
                                ksResult.KsAnswerTxt = ksResult.KsAnswerTxt.Trim('|');
                            }
                        }
                        return ksResult;
                    #endregion
                    case WordTableTestRowColEnum.CellCustomAttr:
                        #region 区域2 设置单元格属性
                        // The cell checks read the table returned by FindTable, so 999 chooses the
                        // first table containing Define3, and any other value chooses by position.
                        MSWord.Table tbl = FindTable(mswDoc);
                        if (tbl == null)
                        {
                            ksResult.ErrInfo = string.Format("文档中不存在第{0}个表格！", TableNo).Replace("第999个表格", string.Format("包含'{0}'的表格", Define3));
                            return ksResult;
                        }
                        // The cell is read from tbl, the table FindTable matched, so TableNo 999
                        // reads the table found by content.
                        MSWord.Cell cell = tbl.Cell(Row, Col);
                        string getValue = "";
                        // getprop is the same string as Define1 and names the border or shape
                        // checks requested.
                        string getprop = Define1;

                        #region 框线
                        if (getprop.Contains("框线"))
                        {
                            List<MSWord.Border> info = new List<MSWord.Border>();
                            // Each border label is added at most once because each check runs
                            // once, so Add never meets a duplicate key. The labels then drive both
                            // the lookups and the answer text.
                            var infodic = new System.Collections.Generic.Dictionary<string, MSWord.Border>();
                            if (getprop.Contains("上框线"))
                            {
                                // Borders are read from the single cell, so a border set on the
                                // whole table shows through only as far as Word reports it for
                                // this cell.
                                infodic.Add("上框线", cell.Borders[MSWord.WdBorderType.wdBorderTop]);
                            }
                            if (getprop.Contains("下框线"))
                            {
                                infodic.Add("下框线", cell.Borders[MSWord.WdBorderType.wdBorderBottom]);
                            }
                            if (getprop.Contains("左框线"))
                            {
                                infodic.Add("左框线", cell.Borders[MSWord.WdBorderType.wdBorderLeft]);
                            }
                            if (getprop.Contains("右框线"))
                            {
                                infodic.Add("右框线", cell.Borders[MSWord.WdBorderType.wdBorderRight]);
                            }
                            // The "#" inside "斜上#框线" and "斜下#框线" keeps these keys from also
                            // matching the plain "上框线" and "下框线" checks. "斜上框线" contains "上框线",
                            // and the "#" breaks that overlap. It is stripped again once the text
                            // is built.
                            if (getprop.Contains("斜上#框线"))
                            {
                                infodic.Add("斜上#框线", cell.Borders[MSWord.WdBorderType.wdBorderDiagonalUp]);
                            }
                            if (getprop.Contains("斜下#框线"))
                            {
                                infodic.Add("斜下#框线", cell.Borders[MSWord.WdBorderType.wdBorderDiagonalDown]);
                            }
                            // Each requested border that has no line style is reported as "不存在".
                            // Its colour, style and width are not read, whichever of them Define1
                            // asked for.
                            foreach (string item in infodic.Keys)
                            {
                                if (infodic[item].LineStyle != MSWord.WdLineStyle.wdLineStyleNone)
                                {
                                    // "颜#色" follows the same "#" convention, so a border key
                                    // followed by "颜色" is not confused with other text in Define1.
                                    if (getprop.Contains(item + "颜#色"))
                                    {
                                        // Color is a WdColor, and ToString gives the member name
                                        // for defined colours and the number for any other value.
                                        getValue += string.Format("{0}颜色：{1}|", item, infodic[item].Color.ToString());
                                    }
                                    if (getprop.Contains(item + "线型"))
                                    {
                                        getValue += string.Format("{0}线型：{1}|", item, infodic[item].LineStyle.ToString());
                                    }
                                    if (getprop.Contains(item + "线宽"))
                                    {
                                        // LineWidth is a WdLineWidth value and prints as its
                                        // member name, such as wdLineWidth050pt, not as a number
                                        // of points.
                                        getValue += string.Format("{0}线宽：{1}|", item, infodic[item].LineWidth.ToString());
                                    }
                                    if (getprop.Contains(item + "存在"))
                                    {
                                        // "存在" adds only the label, so a border that has a line
                                        // style gives, for example, "上框线存在".
                                        getValue += string.Format("{0}存在|", item);
                                    }
                                }
                                else
                                {
                                    getValue += string.Format("{0}不存在|", item);
                                }
                            }
                            // Replacing "#框" with "框" turns "斜上#框线" back into "斜上框线" in the
                            // answer, so the expected answer carries no "#".
                            getValue = getValue.Trim('|').Replace("#框", "框");
                        }
                        #endregion

                        #region 形状设置
                        else if (getprop.Contains("形状设置"))
                        {
                            // The cell range's ShapeRange holds the floating shapes anchored in
                            // the cell. Inline shapes are counted separately below, and both feed
                            // the same count.
                            MSWord.ShapeRange shapeRange = cell.Range.ShapeRange;
                            int count = 0; string shap = "";
                            foreach (MSWord.Shape shape in shapeRange)
                            {
                                // A shape is counted when the text of its Type enum contains Find,
                                // compared without case. An empty Find therefore matches every
                                // shape and inline shape in the cell.
                                if (shape.Type.ToString().ToUpper().Contains(Find.ToUpper()))
                                {
                                    count++;
                                    if (getprop.Contains("Width"))
                                    {
                                        // Sizes go through ScoringConst.PointsToCm_Mm_Inch with
                                        // the unit text "厘米" and are printed with one decimal
                                        // place, so answers such as "Width：3.5" compare at that
                                        // precision.
                                        shap += string.Format("Width：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString("0.0"));
                                    }
                                    if (getprop.Contains("Height"))
                                    {
                                        shap += string.Format("Height：{0}|", ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString("0.0"));
                                    }
                                }
                            }
                            //inlineshape
                            MSWord.InlineShapes inlineShapes = cell.Range.InlineShapes;
                            foreach (MSWord.InlineShape inlineshape in inlineShapes)
                            {
                                if (inlineshape.Type.ToString().ToUpper().Contains(Find.ToUpper()))
                                {
                                    count++;
                                    if (getprop.Contains("Width"))
                                    {
                                        shap += string.Format("Width：{0}|", ScoringConst.PointsToCm_Mm_Inch(inlineshape.Width, "厘米").ToString("0.0"));
                                    }
                                    if (getprop.Contains("Height"))
                                    {
                                        shap += string.Format("Height：{0}|", ScoringConst.PointsToCm_Mm_Inch(inlineshape.Height, "厘米").ToString("0.0"));
                                    }
                                }
                            }
                            // When "数量" is requested the count comes first, followed by the size
                            // segments. For example, two matching shapes with Width requested give
                            // "2|Width：3.5|Width：4.0" after trimming.
                            if (getprop.Contains("数量"))
                            {
                                getValue += count + "|";
                            }
                            //无图片
                            if (count == 0 && !getprop.Contains("数量"))
                            {
                                // "未插入形状" replaces the size text only when nothing matched and no
                                // count was asked for. With "数量", zero matches give "0".
                                shap = "未插入形状";
                            }
                            getValue += shap;
                        }
                        #endregion

                        // If getprop names neither borders nor shapes, getValue stays empty and
                        // the answer is empty with no error.
                        ksResult.KsAnswerTxt = getValue.Trim('|');
                        return ksResult;
                    #endregion
                }


                #endregion



                #region 通用代码

                // tbMax is used only in the error texts below. It holds the same value as TableNo.
                int tbMax = TableNo;
                // A TableNo of -1 also passes this check, because -1 is never above the count. The
                // loops that test for -1 then treat it as the first table.
                int tbCount = mswDoc.Tables.Count;
                // 999 passes this check on purpose, because it selects tables by content and not
                // by index. Every other index above the table count stops here, before any branch
                // below indexes mswDoc.Tables[TableNo].
                if (tbMax > tbCount && tbMax != 999)
                {
                    ksResult.ErrInfo = "指定的第" + tbMax + "个表格在文档中未找到！";
                    return ksResult;
                }

                #endregion

                // Branches that use mswDoc.Tables[TableNo] directly need TableNo to be a 1-based
                // position. An index that the collection rejects ends in the outer catch.
                switch (wpsEnu)
                {
                    case WordTableTestRowColEnum.HasTab_Style:
                        string tabStyleName = "";
                        try
                        {
                            // Table.Style comes back from interop as an object, which is first
                            // assigned as a Style to read its localized name.
                            MSWord.Style tabStyle = mswDoc.Tables[TableNo].Style;
                            tabStyleName = tabStyle.NameLocal;
                        }
                        catch
                        {
                            // Setting Table.Style works with a style name as well as a Style
                            // object. If reading it as a Style fails, the value is read again as a
                            // dynamic and used as a string.
                            tabStyleName = mswDoc.Tables[TableNo].Style;
                        }
                        // A table still in Word's default Chinese styles "普通表格" (Normal Table) or
                        // "网格型" (Table Grid) counts as having no built-in table style applied. Any
                        // other style name gives "true".
                        ksResult.KsAnswerTxt = (tabStyleName == "普通表格" || tabStyleName == "网格型") ? "未内置表格样式。" : "true";
                        return ksResult;
                    case WordTableTestRowColEnum.Table_Shading_BackColor:
                    case WordTableTestRowColEnum.Table_Shading_Texture:
                        // GetTableProps scans the tables itself and so accepts -1 for the first
                        // table as well as a 1-based number.
                        return GetTableProps(mswDoc, ksResult, tableMaxNum, wpsEnu);

                    default:
                        #region 其他属性
                        // The nested switch lists the remaining keys. Any key it does not handle
                        // reaches the break at its end and returns the result untouched.
                        switch (wpsEnu)
                        {
                            case WordTableTestRowColEnum.BaseLineAlignment:
                                // ParagraphFormat is read over the whole table range. Mixed
                                // alignment across cells gives whatever value Word reports for a
                                // mixed range, and that value is printed through ToString.
                                string getval = mswDoc.Tables[TableNo].Range.ParagraphFormat.BaseLineAlignment.ToString();
                                ksResult.KsAnswerTxt = getval;
                                return ksResult;

                            #region 区域3
                            // Unlike HasTab_Style, this returns the style's localized name as is,
                            // without mapping the default styles to a message.
                            case WordTableTestRowColEnum.Tab_Style:
                                string styleName = "";
                                try
                                {
                                    MSWord.Style style = mswDoc.Tables[TableNo].Style;
                                    styleName = style.NameLocal;
                                }
                                catch
                                {
                                    styleName = mswDoc.Tables[TableNo].Style;
                                }
                                ksResult.KsAnswerTxt = styleName;
                                return ksResult;

                            case WordTableTestRowColEnum.OutsideLineStyle:
                                // Table.Borders reports the outside and inside settings for the
                                // whole table. Each value is printed through ToString, giving enum
                                // member names for styles, widths and colours.
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.OutsideLineStyle.ToString();
                                return ksResult;
                            case WordTableTestRowColEnum.OutsideLineWidth:
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.OutsideLineWidth.ToString();
                                return ksResult;
                            case WordTableTestRowColEnum.OutsideLineColor:
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.OutsideColor.ToString();
                                return ksResult;
                            case WordTableTestRowColEnum.InsideLineStyle:
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.InsideLineStyle.ToString();
                                return ksResult;
                            case WordTableTestRowColEnum.InsideLineWidth:
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.InsideLineWidth.ToString();
                                return ksResult;
                            case WordTableTestRowColEnum.InsideLineColor:
                                ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Borders.InsideColor.ToString();
                                return ksResult;

                            #region 区域6
                            case WordTableTestRowColEnum.AllowAutoFit:
                                // AllowAutoFit is a bool, so the answer is "True" or "False".
                                string AllowAutoFit = mswDoc.Tables[TableNo].AllowAutoFit.ToString();
                                ksResult.KsAnswerTxt = AllowAutoFit;
                                return ksResult;
                            case WordTableTestRowColEnum.PreferredWidth:
                                // PreferredWidth is printed raw. Its unit depends on
                                // PreferredWidthType, points or a percentage, and is not converted
                                // here.
                                string PreferredWidth = mswDoc.Tables[TableNo].PreferredWidth.ToString();
                                ksResult.KsAnswerTxt = PreferredWidth;
                                return ksResult;
                            case WordTableTestRowColEnum.TotalColumnsWidth_CM:
                                var totalWidth = 0.00F;
                                // Columns of a table whose cells have mixed widths cannot be
                                // accessed individually in Word, which throws and ends in the
                                // outer catch.
                                foreach (MSWord.Column clm in mswDoc.Tables[TableNo].Columns)
                                {
                                    totalWidth += clm.Width;
                                }
                                // 0.03527 cm per point is about 2.54 / 72. For example, two
                                // columns of 72 pt each sum to 144 pt, which gives
                                // Math.Round(5.079, 2) = 5.08.
                                ksResult.KsAnswerTxt =
                                Math.Round((totalWidth * 0.03527), 2).ToString();
                                return ksResult;
                            #endregion

                            #region 区域4
                            case WordTableTestRowColEnum.Cell_Shading_BackColor:
                            case WordTableTestRowColEnum.Cell_Shading_BackColorIndex:
                            case WordTableTestRowColEnum.CellBordersLineStyle:
                            case WordTableTestRowColEnum.Cell_Shading_Texture:
                            case WordTableTestRowColEnum.Cell_Shading_ForeColor:
                            case WordTableTestRowColEnum.FindCellTextFontSize:
                            case WordTableTestRowColEnum.FindCellTextFontBold:
                            case WordTableTestRowColEnum.HorizontalPositionRelativeToPage:
                            case WordTableTestRowColEnum.FindCellText:
                            case WordTableTestRowColEnum.FindCellTextOrientation:
                            case WordTableTestRowColEnum.FindCellVerticalAlignment:
                            case WordTableTestRowColEnum.LineSpacing:
                            case WordTableTestRowColEnum.FindCellParagraphFormatAlignment:
                            case WordTableTestRowColEnum.ParaNumberStyle:
                            case WordTableTestRowColEnum.ParaNumberText:
                            case WordTableTestRowColEnum.ParaNumber_TrailingCharacter:
                            case WordTableTestRowColEnum.ParaNumberStyleAlignment:
                            case WordTableTestRowColEnum.FindCellTextFontName:
                            case WordTableTestRowColEnum.FindCellFieldData:
                            case WordTableTestRowColEnum.CellWidth:
                            case WordTableTestRowColEnum.CellHeight:
                            case WordTableTestRowColEnum.CellHeightSame:
                            case WordTableTestRowColEnum.CellLeftPadding:
                            case WordTableTestRowColEnum.CellRightPadding:
                            case WordTableTestRowColEnum.CellTopPadding:
                            case WordTableTestRowColEnum.CellBottomPadding:
                            case WordTableTestRowColEnum.Cell_Shading_BackColor_Characters:
                                #endregion
                                // All these cell-level keys go through GetTblCellShadingProps. It
                                // uses FindTable, so TableNo 999 resolves by Define3 and Row and
                                // Col are checked there.
                                return GetTblCellShadingProps(mswDoc, ksResult, wpsEnu);

                            #region 公用
                            case WordTableTestRowColEnum.FindTableAlignmentInDoc:
                            case WordTableTestRowColEnum.HeadingFormat:
                            case WordTableTestRowColEnum.IsExistsTable:
                                #endregion
                                // These keys also resolve the table through FindTable, so for them
                                // TableNo 999 means the first table containing Define3.
                                MSWord.Table tbl = FindTable(mswDoc);
                                if (tbl == null)
                                {
                                    ksResult.ErrInfo = string.Format("文档中不存在第{0}个表格！", TableNo).Replace("第999个表格", string.Format("包含'{0}'的表格", Define3));
                                    return ksResult;
                                }
                                switch (wpsEnu)
                                {
                                    case WordTableTestRowColEnum.FindTableAlignmentInDoc:
                                        string strPageText = "";
                                        if (Define1.Contains("水平相对于"))
                                        {
                                            // The position is read from the table's row
                                            // collection, which carries the table's floating
                                            // position settings.
                                            switch (tbl.Range.Rows.RelativeHorizontalPosition)
                                            {
                                                case MSWord.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn:
                                                    strPageText += "水平相对栏";
                                                    break;
                                                case MSWord.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage:
                                                    strPageText += "水平相对页面";
                                                    break;
                                                case MSWord.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin:
                                                    strPageText += "水平相对页边距";
                                                    break;
                                                default:
                                                    // An unexpected relative position replaces the whole
                                                    // prefix with the enum name followed by "#", and
                                                    // line 512 then adds a second "#". Known positions
                                                    // give text followed by one "#".
                                                    strPageText = tbl.Range.Rows.RelativeHorizontalPosition.ToString() + "#";
                                                    break;
                                            }
                                            strPageText += "#";
                                        }
                                        // Rows.Alignment is appended through string concatenation,
                                        // so the enum member name follows. For example, a
                                        // column-relative table that is centred gives
                                        // "水平相对栏#wdAlignRowCenter". Without "水平相对于" in Define1
                                        // only the member name is returned.
                                        ksResult.KsAnswerTxt = strPageText + tbl.Rows.Alignment;
                                        break;
                                    case WordTableTestRowColEnum.HeadingFormat:
                                        try
                                        {
                                            // Word returns HeadingFormat and similar flags as -1
                                            // for true. Negating gives "1" for true and "0" for
                                            // false, so answers compare as 1 and 0. WdUndefined is
                                            // not -1 or 0, so it does not become 1 or 0 here.
                                            ksResult.KsAnswerTxt = ((Int32)tbl.Rows[Row].HeadingFormat * -1).ToString();
                                        }
                                        catch
                                        {
                                            // Rows[Row] throws on tables with vertically merged
                                            // cells. The fallback selects the row through its
                                            // first cell and reads HeadingFormat from the
                                            // selection, which changes the active selection in the
                                            // candidate's document.
                                            tbl.Cell(Row, 1).Select(); 
                                            mswDoc.ActiveWindow.Selection.SelectRow();
                                            ksResult.KsAnswerTxt = ((Int32)mswDoc.ActiveWindow.Selection.Rows.HeadingFormat * -1).ToString();
                                        }
                                        break;
                                    case WordTableTestRowColEnum.IsExistsTable:
                                        // The row is checked against the table's row count, and
                                        // then the column against the cell count of that specific
                                        // row. Rows of different widths are therefore judged
                                        // individually.
                                        if (Row > tbl.Rows.Count)
                                        {
                                            // With TableNo 999 the message would read "第999个表格".
                                            // Removing "999个" leaves a phrase without the number.
                                            ksResult.ErrInfo = ("指定的第" + Row + "行未在第" + tbMax + "个表格中找到！").Replace("999个", "");
                                            return ksResult;
                                        }
                                        if (Col > tbl.Rows[Row].Cells.Count)
                                        {
                                            ksResult.ErrInfo = "指定的第" + Row + "行,第" + Col + "列未在第" + tbMax + "个表格中找到！";
                                        }
                                        else
                                        {
                                            // The answer is "true" only when both the row and the
                                            // column exist. A missing column sets ErrInfo and
                                            // leaves the answer empty.
                                            ksResult.KsAnswerTxt = "true";
                                        }
                                        break;
                                }
                                return ksResult;

                            #region 区域5
                            /*视图图表：特定样式表格（不选择标题行），镶边行，镶边列等*/
                            case WordTableTestRowColEnum.IsRowBorderTopVisible:
                            case WordTableTestRowColEnum.IsRowBorderBottomVisible:
                            case WordTableTestRowColEnum.IsRowBorderLeftVisible:
                            case WordTableTestRowColEnum.IsRowBorderRightVisible:
                            case WordTableTestRowColEnum.RowBorderRightWidth:
                            case WordTableTestRowColEnum.RowBorderLeftWidth:
                            case WordTableTestRowColEnum.RowBorderTopWidth:
                            case WordTableTestRowColEnum.RowBorderBottomWidth:
                            case WordTableTestRowColEnum.RowBorderBottomStyle:
                            case WordTableTestRowColEnum.RowBorderBottomColor:
                            case WordTableTestRowColEnum.ColumnBorderRightColor:
                            case WordTableTestRowColEnum.ColumnBorderRightStyle:
                            case WordTableTestRowColEnum.ColumnBorderRightWidth:
                            case WordTableTestRowColEnum.TableRowCount:
                            case WordTableTestRowColEnum.ApplyStyleFirstColumn:
                            case WordTableTestRowColEnum.ApplyStyleHeadingRows:
                            case WordTableTestRowColEnum.Tab_AutoFormatType:
                            case WordTableTestRowColEnum.AutoFitContent:
                            case WordTableTestRowColEnum.WrapAroundText:
                                #endregion
                                // GetTableBorderProps receives the 100-table cap and handles
                                // TableNo -1 as the first table.
                                return GetTableBorderProps(mswDoc, ksResult, tableMaxNum, wpsEnu);

                            #region 区域8
                            case WordTableTestRowColEnum.IsExistsTableWithRowsColumnsCount:
                                // This variant checks Col against the table-wide Columns.Count,
                                // not the cell count of the chosen row as IsExistsTable does.
                                if (Row > mswDoc.Tables[TableNo].Rows.Count)
                                {
                                    ksResult.ErrInfo = "指定的第" + Row + "行未在第" + tbMax + "个表格中找到！";
                                    return ksResult;
                                }
                                if (Col > mswDoc.Tables[TableNo].Columns.Count)
                                {
                                    ksResult.ErrInfo = "第" + Col + "列未在第" + tbMax + "个表格中找到！";
                                }
                                else
                                {
                                    ksResult.KsAnswerTxt = "true";
                                }
                                break;
                            case WordTableTestRowColEnum.TableSectionNumber:
                                if (Row > mswDoc.Tables[TableNo].Rows.Count)
                                {
                                    ksResult.ErrInfo = "指定的第" + Row + "行未在第" + tbMax + "个表格中找到！";
                                    return ksResult;
                                }
                                if (Col > mswDoc.Tables[TableNo].Columns.Count)
                                {
                                    ksResult.ErrInfo = "第" + Col + "列未在第" + tbMax + "个表格中找到！";
                                }
                                else
                                {
                                    // The section number is taken at the active end of the table's
                                    // whole range, that is, the section in which the table ends.
                                    ksResult.KsAnswerTxt = mswDoc.Tables[TableNo].Range.get_Information(MSWord.WdInformation.wdActiveEndSectionNumber).ToString();
                                }
                                break;
                            case WordTableTestRowColEnum.RowHeight:
                                if (Row > mswDoc.Tables[TableNo].Rows.Count)
                                {
                                    ksResult.ErrInfo = "指定的第" + Row + "行未在第" + tbMax + "个表格中找到！";
                                    return ksResult;
                                }
                                // An automatic row height carries no fixed value to grade against,
                                // so that case is reported as an error and not as a number.
                                if (mswDoc.Tables[TableNo].Rows[Row].HeightRule != MSWord.WdRowHeightRule.wdRowHeightAuto)
                                {
                                    // Example: a fixed or minimum row height of 28.35 pt gives
                                    // 28.35 × 0.03527 ≈ 1.00 after rounding to two decimals.
                                    ksResult.KsAnswerTxt =
                                    Math.Round((mswDoc.Tables[TableNo].Rows[Row].Height * 0.03527), 2).ToString();
                                }
                                else
                                {
                                    ksResult.ErrInfo = "此行行高被设置为自动";
                                }
                                break;
                            case WordTableTestRowColEnum.ColumnWidth:
                                // Columns.Count is table-wide. Tables with mixed column widths can
                                // still throw on Columns[Col], which ends in the outer catch.
                                if (Col > mswDoc.Tables[TableNo].Columns.Count)
                                {
                                    ksResult.ErrInfo = "指定的第" + Col + "列未在第" + tbMax + "个表格中找到！";
                                    return ksResult;
                                }
                                ksResult.KsAnswerTxt =
                                Math.Round((mswDoc.Tables[TableNo].Columns[Col].Width * 0.03527), 2).ToString();
                                break;
                            #endregion

                            case WordTableTestRowColEnum.IsCellWidthEqual:
                                #region 区域9
                                int tblc = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tblc++;
                                    // TableNo -1 compares every table up to the 100 limit. Each
                                    // matched table overwrites KsAnswerTxt, so the last table
                                    // compared decides the answer.
                                    if (TableNo == -1 || TableNo == tblc)
                                    {
                                        // ColsToBeCompared is a comma list of 1-based column
                                        // numbers, all read in row Row. Example: "1,2,3" with
                                        // widths 100, 100.8 and 101.5 pt passes, because each
                                        // width is within 1 pt of the one before it. The
                                        // comparison is with the previous column and not the
                                        // first, so small differences can add up.
                                        string[] cols = ColsToBeCompared.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                                        float oldWidth = 0;
                                        foreach (var columnRange in cols)
                                        {
                                            // The answer starts as "true" for each column and
                                            // becomes "false" as soon as a listed column is
                                            // missing or differs. Widths within 1 pt of the
                                            // previous column count as equal.
                                            ksResult.KsAnswerTxt = "true";
                                            // A non-numeric entry in the list throws and ends in
                                            // the outer catch.
                                            int column = Convert.ToInt32(columnRange);
                                            if (tblItem.Rows.Count >= Row && tblItem.Columns.Count >= column)
                                            {
                                                float columnWidth = tblItem.Cell(Row, column).Width;
                                                // oldWidth 0 marks "no previous column yet". A real
                                                // zero-width cell is therefore also treated as the
                                                // first one.
                                                if (oldWidth != 0 && Math.Abs(columnWidth - oldWidth) > 1)
                                                {
                                                    ksResult.KsAnswerTxt = "false";
                                                    break;
                                                }
                                                oldWidth = columnWidth;
                                            }
                                            else
                                            {
                                                ksResult.KsAnswerTxt = "false";
                                                break;
                                            }
                                        }
                                    }
                                    // The cap is checked after the table is processed, so at most
                                    // 100 tables are visited even with TableNo -1.
                                    if (tblc >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                // An empty column list, or no table matching TableNo, leaves the
                                // answer empty.
                                break;
                            #endregion

                            #region 区域10
                            case WordTableTestRowColEnum.CellNotExistMayBeCellIsMerge:
                                // Here -1 selects the first table only, because the loop breaks
                                // after the first table that matches.
                                int tbl1 = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tbl1++;
                                    if (TableNo == -1 || TableNo == tbl1)
                                    {
                                        try
                                        {
                                            ksResult.KsAnswerTxt = "false";
                                            // Cell(Row, Col) throws when that position does not
                                            // exist, which is usually because of merged cells. The
                                            // throw is taken as "true", meaning the cell is
                                            // missing and so may be merged.
                                            tblItem.Cell(Row, Col);
                                        }
                                        catch
                                        {
                                            ksResult.KsAnswerTxt = "true";
                                        }
                                        break;
                                    }
                                    if (tbl1 >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                // A document with no tables, or one whose TableNo matches none,
                                // returns an empty answer.
                                break;
                            #endregion

                            #region 区域12
                            case WordTableTestRowColEnum.Tab_LineSpacing:
                            case WordTableTestRowColEnum.Cell_LineStyle:
                            case WordTableTestRowColEnum.Cell_LineWidth:
                            case WordTableTestRowColEnum.Cell_Color:
                            case WordTableTestRowColEnum.Cell_ColorIndex:
                                #endregion
                                // Tables are matched in order, and the first match is the only one
                                // read, because the inner switch is followed by a break.
                                int tblx = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tblx++;
                                    if (TableNo == -1 || TableNo == tblx)
                                    {
                                        // The bounds check uses table-wide row and column counts
                                        // and returns at once with a message that shows the
                                        // requested position.
                                        if (Row > tblItem.Rows.Count || Col > tblItem.Columns.Count)
                                        {
                                            ksResult.ErrInfo = "按考试要求未找到要求的表格。要求的表格为(" + Row + "," + Col + ")";
                                            return ksResult;
                                        }
                                        switch (wpsEnu)
                                        {
                                            case WordTableTestRowColEnum.Tab_LineSpacing:
                                                // The cell's Height is passed to
                                                // ScoringConst.PointsToCm_Mm_Inch with "厘米" and
                                                // printed without rounding.
                                                ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(tblItem.Cell(Row, Col).Height,"厘米").ToString();
                                                break;
                                            case WordTableTestRowColEnum.Cell_LineStyle:
                                                // CellsType holds the numeric value of a
                                                // WdBorderType member, parsed and cast. A
                                                // non-numeric value throws into the outer catch.
                                                ksResult.KsAnswerTxt = tblItem.Cell(Row, Col).Borders[(MSWord.WdBorderType)(int.Parse(CellsType))].LineStyle.ToString();
                                                break;
                                            case WordTableTestRowColEnum.Cell_LineWidth:
                                                ksResult.KsAnswerTxt = tblItem.Cell(Row, Col).Borders[(MSWord.WdBorderType)(int.Parse(CellsType))].LineWidth.ToString();
                                                break;
                                            case WordTableTestRowColEnum.Cell_ColorIndex:
                                                // ColorIndex is a WdColorIndex, so the answer is a
                                                // member name such as wdRed, or the number when the
                                                // value is not defined.
                                                ksResult.KsAnswerTxt = tblItem.Cell(Row, Col).Borders[(MSWord.WdBorderType)(int.Parse(CellsType))].ColorIndex.ToString();
                                                break;
                                            case WordTableTestRowColEnum.Cell_Color:
                                                MSWord.WdColor wdColor = tblItem.Cell(Row, Col).Borders[(MSWord.WdBorderType)(int.Parse(CellsType))].Color;
                                                // The colour is returned as its integer value and
                                                // not as a member name. Expected answers for this
                                                // key are therefore numbers.
                                                var wdColorId = (int)wdColor;
                                                // Theme colours show up as negative WdColor values
                                                // other than wdColorAutomatic. Such a value sets
                                                // ErrInfo but is still returned in KsAnswerTxt.
                                                if (wdColor != MSWord.WdColor.wdColorAutomatic && (wdColorId.ToString().StartsWith("-")))
                                                {
                                                    ksResult.ErrInfo = "边框颜色设置了主题颜色，而题目要求标准色或其他颜色";
                                                }
                                                ksResult.KsAnswerTxt = wdColorId.ToString();
                                                break;
                                        }
                                        break;
                                    }
                                    if (tblx >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                // When no table matches, the answer stays empty with no error.
                                return ksResult;
                            #endregion


                            #region 区域14
                            case WordTableTestRowColEnum.FindTableText:
                                // totalCount is overwritten for each visited table, so the final
                                // value belongs to the last table searched, or to the first table
                                // that reached Count.
                                int tblNo = 0;
                                int totalCount = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tblNo++;
                                    if (TableNo == 999 || TableNo == tblNo)
                                    {
                                        // Only brackets and parentheses are escaped, so Find can
                                        // still use other regex syntax such as "." or "*". The
                                        // text is upper-cased and the pattern matched ignoring
                                        // case, so its escapes keep their meaning.
                                        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(Find.Replace("[", "\\[").Replace("]", "\\]").Replace("(", "\\(").Replace(")", "\\)"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                        // Example: Find "合计" and Count 2 against a table with
                                        // three occurrences gives totalCount 3, which meets 2, and
                                        // the loop stops.
                                        totalCount = regex.Matches(tblItem.Range.Text.ToUpper()).Count;
                                        // With TableNo 999, searching stops at the first table
                                        // that reaches Count matches. totalCount is per table and
                                        // is not summed across tables.
                                        if (totalCount >= Count)
                                        {
                                            break;
                                        }
                                    }
                                    if (tblNo >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                // The answer is a bool's ToString, "True" or "False".
                                ksResult.KsAnswerTxt = (totalCount >= Count).ToString();
                                // TableNo -1 has no special meaning in this case. It matches no
                                // table and leaves totalCount at 0.
                                string TableNoDescription = TableNo.ToString();
                                // Replace("999", ...) turns the all-tables case into "所有表". The
                                // second Replace runs only when the first left the text unchanged
                                // and prefixes "表". For example, "3" becomes "表3".
                                ksResult.KsAnswerDescription
                                = "在" + TableNoDescription.Replace("999", "所有表").Replace(TableNoDescription, "表" + TableNoDescription) + "中查找'" + Find + "'" + Count + "处,表格中共有" + totalCount.ToString() + "处";
                                return ksResult;
                            case WordTableTestRowColEnum.FindTableTextAndCellShape:
                                // The text search works as in FindTableText. Only the first table
                                // whose text reaches Count is then inspected for shapes in cell
                                // (Row, Col).
                                int n12 = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    n12++;
                                    if (TableNo == 999 || TableNo == n12)
                                    {
                                        System.Text.RegularExpressions.Regex regexText = new System.Text.RegularExpressions.Regex(Find.Replace("[", "\\[").Replace("]", "\\]").Replace("(", "\\(").Replace(")", "\\)"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                        int totalCount12 = regexText.Matches(tblItem.Range.Text.ToUpper()).Count;
                                        if (totalCount12 >= Count)
                                        {
                                            try
                                            {
                                                MSWord.ShapeRange currentShapeRange = tblItem.Cell(Row, Col).Range.ShapeRange;
                                                MSWord.InlineShapes currentInlineShapes = tblItem.Cell(Row, Col).Range.InlineShapes;
                                                // Both dictionaries use the running count as their
                                                // key (0, 1, 2, ...), so a type text and its shape
                                                // share the same key and Add never meets a
                                                // duplicate.
                                                Dictionary<int, string> DicShapeType = new Dictionary<int, string>();
                                                Dictionary<int, object> DicShape = new Dictionary<int, object>();
                                                // Both sides are upper-cased before comparison. An
                                                // empty ShapeType makes the Contains test true, so
                                                // every shape in the cell is kept.
                                                string regexType = ShapeType.ToUpper();
                                                string regexName = ShapeName.ToUpper();

                                                foreach (var iShape in currentShapeRange)
                                                {
                                                    MSWord.Shape currentShape = (MSWord.Shape)iShape;
                                                    // The match works both ways, so ShapeType may be a
                                                    // part of the enum name or a longer text that
                                                    // contains it.
                                                    if (currentShape.Type.ToString().ToUpper().Contains(regexType) || regexType.Contains(currentShape.Type.ToString().ToUpper()))
                                                    {
                                                        DicShapeType.Add(DicShapeType.Count, currentShape.Type.ToString());
                                                        DicShape.Add(DicShape.Count, currentShape);
                                                    }
                                                }
                                                foreach (var iInlineShape in currentInlineShapes)
                                                {
                                                    MSWord.InlineShape currentShape = (MSWord.InlineShape)iInlineShape;
                                                    if (currentShape.Type.ToString().ToUpper().Contains(regexType) || regexType.Contains(currentShape.Type.ToString().ToUpper()))
                                                    {
                                                        DicShapeType.Add(DicShapeType.Count, currentShape.Type.ToString());
                                                        DicShape.Add(DicShape.Count, currentShape);
                                                    }
                                                }
                                                foreach (int keyNo in DicShapeType.Keys)
                                                {
                                                    string ShapeSubString = "";
                                                    dynamic currentShap = DicShape[keyNo];
                                                    if (!string.IsNullOrEmpty(regexName))
                                                    {
                                                        string regexString = "";
                                                        // currentShap is dynamic because it may be a Shape
                                                        // or an InlineShape, and both expose Range, Width
                                                        // and Height. When a name is required, it is looked
                                                        // for in the field codes of the shape's range.
                                                        foreach (MSWord.Field field in currentShap.Range.Fields)
                                                        {
                                                            regexString += field.Code.Text;
                                                        }
                                                        if (!regexString.ToUpper().Contains(regexName.ToString()))
                                                        {
                                                            // A shape whose fields lack the name is skipped, and
                                                            // the shapes after it are still checked.
                                                            continue;
                                                        }
                                                    }
                                                    // "类型", "宽" and "高" are matched as substrings of
                                                    // Define1. Each kept shape adds a segment ending in
                                                    // ";", and segments from several shapes are appended
                                                    // without trimming.
                                                    if (Define1.Contains("类型"))
                                                    {
                                                        ShapeSubString += string.Format("类型：{0};", DicShapeType[keyNo]);
                                                    }
                                                    if (Define1.Contains("宽"))
                                                    {
                                                        // The width passes through ScoringConst.PToCm and
                                                        // prints with one decimal place.
                                                        ShapeSubString += string.Format("宽：{0};", ScoringConst.PToCm(currentShap.Width).ToString("0.0"));
                                                    }
                                                    if (Define1.Contains("高"))
                                                    {
                                                        ShapeSubString += string.Format("高：{0};", ScoringConst.PToCm(currentShap.Height).ToString("0.0"));
                                                    }
                                                    ksResult.KsAnswerTxt += ShapeSubString;
                                                }
                                            }
                                            catch { }
                                            break;
                                        }
                                    }
                                    if (n12 >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                string TableNoDescription12 = TableNo.ToString();
                                // Example: TableNo 3, Find "签名", ShapeType "Picture" and ShapeName
                                // "logo" give "在表3中查找文本：签名|Picture：logo".
                                ksResult.KsAnswerDescription = "在" + TableNoDescription12.Replace("999", "所有表").Replace(TableNoDescription12, "表" + TableNoDescription12) + "中查找" + string.Format("文本：{0}|{1}：{2}", Find, ShapeType, ShapeName);
                                return ksResult;
                            #endregion

                            case WordTableTestRowColEnum.FindTableTextLst:
                                #region 区域14-2
                                // The answer defaults to "false", so a document without a matching
                                // table reports "false" rather than empty.
                                int tlbNoTblTextLst = 0;
                                System.Text.RegularExpressions.Regex regexTblTextLst = null;
                                ksResult.KsAnswerTxt = "false";
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tlbNoTblTextLst++;
                                    int totalCountTblTextLst = 0;
                                    if (TableNo == 999 || TableNo == tlbNoTblTextLst)
                                    {
                                        // An empty Find returns the raw text of the first matched
                                        // table and does not search.
                                        if (Find == "")
                                        {
                                            ksResult.KsAnswerTxt = tblItem.Range.Text;
                                            break;
                                        }
                                        // Spaces are removed from both the pattern and the table
                                        // text, so spacing in the candidate's table does not
                                        // affect the match. The pattern is not escaped, which
                                        // means regex syntax such as ".+" and ".*" applies, as the
                                        // description text states.
                                        regexTblTextLst = new System.Text.RegularExpressions.Regex(Find.Replace(" ", ""), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                        // Example: Find "姓 名.+男" becomes "姓名.+男" and is matched
                                        // against the upper-cased table text with its spaces
                                        // removed, so "姓名 张三 男" matches once.
                                        totalCountTblTextLst = regexTblTextLst.Matches(tblItem.Range.Text.ToUpper().Replace(" ", "")).Count;
                                        if (totalCountTblTextLst >= Count)
                                        {
                                            ksResult.KsAnswerTxt = "true";
                                            // This partial description is wrapped into the final
                                            // one below as its last part. A successful search
                                            // therefore ends the description with "----查找结果在第N张表".
                                            ksResult.KsAnswerDescription = string.Format("----查找结果在第{0}张表", tlbNoTblTextLst);
                                            break;
                                        }
                                    }
                                    if (tlbNoTblTextLst >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                string tableNoDescriptionTblTextLst = TableNo.ToString();
                                // When nothing matched, KsAnswerDescription is still null or empty
                                // at this point, and string.Format writes null as empty, so the
                                // description ends after the hint text.
                                ksResult.KsAnswerDescription = string.Format("在{0}中查找'{1}'{2}处(.+ 表示任意字符 .*表示空或者任意字符){3}",
                                    tableNoDescriptionTblTextLst.Replace("999", "所有表").Replace(tableNoDescriptionTblTextLst, "表" + tableNoDescriptionTblTextLst),
                                    Find, Count, ksResult.KsAnswerDescription);
                                return ksResult;
                            #endregion
                            case WordTableTestRowColEnum.TableTitle:
                                #region 区域22
                                // TableNo -1 matches neither branch and returns an empty answer.
                                int tbln22 = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tbln22++;
                                    // A specific TableNo returns only that table's title. With
                                    // 999, every title up to the 100 limit is joined with "|".
                                    if (TableNo == tbln22)
                                    {
                                        ksResult.KsAnswerTxt = tblItem.Title;
                                        break;
                                    }
                                    if (TableNo == 999)
                                    {
                                        // A null Title concatenates as empty. With 999 the
                                        // trailing "|" is kept, because this case does not trim.
                                        ksResult.KsAnswerTxt += tblItem.Title + "|";
                                    }
                                    if (tbln22 >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                ksResult.KsAnswerDescription = string.Format("{0}的标题", TableNo.ToString().Replace("999", "所有表").Replace(TableNo.ToString(), "表" + TableNo));
                                return ksResult;
                            #endregion

                            #region 区域20
                            case WordTableTestRowColEnum.CellShapeCount:
                                // Find is matched against the type's enum name without case. An
                                // empty Find counts every floating and inline shape in the cell.
                                int n20 = 0;
                                // This reads the cell straight from Tables[TableNo], with no row
                                // or column check. An index out of range lands in the outer catch.
                                MSWord.ShapeRange currentShapeRange20 = mswDoc.Tables[TableNo].Cell(Row, Col).Range.ShapeRange;
                                MSWord.InlineShapes currentInlineShapes20 = mswDoc.Tables[TableNo].Cell(Row, Col).Range.InlineShapes;
                                foreach (var iShape in currentShapeRange20)
                                {
                                    MSWord.Shape currentShape = (MSWord.Shape)iShape;
                                    if (currentShape.Type.ToString().ToUpper().Contains(Find.ToUpper()))
                                    {
                                        n20++;
                                        // Type names are appended to the description back to back
                                        // with no separator, for example
                                        // "msoPicturewdInlineShapePicture".
                                        ksResult.KsAnswerDescription += currentShape.Type;
                                    }
                                }
                                foreach (var iInlineShape in currentInlineShapes20)
                                {
                                    MSWord.InlineShape currentShape = (MSWord.InlineShape)iInlineShape;
                                    if (currentShape.Type.ToString().ToUpper().Contains(Find.ToUpper()))
                                    {
                                        n20++;
                                        ksResult.KsAnswerDescription += currentShape.Type;
                                    }
                                }
                                // The count is the total of floating and inline matches, as a
                                // decimal string such as "2".
                                ksResult.KsAnswerTxt = n20.ToString();
                                break;
                            #endregion

                            #region 区域23
                            case WordTableTestRowColEnum.TableStyleOptions:
                                // Find names the style options to report, and each one found adds
                                // its bool. Example: Find "标题行镶边行" gives "True|False" in that
                                // fixed order, whatever order Find uses.
                                int tbl23 = 0;
                                foreach (MSWord.Table tblItem in mswDoc.Tables)
                                {
                                    tbl23++;
                                    // The loop breaks after the first matched table, so TableNo -1
                                    // reports only the first table's options.
                                    if (TableNo == -1 || TableNo == tbl23)
                                    {
                                        if (Find.Contains("标题行"))
                                        {
                                            // "标题行" reads ApplyStyleHeadingRows.
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleHeadingRows + "|";
                                        }
                                        if (Find.Contains("第一列"))
                                        {
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleFirstColumn + "|";
                                        }
                                        if (Find.Contains("最后一列"))
                                        {
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleLastColumn + "|";
                                        }
                                        if (Find.Contains("镶边行"))
                                        {
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleRowBands + "|";
                                        }
                                        if (Find.Contains("镶边列"))
                                        {
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleColumnBands + "|";
                                        }
                                        if (Find.Contains("汇总行"))
                                        {
                                            ksResult.KsAnswerTxt += tblItem.ApplyStyleLastRow + "|";
                                        }
                                        break;
                                    }
                                    if (tbl23 >= tableMaxNum)
                                    {
                                        break;
                                    }
                                }
                                ksResult.KsAnswerTxt = ksResult.KsAnswerTxt.Trim('|');
                                // The description carries only the option names asked for, so it
                                // plays no part in what is graded.
                                ksResult.KsAnswerDescription = Find; //字符不做扣分项
                                return ksResult;
                            #endregion


                        }
                        // Cases that break out of the inner switch land here and leave through the
                        // single return at the end of the method.
                        break;
                        #endregion
                }
            }
            catch (Exception ex)
            {
                // Any earlier partial answer is kept alongside this message, because only ErrInfo
                // is set here.
                ksResult.ErrInfo = "无效属性信息";
            }
            return ksResult;
        }

        #region 通用方法
        /// <summary>
        /// 取表格边框属性
        /// </summary>
        /// <param name="doc">Word文档</param>
        /// <param name="ksResult">结果类</param>
        /// <param name="tableMaxNum">最大表格号</param>
        /// <param name="wpsEnu">枚举属性</param>
        /// <returns></returns>
        private KsAnswerOfString GetTableBorderProps(MSWord._Document doc, KsAnswerOfString ksResult, int tableMaxNum, WordTableTestRowColEnum wpsEnu)
        {
            // Tables are numbered from 1 as they are enumerated. TableNo -1 picks the first table,
            // and the search gives up after 100 tables. If nothing matches, ksResult comes back
            // unchanged with empty answer text.
            int tbl = 0;
            foreach (MSWord.Table tblItem in doc.Tables)
            {
                tbl++;
                if (TableNo == -1 || TableNo == tbl)
                {
                    switch (wpsEnu)
                    {
                        // Rows[Row] throws for tables with vertically merged cells. The exception
                        // passes to GetKsAnswer's outer catch and becomes "无效属性信息".
                        case WordTableTestRowColEnum.IsRowBorderTopVisible:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderTop].Visible.ToString();
                            break;
                        case WordTableTestRowColEnum.IsRowBorderBottomVisible:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderBottom].Visible.ToString();
                            break;
                        case WordTableTestRowColEnum.IsRowBorderLeftVisible:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderLeft].Visible.ToString();
                            break;
                        case WordTableTestRowColEnum.IsRowBorderRightVisible:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderRight].Visible.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderRightWidth:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderRight].LineWidth.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderLeftWidth:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderLeft].LineWidth.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderTopWidth:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderTop].LineWidth.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderBottomWidth:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderBottom].LineWidth.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderBottomStyle:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderBottom].LineStyle.ToString();
                            break;
                        case WordTableTestRowColEnum.RowBorderBottomColor:
                            ksResult.KsAnswerTxt =
                            tblItem.Rows[Row].Borders[MSWord.WdBorderType.wdBorderBottom].Color.ToString();
                            break;
                        case WordTableTestRowColEnum.ColumnBorderRightColor:
                            ksResult.KsAnswerTxt =
                            tblItem.Columns[Col].Borders[MSWord.WdBorderType.wdBorderRight].Color.ToString();
                            break;
                        case WordTableTestRowColEnum.ColumnBorderRightStyle:
                            ksResult.KsAnswerTxt =
                            tblItem.Columns[Col].Borders[MSWord.WdBorderType.wdBorderRight].LineStyle.ToString();
                            break;
                        case WordTableTestRowColEnum.ColumnBorderRightWidth:
                            ksResult.KsAnswerTxt =
                            tblItem.Columns[Col].Borders[MSWord.WdBorderType.wdBorderRight].LineWidth.ToString();
                            break;
                        case WordTableTestRowColEnum.TableRowCount:
                            // The row count is the table's total, with no use of Row or Col.
                            ksResult.KsAnswerTxt = tblItem.Rows.Count.ToString();
                            break;
                        case WordTableTestRowColEnum.ApplyStyleFirstColumn:
                            ksResult.KsAnswerTxt = tblItem.ApplyStyleFirstColumn.ToString();
                            break;
                        case WordTableTestRowColEnum.ApplyStyleHeadingRows:
                            ksResult.KsAnswerTxt = tblItem.ApplyStyleHeadingRows.ToString();
                            break;
                        case WordTableTestRowColEnum.Tab_AutoFormatType:
                            // AutoFormatType is printed as the number Word returns.
                            ksResult.KsAnswerTxt = tblItem.AutoFormatType.ToString();
                            break;
                        case WordTableTestRowColEnum.AutoFitContent:
                            // "Fit to contents" is taken to mean that auto-fit is allowed and the
                            // preferred width is not a percentage. Anything else returns the
                            // explanation text in place of "1".
                            if (!tblItem.AllowAutoFit || tblItem.PreferredWidthType == MSWord.WdPreferredWidthType.wdPreferredWidthPercent)
                            {
                                ksResult.KsAnswerTxt = "没有根据内容调整表格，而题目要求这样操作";
                            }
                            else
                            {
                                ksResult.KsAnswerTxt = "1";
                            }
                            break;
                        case WordTableTestRowColEnum.WrapAroundText:
                            // WrapAroundText is -1 when true, so negating gives "1" or "0".
                            ksResult.KsAnswerTxt = ((int)tblItem.Rows.WrapAroundText * -1).ToString();
                            break;
                    }
                    // The method returns after the first matched table, so later tables are never
                    // examined.
                    return ksResult;
                }
                if (tbl >= tableMaxNum)
                {
                    break;
                }
            }
            return ksResult;
        }

        /// <summary>
        /// 取表格属性
        /// </summary>
        /// <param name="doc">Word文档</param>
        /// <param name="ksResult">结果类</param>
        /// <param name="tableMaxNum">最大表格号</param>
        /// <param name="wpsEnu">枚举属性</param>
        /// <returns></returns>
        private KsAnswerOfString GetTableProps(MSWord._Document doc, KsAnswerOfString ksResult, int tableMaxNum, WordTableTestRowColEnum wpsEnu)
        {
            // Tables are numbered from 1 in enumeration order. TableNo -1 selects the first table,
            // and a TableNo that matches nothing returns ksResult unchanged.
            int tbl = 0;
            foreach (MSWord.Table tblItem in doc.Tables)
            {
                tbl++;
                if (TableNo == -1 || TableNo == tbl)
                {
                    switch (wpsEnu)
                    {
                        case WordTableTestRowColEnum.Table_Shading_BackColor:
                            //区域表格获得背景颜色
                            ksResult.KsAnswerTxt = tblItem.Range.Shading.BackgroundPatternColor.ToString();
                            break;
                        case WordTableTestRowColEnum.Table_Shading_Texture:
                            // Texture prints as a WdTextureIndex member name.
                            ksResult.KsAnswerTxt = tblItem.Range.Shading.Texture.ToString();
                            break;
                    }
                    // The method returns right after the first matched table, so at most one
                    // table's shading is read.
                    return ksResult;
                }
                if (tbl >= tableMaxNum)
                {
                    break;
                }
            }
            return ksResult;
        }

        /// <summary>
        /// 取单元格底纹属性
        /// </summary>
        /// <param name="doc">Word文档</param>
        /// <param name="ksResult">结果类</param>
        /// <param name="wpsEnu">枚举属性</param>
        /// <returns></returns>
        private KsAnswerOfString GetTblCellShadingProps(MSWord._Document doc, KsAnswerOfString ksResult, WordTableTestRowColEnum wpsEnu)
        {
            // This helper serves every cell-level key. FindTable supports TableNo 999 with Define3
            // and 1-based positions. A TableNo of -1 is not treated as the first table here.
            MSWord.Table tableFind = FindTable(doc);
            if (tableFind == null)
            {
                // This error text differs from the "第N个表格" messages used in GetKsAnswer.
                ksResult.ErrInfo = "根据指定条件未找到指定表格！";
                return ksResult;
            }

            // The cell position is checked against the table-wide row and column counts. In tables
            // with merged cells Cell(Row, Col) can still throw, and that error is reported by the
            // caller's outer catch.
            if (tableFind.Rows.Count < Row || tableFind.Columns.Count < Col)
            {
                ksResult.ErrInfo = "未找到指定表格中的单元格！";
                return ksResult;
            }
            switch (wpsEnu)
            {
                case WordTableTestRowColEnum.Cell_Shading_BackColor:
                    // BackgroundPatternColor prints as a WdColor member name, or as a number when
                    // the value is not a defined member.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Shading.BackgroundPatternColor.ToString();
                    break;
                case WordTableTestRowColEnum.Cell_Shading_BackColorIndex:
                    // BackgroundPatternColorIndex prints as a WdColorIndex member name such as
                    // wdYellow.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Shading.BackgroundPatternColorIndex.ToString();
                    break;
                case WordTableTestRowColEnum.CellBordersLineStyle:
                    var border = MSWord.WdBorderType.wdBorderTop;
                    if (!string.IsNullOrEmpty(Define1))
                    {
                        // Define1 names a WdBorderType member, such as wdBorderLeft, without case.
                        // An empty Define1 means the top border.
                        border = (MSWord.WdBorderType)Enum.Parse(typeof(MSWord.WdBorderType), Define1, true);
                    }
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Borders[border].LineStyle.ToString();
                    break;
                case WordTableTestRowColEnum.Cell_Shading_Texture:
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Shading.Texture.ToString();
                    break;
                case WordTableTestRowColEnum.Cell_Shading_ForeColor:
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Shading.ForegroundPatternColor.ToString();
                    break;
                case WordTableTestRowColEnum.FindCellTextFontSize:
                    // Font.Size is read over the whole cell. Mixed sizes give Word's undefined
                    // value, 9999999, and not a size.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.Font.Size.ToString();
                    break;
                case WordTableTestRowColEnum.FindCellTextFontBold:
                    // Font.Bold is -1 for bold, so negating gives "1". Mixed formatting within the
                    // cell comes back as WdUndefined and is not 0 or 1.
                    ksResult.KsAnswerTxt = ((int)tableFind.Cell(Row, Col).Range.Font.Bold * -1).ToString();
                    break;
                //新增水平相对于页面
                case WordTableTestRowColEnum.HorizontalPositionRelativeToPage:
                    // The horizontal position in points is converted to centimetres. For example,
                    // 72 pt times 0.03527 is about 2.54.
                    ksResult.KsAnswerTxt = (tableFind.Cell(Row, Col).Range.get_Information(MSWord.WdInformation.wdHorizontalPositionRelativeToPage) * 0.03527).ToString();
                    break;
                case WordTableTestRowColEnum.FindCellText:
                    // Cell text ends in "\r\a". The bell is trimmed first, then the carriage
                    // return, so only those end marks are removed.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.Text.Trim('\a').Trim('\r');
                    break;
                case WordTableTestRowColEnum.FindCellTextOrientation:
                    // Orientation is read from the selection, so the cell is selected first. This
                    // moves the document's active selection.
                    tableFind.Cell(Row, Col).Range.Select();
                    // Orientation prints as a WdTextOrientation member name.
                    ksResult.KsAnswerTxt = doc.ActiveWindow.Selection.Orientation.ToString();
                    break;
                case WordTableTestRowColEnum.FindCellVerticalAlignment:
                    // VerticalAlignment prints as a WdCellVerticalAlignment member name.
                    ksResult.KsAnswerTxt =
                    tableFind.Cell(Row, Col).VerticalAlignment.ToString();
                    break;
                case WordTableTestRowColEnum.LineSpacing:
                    // LineSpacing is in points and printed unrounded. Its meaning depends on the
                    // paragraph's LineSpacingRule, which is not read here.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.Paragraphs.LineSpacing.ToString();
                    break;
                //新增取段落对齐方式
                case WordTableTestRowColEnum.FindCellParagraphFormatAlignment:
                    // Alignment is read over the whole cell range and printed as a
                    // WdParagraphAlignment member name.
                    ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.ParagraphFormat.Alignment.ToString();
                    break;
                case WordTableTestRowColEnum.ParaNumberStyle:
                    if (tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate != null)
                    {
                        // This reads level 1 of the list template, whatever level the cell's
                        // paragraph uses.
                        ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate.ListLevels[1].NumberStyle.ToString();
                    }
                    else
                    {
                        ksResult.ErrInfo = "没有设置自动编号";
                    }
                    break;
                case WordTableTestRowColEnum.ParaNumberText:
                    if (tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate != null)
                    {
                        // ListString is the number text that Word shows for the paragraph, such as
                        // "1." or "(a)".
                        ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.ListFormat.ListString.ToString();
                    }
                    else
                    {
                        ksResult.ErrInfo = "没有设置自动编号";
                    }
                    break;
                case WordTableTestRowColEnum.ParaNumber_TrailingCharacter:
                    if (tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate != null)
                    {
                        var doc1 = tableFind.Cell(Row, Col).Range;
                        if (doc1.ListFormat.ListTemplate != null)
                        {
                            // Unlike NumberStyle, the trailing character is read from the
                            // paragraph's own list level, ListLevelNumber.
                            MSWord.WdTrailingCharacter listNumType = doc1.ListFormat.ListTemplate.ListLevels[doc1.ListFormat.ListLevelNumber].TrailingCharacter;
                            string strListNumType = "";
                            switch (listNumType)
                            {
                                // wdTrailingNone and wdTrailingSpace map to fixed words. A tab
                                // separator reports the tab position instead.
                                case MSWord.WdTrailingCharacter.wdTrailingNone: strListNumType = "不特别标注"; break;
                                case MSWord.WdTrailingCharacter.wdTrailingSpace: strListNumType = "空格"; break;
                                case MSWord.WdTrailingCharacter.wdTrailingTab:
                                    //如果与制表位齐 的话,取制表位
                                    var curValue = doc1.ListFormat.ListTemplate.ListLevels[doc1.ListFormat.ListLevelNumber].TabPosition;
                                    // Values above 99999 are taken as "no explicit tab stop" and
                                    // reported as the default. Smaller ones are converted to
                                    // centimetres.
                                    if (curValue <= 99999)
                                    {
                                        // The tab position passes through ScoringConst.PToCm and
                                        // is written with its default ToString.
                                        strListNumType = string.Format("制表符：{0}", ScoringConst.PToCm(curValue));
                                    }
                                    else
                                    {
                                        strListNumType = "制表符：默认";
                                    }
                                    break;
                            }
                            ksResult.KsAnswerTxt = strListNumType;
                        }
                        else
                        {
                            ksResult.ErrInfo = "没有设置多级列表";
                        }
                    }
                    else
                    {
                        ksResult.ErrInfo = "没有设置自动编号";
                    }
                    break;
                case WordTableTestRowColEnum.ParaNumberStyleAlignment:
                    if (tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate != null)
                    {
                        // Like NumberStyle, the alignment comes from level 1 of the template and
                        // prints as a WdListLevelAlignment member name.
                        ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.ListFormat.ListTemplate.ListLevels[1].Alignment.ToString();
                    }
                    else
                    {
                        ksResult.ErrInfo = "没有设置自动编号";
                    }
                    break;
                case WordTableTestRowColEnum.FindCellTextFontName:
                    ksResult.KsAnswerTxt =
                        tableFind.Cell(Row, Col).Range.Font.Name;
                    // Font.Name is assigned first, but both branches below overwrite it. NameAscii
                    // is used only when Define1 asks for it. Otherwise an empty Name, as happens
                    // with mixed fonts, falls back to the East Asian font name.
                    if (Define1.Equals("NameAscii", StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = tableFind.Cell(Row, Col).Range.Font.NameAscii;
                    }
                    else
                    {
                        var fontName = tableFind.Cell(Row, Col).Range.Font.Name;
                        if (string.IsNullOrEmpty(fontName))
                        {
                            fontName = tableFind.Cell(Row, Col).Range.Font.NameFarEast;
                        }
                        ksResult.KsAnswerTxt = fontName;
                    }
                    break;
                case WordTableTestRowColEnum.FindCellFieldData:
                    // Without Find, every field code in the cell is concatenated with no
                    // separator. A cell with no fields gives an empty answer.
                    foreach (MSWord.Field field in tableFind.Cell(Row, Col).Range.Fields)
                    {
                        if (string.IsNullOrWhiteSpace(Find))
                        {
                            ksResult.KsAnswerTxt += field.Code.Text;
                        }
                        else
                        {
                            // With a Find pattern, fields are tested one by one and the result is
                            // "true" once any single field code has Count matches, ignoring spaces
                            // and case. A cell with no fields leaves the answer empty and not
                            // "false".
                            ksResult.KsAnswerTxt = "false";
                            ksResult.KsAnswerDescription = string.Format("表{0} Cell({1},{2})域是否包含{3}", TableNo, Row, Col, Find);
                            // The pattern has its spaces removed and is not escaped, so regex
                            // syntax in Find applies. The field code is upper-cased and stripped
                            // of spaces before matching.
                            System.Text.RegularExpressions.Regex regex12 = new System.Text.RegularExpressions.Regex(Find.Replace(" ", ""), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            int totalCount12 = regex12.Matches(field.Code.Text.ToUpper().Replace(" ", "")).Count;
                            if (totalCount12 < Count)
                            {
                                continue;
                            }
                            ksResult.KsAnswerTxt = "true";
                            break;
                        }
                    }
                    break;
                case WordTableTestRowColEnum.CellWidth:
                    // Example: a 72 pt cell gives 72 × 0.03527 = 2.539, which rounds to 2.54.
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).Width * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.CellHeight:
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).Height * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.CellHeightSame:
                    // A single-row table is never reported as "same height". Rows are compared in
                    // cm rounded to 2 places, with a tolerance of 0.05.
                    bool bIsSame = tableFind.Rows.Count > 1;
                    // The first row's height sets the reference. The loop also visits row 1, which
                    // differs from itself by 0.
                    var fisrtRowHeight = Math.Round(tableFind.Rows[1].Cells.Height * 0.03527, 2);
                    foreach (MSWord.Row cellRow in tableFind.Rows)
                    {
                        // Example: a reference of 0.80 cm with another row at 0.84 differs by 0.04
                        // and still counts as the same. A row at 0.90 differs by 0.10 and ends the
                        // loop with False.
                        if (Math.Abs(Math.Round(cellRow.Cells.Height * 0.03527, 2) - fisrtRowHeight) > 0.05)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    // The answer is a bool's ToString, "True" or "False".
                    ksResult.KsAnswerTxt = bIsSame.ToString();
                    break;
                case WordTableTestRowColEnum.CellLeftPadding:
                    // Padding is in points and goes through the same 0.03527 conversion with
                    // two-decimal rounding. For example, 5.4 pt gives 0.19.
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).LeftPadding * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.CellRightPadding:
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).RightPadding * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.CellTopPadding:
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).TopPadding * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.CellBottomPadding:
                    ksResult.KsAnswerTxt = Math.Round(tableFind.Cell(Row, Col).BottomPadding * 0.03527, 2).ToString();
                    break;
                case WordTableTestRowColEnum.Cell_Shading_BackColor_Characters:
                    // Leading and trailing ";" let Contains test whole values, so each distinct
                    // colour is listed once. For example, two colours give ";A;B;". With no Find,
                    // only the first character's colour is returned, without separators.
                    string backColors = ";";
                    if (!string.IsNullOrWhiteSpace(Find))
                    {
                        // Each character's background colour is read one by one, so long cells
                        // cost one COM call per character.
                        foreach (MSWord.Range range in tableFind.Cell(Row, Col).Range.Characters)
                        {
                            if (!backColors.Contains(";" + range.Shading.BackgroundPatternColor.ToString() + ";"))
                            {
                                backColors += range.Shading.BackgroundPatternColor.ToString() + ";";
                            }
                        }
                    }
                    else
                    {
                        // Characters[1] is the first character of the cell range. Word collections
                        // here are 1-based.
                        backColors = tableFind.Cell(Row, Col).Range.Characters[1].Shading.BackgroundPatternColor.ToString();
                    }
                    ksResult.KsAnswerTxt = backColors;
                    break;
            }
            return ksResult;
        }

        /// <summary>
        /// 取已存在的表格并验证表格参数
        /// </summary>
        /// <param name="doc">Word文档</param>
        /// <returns></returns>
        private MSWord.Table FindTable(MSWord._Document doc)
        {
            // Resolves the table that the cell and table-attribute checks read. TableNo 999 means
            // "the first table whose text contains Define3", searched among at most 100 tables.
            // Any other number is a 1-based index into doc.Tables. Returns null when nothing
            // matches or the index is past the last table, and every caller turns null into an
            // error text.
            MSWord.Table tbl = null;
            int tableMaxNum = 100;
            int tlbNo0 = 0;
            if (TableNo == 999)
            {
                foreach (MSWord.Table tblItem in doc.Tables)
                {
                    tlbNo0++;
                    // The match is a plain substring test on the table's full text, including cell
                    // end marks, so Define3 can match text in any cell.
                    if (tblItem.Range.Text.Contains(Define3))
                    {
                        tbl = tblItem;
                        break;
                    }
                    // The cap is checked after the content test, so the 100th table is still
                    // examined.
                    if (tlbNo0 >= tableMaxNum)
                    {
                        break;
                    }
                }
            }
            else
            {
                // Word's Tables collection is 1-based, so TableNo equal to Count is still valid. A
                // TableNo of zero or below is not caught here and goes straight to the indexer.
                if (doc.Tables.Count >= TableNo)
                {
                    // Tables[TableNo] uses Word's 1-based index. TableNo 1 is the first table in
                    // the document.
                    tbl = doc.Tables[TableNo];
                }
            }
            return tbl;
        }
        #endregion
    }
}
