/*
 * Reads properties of text found inside the shapes of a Word document opened through COM, and
 * returns them as the answer string for grading. GetKsAnswer checks the document object and the
 * property key from OpvbKey, then checks the shape count and the requested frame index.
 * WordParaFind then calls ShapeFind on one shape, or on each shape in turn, until one gives a
 * non-empty string. ShapeFind narrows the frame text to a paragraph and counts literal occurrences
 * of Find. For most properties it steps a backward Word search to the Count-th occurrence and
 * reads a font, paragraph or shape value there. The others read shape or frame attributes directly
 * and build '#' or '|' joined strings from keywords in Define1; ShapeFind also reads the doc field
 * that GetKsAnswer sets first.
 */
using System;
using DalmeNo.ParseParam;
using Microsoft.Office.Core;
using MSWord = Microsoft.Office.Interop.Word;

namespace DalmeNo.Com
{
    /// <summary>
    /// Word自动节点解析类
    /// </summary>
    partial class WordParseParamOfTextFrameFindCom : AbstractWordParseParamOfTextFrameFind
    {
        /// <summary>
        /// Kept as a field because ShapeFind reads doc.PageSetup to check the page position.
        /// </summary>
        private MSWord._Document doc = null;

        /// <param name="obj">MSWord._Document</param>
        /// <param name="scoringResourcePath">当前阅卷资源目录</param>
        public override ParseParam.KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            #region   前置条件

            // The answer object is built before any check. Each early exit fills only ErrInfo and
            // returns this same object, so KsAnswerTxt keeps whatever the constructor gave it.
            ParseParam.KsAnswerOfString answer = new ParseParam.KsAnswerOfString();

            //试图转化类型成功
            doc = obj as MSWord._Document;
            // The as-cast gives null both for a null obj and for an object of another type, so
            // both cases end here. The doc field has already been overwritten with that null.
            if (doc == null)
            {
                // Type mismatch is reported through ErrInfo rather than an exception, so the
                // caller always gets an answer object back.
                answer.ErrInfo = "[WordParseParamOfTextFrameFindCom]不是要求的MSWord._Document类型";
                return answer;
            }

            //支持的属性范围
            ParseParam.WordTextFrameFindEnum wpf = ParseParam.WordTextFrameFindEnum.NotSupport;
            try
            {
                // Parsing ignores case. Any key that is not a member of the enum falls back to
                // NotSupport.
                wpf = (ParseParam.WordTextFrameFindEnum)Enum.Parse(typeof(ParseParam.WordTextFrameFindEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // Enum.Parse throws on a null, empty or unknown name, and every such case lands
                // here. A string made only of digits is parsed as that number instead, even if no
                // member has it.
                wpf = ParseParam.WordTextFrameFindEnum.NotSupport;
            }
            // This also catches a key that names NotSupport itself, so no search ever runs for
            // that value.
            if (wpf == ParseParam.WordTextFrameFindEnum.NotSupport)
            {
                // The property check comes before any COM access to the document's shapes, so an
                // unsupported key costs no Word calls.
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            #endregion


            try
            {
                // This count is the document's Shapes collection, which holds floating shapes;
                // inline pictures are not counted. Stopping here also keeps WordParaFind from
                // running with a first index of 1 and a last of 0.
                if (doc.Shapes.Count == 0)
                {
                    answer.ErrInfo = "Shapes数为0！";
                    return answer;
                }

                // 0 or less means no frame index is given. A positive index must not exceed the
                // number of shapes in the document.
                if (this.Find_TextFrameNum > 0)
                {
                    // With 3 shapes, an index of 4 stops here with the error, while 3 passes and
                    // later becomes Shapes.Range(3), because shape indexes start at 1.
                    if (this.Find_TextFrameNum > doc.Shapes.Count)
                    {
                        // The check uses every shape in the document, not only text boxes, so an
                        // index may pass here and still point at a shape without text.
                        answer.ErrInfo = "考生文档Frame数量小于指定TextFrameIndex！";
                        return answer;
                    }
                }


                // errMsg is filled by WordParaFind as an out value. It holds the last message from
                // ShapeFind when no shape gave a result.
                string errMsg = string.Empty;
                // The Find, Para and frame index settings pass straight through. Count, Define1
                // and RelativeObj are read later, inside ShapeFind, from the same instance.
                string content = WordParaFind(doc, this.Find_TextFrameNum, this.Find, this.Para, wpf, out errMsg);
                // A non-empty errMsg takes priority. Otherwise the content, even if it is an empty
                // string, becomes the answer.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    // An error message and answer text are never both set on the same answer
                    // object by this method.
                    answer.ErrInfo = errMsg;
                }
                else
                {
                    // An empty content with no errMsg still lands here, so the caller sees an
                    // empty answer rather than an error.
                    answer.KsAnswerTxt = content;
                }
            }
            catch
            {
                // Any COM or other exception while reading the document is reported as this single
                // generic message.
                answer.ErrInfo = "无效属性信息";
            }

            // Every path that reaches the try block leaves through this single return, including
            // the catch.
            return answer;
        }

        /// <summary>
        /// 判断两个float的值是否一致
        /// </summary>
        private bool IsEqualFloat(float f1, float f2)
        {
            // Two floats count as equal when they differ by less than 1e-6. This guards the zero
            // test on line units against tiny float error.
            float accuracy = 0.000001f;
            // Example: 0.0000005 against 0 counts as equal, while 0.00001 against 0 does not.
            if (Math.Abs(f1 - f2) < accuracy)
                return true;
            // Only LineUnitBefore and LineUnitAfter call this, each time comparing against 0.
            return false;
        }

        /// <summary>
        /// 查找指定的参数
        /// </summary>
        /// <param name="shape">形状</param>
        /// <param name="find">查找的字符串</param>
        /// <param name="para">指定的段落编号</param>
        /// <param name="wpf">指定的属性</param>
        private string ShapeFind(MSWord.ShapeRange shape, string find, int para, WordTextFrameFindEnum wpf, out string errMsg)
        {
            // Cleared first, so each early return that sets no message reports "no error" to
            // WordParaFind.
            errMsg = string.Empty;

            // For a canvas, only the child names are written to the console; processing then goes
            // on with the canvas's own TextFrame.
            if (wpf == WordTextFrameFindEnum.GetCanvasText && shape.Type == Microsoft.Office.Core.MsoShapeType.msoCanvas)
            {
                // CanvasItems is indexed from 1, so the loop runs 1 through Count inclusive; with
                // no children it does nothing.
                var childIcount = shape.CanvasItems.Count;
                for (int i = 1; i <= childIcount; i++)
                {
                    // Range(i) returns a ShapeRange for the i-th child, and only its Name is read.
                    var childShape = shape.CanvasItems.Range(i);
                    string name = childShape.Name;
                    Console.WriteLine(name);
                }

            }
            // A shape whose TextFrame is null skips all work and falls to the final empty return,
            // again with no errMsg.
            if (shape.TextFrame != null)
            {
                // Missing.Value fills the fourteen optional arguments of Find.Execute that are
                // passed by reference below.
                object oMissing = System.Reflection.Missing.Value;
                MSWord.Range range = null;
                // Shapes without text, such as pictures, throw on TextRange. They give an empty
                // answer with no errMsg, so the caller reads them as "not found here" rather than
                // as an error.
                try
                {
                    // range is taken from the frame's TextRange. The SetRange, Find and Execute
                    // calls that follow all work on this object.
                    range = shape.TextFrame.TextRange;
                }
                catch (Exception)
                {
                    // Returning here leaves errMsg empty, so WordParaFind moves on to the next
                    // shape when it is walking all shapes.
                    return string.Empty;
                }

                //如果指定段落比对象中的段落多则返回错误信息
                int num1 = range.Paragraphs.Count;
                // para is 1-based. A value above the paragraph count gives an error, because
                // Paragraphs[para] would fail.
                if (para > num1)
                {
                    // Example: a frame with 2 paragraphs and para 3 gives this error. para 2
                    // passes and selects the last paragraph.
                    errMsg = "考生作答文档段落小于指定的段落参数。";
                    return string.Empty;
                }

                //截取字符串的位置信息
                int start, end;
                // A para of 0 or less means the whole text of the frame, from the first paragraph
                // to the last.
                if (para > 0)
                {
                    // Paragraphs is indexed from 1 inside the frame's range. Start and End are
                    // character positions in the document story, not offsets within the frame.
                    start = range.Paragraphs[para].Range.Start;
                    end = range.Paragraphs[para].Range.End;
                }
                else
                {
                    // Start of the first and end of the last paragraph cover the whole frame text.
                    start = range.Paragraphs[1].Range.Start;
                    end = range.Paragraphs[num1].Range.End;
                }

                // Narrows range to the chosen paragraph, or to all paragraphs when para is 0. Both
                // the count and the search then stay inside that span.
                range.SetRange(start, end);
                //查找函数
                MSWord.Find find1 = range.Find;
                // Execute takes the search text by reference, so a boxed copy of find is kept here
                // and reused on every Execute call.
                object findText = find;
                // The same text is also set on the Find object itself. ClearFormatting then
                // removes any format conditions, so matches depend on text alone.
                find1.Text = find;
                find1.ClearFormatting();
                // The search runs backwards; the loop in the default branch depends on this
                // direction to turn Count into need.
                find1.Forward = false;


                // Regex.Escape makes the search text count as literal characters. The count is
                // case-sensitive, does not count overlapping hits, and only looks at the paragraph
                // range chosen above.
                int findTextCount = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(find)).Matches(range.Text).Count;


                // The IsExists test uses only the regex count. No Word search is executed for it.
                if (wpf == WordTextFrameFindEnum.IsExists)
                {
                    // IsExists returns "true" when there are at least Count occurrences, and an
                    // empty string otherwise, never "false".
                    if (findTextCount >= this.Count)
                        return "true";
                    // An empty result here also means the next shape is tried when all shapes are
                    // searched.
                    return string.Empty;
                }

                // Every property other than IsExists needs at least Count occurrences in the
                // range. With fewer, the answer is empty and no error is set.
                if (findTextCount < this.Count)
                    return string.Empty;


                // Content through FindShapeStyle build their answer from the shape or the narrowed
                // range without running Find. The default branch runs the backward search.
                switch (wpf)
                {
                    case WordTextFrameFindEnum.Content:
                        // The whole text of the frame is returned here, not the narrowed paragraph
                        // range. para and Count still decide, through the checks above, whether
                        // this shape answers at all.
                        return shape.TextFrame.TextRange.Text.ToString();

                    // The same factor of 0.03527 is used for every point-to-centimetre conversion
                    // in this method.
                    case WordTextFrameFindEnum.Height:
                        // Word reports sizes in points; 0.03527 converts points to centimetres, so
                        // 72 pt becomes 72 * 0.03527 = 2.54 cm, formatted as "2.54".
                        return (shape.Height * 0.03527).ToString("0.00");

                    // Left is the shape's offset from whatever its horizontal anchor is. Example:
                    // 36 pt gives 1.27 cm, formatted as "1.27".
                    case WordTextFrameFindEnum.Left:
                        return (shape.Left * 0.03527).ToString("0.00");

                    // Each margin goes through Utils.ScoringConst.PToCm before formatting, in the
                    // order top, bottom, left, right.
                    case WordTextFrameFindEnum.MarginAll:
                        double TopMargin, BottomMargin, LeftMargin, RightMargin;
                        TopMargin = Utils.ScoringConst.PToCm(shape.TextFrame.MarginTop);
                        BottomMargin = Utils.ScoringConst.PToCm(shape.TextFrame.MarginBottom);
                        LeftMargin = Utils.ScoringConst.PToCm(shape.TextFrame.MarginLeft);
                        RightMargin = Utils.ScoringConst.PToCm(shape.TextFrame.MarginRight);


                        // Each value has one decimal. Margins converted to 0.32, 0.32, 0.19 and
                        // 0.19 would give "0.3,0.3,0.2,0.2".
                        return string.Format("{0},{1},{2},{3}", TopMargin.ToString("0.0"), BottomMargin.ToString("0.0"), LeftMargin.ToString("0.0"), RightMargin.ToString("0.0"));

                    case WordTextFrameFindEnum.ShapeCustomAttr:

                        // The parts named in Define1 are appended in a fixed order, each ending
                        // with '#', so the order in Define1 does not change the output.
                        string ShapeFormat = "";
                        // The frame text and Find both have their spaces removed and are
                        // upper-cased before the Contains test, so spaces and case are ignored.
                        // Otherwise the result is empty.
                        if (shape.TextFrame.TextRange.Text.Replace(" ", "").ToUpper().Contains(this.Find.Replace(" ", "").ToUpper()))
                        {
                            // Width and height are both reported when Define1 contains both
                            // characters, width first.
                            if (this.Define1.Contains("宽") || this.Define1.Contains("高"))
                            {

                                var size = "0.00";
                                // Text after "尺寸格式：" up to the first "####" is used as the numeric
                                // format string for width and height. Without it the format is
                                // "0.00".
                                if (this.Define1.Contains("尺寸格式："))
                                {
                                    // Example: Define1 "宽高尺寸格式：0.0####" leaves "0.0####" after the
                                    // marker. Splitting on "####" then gives the format "0.0".
                                    var otherFormat = this.Define1.Substring(this.Define1.IndexOf("尺寸格式：") + "尺寸格式：".Length);
                                    // With that format, a shape 100 pt wide and 50 pt high gives
                                    // "3.5#1.8#", which the final trim turns into "3.5#1.8".
                                    size = otherFormat.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries)[0];

                                }
                                // 形状大小 
                                if (this.Define1.Contains("宽"))
                                {
                                    // Width is converted from points with the same 0.03527 factor
                                    // as Height.
                                    ShapeFormat += (shape.Width * 0.03527).ToString(size) + "#";
                                }
                                if (this.Define1.Contains("高"))
                                {
                                    ShapeFormat += (shape.Height * 0.03527).ToString(size) + "#";
                                }
                            }

                            // This appends vertical then horizontal anchor names. "水平位置" or "垂直位置"
                            // may add the same anchor a second time.
                            if (this.Define1.Contains("相对于"))
                            {
                                ShapeFormat += shape.RelativeVerticalPosition.ToString() + "#";
                                ShapeFormat += shape.RelativeHorizontalPosition.ToString() + "#";
                            }
                            if (this.Define1.Contains("水平位置"))
                            {
                                ShapeFormat += shape.RelativeHorizontalPosition.ToString() + "#";
                            }
                            if (this.Define1.Contains("垂直位置"))
                            {
                                ShapeFormat += shape.RelativeVerticalPosition.ToString() + "#";
                            }
                            if (this.Define1.Contains("水平对齐"))
                            {
                                // The difference of Left and LeftRelative is appended as a raw
                                // number with default formatting and no unit conversion; the next
                                // line does the same with Top and TopRelative.
                                ShapeFormat += shape.Left - shape.LeftRelative + "#";
                            }
                            if (this.Define1.Contains("垂直对齐"))
                            {
                                ShapeFormat += shape.Top - shape.TopRelative + "#";
                            }
                            if (this.Define1.Contains("Shape对齐文本"))
                            {
                                // The vertical anchor is added as an enum name without a '#'
                                // separator, so it runs straight into the alignment value when
                                // both are asked for.
                                ShapeFormat += shape.TextFrame.VerticalAnchor;
                            }
                            if (this.Define1.Contains("Shape文本段落对齐"))
                            {
                                // Alignment reads the paragraph format of the whole frame text,
                                // not of the narrowed paragraph.
                                ShapeFormat += shape.TextFrame.TextRange.ParagraphFormat.Alignment;
                            }

                            // Each part ends with '#'; trimming removes the trailing separator so
                            // "a#b#" becomes "a#b".
                            ShapeFormat = ShapeFormat.Trim(new char[] { '#' });
                        }

                        // An empty string comes back when Find is not in the frame text or Define1
                        // names no known part.
                        return ShapeFormat;

                    // In this branch and the shape-style branch no Execute runs, so range is still
                    // the narrowed paragraph span and its font values cover that whole span.
                    case WordTextFrameFindEnum.FindTextStyle:
                        // 获取文本样式

                        string FormatXB = "";
                        // Same space-stripped, upper-cased match as ShapeCustomAttr. If it fails,
                        // the answer is an empty string.
                        if (shape.TextFrame.TextRange.Text.Replace(" ", "").ToUpper().Contains(this.Find.Replace(" ", "").ToUpper()))
                        {
                            // Every shadow part below is added only when Define1 also contains the
                            // general shadow keyword, and each part ends with '|'.
                            if (this.Define1.Contains("阴影"))
                            {
                                string string_style = "";
                                // The preset entry joins Style and Type with a space. The later
                                // parts are appended after it, so their output order is fixed by
                                // the code and not by Define1.
                                if (this.Define1.Contains("阴影样式"))
                                {
                                    string_style = "阴影-预设样式：" + range.Font.TextShadow.Style + " " + range.Font.TextShadow.Type.ToString() + "|";
                                }
                                // ToUpper on Define1 lets a lower-case x in Define1 match as well.
                                if (this.Define1.ToUpper().Contains("阴影-X"))
                                {
                                    string_style = string_style + "阴影-X：" + range.Font.TextShadow.OffsetX + "|";
                                }
                                if (this.Define1.ToUpper().Contains("阴影-Y"))
                                {
                                    // The same upper-casing lets a lower-case y match.
                                    string_style = string_style + "阴影-Y：" + range.Font.TextShadow.OffsetY + "|";
                                }
                                if (this.Define1.Contains("阴影-模糊"))
                                {
                                    string_style = string_style + "阴影-模糊：" + range.Font.TextShadow.Blur + "|";
                                }
                                if (this.Define1.Contains("阴影-透明度"))
                                {
                                    string_style = string_style + "阴影-透明度：" + range.Font.TextShadow.Transparency + "|";
                                }
                                if (this.Define1.Contains("阴影-大小"))
                                {
                                    string_style = string_style + "阴影-大小：" + range.Font.TextShadow.Size + "|";
                                }
                                if (this.Define1.Contains("阴影-颜色"))
                                {
                                    // RGB is the colour as one integer, written in decimal.
                                    string_style = string_style + "阴影-颜色：" + range.Font.TextShadow.ForeColor.RGB + "|";
                                }
                                FormatXB += string_style;

                            }

                            // 文本填充
                            if (this.Define1.Contains("文本填充"))
                            {

                                // Exactly one of the three fill types below sets a prefix. Any
                                // other fill type leaves this part empty.
                                string textFrameFill = "";
                                // A mixed fill type, meaning the characters differ, is reported as
                                // no fill.
                                if (range.Font.Fill.Type == MsoFillType.msoFillMixed)
                                {
                                    textFrameFill = "文本填充 - 无";
                                }
                                else if (range.Font.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    // The gradient prefix always ends with '|', so the detail
                                    // parts follow it directly.
                                    textFrameFill = "文本填充 - 渐变|";
                                    // When Define1 is exactly "文本填充", every gradient part is
                                    // reported. Otherwise only the parts named in Define1 are
                                    // reported.
                                    if (this.Define1.Contains("渐变填充-预设颜色") || this.Define1.Equals("文本填充"))
                                    {
                                        // Both the fore and back colour RGB integers are written
                                        // inside the parentheses, separated by '|'.
                                        textFrameFill += string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", range.Font.Fill.ForeColor.RGB.ToString(), range.Font.Fill.BackColor.RGB.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-类型") || this.Define1.Equals("文本填充"))
                                    {
                                        textFrameFill += "类型：" + range.Font.Fill.Type + "|";
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-样式") || this.Define1.Equals("文本填充"))
                                    {
                                        textFrameFill += "Style：" + range.Font.Fill.GradientStyle.ToString() + "|";
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-方向") || this.Define1.Equals("文本填充"))
                                    {
                                        textFrameFill += "方向：" + range.Font.Fill.GradientAngle + "|";
                                    }
                                }
                                else if (range.Font.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // A solid fill always reports its colour. Transparency is
                                    // added only when Define1 asks for it or is exactly "文本填充".
                                    textFrameFill = string.Format("文本填充 - 纯色:{0}|", range.Font.Fill.ForeColor.RGB.ToString());
                                    if (this.Define1.Contains("文本填充-透明度") || this.Define1.Equals("文本填充"))
                                    {
                                        textFrameFill += string.Format("透明度:{0}|", range.Font.Fill.Transparency.ToString());
                                    }
                                }

                                // The fill part is appended after any shadow part that was built
                                // above.
                                FormatXB += textFrameFill;

                            }

                            // 文本轮廓
                            if (this.Define1.Contains("文本轮廓"))
                            {

                                // Outline parts are gathered in their own string and wrapped with
                                // a single prefix below.
                                string textFrameLine = "";
                                // When the outline is hidden, only "无线条" is reported, whatever
                                // parts Define1 asks for.
                                if (range.Font.Line.Visible == MsoTriState.msoFalse)
                                {
                                    textFrameLine += "无线条|";
                                }
                                else
                                {
                                    // Each outline detail is checked against its own keyword. When
                                    // Define1 names none of them, only the prefix is output.
                                    if (this.Define1.ToUpper().Contains("文本边框类型"))
                                    {
                                        textFrameLine += string.Format("类型:{0}|", range.Font.Line.Style.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("文本边框短划线类型"))
                                    {
                                        textFrameLine += string.Format("短划线类型:{0}|", range.Font.Line.DashStyle.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("文本边框宽度"))
                                    {
                                        textFrameLine += string.Format("宽度:{0}|", range.Font.Line.Weight.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("文本边框透明度"))
                                    {
                                        textFrameLine += string.Format("透明度:{0}|", range.Font.Line.Transparency.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("文本边框颜色"))
                                    {
                                        textFrameLine += string.Format("颜色:{0}|", range.Font.Line.ForeColor.RGB.ToString());
                                    }
                                }

                                // The prefix is added even when textFrameLine is empty, so asking
                                // for the outline always leaves some text.
                                FormatXB += string.Format("文本边框：{0}", textFrameLine);

                            }

                            // 文本效果
                            if (this.Define1.Contains("文本效果"))
                            {

                                // 逐步判断
                                // 文本效果 - 棱台
                                if (this.Define1.Contains("棱台"))
                                {
                                    // The "类型", "宽度" and "高度" tests match anywhere in Define1. One
                                    // such keyword applies to the top and the bottom bevel alike
                                    // when both are named.
                                    if (this.Define1.Contains("顶部棱台"))
                                    {
                                        if (this.Define1.Contains("类型"))
                                        {
                                            FormatXB += string.Format("顶部棱台类型:{0}|", range.Font.ThreeD.BevelTopType.ToString());
                                        }
                                        if (this.Define1.Contains("宽度"))
                                        {
                                            FormatXB += string.Format("顶部棱台宽度:{0}|", range.Font.ThreeD.BevelTopInset.ToString());
                                        }
                                        if (this.Define1.Contains("高度"))
                                        {
                                            FormatXB += string.Format("顶部棱台高度:{0}|", range.Font.ThreeD.BevelTopDepth.ToString());
                                        }
                                    }
                                    if (this.Define1.Contains("底部棱台"))
                                    {
                                        if (this.Define1.Contains("类型"))
                                        {
                                            FormatXB += string.Format("底部棱台类型:{0}|", range.Font.ThreeD.BevelBottomType.ToString());
                                        }
                                        if (this.Define1.Contains("宽度"))
                                        {
                                            FormatXB += string.Format("底部棱台宽度:{0}|", range.Font.ThreeD.BevelBottomInset.ToString());
                                        }
                                        if (this.Define1.Contains("高度"))
                                        {
                                            FormatXB += string.Format("底部棱台高度:{0}|", range.Font.ThreeD.BevelBottomDepth.ToString());
                                        }
                                    }
                                    // Depth is reported only when "棱台深度" appears; that string
                                    // already contains "深度".
                                    if (this.Define1.Contains("深度") && this.Define1.Contains("棱台深度"))
                                    {
                                        FormatXB += string.Format("深度:{0}|", range.Font.ThreeD.Depth.ToString());
                                    }
                                    if (this.Define1.Contains("曲面图"))
                                    {
                                        if (this.Define1.Contains("曲面图大小"))
                                        {
                                            // Contour width and colour each need their own full
                                            // keyword inside the "曲面图" test.
                                            FormatXB += string.Format("曲面图大小:{0}|", range.Font.ThreeD.ContourWidth.ToString());
                                        }
                                        if (this.Define1.Contains("曲面图颜色"))
                                        {
                                            FormatXB += string.Format("曲面图颜色:{0}|", range.Font.ThreeD.ContourColor.RGB.ToString());
                                        }
                                    }
                                    if (this.Define1.Contains("材料"))
                                    {
                                        // The preset material is written as its enum name.
                                        FormatXB += string.Format("材料:{0}|", range.Font.ThreeD.PresetMaterial.ToString());
                                    }
                                }

                                // 文本效果 - 转换
                                if (this.Define1.Contains("转换"))
                                {
                                    // These read the text frame of the shape rather than the font
                                    // of the found range.
                                    FormatXB += string.Format("跟随路径:{0}|", shape.TextFrame.PathFormat.ToString());
                                    // Path and warp settings are written as enum names, each
                                    // followed by '|'.
                                    FormatXB += string.Format("弯曲:{0}|", shape.TextFrame.WarpFormat.ToString());
                                }

                                // 文本效果 - 映像
                                if (this.Define1.Contains("映像"))
                                {
                                    // This word is appended with no separator, so the first
                                    // reflection part runs straight into it.
                                    FormatXB += "映像";
                                    if (this.Define1.Contains("预设"))
                                    {
                                        FormatXB += string.Format("预设:{0}|", range.Font.Reflection.Type.ToString());
                                    }
                                    // Transparency, size, blur and distance are always added once
                                    // "映像" is present. Only the preset type depends on "预设".
                                    FormatXB += string.Format("透明度:{0}|", range.Font.Reflection.Transparency.ToString("0.00"));
                                    FormatXB += string.Format("大小:{0}|", range.Font.Reflection.Size.ToString("0.00"));
                                    FormatXB += string.Format("模糊:{0}|", range.Font.Reflection.Blur.ToString("0.00"));
                                    FormatXB += string.Format("距离:{0}|", range.Font.Reflection.Offset.ToString("0.00"));
                                }

                                // 文本效果 - 发光
                                if (this.Define1.Contains("发光"))
                                {
                                    // The glow label ends with a colon, and the colour part
                                    // follows it directly.
                                    FormatXB += "发光:";
                                    // The glow colour is the RGB integer; the "0.00" format puts
                                    // two decimals on that whole number.
                                    FormatXB += string.Format("颜色:{0}|", range.Font.Glow.Color.RGB.ToString("0.00"));
                                    // Radius and transparency use two decimals, like the
                                    // reflection values.
                                    FormatXB += string.Format("大小:{0}|", range.Font.Glow.Radius.ToString("0.00"));
                                    FormatXB += string.Format("透明度:{0}|", range.Font.Glow.Transparency.ToString("0.00"));
                                }
                            }
                        }
                        // Parts end with '|'. Trimming drops the trailing separator only.
                        return FormatXB.Trim(new char[] { '|' });

                    // Same layout as FindTextStyle, but every value comes from the shape itself
                    // (Shadow, Fill, Line, ThreeD, Reflection, SoftEdge), not from the font of
                    // range.
                    case WordTextFrameFindEnum.FindShapeStyle:

                        // 获取对象样式
                        string Format1 = "";
                        // Same space-stripped, upper-cased match rule on Find as the text-style
                        // branch.
                        if (shape.TextFrame.TextRange.Text.Replace(" ", "").ToUpper().Contains(this.Find.Replace(" ", "").ToUpper()))
                        {
                            // Shadow parts come in the same order and with the same labels as the
                            // text-shadow branch, so the two outputs can be compared.
                            if (this.Define1.Contains("阴影"))
                            {
                                string string_style = "";
                                if (this.Define1.Contains("阴影样式"))
                                {
                                    string_style = "阴影-预设样式：" + shape.Shadow.Style + " " + shape.Shadow.Type.ToString() + "|";
                                }
                                if (this.Define1.ToUpper().Contains("阴影-X"))
                                {
                                    string_style = string_style + "阴影-X：" + shape.Shadow.OffsetX + "|";
                                }
                                if (this.Define1.ToUpper().Contains("阴影-Y"))
                                {
                                    string_style = string_style + "阴影-Y：" + shape.Shadow.OffsetY + "|";
                                }
                                if (this.Define1.Contains("阴影-模糊"))
                                {
                                    string_style = string_style + "阴影-模糊：" + shape.Shadow.Blur + "|";
                                }
                                if (this.Define1.Contains("阴影-透明度"))
                                {
                                    string_style = string_style + "阴影-透明度：" + shape.Shadow.Transparency + "|";
                                }
                                if (this.Define1.Contains("阴影-大小"))
                                {
                                    string_style = string_style + "阴影-大小：" + shape.Shadow.Size + "|";
                                }
                                if (this.Define1.Contains("阴影-颜色"))
                                {
                                    string_style = string_style + "阴影-颜色：" + shape.Shadow.ForeColor.RGB + "|";
                                }
                                Format1 += string_style;
                            }
                            // 形状填充
                            if (this.Define1.Contains("形状填充"))
                            {

                                // A hidden fill is reported as no fill even when its type would be
                                // solid or gradient.
                                string shapeFill = "";
                                // A hidden fill and a mixed fill are both reported as no fill.
                                if ((shape.Fill.Visible == MsoTriState.msoFalse) || shape.Fill.Type == MsoFillType.msoFillMixed)
                                {
                                    shapeFill = "形状填充 - 无";
                                }
                                else if (shape.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    // Keyword rules for the gradient parts match the text-fill
                                    // branch. Only the exact-match word differs, here "形状填充".
                                    shapeFill = "形状填充 - 渐变|";
                                    // When Define1 is exactly "形状填充", every gradient part is
                                    // reported.
                                    if (this.Define1.Contains("渐变填充-预设颜色") || this.Define1.Equals("形状填充"))
                                    {
                                        shapeFill += string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", shape.Fill.ForeColor.RGB.ToString(), shape.Fill.BackColor.RGB.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-类型") || this.Define1.Equals("形状填充"))
                                    {
                                        shapeFill += "类型：" + shape.Fill.Type + "|";
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-样式") || this.Define1.Equals("形状填充"))
                                    {
                                        // GradientStyle is appended through string concatenation,
                                        // which writes the enum name.
                                        shapeFill += "Style：" + shape.Fill.GradientStyle + "|";
                                    }
                                    if (this.Define1.ToUpper().Contains("渐变填充-方向") || this.Define1.Equals("形状填充"))
                                    {
                                        shapeFill += "方向：" + shape.Fill.GradientAngle + "|";
                                    }
                                }
                                else if (shape.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // Solid fill colour is always reported. Transparency follows
                                    // the same keyword-or-exact-match rule as the gradient parts.
                                    shapeFill = string.Format("形状填充 - 纯色:{0}|", shape.Fill.ForeColor.RGB.ToString());
                                    if (this.Define1.Contains("形状填充-透明度") || this.Define1.Equals("形状填充"))
                                    {
                                        shapeFill += string.Format("透明度:{0}|", shape.Fill.Transparency.ToString());
                                    }
                                }

                                // The fill part is appended after any shadow part.
                                Format1 += shapeFill;

                            }
                            // 形状轮廓
                            if (this.Define1.Contains("形状轮廓"))
                            {

                                // Line parts follow the same hidden-line rule and keyword tests as
                                // the text outline, using the shape's Line.
                                string shapeLine = "";
                                // When the line is hidden, only "无线条" is reported.
                                if (shape.Line.Visible == MsoTriState.msoFalse)
                                {
                                    shapeLine += "无线条|";
                                }
                                else
                                {
                                    if (this.Define1.ToUpper().Contains("形状边框类型"))
                                    {
                                        shapeLine += string.Format("类型:{0}|", shape.Line.Style.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("形状边框短划线类型"))
                                    {
                                        shapeLine += string.Format("短划线类型:{0}|", shape.Line.DashStyle.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("形状边框宽度"))
                                    {
                                        shapeLine += string.Format("宽度:{0}|", shape.Line.Weight.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("形状边框透明度"))
                                    {
                                        shapeLine += string.Format("透明度:{0}|", shape.Line.Transparency.ToString());
                                    }
                                    if (this.Define1.ToUpper().Contains("形状边框颜色"))
                                    {
                                        shapeLine += string.Format("颜色:{0}|", shape.Line.ForeColor.RGB.ToString());
                                    }
                                }

                                // As with the text outline, the prefix appears even when no line
                                // detail was asked for.
                                Format1 += string.Format("形状边框：{0}", shapeLine);

                            }

                            // 形状效果
                            if (this.Define1.Contains("形状效果"))
                            {

                                // 逐步判断
                                // 形状效果 - 棱台
                                if (this.Define1.Contains("棱台"))
                                {
                                    // The shape bevel tests repeat the text bevel rules, reading
                                    // shape.ThreeD instead of the font.
                                    if (this.Define1.Contains("顶部棱台"))
                                    {
                                        if (this.Define1.Contains("类型"))
                                        {
                                            Format1 += string.Format("顶部棱台类型:{0}|", shape.ThreeD.BevelTopType.ToString());
                                        }
                                        if (this.Define1.Contains("宽度"))
                                        {
                                            Format1 += string.Format("顶部棱台宽度:{0}|", shape.ThreeD.BevelTopInset.ToString());
                                        }
                                        if (this.Define1.Contains("高度"))
                                        {
                                            Format1 += string.Format("顶部棱台高度:{0}|", shape.ThreeD.BevelTopDepth.ToString());
                                        }
                                    }
                                    // ToUpper has no effect on these Chinese characters, so this
                                    // test behaves like a plain Contains.
                                    if (this.Define1.ToUpper().Contains("底部棱台"))
                                    {
                                        if (this.Define1.Contains("类型"))
                                        {
                                            Format1 += string.Format("底部棱台类型:{0}|", shape.ThreeD.BevelBottomType.ToString());
                                        }
                                        if (this.Define1.Contains("宽度"))
                                        {
                                            Format1 += string.Format("底部棱台宽度:{0}|", shape.ThreeD.BevelBottomInset.ToString());
                                        }
                                        if (this.Define1.Contains("高度"))
                                        {
                                            Format1 += string.Format("底部棱台高度:{0}|", shape.ThreeD.BevelBottomDepth.ToString());
                                        }
                                    }
                                    if (this.Define1.Contains("深度") && this.Define1.Contains("棱台深度"))
                                    {
                                        // Depth again needs the full "棱台深度" keyword.
                                        Format1 += string.Format("深度:{0}|", shape.ThreeD.Depth.ToString());
                                    }
                                    if (this.Define1.Contains("曲面图"))
                                    {
                                        if (this.Define1.Contains("曲面图大小"))
                                        {
                                            Format1 += string.Format("曲面图大小:{0}|", shape.ThreeD.ContourWidth.ToString());
                                        }
                                        if (this.Define1.Contains("曲面图颜色"))
                                        {
                                            Format1 += string.Format("曲面图颜色:{0}|", shape.ThreeD.ContourColor.RGB.ToString());
                                        }
                                    }
                                    if (this.Define1.Contains("材料"))
                                    {
                                        // The shape's preset material is written as its enum name.
                                        Format1 += string.Format("材料:{0}|", shape.ThreeD.PresetMaterial.ToString());
                                    }
                                }

                                // 形状效果 - 映像
                                if (this.Define1.Contains("映像"))
                                {
                                    // As with text effects, only the preset depends on "预设". The
                                    // other reflection values are always added.
                                    if (this.Define1.Contains("预设"))
                                    {
                                        // Unlike the text-effect branch, no "映像" label is written
                                        // before the reflection values here.
                                        Format1 += string.Format("预设:{0}|", shape.Reflection.Type.ToString());
                                    }
                                    Format1 += string.Format("透明度:{0}|", shape.Reflection.Transparency.ToString("0.00"));
                                    Format1 += string.Format("大小:{0}|", shape.Reflection.Size.ToString("0.00"));
                                    Format1 += string.Format("模糊:{0}|", shape.Reflection.Blur.ToString("0.00"));
                                    Format1 += string.Format("距离:{0}|", shape.Reflection.Offset.ToString("0.00"));
                                }

                                // 形状效果 - 柔化边缘
                                if (this.Define1.ToUpper().Contains("形状柔化边缘"))
                                {
                                    // The soft-edge radius is written with two decimals.
                                    Format1 += string.Format("柔化边缘:{0}|", shape.SoftEdge.Radius.ToString("0.00"));
                                }
                            }

                        }
                        // Same trailing '|' trim as the text-style branch.
                        return Format1.Trim(new char[] { '|' });


                    // GetCanvasText has no case in the inner switch. After its canvas listing
                    // above, a successful search therefore ends in an empty answer.
                    case WordTextFrameFindEnum.GetCanvasText:
                    // GetCanvasText and any property not handled above use the backward search. If
                    // the property is not handled in the inner switch either, the result is empty.
                    default:
                        //循环Shape查找文字
                        int index = 0;
                        //Count是第几个文字，findTextCount是实际查找到文字的个数
                        int need = findTextCount + 1 - this.Count;//实际需要找到的个数
                        // The do-while always runs Execute at least once, even when need is 1.
                        do
                        {
                            // index counts the matches found so far, starting at 1 on the first
                            // pass.
                            index++;
                            //查找 
                            if (find1.Execute(ref findText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing))
                            {
                                // Only the match at position need is read. Earlier matches only
                                // move the search window back.
                                if (index == need)
                                {
                                    switch (wpf)
                                    {
                                        case WordTextFrameFindEnum.Points:
                                            // After a successful Execute, range covers just the
                                            // matched text, so every font read below describes
                                            // that match.
                                            return (range.Font.Size).ToString();
                                        //字体
                                        case WordTextFrameFindEnum.Font:
                                            // Font names are returned as given by Word for the
                                            // matched text.
                                            return range.Font.Name;
                                        //颜色
                                        case WordTextFrameFindEnum.ColorIndex:
                                            // ColorIndex is returned as its enum name rather than
                                            // a number.
                                            return range.Font.ColorIndex.ToString();
                                        //是否加粗
                                        case WordTextFrameFindEnum.Bold:
                                            // Word returns -1 for a true font flag and 0 for
                                            // false. Multiplying by -1 makes the answer "1" for
                                            // bold and "0" for not bold.
                                            return ((int)range.Font.Bold * -1).ToString();
                                        //是否为斜体
                                        case WordTextFrameFindEnum.Italic:
                                            // Same -1/0 to 1/0 mapping as Bold.
                                            return ((int)range.Font.Italic * -1).ToString();
                                        //是否有下划线
                                        case WordTextFrameFindEnum.Underline:
                                            // Underline is returned as its enum name, for example
                                            // wdUnderlineSingle.
                                            return range.Font.Underline.ToString();
                                        //文字方向
                                        case WordTextFrameFindEnum.TextOrientation:
                                            // Orientation is returned as its enum name.
                                            return range.Orientation.ToString();
                                        //背景颜色
                                        case WordTextFrameFindEnum.ShapeFillForeColor:
                                            // This value comes from the shape's fill, not from the
                                            // matched text, and is the RGB integer in decimal.
                                            return shape.Fill.ForeColor.RGB.ToString();
                                        //形状
                                        case WordTextFrameFindEnum.AutoShapeType:
                                            // The shape type is returned as its enum name.
                                            return shape.AutoShapeType.ToString();
                                        //节编号
                                        case WordTextFrameFindEnum.SectionNumber:
                                            // get_Information returns an object, so ToString gives
                                            // the section number in text form.
                                            return range.get_Information(MSWord.WdInformation.wdActiveEndSectionNumber).ToString();

                                        //页码
                                        case WordTextFrameFindEnum.ParaNumber:
                                            // This case returns the page number where the matched
                                            // range ends.
                                            return range.get_Information(MSWord.WdInformation.wdActiveEndPageNumber).ToString();
                                        //编号的样式
                                        case WordTextFrameFindEnum.ParaNumberStyle:
                                            if (range.ListFormat.ListTemplate != null)
                                            {
                                                // Only the first list level of the template is read,
                                                // whatever level the matched text has.
                                                return range.ListFormat.ListTemplate.ListLevels[1].NumberStyle.ToString();
                                            }
                                            // Without a list template, the answer is empty and
                                            // this message goes to errMsg.
                                            errMsg = "没有设置自动编号";
                                            // This break leaves the inner switch. Since index
                                            // equals need the loop ends, and the empty result lets
                                            // WordParaFind try the next shape.
                                            break;
                                        //字体颜色
                                        case WordTextFrameFindEnum.FontColor:
                                            return range.Font.TextColor.RGB.ToString();
                                        //段落前置空行数
                                        case WordTextFrameFindEnum.LineUnitBefore:
                                            // Paragraphs here are those of the matched range,
                                            // which in practice is the paragraph holding the
                                            // match.
                                            float port1 = range.Paragraphs.LineUnitBefore;
                                            // When no line-unit spacing is set (LineUnitBefore is
                                            // 0), the value is taken from SpaceBefore in points,
                                            // counting 12 pt as one line: 24 pt gives 2.0, and 18
                                            // pt gives 1.5.
                                            return this.IsEqualFloat(port1, 0.0f) ? Math.Round((double)(range.Paragraphs.SpaceBefore / 12), 1).ToString() : port1.ToString();
                                        //段落后置空行数
                                        case WordTextFrameFindEnum.LineUnitAfter:
                                            // A non-zero LineUnitAfter is returned as it is, for
                                            // example "1".
                                            float port2 = range.Paragraphs.LineUnitAfter;
                                            // Same fallback as LineUnitBefore, using SpaceAfter: 6
                                            // pt gives 0.5.
                                            return this.IsEqualFloat(port2, 0.0f) ? Math.Round((double)(range.Paragraphs.SpaceAfter / 12), 1).ToString() : port2.ToString();
                                        //样式名称
                                        case WordTextFrameFindEnum.ParaStyle:
                                            try
                                            {
                                                // NameLocal gives the style name as shown in the
                                                // local Word language.
                                                MSWord.Style style1 = range.Paragraphs.Style;
                                                if (style1 != null)
                                                {
                                                    return style1.NameLocal;
                                                }
                                            }
                                            catch
                                            {
                                                // If reading the style as a Style object fails, the
                                                // raw Style value from Paragraphs is returned
                                                // instead.
                                                return range.Paragraphs.Style;
                                            }
                                            // Reached only when the style is null. The answer is
                                            // then empty, with this message.
                                            errMsg = "在指定的段落中没有找到样式。";
                                            // As with the numbering case, an empty answer with
                                            // this message leaves the search to the remaining
                                            // shapes.
                                            break;
                                        //首行缩进
                                        case WordTextFrameFindEnum.CharacterFirstIndent:
                                            // The first-line indent is returned in character
                                            // units, as Word reports it.
                                            return range.Paragraphs.CharacterUnitFirstLineIndent.ToString();
                                        //对齐方式
                                        case WordTextFrameFindEnum.Alignment:
                                            // Alignment is returned as its enum name.
                                            return range.Paragraphs.Alignment.ToString();
                                        //相对于页面的水平边距
                                        case WordTextFrameFindEnum.HorizontalPositionRelativeToPage:
                                            // The matched text's position from the page's left
                                            // edge, converted from points to centimetres with the
                                            // usual factor.
                                            return (range.get_Information(MSWord.WdInformation.wdHorizontalPositionRelativeToPage) * 0.03527).ToString();
                                        //Frame 文本框相对于页面的位置
                                        case WordTextFrameFindEnum.TextPositionRelativeToPage:
                                            // If the anchor does not match RelativeObj, the
                                            // message goes back as the answer text, not as errMsg.
                                            // Any other RelativeObj value skips the anchor check.
                                            switch (this.RelativeObj)
                                            {
                                                // RelativeObj is compared as an exact string in both
                                                // cases here.
                                                case "页面":
                                                    if (!shape.RelativeHorizontalPosition.Equals(MSWord.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage))
                                                    {
                                                        return "文本框的相对对齐对象未设置为页面";
                                                    }
                                                    // A matching anchor only leaves the switch. The
                                                    // centring test below still decides the answer.
                                                    break;
                                                case "页边距":
                                                    if (!shape.RelativeHorizontalPosition.Equals(MSWord.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin))
                                                    {
                                                        return "文本框的相对对齐对象未设置为页边距";
                                                    }
                                                    break;
                                            }

                                            // doc is the field set by GetKsAnswer, so this case
                                            // needs that call to have run first.
                                            var PageWidth = doc.PageSetup.PageWidth * 0.03527;//页面宽度
                                            var PageLeftMargin = doc.PageSetup.LeftMargin * 0.03527;//左边页边距
                                            var PageRightMargin = doc.PageSetup.RightMargin * 0.03527;//右边页边距
                                            var Width = shape.Width * 0.03527;//文本框宽度
                                            var Left = shape.Left * 0.03527;//文本框左边到页边距的左边的距离
                                            // The horizontal position of the matched text, not of
                                            // the shape's own edge, is used as the box's left
                                            // side.
                                            double HorizontalPosition = Convert.ToDouble(range.get_Information(MSWord.WdInformation.wdHorizontalPositionRelativeToPage)) * 0.03527;//文本框左边相对于页面左边
                                            // Difference between the left offset a box would need
                                            // to sit centred between the margins and its actual
                                            // offset from the left margin. Page 21 cm, margins
                                            // 3.17 cm each and box 10 cm: (21 - 16.34) / 2 = 2.33.
                                            // A box at 5.5 cm from the page edge is 2.33 cm from
                                            // the margin, so the difference is 0.
                                            var addwidth = (PageWidth - (PageLeftMargin + PageRightMargin + Width)) / 2.0 - (HorizontalPosition - PageLeftMargin);
                                            // A box counts as centred when it is off by less than
                                            // 1 cm either way.
                                            if (Math.Abs(addwidth) < 1.0)
                                            {
                                                // The answer is the text "true" or "false", unlike
                                                // IsExists, which never returns "false".
                                                return "true";
                                            }
                                            return "false";
                                        //对象环绕方式
                                        case WordTextFrameFindEnum.WrapFormat:
                                            // The wrap type is returned as its enum name.
                                            return shape.WrapFormat.Type.ToString();
                                        case WordTextFrameFindEnum.LockAnchor:
                                            // LockAnchor is returned as Word's tri-state value in
                                            // text form.
                                            return shape.LockAnchor.ToString();
                                    }
                                }
                                else
                                {
                                    // A successful Execute moves range onto the matched text.
                                    // Cutting range back to end at that match's start makes the
                                    // next backward Execute find the previous occurrence instead
                                    // of the same one again.
                                    range.SetRange(start, range.Start);
                                }
                            }
                            else
                            {
                                // Running out of matches before reaching need ends the loop with
                                // this error.
                                errMsg = "未找到要查找的文字'" + find + "'";
                                // The message names the search text. Only this break leaves the
                                // do-while early; the loop otherwise stops once index reaches
                                // need.
                                break;
                            }
                        }
                        while (index < need);
                        // Leaves the outer switch, so the method ends with the final empty return
                        // and whatever errMsg was set.
                        break;
                }

                
            }
            // Reached for a null TextFrame, for a property the inner switch does not handle, and
            // after the numbering, style and not-found errors.
            return string.Empty;
        }

        /// <summary>
        /// 在第textFrameNum个文本框（Shape）中查找；textFrameNum小于等于0时依次查找每个文本框，
        /// 返回第一个非空的结果，都为空时返回空串和最后一个文本框的错误信息
        /// </summary>
        private string WordParaFind(MSWord._Document doc, int textFrameNum, string find, int para, ParseParam.WordTextFrameFindEnum wpf, out string errMsg)
        {
            // Cleared so that a loop with no passes still returns a defined message.
            errMsg = string.Empty;
            // Example: textFrameNum 2 gives first and last both 2, so only that shape is searched.
            int first = textFrameNum > 0 ? textFrameNum : 1;
            // With textFrameNum 0 and 4 shapes, the loop visits shapes 1 to 4 in order.
            int last = textFrameNum > 0 ? textFrameNum : doc.Shapes.Count;
            for (int i = first; i <= last; i++)
            {
                object index = i;
                // Shapes.Range takes its index by reference, hence the boxed copy above. The
                // result is a one-shape ShapeRange.
                MSWord.ShapeRange shape = doc.Shapes.Range(ref index);
                // errMsg is overwritten on every pass, so after a failed walk only the last
                // shape's message remains.
                string content = ShapeFind(shape, find, para, wpf, out errMsg);
                if (!string.IsNullOrEmpty(content))
                {
                    // A non-empty content wins even if ShapeFind set a message, so this clears it
                    // before returning.
                    errMsg = string.Empty;
                    return content;
                }
            }
            // An empty result here reaches GetKsAnswer as an error when errMsg was set, or as an
            // empty answer when it was not.
            return string.Empty;
        }
    }
}
