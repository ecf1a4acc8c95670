/*
 * Reads one table-related property from a PowerPoint presentation and returns it as a
 * KsAnswerOfString. GetKsAnswer first parses the property key into KsWppTableEnum, then checks the
 * slide bounds, then runs the branch for that key against SlideNum, TableNum, Row, Col, CellsType
 * or LinkedExcelName. Errors go into ErrInfo instead of being thrown; the one exception is a wrong
 * input type, which throws. TableNum counts table shapes in most branches, but in
 * GetLinkedOLEObjectName it counts linked OLE objects. The Cell branch hands its lookup to
 * findPptTableCellContent, which repeats the slide and table search.
 */
using System;
using System.Linq;
using PowerPoint;
using SysaTix.ParseParam;

namespace SysaTix.Com
{
    /// <summary>
    /// 表格相关参数
    /// </summary>
    class WppParseParamOfTableCom : IFindParseParam
    {
        /// <summary>
        /// 考点目标所在幻灯片位置
        /// </summary>
        public int SlideNum { get; set; }
        /// <summary>
        /// 考点目标在幻灯片的第几个表格上
        /// </summary>
        public int TableNum { get; set; }
        /// <summary>
        /// 考点目标的行
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        ///  考点目标的列
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 考点目标的cell边线索引
        /// </summary>
        public int CellsType { get; set; }
        /// <summary>
        /// 链接表格的名称，从标准文件夹相应步骤folder\output\*.xlsx获取
        /// </summary>
        public string LinkedExcelName { get; set; }

        /// <summary>
        /// Only SlideNum gets a default of 1; the other numeric properties stay at 0 until the
        /// caller sets them.
        /// </summary>
        public WppParseParamOfTableCom()
        {
            this.SlideNum = 1;
        }
        /// <summary>
        /// 计算得出解析后的KsAnswerOfString
        /// </summary>
        /// <param name="obj">要计算的值</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Presentation objCurDoc = obj as _Presentation;
            if (objCurDoc == null)
            {
                throw new Exception("[WppParseParamOfTableCom]不是要求的WPP._Presentation类型！");
            }
            KsWppTableEnum ksPropEnum = KsWppTableEnum.NotSupport;
            try
            {
                // The parse ignores case. An unknown or null key throws inside Enum.Parse, and the
                // catch maps it to NotSupport, so bad keys come back as an ErrInfo answer rather
                // than an exception.
                ksPropEnum = (KsWppTableEnum)Enum.Parse(typeof(KsWppTableEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksPropEnum = KsWppTableEnum.NotSupport;
            }
            KsAnswerOfString resultKsAnswer = new KsAnswerOfString();
            if (ksPropEnum == KsWppTableEnum.NotSupport)
            {
                resultKsAnswer.ErrInfo = "不支持的属性类型！";
                return resultKsAnswer;
            }

            //判断幻灯片的个数，若不存在直接返回
            if (objCurDoc.Slides.Count < SlideNum)
            {
                resultKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                resultKsAnswer.KsAnswerDescription = "指定的第" + SlideNum + "在文档中未找到。";
                return resultKsAnswer;
            }
            // PowerPoint collections are 1-based, so SlideNum 1 is the first slide; only the upper
            // bound is compared above.
            Slide objSlide = objCurDoc.Slides[SlideNum];

            //Shape.HasTable == TRUE 
            int shapesCount = objSlide.Shapes.Count;
            // A slide cannot hold more tables than shapes, so this rejects an out-of-range
            // TableNum early. For example, with 3 shapes and TableNum 4 the method returns before
            // any scan.
            if (TableNum > shapesCount)
            {
                resultKsAnswer.ErrInfo = "未在指定的位置找到表格！";
                return resultKsAnswer;
            }
            string msg = string.Empty;

            //幻灯片的表格
            if (ksPropEnum == KsWppTableEnum.HasTable)
            {
                int tableIndex = 0;
                // Only shapes whose HasTable is msoTrue are counted, in Shapes order. For shapes
                // [text, table, picture, table] and TableNum 2, the match is at j = 4.
                for (int j = 1; j <= shapesCount; j++)
                {
                    if (objSlide.Shapes[j].HasTable != MsoTriState.msoTrue) continue;
                    tableIndex++;
                    if (tableIndex != TableNum) continue;
                    Table objTable = objSlide.Shapes[j].Table;
                    int tableRows = objTable.Rows.Count;
                    int tableCols = objTable.Columns.Count;

                    // Row and Col act as minimum sizes here, not as a cell address. Row 3 and Col
                    // 2 against a 4*2 table give "true", and against a 2*2 table give "false".
                    if (Row <= tableRows && Col <= tableCols)
                    {
                        resultKsAnswer.KsAnswerDescription = "找到表格,表格行列数为:'" + tableRows + "*" + tableCols + "'。";
                        resultKsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        resultKsAnswer.KsAnswerDescription = "找到表格但不符合要求,表格行列数为:'" + tableRows + "*" + tableCols + "'。";
                        resultKsAnswer.KsAnswerTxt = "false";
                    }
                    return resultKsAnswer;
                }
                // This is reached when the slide has fewer than TableNum tables.
                resultKsAnswer.ErrInfo = "未在指定的位置找到表格！";
                return resultKsAnswer;
            }
            else if (ksPropEnum == KsWppTableEnum.Cell)
            {
                //通过以TableNum为索引的第TableNum个表格确定表格，
                //以Row和Col为行列下标确定出方格，确定表格及单元格后获取该单元格的文本内容。
                string tableCellText = findPptTableCellContent(objCurDoc, SlideNum, TableNum, Row, Col,out msg);

                resultKsAnswer.KsAnswerTxt = tableCellText;
                resultKsAnswer.KsAnswerDescription = msg;
            }
            else if (ksPropEnum == KsWppTableEnum.Cell_LineStyleVisible)
            {
                //考生文档中的特定几行几列的单元格的边框线可见性（标志可见——1，标志不可见——0）
                int tableIndex = 0;
                for (int j = 1; j <= shapesCount; j++)
                {
                    if (objSlide.Shapes[j].HasTable != MsoTriState.msoTrue) continue;
                    tableIndex++;
                    if (tableIndex != TableNum) continue;
                    Table objTable = objSlide.Shapes[j].Table;
                    // CellsType picks the border through _Index, and dynamic is used to read its
                    // Visible value. Visible is an MsoTriState where msoTrue is -1 and msoFalse is
                    // 0, so multiplying by -1 gives "1" for visible and "0" for hidden.
                    resultKsAnswer.KsAnswerTxt = (((dynamic)objTable.Cell(Row, Col).Borders._Index(CellsType)).Visible * -1).ToString();
                    return resultKsAnswer;
                }
                // No return is needed here, because control falls through to the final return with
                // KsAnswerTxt unset.
                resultKsAnswer.ErrInfo = "未找到指定表格!";
            }
            else if (ksPropEnum == KsWppTableEnum.IsExistsLinkedOleExcelTable)
            {
                for (int j = 1; j <= objSlide.Shapes.Count; j++)
                {
                    if (objSlide.Shapes[j].Type == MsoShapeType.msoLinkedOLEObject)
                    {
                        // A linked object matches when its source path contains LinkedExcelName as
                        // a substring, so a bare file name matches any folder.
                        if (objSlide.Shapes[j].LinkFormat != null && objSlide.Shapes[j].LinkFormat.SourceFullName.Contains(this.LinkedExcelName))
                        {
                            resultKsAnswer.KsAnswerTxt = "true";
                            resultKsAnswer.KsAnswerDescription = "找到链接的OLE表格";
                            return resultKsAnswer;
                        }
                    }
                    else if (objSlide.Shapes[j].Type == MsoShapeType.msoEmbeddedOLEObject)
                    {
                        // Embedded objects ignore LinkedExcelName and match on a ProgID containing
                        // "excel.sheet", case-insensitively. If no shape matches either test, the
                        // answer falls through with no text and no ErrInfo.
                        if (objSlide.Shapes[j].OLEFormat != null && !string.IsNullOrEmpty(objSlide.Shapes[j].OLEFormat.ProgID) && objSlide.Shapes[j].OLEFormat.ProgID.ToLower().Contains(@"Excel.Sheet".ToLower()))
                        {
                            resultKsAnswer.KsAnswerTxt = "true";
                            resultKsAnswer.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                            return resultKsAnswer;
                        }
                    }
                }
            }
            else if (ksPropEnum == KsWppTableEnum.GetLinkedOLEObjectName)
            {
                if (TableNum == -1)
                {
                    // The default is written back to the property, so later calls on this instance
                    // see 1, not -1.
                    TableNum = 1;
                }
                int linkedOleIndex = 0;
                for (int j = 1; j <= objSlide.Shapes.Count; j++)
                {
                    if (objSlide.Shapes[j].Type == MsoShapeType.msoLinkedOLEObject)
                    {
                        linkedOleIndex++;
                        // In this branch TableNum is the 1-based position among linked OLE objects
                        // only; table shapes and other shapes are not counted.
                        if (linkedOleIndex == TableNum && objSlide.Shapes[j].LinkFormat != null)
                        {
                            resultKsAnswer.KsAnswerTxt = objSlide.Shapes[j].LinkFormat.SourceFullName;
                            return resultKsAnswer;
                        }
                    }
                }
            }
            //1.'描  述：属性设置中的“对齐方式”
            //2.'描  述：属性设置中的“垂直对齐方式”
            //3.'描  述：属性设置中的“样式(不兼容2013)”
            else if (ksPropEnum == KsWppTableEnum.TableCellHorizontalAlign || ksPropEnum == KsWppTableEnum.TableCellVerticalAlign || ksPropEnum== KsWppTableEnum.TableStyle)
            {
                int tableIndex = 0;
                for (int j = 1; j <= shapesCount; j++)
                {
                    if (objSlide.Shapes[j].HasTable != MsoTriState.msoTrue) continue;
                    tableIndex++;
                    // TableNum -1 matches every table, so the first table on the slide answers.
                    if (tableIndex != TableNum && TableNum!=-1) continue;
                    Table objTable = objSlide.Shapes[j].Table;

                    if (ksPropEnum == KsWppTableEnum.TableCellHorizontalAlign)
                    {
                        // ToString yields the enum member name of the alignment, not its numeric
                        // value.
                        resultKsAnswer.KsAnswerTxt = objTable.Cell(Row, Col).Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                    }
                    if (ksPropEnum == KsWppTableEnum.TableCellVerticalAlign)
                    {
                        resultKsAnswer.KsAnswerTxt = objTable.Cell(Row, Col).Shape.TextFrame.VerticalAnchor.ToString();
                    }
                    if(ksPropEnum== KsWppTableEnum.TableStyle)
                    {
                        resultKsAnswer.KsAnswerTxt = objTable.Style.Name;
                    }
                    // All three properties are read from the same matched table, and only the one
                    // selected by ksPropEnum is set.
                    return resultKsAnswer;
                }
                resultKsAnswer.ErrInfo = "未找到指定表格!";
                return resultKsAnswer;
            }

            return resultKsAnswer;
        }

        /// <summary>
        /// 读考生演示文稿，查找某个表格的内容
        /// </summary>
        /// <param name="objPres">考生演示文稿</param>
        /// <param name="slideNum">幻灯片序号</param>
        /// <param name="tableNum">表格序号</param>
        /// <param name="tblRow">表格行序号</param>
        /// <param name="tblCol">表格列序号</param>
        /// <param name="msg">错误信息</param>
        /// <returns>返回特定表格特定单元格内容</returns>
        private string findPptTableCellContent(_Presentation objPres, int slideNum, int tableNum, int tblRow, int tblCol, out string msg)
        {
            msg = string.Empty;
            string result_txt = string.Empty;
            // This repeats the slide-count and shape-count checks from GetKsAnswer so the helper
            // also works on its own.
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数，未找到表格";
                return result_txt;
            }
            Slide objCurSlide = objPres.Slides[slideNum];
            int shapesCount = objCurSlide.Shapes.Count;
            if (tableNum > shapesCount)
            {
                msg = "未在指定的位置找到表格";
                return result_txt;
            }
            int tableIndex = 0;
            for (int j = 1; j <= shapesCount; j++)
            {
                if (objCurSlide.Shapes[j].HasTable != MsoTriState.msoTrue) continue;
                tableIndex++;
                if (tableIndex != tableNum) continue;

                Table curShapTable = objCurSlide.Shapes[j].Table;
                int curTableRowsCount = curShapTable.Rows.Count;
                int curTableColumsConunt = curShapTable.Columns.Count;
                // The cell text is read only when the address fits the table and the cell shape
                // has a text frame; otherwise the loop continues and the method returns the empty
                // string with msg left empty.
                if (tblRow <= curTableRowsCount && tblCol <= curTableColumsConunt && curShapTable.Cell(tblRow, tblCol).Shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    return curShapTable.Cell(tblRow, tblCol).Shape.TextFrame.TextRange.Text;
                }
            }
            return result_txt;
        }
    }
}
