/*
 * Reads a property of the shapes in a Word document through COM and returns it as text in a
 * KsAnswerOfString, with failures reported in ErrInfo instead of thrown. GetKsAnswer checks the
 * document and the property key, builds the shape list (all of doc.Shapes, or the inline and
 * floating shapes whose size falls in the range given in Define2, found by GetShapesBySize and
 * FindShapeBySize), then either formats attributes through GetShapeAttr or walks the shapes,
 * opening groups, and asks GetRes about each one. ShapeNum picks one shape by its 1-based
 * position, with 0 meaning all of them, and Find narrows GetRes to shapes whose type name it
 * contains. Sizes and positions are turned from points into centimetres with the factor 0.03527.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalmeNo.ParseParam;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using Shape = Microsoft.Office.Interop.Word.Shape;
using ShapeRange = Microsoft.Office.Interop.Word.ShapeRange;

namespace DalmeNo.Com
{
    /// <summary>
    /// Settings come from inherited members (OpvbKey.PropKey, Define2, Define3, ShapeNum, Find);
    /// GetKsAnswer is the entry point and the other methods are helpers it calls.
    /// </summary>
    class WordParseParamOfShapeCom : AbstractWordParseParamOfShape
    {
        /// <summary>
        /// Each early exit returns the answer with ErrInfo set and KsAnswerTxt not yet filled.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();
            //判断解析对象的类型
            _Document doc = obj as _Document;
            if (doc == null)
            {
                ksAnswerOfString.ErrInfo = "[WordParseParamOfShapeCom]不是要求的MSWord._Document类型";
                return ksAnswerOfString;
            }

            WordShapeEnu MyPropKey = WordShapeEnu.NotSupport;
            try
            {
                // The key name is matched case-insensitively; a name that is not a WordShapeEnu
                // member makes Enum.Parse throw, and both that and an explicit NotSupport end with
                // the same error.
                MyPropKey = (WordShapeEnu)Enum.Parse(typeof(WordShapeEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                MyPropKey = WordShapeEnu.NotSupport;
            }
            if (MyPropKey == WordShapeEnu.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            try
            {
                List<Object> shapes = new List<Object>();
                // With a size range in Define2 the list mixes inline and floating shapes, inline
                // ones first; otherwise it is doc.Shapes in order, so list positions match the
                // Range indexes used below.
                if (!string.IsNullOrEmpty(this.Define2))
                {
                    shapes = GetShapesBySize(doc, this.Define2);
                }
                else
                {
                    foreach (var item in doc.Shapes)
                    {
                        shapes.Add(item);
                    }
                }
                int count = shapes.Count;
                // ShapeNum is 1-based and 0 means every shape; for example, with 3 shapes a
                // ShapeNum of 4 stops here, while 0 never does.
                if (count < ShapeNum)
                {
                    ksAnswerOfString.ErrInfo = "文档中没有第'" + ShapeNum + "'个Shape!";
                    return ksAnswerOfString;
                }
                if (MyPropKey == WordShapeEnu.ShapeAttr)
                {
                    // For ShapeAttr, Define3 is either the literal count request or a set of
                    // attribute keywords handed to GetShapeAttr.
                    if (Define3.Equals("图形数量"))
                    {
                        ksAnswerOfString.KsAnswerTxt = shapes.Count.ToString();
                    }
                    else
                    {
                        // With ShapeNum 0 the attribute strings of all shapes are appended one
                        // after another; otherwise only the chosen shape's string is used.
                        if(ShapeNum==0)
                        {
                            foreach (var item in shapes)
                            {
                                ksAnswerOfString.KsAnswerTxt
                                    = ksAnswerOfString.KsAnswerTxt + GetShapeAttr(item, Define3);
                            }
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerTxt
                                = ksAnswerOfString.KsAnswerTxt + GetShapeAttr(shapes[ShapeNum - 1], Define3);
                        }
                        
                    }
                }
                else
                {
                    //图形起始编号
                    int i = 1;
                    int shapescount = count;
                    if (ShapeNum > 0)
                    {
                        // Setting both the start and the end to ShapeNum makes the loop run once
                        // for that shape; e.g. ShapeNum 2 visits only i = 2, while ShapeNum 0
                        // visits 1 to count.
                        i = shapescount = ShapeNum;
                    }
                    
                    for(;i<=shapescount;i++)
                    {
                        // With a size filter in Define2 the shape is taken from the filtered list
                        // and looked up in doc.Shapes by its name.
                        var shapes1 = doc.Shapes;
                        object oid = i;
                        if (!string.IsNullOrEmpty(this.Define2))
                        {
                            Shape picked = shapes[i - 1] as Shape;
                            if (picked == null)
                            {
                                // Without a ShapeNum every shape is scanned, so an inline picture
                                // is passed over.
                                if (ShapeNum <= 0)
                                {
                                    continue;
                                }
                                ksAnswerOfString.ErrInfo = "第'" + i + "'个图形是嵌入型图片，不支持该属性!";
                                return ksAnswerOfString;
                            }
                            oid = picked.Name;
                        }
                        // The shape is fetched as a ShapeRange so that a group can be opened
                        // through GroupItems.
                        ShapeRange s = shapes1.Range(ref oid);
                        if(s.Type== MsoShapeType.msoGroup)
                        {
                            // Group members are checked one by one with doc passed as null, so
                            // page-based properties skip them; the first member that sets flag
                            // ends the whole call.
                            for (int j = 1; j <= s.GroupItems.Count;j++ )
                            {
                                var shapes2 = s.GroupItems;
                                oid = j;
                                ShapeRange shape = shapes2.Range(ref oid);
                                bool flag = false;
                                ksAnswerOfString = GetRes(MyPropKey, shape, ksAnswerOfString,ref flag,null);
                                if(flag)
                                {
                                    return ksAnswerOfString;
                                }
                            }
                        }
                        else
                        {
                            bool flag = false;
                            // Ungrouped shapes get the document so ShapeAndPageEqualsWidth can
                            // compare them against the page width.
                            ksAnswerOfString = GetRes(MyPropKey, s, ksAnswerOfString, ref flag,doc);
                            if (flag)
                            {
                                return ksAnswerOfString;
                            }
                        }
                    }
                }
                // Accumulating answers such as canvas item names leave a trailing '|', which is
                // removed here; a null answer becomes an empty string.
                ksAnswerOfString.KsAnswerTxt = ksAnswerOfString.KsAnswerTxt == null ? "" : ksAnswerOfString.KsAnswerTxt.TrimEnd(new char[] { '|' });
            }
            catch
            {
                // Any COM or conversion exception from the steps above, including ones raised
                // inside GetShapeAttr and GetRes, ends here with this generic error text.
                ksAnswerOfString.ErrInfo = "无效属性信息";
            }
            return ksAnswerOfString;
        }

        //尺寸单位：厘米
        private bool FindShapeBySize(object s, string yuanShapeSize)
        {
            bool flag = false;
            try
            {
                // The range text has a width part and a height part separated by '、', each with a
                // low and a high bound; e.g. "宽:5-6、高:3-4" splits into ["5","6"] and ["3","4"].
                // Text lacking either part or bound throws, and the method then returns false.
                string[] yuanWidth = (yuanShapeSize.Split('、')[0]).Split(new string[] { "宽", ":", "：", "、", "-" }, StringSplitOptions.RemoveEmptyEntries);
                string[] yuanHeight = (yuanShapeSize.Split('、')[1]).Split(new string[] { "高", ":", "：", "、", "-" }, StringSplitOptions.RemoveEmptyEntries);

                var width = s.GetType().InvokeMember(
                        "Width",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        s,
                        null
                        );
                // Width is read late-bound so the same code serves InlineShape and Shape objects;
                // points times 0.03527 gives centimetres.
                double shapeWidth = Convert.ToDouble(width) * 0.03527;

                var height = s.GetType().InvokeMember(
                        "Height",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        s,
                        null
                        );
                double shapeHeight = Convert.ToDouble(height) * 0.03527;

                //厘米
                double sWidth = Convert.ToDouble((shapeWidth / (Convert.ToDouble(s.GetType().InvokeMember(
                    "ScaleWidth",
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    s,
                    null
                    )) / 100)).ToString("0.00"));
                // Dividing by the scale percent gives the size at 100 percent scale, rounded to
                // two decimals, for width above and height here; e.g. a shape shown 3.00 cm wide
                // at ScaleWidth 50 counts as 6.00 cm.
                double sHeight = Convert.ToDouble((shapeHeight / (Convert.ToDouble(s.GetType().InvokeMember(
                    "ScaleHeight",
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    s,
                    null
                    )) / 100)).ToString("0.00"));
                // Both bounds are inclusive, so with the range "宽:5-6、高:3-4" a 6.00 cm by 3.00 cm
                // shape matches.
                if (Convert.ToDouble(yuanWidth[0]) <= sWidth && Convert.ToDouble(yuanWidth[1]) >= sWidth
                    && Convert.ToDouble(yuanHeight[0]) <= sHeight && Convert.ToDouble(yuanHeight[1]) >= sHeight)
                {
                    flag = true;
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Builds a '|'-separated list of labelled values for each keyword found in attr; keywords
        /// are matched by substring, so one attr can ask for several values at once.
        /// </summary>
        private string GetShapeAttr(Object s, string attr)
        {
            string result = "";
            //图片超链接
            if (attr.Contains("Hyperlink") && s.GetType().InvokeMember(
                    "Hyperlink",
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    s,
                    null
                    )!=null)
            {
                // The Hyperlink getter in the condition above is outside this try, so an exception
                // from it reaches GetKsAnswer's handler; failures while reading the link's fields
                // only drop the parts not yet added.
                try
                {
                    // "HyperlinkName" and "HyperlinkAddress" both contain "Hyperlink", so they
                    // pass the outer check; ScreenTip is read only when attr also contains
                    // "Hyperlink".
                    if (attr.Contains("HyperlinkName"))
                    {
                        result = result + string.Format("图形超链接名称:{0}|", ((string)s.GetType().InvokeMember(
                            "Name",
                            System.Reflection.BindingFlags.GetProperty,
                            null,
                            s.GetType().InvokeMember(
                                "Hyperlink",
                                System.Reflection.BindingFlags.GetProperty,
                                null,
                                s,
                                null
                                ),
                            null
                            )).ToString());
                    }
                    if (attr.Contains("HyperlinkAddress"))
                    {
                        result = result + string.Format("图形超链接地址:{0}|", ((string)s.GetType().InvokeMember(
                            "Address",
                            System.Reflection.BindingFlags.GetProperty,
                            null,
                            s.GetType().InvokeMember(
                                "Hyperlink",
                                System.Reflection.BindingFlags.GetProperty,
                                null,
                                s,
                                null
                                ),
                            null
                            )).ToString());
                    }
                    if (attr.Contains("ScreenTip"))
                    {
                        result = result + string.Format("屏幕提示文字:{0}|", ((string)s.GetType().InvokeMember(
                            "ScreenTip",
                            System.Reflection.BindingFlags.GetProperty,
                            null,
                            s.GetType().InvokeMember(
                                "Hyperlink",
                                System.Reflection.BindingFlags.GetProperty,
                                null,
                                s,
                                null
                                ),
                            null
                            )).ToString());
                    }
                }
                catch { }
            }
            //图形环绕类型
            if (attr.Contains("环绕方式"))
            {
                // The default stands for an inline picture: an object with no WrapFormat, such as
                // an InlineShape, makes the late-bound read throw and this label is kept.
                string wrapType = "嵌入型";
                try
                {
                    WdWrapType WordWrapType=(WdWrapType)s.GetType().InvokeMember(
                        "Type",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        s.GetType().InvokeMember(
                            "WrapFormat",
                            System.Reflection.BindingFlags.GetProperty,
                            null,
                            s,
                            null
                            ),
                        null);
                    // The enum member name, e.g. wdWrapSquare, is reported rather than its number.
                    string StrWrapType = WordWrapType.ToString();
                    wrapType = StrWrapType;
                }
                catch { }

                result = result + string.Format("环绕方式:{0}|", wrapType);
            }
            // Trimming drops the trailing separator, so a lone wrap request returns "环绕方式:嵌入型"
            // with no '|'.
            return result.Trim(new char[] { '|' });
        }

        /// <summary>
        /// Collects matching inline shapes first, then matching floating shapes taken from the
        /// highest index down, so the floating ones appear in reverse index order.
        /// </summary>
        private List<Object> GetShapesBySize(_Document doc, string size)
        {
            List<Object> lst = new List<object>();

            foreach (InlineShape shape in doc.InlineShapes)
            {
                // An empty size accepts every shape, though GetKsAnswer calls this only with a
                // non-empty one.
                if (string.IsNullOrEmpty(size) ||FindShapeBySize(shape, size))
                {
                    lst.Add(shape);
                }
            }
            // To measure a floating shape with the same code as inline ones, each is converted to
            // an InlineShape and back to a Shape, with its wrap type saved first and restored
            // after; the Shape added to the list is the re-converted object.
            for (int i = doc.Shapes.Count; i > 0; i--)
            {
                var myref = doc.Shapes;
                object oid = i;
                WdWrapType wrapType = myref.Range(ref oid).WrapFormat.Type;

                var myref1 = doc.Shapes;
                object oid1 = i;
                InlineShape shape = myref1.Range(ref oid1).ConvertToInlineShape();

                bool flag = string.IsNullOrEmpty(size) || FindShapeBySize(shape, size);
                Shape s = shape.ConvertToShape();
                s.WrapFormat.Type = wrapType;
                if (flag)
                {
                    lst.Add(s);
                }
            }
            return lst;
        }

        /// <summary>
        /// 图形对齐位置：Left/Top 为 WdShapePosition 的特殊值时给出其名称，否则给出厘米数
        /// </summary>
        private string ShapePosition(float pos)
        {
            // Requiring an integral value keeps a fractional position from matching an enum member
            // after truncation; any other value becomes centimetres, e.g. 72 points gives "2.54".
            if (Enum.IsDefined(typeof(WdShapePosition), (int)pos) && pos == (int)pos)
            {
                return ((WdShapePosition)(int)pos).ToString();
            }
            return (pos * 0.03527).ToString("0.00");
        }

        /// <summary>
        /// 取一个图形的属性值。单个图形的属性（颜色、尺寸、类型等）取到即置 flag 结束查找；
        /// “是否存在”一类的属性在找到时答 true 并结束，否则答 false 继续查下一个图形；
        /// GetAllCanvasItemsName 累加所有画布中的图形名称。Find 不为空时只看类型名（AutoShapeType 或 Type）含 Find 的图形。
        /// doc 为空（组合中的图形）时，与页面比较的属性跳过该图形。
        /// </summary>
        private KsAnswerOfString GetRes(WordShapeEnu propKey, ShapeRange shape, KsAnswerOfString ksAnswer, ref bool flag, _Document doc)
        {
            bool isCanvas = shape.Type == MsoShapeType.msoCanvas;
            // Find is compared by substring with the names of AutoShapeType and Type, e.g. Find
            // "msoShapeOval" selects oval autoshapes; the canvas cases in the first switch ignore
            // it.
            bool selected = string.IsNullOrEmpty(Find) || Find.Contains(shape.AutoShapeType.ToString()) || Find.Contains(shape.Type.ToString());
            switch (propKey)
            {
                // For yes/no keys a false answer leaves flag unset, so the caller moves on and the
                // next shape overwrites the text; the result is true at the first match, otherwise
                // the last shape's false.
                case WordShapeEnu.IsCanvasContainsItems:
                    ksAnswer.KsAnswerTxt = (isCanvas && shape.CanvasItems.Count > 0).ToString().ToLower();
                    flag = ksAnswer.KsAnswerTxt == "true";
                    return ksAnswer;
                case WordShapeEnu.IsCanvasItemsContainText:
                    ksAnswer.KsAnswerTxt = "false";
                    if (isCanvas)
                    {
                        foreach (Shape item in shape.CanvasItems)
                        {
                            string text = string.Empty;
                            try
                            {
                                text = item.TextFrame.TextRange.Text ?? string.Empty;
                            }
                            catch (Exception)
                            {
                            }
                            // Here Find is the text to look for, not a type filter; a null Find
                            // becomes empty, and every string contains the empty string, so any
                            // canvas item then matches. Items whose TextFrame cannot be read count
                            // as having no text.
                            if (text.Contains(Find ?? string.Empty))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                flag = true;
                                break;
                            }
                        }
                    }
                    return ksAnswer;
                case WordShapeEnu.IsDocContainShapeOfMsoLine:
                    ksAnswer.KsAnswerTxt = (shape.Type == MsoShapeType.msoLine).ToString().ToLower();
                    flag = ksAnswer.KsAnswerTxt == "true";
                    return ksAnswer;
                // Names from every canvas are appended with a '|' each and flag is never set, so
                // all shapes are visited and GetKsAnswer trims the last separator.
                case WordShapeEnu.GetAllCanvasItemsName:
                    if (isCanvas)
                    {
                        foreach (Shape item in shape.CanvasItems)
                        {
                            ksAnswer.KsAnswerTxt += item.Name + "|";
                        }
                    }
                    return ksAnswer;
                case WordShapeEnu.CanvasShapeWidth_CM:
                case WordShapeEnu.CanvasShapeHeight_CM:
                    // A shape that is not a canvas leaves the answer and flag unchanged, so the
                    // search goes on to the next shape.
                    if (isCanvas)
                    {
                        float size = propKey == WordShapeEnu.CanvasShapeWidth_CM ? shape.Width : shape.Height;
                        ksAnswer.KsAnswerTxt = (size * 0.03527).ToString("0.00");
                        flag = true;
                    }
                    return ksAnswer;
            }
            // Shapes rejected by Find are skipped without setting flag, so the caller keeps
            // looking.
            if (!selected)
            {
                return ksAnswer;
            }
            switch (propKey)
            {
                case WordShapeEnu.FillForeColor:
                    // RGB is Word's packed colour integer written in decimal; e.g. pure red gives
                    // "255".
                    ksAnswer.KsAnswerTxt = shape.Fill.ForeColor.RGB.ToString();
                    break;
                case WordShapeEnu.ShapeWidth_CM:
                    ksAnswer.KsAnswerTxt = (shape.Width * 0.03527).ToString("0.00");
                    break;
                case WordShapeEnu.ShapeHeight_CM:
                    ksAnswer.KsAnswerTxt = (shape.Height * 0.03527).ToString("0.00");
                    break;
                case WordShapeEnu.ShapeAndPageEqualsWidth:
                    if (doc == null)
                    {
                        return ksAnswer;
                    }
                    // Widths within one point count as equal.
                    ksAnswer.KsAnswerTxt = (Math.Abs(shape.Width - doc.PageSetup.PageWidth) < 1).ToString().ToLower();
                    break;
                case WordShapeEnu.AutoShapeType_LineDashStyle:
                    ksAnswer.KsAnswerTxt = string.Format("{0}|{1}", shape.AutoShapeType, shape.Line.DashStyle);
                    break;
                case WordShapeEnu.AutoShapeType_FillForeColor:
                    ksAnswer.KsAnswerTxt = string.Format("{0}|{1}", shape.AutoShapeType, shape.Fill.ForeColor.RGB);
                    break;
                case WordShapeEnu.ShapeType:
                    ksAnswer.KsAnswerTxt = shape.Type.ToString();
                    break;
                case WordShapeEnu.EndArrowheadStyle_LineForeColor:
                    ksAnswer.KsAnswerTxt = string.Format("{0}|{1}", shape.Line.EndArrowheadStyle, shape.Line.ForeColor.RGB);
                    break;
                case WordShapeEnu.ShapeAlign:
                    // Gives horizontal anchor, left, vertical anchor and top, each position being
                    // either a WdShapePosition name or centimetres from ShapePosition.
                    ksAnswer.KsAnswerTxt = string.Format("{0}|{1}|{2}|{3}", shape.RelativeHorizontalPosition, ShapePosition(shape.Left), shape.RelativeVerticalPosition, ShapePosition(shape.Top));
                    break;
                default:
                    ksAnswer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            // Every case of this switch, the unsupported default included, ends the search at the
            // first selected shape.
            flag = true;
            return ksAnswer;
        }
    }
}
