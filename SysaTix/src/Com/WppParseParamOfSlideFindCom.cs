/*
 * Reads one property of one slide for scoring, picked by OpvbKey.PropKey. The property can be
 * whether the slide exists, whether a shape holds given text, a font or paragraph setting of a
 * text shape, or the size, position, aspect lock or picture content of a shape. GetKsAnswer casts
 * the object to a presentation, parses the key into KsWppSlideFindEnum, checks the slide count and
 * then branches by property group. TextFrame picks the shape for the text and font checks, and
 * PicFrame picks it for the shape checks. ParaFindText gathers a shape's own text and its table
 * cell text for the text-presence check. Answers are strings such as "true", "false" or numbers as
 * text, with ErrInfo and KsAnswerDescription set on failure.
 */
using SysaTix.ParseParam;
using SysaTix.Utils;
using PowerPoint;
using System;
using System.Linq;
using System.Text;
namespace SysaTix.Com
{
    /// <summary>
    /// 常规内容查找的参数解析:常规内容查找的各种参数分别指定了这个查找点要做的操作
    /// 常规内容:包括:幻灯片存在,文本存在,字体检查,字体颜色检查,是否加粗等
    /// From MS PowerPoint 13.0 Object Library
    /// MsoAlignment 枚举值：https://msdn.microsoft.com/zh-cn/library/office/aa218716.aspx?f=255&MSPPError=-2147217396
    /// MsoShapeType 枚举值：https://msdn.microsoft.com/zh-cn/library/office/ff861291.aspx?f=255&MSPPError=-2147217396
    /// </summary>
    class WppParseParamOfSlideFindCom : IFindParseParam
    {

        /// <summary>
        /// 第几张幻灯片
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 表框的第几个，区别于Shape
        /// 值为-1时，查找所有的shape框
        /// </summary>
        public int TextFrame { get; set; }

        /// <summary>
        /// 要查找的字符
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 表框的第几个，区别于Shape
        /// </summary>
        public int PicFrame { get; set; }

        /// <summary>
        /// The defaults select slide 1, shape 1 for text checks and shape 1 for shape checks. A
        /// TextFrame of -1 makes the font branch search shapes by Find and makes the text-presence
        /// branch scan every shape.
        /// </summary>
        public WppParseParamOfSlideFindCom()
        {
            this.SlideNum = 1;
            this.TextFrame = 1;
            this.PicFrame = 1;
        }

        /// <summary>
        /// 解析一个参数
        /// </summary>
        /// <param name="obj">要操作的文档首个对象</param>
        /// <param name="scoringResourcePath">评分资源路径</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            //必须的优质化操作：将obj转化为可操作的文档对象类型
            _Presentation objPres = obj as _Presentation;
            if (objPres == null)
            {
                throw new Exception("[WppParseParamOfSlideFindCom]不是要求的WPP._Presentation类型！");
            }

            //解析属性key得到对象没有的属性类型
            KsWppSlideFindEnum propType = KsWppSlideFindEnum.NotSupport;
            try
            {
                // The parse ignores case. A key outside the enum, or a null key, throws and is
                // caught, leaving NotSupport.
                propType = (KsWppSlideFindEnum)Enum.Parse(typeof(KsWppSlideFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = KsWppSlideFindEnum.NotSupport;
            }
            //创建统一的返回值变量
            KsAnswerOfString retKsAnswer = new KsAnswerOfString();
            //检查属性是否受支持,如果不支持就写错误信息并返回
            if (propType == KsWppSlideFindEnum.NotSupport)
            {
                retKsAnswer.ErrInfo = "不支持的属性类型！";
                return retKsAnswer;
            }

            //检查考生文档的幻灯片数量是否少了？
            if (objPres.Slides.Count < this.SlideNum)
            {
                // For SlideExist a missing slide is a valid answer, "false", and not an error;
                // every other property reports the shortfall in ErrInfo.
                if (propType == KsWppSlideFindEnum.SlideExist)
                {
                    retKsAnswer.KsAnswerTxt = "false";
                }
                else
                {
                    retKsAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    retKsAnswer.KsAnswerDescription = "指定的第" + this.SlideNum + "张幻灯片在文档中未找到。";
                }
                return retKsAnswer;
            }

            if (propType == KsWppSlideFindEnum.SlideExist)
            {
                // Reaching here means SlideNum is within the slide count, so the slide exists.
                retKsAnswer.ErrInfo = "";
                retKsAnswer.KsAnswerTxt = "true";
            }
            else if (propType == KsWppSlideFindEnum.IsExistsText)
            {
                // 判断文本是否存在
                string ErrInfo = string.Empty;
                // Shapes count from 1. With a fixed TextFrame only that shape is read; a TextFrame
                // of 0, or one beyond the shape count, matches no index and leaves KsAnswerTxt
                // unset. With -1 each shape is read in order and the loop stops at the first
                // match, so KsAnswerTxt ends "true" on a hit and "false" when every shape failed.
                for (int i = 1; i <= objPres.Slides[this.SlideNum].Shapes.Count; i++)
                {
                    if (i == this.TextFrame || this.TextFrame == -1)
                    {
                        string text1 = this.ParaFindText(objPres, this.SlideNum, i, out ErrInfo);
                        if (!string.IsNullOrEmpty(ErrInfo))
                        {
                            retKsAnswer.ErrInfo = ErrInfo;
                            continue;
                        }
                        bool isThrough = false;

                        // A Define1 of "All", trimmed and in any case, asks for the whole gathered
                        // text to equal Find through the static object Equals, which compares
                        // string contents. Any other value hands the check to
                        // ScoringConst.IsContainsString.
                        if (Define1.Trim().Equals("All", StringComparison.OrdinalIgnoreCase))
                        {
                            isThrough = Equals(text1, this.Find);
                        }
                        else
                        {
                            isThrough = ScoringConst.IsContainsString(text1, this.Find);
                        }
                        // Each checked shape overwrites KsAnswerTxt, so only the result of the
                        // last checked shape remains.
                        retKsAnswer.KsAnswerTxt = isThrough ? "true" : "false";
                        if (isThrough)
                            break;
                    }
                }
            }
            else if (propType == KsWppSlideFindEnum.Font
                || propType == KsWppSlideFindEnum.FontFarEast
                || propType == KsWppSlideFindEnum.SlidePartFontName
                || propType == KsWppSlideFindEnum.SlidePartFontFarEast
                || propType == KsWppSlideFindEnum.Points
                || propType == KsWppSlideFindEnum.Bold
                || propType == KsWppSlideFindEnum.SlidePartFontBold
                || propType == KsWppSlideFindEnum.Color
                || propType == KsWppSlideFindEnum.SlideParaIndentLevel
                || propType == KsWppSlideFindEnum.NumberStyle
                || propType == KsWppSlideFindEnum.Alignment)
            {
                if (objPres.Slides.Count < this.SlideNum)
                {
                    retKsAnswer.KsAnswerDescription = "考生幻灯片个数小于指定的参数！";
                    return retKsAnswer;
                }
                PowerPoint.Slide tempSlide = objPres.Slides[this.SlideNum];

                // A fixed TextFrame beyond the shape count returns the answer empty, with no error
                // or description; -1 always passes this test.
                if (tempSlide.Shapes.Count < this.TextFrame)
                {
                    return retKsAnswer;
                }
                PowerPoint.Shape tempShape = null;
                // 锁定要操作的文本框
                if (this.TextFrame == -1)
                {
                    // With -1 the shapes are read in order, and the first one whose frame text
                    // contains Find, ignoring case, is taken. For a table, a matching cell's own
                    // shape is taken, and its text properties are read from there.
                    foreach (PowerPoint.Shape tempS in tempSlide.Shapes)
                    {
                        string sour3 = "";
                        // Shapes with neither a text frame nor a table are skipped. A table has no
                        // text frame of its own, and the cell that holds Find is taken.
                        if (tempS.HasTextFrame != MsoTriState.msoTrue && tempS.HasTable != MsoTriState.msoTrue)
                            continue;
                        if (tempS.HasTextFrame == MsoTriState.msoTrue && tempS.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            sour3 = tempS.TextFrame.TextRange.Text;
                            if (sour3.IndexOf(this.Find, StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                tempShape = tempS;
                                break;
                            }
                        }
                        else if (tempS.HasTable == MsoTriState.msoTrue)
                        {
                            // The table loops count from 1 as PowerPoint does; the break only leaves
                            // the inner loop, so the scan of the table's rows keeps going.
                            int cloumsNum = tempS.Table.Columns.Count;
                            int rowsNum = tempS.Table.Rows.Count;
                            for (int i = 1; i <= rowsNum; i++)
                            {
                                for (int j = 1; j <= cloumsNum; j++)
                                {
                                    if (tempS.Table.Cell(i, j).Shape.HasTextFrame == MsoTriState.msoTrue && tempS.Table.Cell(i, j).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                                    {
                                        sour3 = tempS.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                                        if (sour3.IndexOf(this.Find, StringComparison.OrdinalIgnoreCase) > -1)
                                        {
                                            // tempShape keeps this cell, but neither the row loop
                                            // nor the shape loop stops, so a match in a later row
                                            // or in a later text shape replaces it.
                                            tempShape = tempS.Table.Cell(i, j).Shape;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    tempShape = tempSlide.Shapes[this.TextFrame];
                string tempStrResult = "";
                // tempShape is null only when the -1 search matched nothing.
                if (tempShape == null)
                {
                    retKsAnswer.KsAnswerDescription = string.Format("在第{0}张幻灯片中未找到指定的'{1}'", this.SlideNum, this.Find);
                    return retKsAnswer;
                }
                // A shape without a text frame, such as a picture, leaves tempStrResult empty and
                // falls through to the not-found description.
                if (tempShape.HasTextFrame == MsoTriState.msoTrue)
                {

                    switch (propType)
                    {
                        case KsWppSlideFindEnum.Font:
                            // The Font, FontFarEast, Points, Bold and Color cases read the shape's
                            // whole text range, while the SlidePart cases read only the range that
                            // Find matched.
                            tempStrResult = tempShape.TextFrame.TextRange.Font.Name;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontName:
                            // The Find call starts after position 0 and sets neither MatchCase nor
                            // WholeWords, so "abc" also matches "ABC" inside a longer word. When
                            // nothing matches, the null-conditional yields null.
                            tempStrResult = tempShape.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.Font.Name;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontBold:
                            // The bool's "True" or "False" is lowered to "true" or "false" to
                            // match the Bold case; no match gives null.
                            tempStrResult = tempShape.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.Font.Bold.Equals(MsoTriState.msoTrue).ToString().ToLower();
                            break;
                        case KsWppSlideFindEnum.FontFarEast:
                            // NameFarEast is the font used for East Asian characters, which can
                            // differ from Name.
                            tempStrResult = tempShape.TextFrame.TextRange.Font.NameFarEast;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontFarEast:
                            tempStrResult = tempShape.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.Font.NameFarEast;
                            break;
                        case KsWppSlideFindEnum.Points:
                            // This gives the font size in points as text, such as "18" or "10.5".
                            tempStrResult = tempShape.TextFrame.TextRange.Font.Size.ToString();
                            break;
                        case KsWppSlideFindEnum.Bold:
                            tempStrResult = tempShape.TextFrame.TextRange.Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                            break;
                        case KsWppSlideFindEnum.Color:
                            // RGB packs the colour as red + green*256 + blue*65536, so pure red
                            // reads "255" and pure blue reads "16711680".
                            tempStrResult = tempShape.TextFrame.TextRange.Font.Color.RGB.ToString();
                            break;
                        case KsWppSlideFindEnum.SlideParaIndentLevel:
                            // Paragraphs(-1, -1) takes the paragraphs of the matched range, and a
                            // paragraph at the first level reads "1".
                            tempStrResult = tempShape.TextFrame.TextRange.Find(this.Find.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.Paragraphs(-1, -1).IndentLevel.ToString();
                            break;
                        case KsWppSlideFindEnum.NumberStyle:
                            // The bullet Type is compared to the integer 2; only that type goes on
                            // to report Style as an integer, and any other type, or no match, sets ErrInfo.
                            if (Convert.ToInt32(tempShape.TextFrame.TextRange.Find(this.Find.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.ParagraphFormat.Bullet.Type) == 2)//检查是否设置项目符号列表
                            {
                                // A null match converts to 0 in the test above, so this repeated
                                // Find without ?. only runs after a match was found.
                                tempStrResult = Convert.ToInt32(tempShape.TextFrame.TextRange.Find(this.Find.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Bullet.Style).ToString();//识别列表类型
                            }
                            else
                            {
                                retKsAnswer.ErrInfo = "未设置项目符号列表";
                            }
                            break;
                        case KsWppSlideFindEnum.Alignment:
                            // Format "D" writes the enum's number and not its name, so an
                            // alignment member with value 2 reads "2".
                            tempStrResult = tempShape.TextFrame.TextRange.Find(this.Find.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse)?.ParagraphFormat.Alignment.ToString("D");
                            break;
                    }
                }
                // Mixed formatting, or a Find text the shape does not hold, leaves the property empty
                // or null, and that is reported as not found.
                if (string.IsNullOrEmpty(tempStrResult))
                {
                    // The description echoes TextFrame as given, so a -1 search reports frame -1.
                    retKsAnswer.KsAnswerDescription = string.Format("在第{0}张幻灯片中的第{1}个框中未找到指定的{2}", this.SlideNum, this.TextFrame, this.Find);
                }
                else
                {
                    retKsAnswer.KsAnswerTxt = tempStrResult;
                }
            }
            else if (propType == KsWppSlideFindEnum.ShapeHeight
               || propType == KsWppSlideFindEnum.ShapeLeft
               || propType == KsWppSlideFindEnum.ShapeTop
               || propType == KsWppSlideFindEnum.ShapeLockAspectRatio
               || propType == KsWppSlideFindEnum.PicFrameExist)
            {
                // SlideNum was checked against the slide count above, so this index is within
                // range.
                Slide tempSlide = objPres.Slides[this.SlideNum];
                int maxShapeIndex = tempSlide.Shapes.Count;
                // A PicFrame beyond the shape count is an error and not a not-found description.
                if (this.PicFrame > maxShapeIndex)
                {
                    retKsAnswer.ErrInfo = "未在指定的位置找到图形！";
                    return retKsAnswer;
                }
                string tempStrResult = "";
                // tempIndex tracks the 1-based position in the foreach, and each shape before
                // PicFrame only increases it. Example: PicFrame 3 skips shapes 1 and 2 and reads
                // shape 3.
                int tempIndex = 1;

                foreach (PowerPoint.Shape tempShape in tempSlide.Shapes)
                {
                    if (tempIndex == this.PicFrame)
                    {
                        switch (propType)
                        {
                            case KsWppSlideFindEnum.PicFrameExist:
                                tempStrResult = "false";
                                string ss8 = tempShape.Type.ToString();
                                // A picture counts when the shape is a picture or a linked
                                // picture, or a placeholder whose content is one of those;
                                // anything else leaves "false".
                                if (tempShape.Type == MsoShapeType.msoPicture
                                     || tempShape.Type == MsoShapeType.msoLinkedPicture)
                                {
                                    tempStrResult = "true";
                                }
                                else if (tempShape.Type == MsoShapeType.msoPlaceholder
                                    && (tempShape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                    || tempShape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture))
                                {
                                    tempStrResult = "true";
                                }
                                break;
                            case KsWppSlideFindEnum.ShapeHeight:
                                // Height, Left and Top are in points and go through
                                // ScoringConst.PointsToCm_Mm_Inch with the unit text 厘米 before
                                // they become text.
                                tempStrResult = ScoringConst.PointsToCm_Mm_Inch(tempShape.Height, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeLeft:
                                tempStrResult = ScoringConst.PointsToCm_Mm_Inch(tempShape.Left, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeTop:
                                tempStrResult = ScoringConst.PointsToCm_Mm_Inch(tempShape.Top, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeLockAspectRatio:
                                // LockAspectRatio is a tri-state: only msoTrue reads "true", and
                                // any other state reads "false".
                                tempStrResult = tempShape.LockAspectRatio.Equals(MsoTriState.msoTrue) ? "true" : "false";
                                break;
                        }
                        // This leaves the shape loop once the target position has been handled.
                        break;
                    }
                    else
                    {
                        tempIndex++;
                    }
                }
                // Every case above sets text, so this is empty only when PicFrame is 0 or less and
                // no position matched.
                if (string.IsNullOrEmpty(tempStrResult))
                {
                    retKsAnswer.KsAnswerDescription = "在第" + this.SlideNum + "张幻灯片中未找到第" + this.PicFrame + "个图形。";
                }
                else
                {
                    retKsAnswer.KsAnswerTxt = tempStrResult;
                }
            }
            return retKsAnswer;
        }

        /// <summary>
        /// 考虑生僻字的情况下，查找幻灯片里文件是否存在
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <param name="TextFrame"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string ParaFindText(_Presentation objPres, int SlideNum, int TextFrame, out string msg)
        {
            // Gathers text from one shape. A plain frame's text is appended as it is, and each
            // non-empty table cell is appended with a line break after it.
            StringBuilder sb = new StringBuilder();
            msg = string.Empty;
            // msg is set only when the slide is missing; GetKsAnswer copies any such text into
            // ErrInfo and skips that shape.
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            Slide tempSlide = objPres.Slides[SlideNum];
            // A TextFrame past the shape count returns empty text with no message.
            if (tempSlide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }

            // A table has no text frame of its own, and its cells are read all the same.
            if (tempSlide.Shapes[TextFrame].HasTextFrame == MsoTriState.msoTrue || tempSlide.Shapes[TextFrame].HasTable == MsoTriState.msoTrue)
            {
                if (tempSlide.Shapes[TextFrame].HasTextFrame == MsoTriState.msoTrue && tempSlide.Shapes[TextFrame].TextFrame.HasText == MsoTriState.msoTrue)
                {
                    string text = tempSlide.Shapes[TextFrame].TextFrame.TextRange.Text;
                    sb.Append(text);
                }
                // Cells with no text are skipped. Example: a 2×2 table holding "A", "B", an empty
                // cell and "D" yields "A", "B" and "D", each followed by a line break.
                if (tempSlide.Shapes[TextFrame].HasTable == MsoTriState.msoTrue)
                {
                    int cloumsNum = tempSlide.Shapes[TextFrame].Table.Columns.Count;
                    int rowsNum = tempSlide.Shapes[TextFrame].Table.Rows.Count;
                    // Table cells are read starting from index 1, as PowerPoint counts.
                    for (int i = 1; i <= rowsNum; i++)
                    {
                        for (int j = 1; j <= cloumsNum; j++)
                        {
                            if (tempSlide.Shapes[TextFrame].Table.Cell(i, j).Shape.HasTextFrame == MsoTriState.msoTrue && tempSlide.Shapes[TextFrame].Table.Cell(i, j).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                string srcTxtRow3 = tempSlide.Shapes[TextFrame].Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                                sb.AppendLine(srcTxtRow3);
                            }
                        }
                    }
                }
            }
            // An empty string means the shape had no text, was neither a text frame nor a table,
            // or did not exist.
            return sb.ToString();
        }

        private bool IsFormatDate(string dateSrc)
        {
            if(string.IsNullOrEmpty(dateSrc))
            {
                return false;
            }

            string fLib = "年";
            string monthLib = "月";
            string dayLib = "日";
            int minstrNum = 9;

            if (dateSrc.Length < minstrNum)
            { 
                return false;
            }
            int a_index = dateSrc.IndexOf(fLib);
            if (a_index == -1)
            {
                return false;
            }
            int m_index = dateSrc.IndexOf(monthLib, a_index);
            if (m_index == -1)
            {
                return false;
            }
            string sub_yearStr = dateSrc.Substring(a_index + 1, m_index - a_index - 1);
            int d_index = dateSrc.IndexOf(dayLib, m_index);
            if (d_index == -1)
            {
                return false;
            }
            string sub_monthStr = dateSrc.Substring(m_index + 1, d_index - m_index - 1);

            bool isYear = IsNumeric(sub_yearStr);
            bool isMonth = IsNumeric(sub_monthStr);

            if (isYear && isMonth)
            {
                return true;
            }
            return false;
        }

        private bool IsNumeric(string s)
        {
            int nFlag;
            return int.TryParse(s, out nFlag);
        }
    }
}
