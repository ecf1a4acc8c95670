/*
 * Answers table and embedded-object queries against a PowerPoint presentation for the scoring
 * pipeline, returning results in a KsAnswerOfString. GetKsAnswer is the single entry point. It
 * checks that the input is a presentation, parses the inherited property key into a PptTableEnum
 * value, checks the slide number, and then branches on that value. The private helpers collect
 * matching tables, check cell bounds, read cell text, read shape attributes inside an embedded
 * presentation and format border-line properties. All of them read the base-class parameters
 * (SlideNum, TableNum, Row, Col, the Define fields and others), so those must be set before
 * GetKsAnswer is called.
 */
namespace FenlaFen.Com
{
    using FenlaFen;
    using FenlaFen.ParseParam;
    using FenlaFen.Utils;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Table-related answer extractor that works through the PowerPoint COM interop object model;
    /// each query is selected by the inherited OpvbKey.PropKey string.
    /// </summary>
    internal class PptParseParamOfTableCom : AbstractPptParseParamOfTable
    {
        /// <summary>
        /// Returns answer text in KsAnswerTxt on success, or a message in ErrInfo on failure; it
        /// does not throw, because every COM access sits inside a catch-all that reports an
        /// invalid-property message; scoringResourcePath is not read here.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            // A soft cast is used so that any non-presentation input, including null, ends in an
            // error result rather than an InvalidCastException.
            _Presentation presentation = obj as _Presentation;
            if (presentation == null)
            {
                result.ErrInfo = "[PptParseParamOfTableCom]不是要求的MSPowerPoint._Presentation类型！";
                return result;
            }
            // Parsing ignores case, so "cell" and "Cell" select the same branch; unknown names and
            // a null key both throw inside Enum.Parse and fall back to NotSupport.
            PptTableEnum propType = PptTableEnum.NotSupport;
            try
            {
                propType = (PptTableEnum)Enum.Parse(typeof(PptTableEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = PptTableEnum.NotSupport;
            }
            // NotSupport doubles as the parse-failure marker, so a key that names NotSupport
            // itself is rejected in the same way.
            if (propType == PptTableEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try
            {
                // Slides is 1-based, so SlideNum 3 needs at least three slides; a SlideNum of zero
                // or less passes this check, fails in the indexer below and is reported by the
                // outer catch.
                if (presentation.Slides.Count < base.SlideNum)
                {
                    result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return result;
                }
                Slide slide = presentation.Slides[base.SlideNum];
                int shapeCount = slide.Shapes.Count;
                // Quick reject: a slide cannot hold more tables than shapes, so a TableNum above
                // the shape count can never match; TableNum -1 always passes this check.
                if (base.TableNum > shapeCount)
                {
                    result.ErrInfo = "未在指定的位置找到表格！";
                    return result;
                }
                string msg = string.Empty;
                // Branches that locate a table count only shapes whose HasTable is msoTrue, so
                // TableNum 2 means the second table on the slide, even when pictures or text boxes
                // sit between the tables.
                if (((propType == PptTableEnum.HasTable) || (propType == PptTableEnum.TableHeight)) || (propType == PptTableEnum.TableWidth))
                {
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if (tableIndex == base.TableNum)
                            {
                                Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                switch (propType)
                                {
                                    case PptTableEnum.HasTable:
                                        {
                                            int rowCount = table.Rows.Count;
                                            int colCount = table.Columns.Count;
                                            // The table qualifies when it has at least the
                                            // required rows and columns, not exactly that many;
                                            // for example, a 4*3 table passes a 3*3 requirement,
                                            // and the description always records the actual size.
                                            if ((base.Row <= rowCount) && (base.Col <= colCount))
                                            {
                                                result.KsAnswerDescription = "找到表格,表格行列数为:'" + rowCount + "*" + colCount + "'。";
                                                result.KsAnswerTxt = "true";
                                                break;
                                            }
                                            result.KsAnswerDescription = "找到表格但不符合要求,表格行列数为:'" + rowCount + "*" + colCount + "'。";
                                            result.KsAnswerTxt = "false";
                                            break;
                                        }
                                    case PptTableEnum.TableHeight:
                                        // Height and width come from the shape that holds the
                                        // table, in points, not from the Table object.
                                        result.KsAnswerTxt = slide.Shapes[i].Height.ToString();
                                        break;

                                    case PptTableEnum.TableWidth:
                                        result.KsAnswerTxt = slide.Shapes[i].Width.ToString();
                                        break;
                                }
                                // Returning here ends the search at the first table whose index
                                // matches; reaching the message after the loop means fewer than
                                // TableNum tables exist on the slide.
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未在指定的位置找到表格！";
                }
                else if (propType == PptTableEnum.Cell)
                {
                    // Cell text is read by a separate helper that repeats the slide and
                    // shape-count checks, and its message goes into the description rather than
                    // into ErrInfo.
                    result.KsAnswerTxt = this.findPptTableCellContent(presentation, base.SlideNum, base.TableNum, base.Row, base.Col, out msg);
                    result.KsAnswerDescription = msg;
                }
                else if (propType == PptTableEnum.Cell_LineStyleVisible)
                {
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if (tableIndex == base.TableNum)
                            {
                                Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                // CellsType selects which border of the cell is read; since
                                // msoTrue is -1 and msoFalse is 0, multiplying Visible by -1
                                // yields "1" for a visible border and "0" for a hidden one.
                                result.KsAnswerTxt = (((dynamic)table.Cell(base.Row, base.Col).Borders._Index(base.CellsType)).Visible * -1).ToString();
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.Cell_LineProps)
                {
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if (tableIndex == base.TableNum)
                            {
                                Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                // The border object is handled as dynamic and passed on unchanged,
                                // so GetCellLineProps reads its Visible, Weight and ForeColor
                                // members late-bound.
                                dynamic borderLine = table.Cell(base.Row, base.Col).Borders._Index(base.CellsType);
                                result.KsAnswerTxt = GetCellLineProps(borderLine);
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.IsSameOfCellStyle_Bevel)
                {
                    // Checks whether every cell of the selected table shares one bevel type for
                    // the top or for the bottom of its text effect.
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if (tableIndex == base.TableNum)
                            {
                                Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                int rowCount = table.Rows.Count;
                                int colCount = table.Columns.Count;
                                // The total cell count is the target both counters are compared
                                // with at the end; a 2*3 table needs a count of 6.
                                int cellCount = rowCount * colCount;
                                int sameTopCount = 0;
                                int sameBottomCount = 0;
                                MsoBevelType topType = MsoBevelType.msoBevelNone;
                                MsoBevelType bottomType = MsoBevelType.msoBevelNone;
                                for (int row = 1; row <= rowCount; row++)
                                {
                                    for (int col = 1; col <= colCount; col++)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Cell cell = table.Cell(row, col);
                                        if (cell.Shape.HasTextFrame == MsoTriState.msoTrue)
                                        {
                                            // The first cell with a text frame seeds both
                                            // reference bevel types and sets both counters to 1.
                                            // Every later cell adds to the top counter when its
                                            // top bevel matches; otherwise it adds to the bottom
                                            // counter when its bottom bevel matches. Cells without
                                            // a text frame add to neither counter.
                                            if ((sameTopCount != 0) && (sameBottomCount != 0))
                                            {
                                                if (topType.Equals(cell.Shape.TextFrame2.ThreeD.BevelTopType))
                                                {
                                                    sameTopCount++;
                                                }
                                                else if (bottomType.Equals(cell.Shape.TextFrame2.ThreeD.BevelBottomType))
                                                {
                                                    sameBottomCount++;
                                                }
                                                continue;
                                            }
                                            bottomType = cell.Shape.TextFrame2.ThreeD.BevelBottomType;
                                            topType = cell.Shape.TextFrame2.ThreeD.BevelTopType;
                                            sameTopCount++;
                                            sameBottomCount++;
                                        }
                                    }
                                }
                                // For example, in a 2*2 table where all four cells have the same
                                // top bevel, the top counter reaches 4 and the answer is "true";
                                // if any cell lacks a text frame, neither counter can reach the
                                // cell count.
                                if ((sameBottomCount == cellCount) || (sameTopCount == cellCount))
                                {
                                    result.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    result.KsAnswerTxt = "false";
                                }
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未找到指定表格!";
                }
                else if ((propType == PptTableEnum.TableCellBevelBottomStyle) || (propType == PptTableEnum.TableCellBevelTopStyle))
                {
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if (tableIndex == base.TableNum)
                            {
                                Microsoft.Office.Interop.PowerPoint.Table item = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                int rowCount = item.Rows.Count;
                                int colCount = item.Columns.Count;
                                // Row and Col are checked against the table size here, so
                                // out-of-range cells produce a message that carries the real
                                // dimensions instead of a COM exception.
                                if ((base.Row > rowCount) || (base.Col > colCount))
                                {
                                    result.ErrInfo = "未找到指定表格!表格行列数为:'" + rowCount + "*" + colCount + "'。";
                                    return result;
                                }
                                // Bevel types live on TextFrame2.ThreeD, so a cell shape without a
                                // text frame gets its own error rather than an enum name.
                                if (item.Cell(base.Row, base.Col).Shape.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    switch (propType)
                                    {
                                        case PptTableEnum.TableCellBevelBottomStyle:
                                            result.KsAnswerTxt = item.Cell(base.Row, base.Col).Shape.TextFrame2.ThreeD.BevelBottomType.ToString();
                                            break;

                                        case PptTableEnum.TableCellBevelTopStyle:
                                            result.KsAnswerTxt = item.Cell(base.Row, base.Col).Shape.TextFrame2.ThreeD.BevelTopType.ToString();
                                            break;
                                    }
                                    return result;
                                }
                                result.ErrInfo = "未得到单元格的凹凸效果值";
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.IsExistsLinkedOleExcelTable)
                {
                    // Matches a linked OLE object whose source path contains LinkedExcelName, or
                    // an embedded object whose ProgID contains "excel.sheet" in any case. The
                    // first match on the slide returns "true"; when nothing matches, the result is
                    // returned with neither answer nor error set.
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i].Type == MsoShapeType.msoLinkedOLEObject)
                        {
                            if ((slide.Shapes[i].LinkFormat != null) && slide.Shapes[i].LinkFormat.SourceFullName.Contains(base.LinkedExcelName))
                            {
                                result.KsAnswerTxt = "true";
                                result.KsAnswerDescription = "找到链接的OLE对象";
                                return result;
                            }
                        }
                        else if (((slide.Shapes[i].Type == MsoShapeType.msoEmbeddedOLEObject) && (slide.Shapes[i].OLEFormat != null)) && (!string.IsNullOrEmpty(slide.Shapes[i].OLEFormat.ProgID) && slide.Shapes[i].OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower())))
                        {
                            result.KsAnswerTxt = "true";
                            result.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                            return result;
                        }
                    }
                }
                else if (propType == PptTableEnum.IsExistsLinkedOleObject)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        // Same scan as the Excel branch, except that for embedded objects
                        // LinkedExcelName is searched in the ProgID, with case kept, instead of a
                        // fixed Excel ProgID.
                        if (slide.Shapes[i].Type == MsoShapeType.msoLinkedOLEObject)
                        {
                            if ((slide.Shapes[i].LinkFormat != null) && slide.Shapes[i].LinkFormat.SourceFullName.Contains(base.LinkedExcelName))
                            {
                                result.KsAnswerTxt = "true";
                                result.KsAnswerDescription = "找到链接的OLE对象";
                                return result;
                            }
                        }
                        else if (((slide.Shapes[i].Type == MsoShapeType.msoEmbeddedOLEObject) && (slide.Shapes[i].OLEFormat != null)) && (!string.IsNullOrEmpty(slide.Shapes[i].OLEFormat.ProgID) && slide.Shapes[i].OLEFormat.ProgID.Contains(base.LinkedExcelName)))
                        {
                            result.KsAnswerTxt = "true";
                            result.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的对象";
                            return result;
                        }
                    }
                }
                else if (propType == PptTableEnum.GetPptOleObjectSildeSize)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        // Only the first embedded object whose ProgID contains "PowerPoint" is
                        // inspected; its OLE object is used late-bound as a presentation.
                        if (((slide.Shapes[i].Type == MsoShapeType.msoEmbeddedOLEObject) && (slide.Shapes[i].OLEFormat != null)) && (!string.IsNullOrEmpty(slide.Shapes[i].OLEFormat.ProgID) && slide.Shapes[i].OLEFormat.ProgID.Contains("PowerPoint")))
                        {
                            // SlideSize is an enum of the embedded presentation's page setup, so
                            // the answer is its name as text.
                            result.KsAnswerTxt = ((dynamic)slide.Shapes[i].OLEFormat.Object).PageSetup.SlideSize.ToString();

                            result.KsAnswerDescription = "嵌入的ppt的幻灯片尺寸";
                            return result;
                        }
                    }
                }
                else if (((propType == PptTableEnum.IsExistsPptOleObjectPics) || (propType == PptTableEnum.PptOleObjectBgFillType)) || ((propType == PptTableEnum.PptOleObjectBgFillForeColor) || (propType == PptTableEnum.PptOleObjectShapeProps)))
                {
                    // These four queries all work on one slide of the first embedded PowerPoint
                    // object found on the slide.
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (((slide.Shapes[i].Type == MsoShapeType.msoEmbeddedOLEObject) && (slide.Shapes[i].OLEFormat != null)) && (!string.IsNullOrEmpty(slide.Shapes[i].OLEFormat.ProgID) && slide.Shapes[i].OLEFormat.ProgID.Contains("PowerPoint")))
                        {
                            dynamic oleObject = slide.Shapes[i].OLEFormat.Object;
                            int oleSlideCount = oleObject.Slides.Count;
                            // Define1 picks the slide inside the embedded presentation, 1-based,
                            // and defaults to 1 when it is empty; a non-numeric value throws in
                            // Convert.ToInt32 and is reported by the outer catch.
                            int oleSlideNum = string.IsNullOrEmpty(base.Define1) ? 1 : Convert.ToInt32(base.Define1);
                            if (oleSlideNum > oleSlideCount)
                            {
                                result.ErrInfo = "未找到指定参数下的嵌入Ppt对象";
                                return result;
                            }
                            Slide oleSlide = oleObject.Slides[oleSlideNum];
                            switch (propType)
                            {
                                case PptTableEnum.IsExistsPptOleObjectPics:
                                    // Placeholders count as pictures when the content they hold is
                                    // a picture or linked picture, so a picture dropped into a
                                    // content placeholder is found too.
                                    foreach (Shape shape in oleSlide.Shapes)
                                    {
                                        if (shape.Type == MsoShapeType.msoPicture || shape.Type == MsoShapeType.msoLinkedPicture
                                            || (shape.Type == MsoShapeType.msoPlaceholder && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                                        {
                                            result.KsAnswerTxt = "true";
                                            return result;
                                        }
                                    }
                                    result.ErrInfo = "未找到嵌入对象中指定幻灯片中的图片";
                                    break;

                                case PptTableEnum.PptOleObjectBgFillType:
                                    result.KsAnswerTxt = oleSlide.Background.Fill.Type.ToString();
                                    break;

                                case PptTableEnum.PptOleObjectBgFillForeColor:
                                    // RGB is the integer colour value of the background fill,
                                    // returned as decimal text.
                                    result.KsAnswerTxt = oleSlide.Background.Fill.ForeColor.RGB.ToString();
                                    break;

                                case PptTableEnum.PptOleObjectShapeProps:
                                    // Shape attributes are returned from the helper's own result,
                                    // so its error message, not this method's, reaches the caller.
                                    return this.GetPptOleObjShpAttr(oleSlide);
                            }
                            return result;
                        }
                    }
                    result.ErrInfo = "未找到考生作答的嵌入对象！";
                }
                else if (propType == PptTableEnum.GetLinkedOLEObjectName)
                {
                    // The -1 "any" value is rewritten to 1 on the shared base property, so this
                    // and later calls on the same instance see TableNum 1.
                    if (base.TableNum == -1)
                    {
                        base.TableNum = 1;
                    }
                    int linkedIndex = 0;
                    // Here TableNum counts linked OLE objects, not tables; the answer is the full
                    // source path of the matching link. When no link matches, nothing is set.
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i].Type == MsoShapeType.msoLinkedOLEObject)
                        {
                            linkedIndex++;
                            if ((linkedIndex == base.TableNum) && (slide.Shapes[i].LinkFormat != null))
                            {
                                result.KsAnswerTxt = slide.Shapes[i].LinkFormat.SourceFullName;
                                return result;
                            }
                        }
                    }
                }
                else if ((((propType == PptTableEnum.TableCellHorizontalAlign) || (propType == PptTableEnum.TableCellVerticalAlign)) || (((propType == PptTableEnum.TableStyle) || (propType == PptTableEnum.TableStyleOptions_BandedRows)) || ((propType == PptTableEnum.TableStyleOptions_BandedColumns) || (propType == PptTableEnum.TableStyleOptions_HeaderRow)))) || (((propType == PptTableEnum.CellSize) || (propType == PptTableEnum.RowHeight)) || ((propType == PptTableEnum.TableBackgroundFillType) || (propType == PptTableEnum.TblColumnWidth))) || (propType == PptTableEnum.CellFontProps))
                {
                    // For this group, TableNum -1 selects the first table on the slide; otherwise
                    // the TableNum-th table is used. Row and Col are not range-checked, so an
                    // out-of-range cell throws and is reported by the outer catch.
                    int tableIndex = 0;
                    for (int i = 1; i <= shapeCount; i++)
                    {
                        if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                        {
                            tableIndex++;
                            if ((tableIndex == base.TableNum) || (base.TableNum == -1))
                            {
                                Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                                switch (propType)
                                {
                                    case PptTableEnum.TableCellHorizontalAlign:
                                        // Alignment and vertical anchor come from the classic
                                        // TextFrame, and their enum names are returned as text.
                                        result.KsAnswerTxt = table.Cell(base.Row, base.Col).Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                                        break;

                                    case PptTableEnum.TableCellVerticalAlign:
                                        result.KsAnswerTxt = table.Cell(base.Row, base.Col).Shape.TextFrame.VerticalAnchor.ToString();
                                        break;

                                    case PptTableEnum.TableStyle:
                                        result.KsAnswerTxt = table.Style.Name;
                                        break;

                                    case PptTableEnum.CellSize:
                                        result.KsAnswerTxt = table.Cell(base.Row, base.Col).Shape.TextFrame.TextRange.Font.Size.ToString();
                                        break;

                                    case PptTableEnum.CellFontProps:
                                        // Font properties are read through the property path in
                                        // Define8, and the helper's result is returned directly.
                                        return this.GetCellFontProps(table.Cell(base.Row, base.Col));

                                    case PptTableEnum.RowHeight:
                                        // A Define1 that mentions centimetres makes the row height
                                        // go through ScoringConst.PointsToCm_Mm_Inch with that
                                        // unit; otherwise the raw height in points is returned. A
                                        // null Define1 throws here and ends in the outer catch.
                                        if (base.Define1.Contains("厘米"))
                                        {
                                            result.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(table.Rows[base.Row].Height, "厘米").ToString();
                                            break;
                                        }
                                        result.KsAnswerTxt = table.Rows[base.Row].Height.ToString();
                                        break;

                                    case PptTableEnum.TblColumnWidth:
                                        result.KsAnswerTxt = table.Columns[base.Col].Width.ToString();
                                        break;

                                    case PptTableEnum.TableStyleOptions_BandedRows:
                                        // The banding and header-row flags are MsoTriState values,
                                        // so the answer is an enum name such as msoTrue.
                                        result.KsAnswerTxt = table.HorizBanding.ToString();
                                        break;

                                    case PptTableEnum.TableStyleOptions_BandedColumns:
                                        result.KsAnswerTxt = table.VertBanding.ToString();
                                        break;

                                    case PptTableEnum.TableStyleOptions_HeaderRow:
                                        result.KsAnswerTxt = table.FirstRow.ToString();
                                        break;

                                    case PptTableEnum.TableBackgroundFillType:
                                        result.KsAnswerTxt = table.Background.Fill.Type.ToString();
                                        break;
                                }
                                return result;
                            }
                        }
                    }
                    result.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.Cell_Props)
                {
                    // Collects labelled "name：value|" pieces for one cell, chosen by keywords in
                    // Define1, and strips the outer separators at the end.
                    string cellProps = "";
                    // With TableNum -1, every table on the slide is a candidate, and the loop
                    // below takes the cell from the first table that has Row and Col in range.
                    List<Microsoft.Office.Interop.PowerPoint.Table> tables = this.GetTables(slide);
                    if (tables.Count <= 0)
                    {
                        result.ErrInfo = "未找到指定表格!";
                        return result;
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Table table in tables)
                    {
                        // Tables too small for Row and Col are skipped instead of throwing, so a
                        // later, larger table can still supply the cell.
                        if (this.IsExsitCell(table))
                        {
                            Microsoft.Office.Interop.PowerPoint.Cell cell = table.Cell(base.Row, base.Col);
                            // Fill text is appended without leaving the loop, so a Define1 that
                            // only asks for fill appends one piece for each table that has the
                            // cell. The fill-type cases other than the last add no separator.
                            if (base.Define1.Contains("填充色"))
                            {
                                if (cell.Shape.Fill.Type == MsoFillType.msoFillTextured)
                                {
                                    cellProps = cellProps + "纹理填充";
                                }
                                else if (cell.Shape.Fill.Type == MsoFillType.msoFillPicture)
                                {
                                    cellProps = cellProps + "图片填充";
                                }
                                else if (cell.Shape.Fill.Type == MsoFillType.msoFillMixed)
                                {
                                    cellProps = cellProps + "无填充";
                                }
                                else
                                {
                                    cellProps = cellProps + string.Format("填充：{0}|", cell.Shape.Fill.ForeColor.RGB);
                                }
                            }
                            // The font, size, bold, colour and alignment keywords are tested in
                            // that order and only the first match is used; it also stops the table
                            // loop, so a Define1 with both "字体" and "字号" returns only the font
                            // name.
                            if (base.Define1.Contains("字体"))
                            {
                                cellProps = cellProps + string.Format("字体：{0}|", cell.Shape.TextFrame.TextRange.Font.Name);
                                break;
                            }
                            else if (base.Define1.Contains("字号"))
                            {
                                cellProps = cellProps + string.Format("字号：{0}|", cell.Shape.TextFrame.TextRange.Font.Size);
                                break;
                            }
                            else if (base.Define1.Contains("加粗"))
                            {
                                cellProps = cellProps + string.Format("加粗：{0}|", cell.Shape.TextFrame.TextRange.Font.Bold);
                                break;
                            }
                            else if (base.Define1.Contains("颜色"))
                            {
                                cellProps = cellProps + string.Format("颜色：{0}|", cell.Shape.TextFrame.TextRange.Font.Color.RGB);
                                break;
                            }
                            else if (base.Define1.Contains("对齐"))
                            {
                                if (base.Define1.Contains("水平对齐"))
                                {
                                    cellProps = cellProps + string.Format("水平对齐：{0}|", cell.Shape.TextFrame.TextRange.ParagraphFormat.Alignment);
                                    break;
                                }
                                else if (base.Define1.Contains("垂直对齐"))
                                {
                                    cellProps = cellProps + string.Format("垂直对齐：{0}|", cell.Shape.TextFrame.VerticalAnchor);
                                    break;
                                }
                            }
                        }
                    }
                    // Trimming removes only leading and trailing separators; for example,
                    // "字体：Arial|" becomes "字体：Arial", and pieces in the middle keep their
                    // separators.
                    result.KsAnswerTxt = cellProps.Trim(new char[] { '|' });
                }
            }
            catch
            {
                // Any failure from COM or parsing in the branches above, including a missing or
                // protected object, ends here with one generic invalid-property message.
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }

        /// <summary>
        /// Reads one cell property named by the Define8 path through ComReflectionUtils; an empty
        /// or whitespace Define8 is reported before any COM access.
        /// </summary>
        private KsAnswerOfString GetCellFontProps(Microsoft.Office.Interop.PowerPoint.Cell cell)
        {
            KsAnswerOfString results = new KsAnswerOfString();
            if (string.IsNullOrWhiteSpace(Define8))
            {
                results.ErrInfo = "Define8参数没有定义！";
                return results;
            }
            results.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(cell, Define8).ToString();
            return results;
        }

        /// <summary>
        /// Returns the TableNum-th table on the slide as a single-item list, or every table when
        /// TableNum is -1; the list is empty when no shape holds a table or the index is too high.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Table> GetTables(Slide slide)
        {
            List<Microsoft.Office.Interop.PowerPoint.Table> tables = new List<Microsoft.Office.Interop.PowerPoint.Table>();
            int num = 0;
            for (int i = 1; i <= slide.Shapes.Count; i++)
            {
                if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                {
                    num++;
                    if ((num == base.TableNum) || (base.TableNum == -1))
                    {
                        tables.Add((Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table);
                    }
                }
            }
            return tables;
        }

        /// <summary>
        /// Checks that Row and Col fall inside the table and that the Cell call succeeds; any
        /// exception from Cell is swallowed and reported as false.
        /// </summary>
        private bool IsExsitCell(Microsoft.Office.Interop.PowerPoint.Table tbl)
        {
            bool flag = false;
            if ((tbl.Rows.Count >= base.Row) && (tbl.Columns.Count >= base.Col))
            {
                try
                {
                    Microsoft.Office.Interop.PowerPoint.Cell cell = tbl.Cell(base.Row, base.Col);
                    flag = true;
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the text of one table cell, or an empty string when the slide, table or cell
        /// cannot be found; msg is set only for the slide-count and shape-count failures, so an
        /// empty result with an empty msg means the cell was out of range or had no text frame.
        /// </summary>
        private string findPptTableCellContent(_Presentation objPres, int slideNum, int tableNum, int tblRow, int tblCol, out string msg)
        {
            msg = string.Empty;
            string str = string.Empty;
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数，未找到表格";
                return str;
            }
            Slide slide = objPres.Slides[slideNum];
            int count = slide.Shapes.Count;
            if (tableNum > count)
            {
                msg = "未在指定的位置找到表格";
                return str;
            }
            int tableIndex = 0;
            for (int i = 1; i <= count; i++)
            {
                if (slide.Shapes[i].HasTable == MsoTriState.msoTrue)
                {
                    tableIndex++;
                    if (tableIndex == tableNum)
                    {
                        Microsoft.Office.Interop.PowerPoint.Table table = (Microsoft.Office.Interop.PowerPoint.Table)slide.Shapes[i].Table;
                        int rowCount = table.Rows.Count;
                        int colCount = table.Columns.Count;
                        // The short-circuit order keeps Cell from being called with an
                        // out-of-range row or column.
                        if (((tblRow <= rowCount) && (tblCol <= colCount)) && (table.Cell(tblRow, tblCol).Shape.HasTextFrame == MsoTriState.msoTrue))
                        {
                            return table.Cell(tblRow, tblCol).Shape.TextFrame.TextRange.Text;
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Finds the Count-th shape on the embedded slide whose type, or placeholder content type,
        /// equals the MsoShapeType named in Define2, and returns one attribute chosen by Define3.
        /// </summary>
        private KsAnswerOfString GetPptOleObjShpAttr(Slide slide)
        {
            KsAnswerOfString results = new KsAnswerOfString();
            int num = 0;
            MsoShapeType type = MsoShapeType.msoShapeTypeMixed;
            if (!string.IsNullOrEmpty(base.Define2))
            {
                // Define2 must be an MsoShapeType name, matched in any case; an invalid name
                // throws to the caller's catch. When Define2 is empty, only shapes of the mixed
                // type match.
                type = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), base.Define2, true);
            }
            foreach (Shape shape in slide.Shapes)
            {
                // A placeholder matches by the type of what it contains, so with Define2
                // "msoPicture", a picture placeholder counts as a picture.
                if ((type == shape.Type) || ((shape.Type == MsoShapeType.msoPlaceholder) && (type == shape.PlaceholderFormat.ContainedType)))
                {
                    num++;
                    // Count is 1-based; with Count 2, the second matching shape is the one read.
                    if (num == base.Count)
                    {
                        // Define3 names are compared without case; an unrecognised name still
                        // returns success with KsAnswerTxt left unset.
                        if ("ForeColor".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Fill.ForeColor.RGB.ToString();
                        }
                        else if ("BackColor".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Fill.BackColor.RGB.ToString();
                        }
                        else if ("FillType".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Fill.Type.ToString();
                        }
                        else if ("Left".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Left.ToString();
                        }
                        else if ("Top".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Top.ToString();
                        }
                        else if ("Width".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Width.ToString();
                        }
                        else if ("Height".Equals(base.Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            results.KsAnswerTxt = shape.Height.ToString();
                        }
                        return results;
                    }
                }
            }
            // Reached when fewer than Count shapes match the requested type.
            results.ErrInfo = "未找到指定的Shape";
            return results;
        }

        /// <summary>
        /// Formats a cell border's weight and colour as "线宽：w|颜色：rgb", including only the parts
        /// whose keywords appear in Define1.
        /// </summary>
        private string GetCellLineProps(dynamic borderLine)
        {
            string str = "";
            // Visible is converted to int because the late-bound value is compared with the
            // MsoTriState value -1; a hidden border skips both properties.
            if (Convert.ToInt32(borderLine.Visible) == (int)MsoTriState.msoTrue)
            {
                if (base.Define1.Contains("线宽"))
                {
                    str = str + string.Format("线宽：{0}|", borderLine.Weight);
                }
                if (base.Define1.Contains("颜色"))
                {
                    str = str + string.Format("颜色：{0}|", borderLine.ForeColor.RGB.ToString());
                }
                // For example, with Define1 "线宽颜色", weight 1.5 and colour 255, the result is
                // "线宽：1.5|颜色：255"; when Define1 has neither keyword, the result is an empty
                // string.
                return str.Trim(new char[] { '|' });
            }
            // A fixed text replaces the properties when the border is not visible, so this case is
            // scored as a distinct answer.
            return "未设置边框线";
        }
    }
}
