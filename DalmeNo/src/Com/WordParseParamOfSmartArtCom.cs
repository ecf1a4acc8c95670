/*
 * Reads SmartArt properties from a Word document over COM and returns them as a KsAnswerOfString
 * holding either answer text or an error message. GetKsAnswer checks the document, turns
 * OpvbKey.PropKey into a WordSmartArtEnum value and hands supported values to GetSmartArtPropVal.
 * GetSmartArtPropVal finds the SmartArtNum-th SmartArt, answers whole-diagram properties itself
 * and delegates to the SmartArtAttr, NodeAttr, NodeTextAttr and ShapeCustomAttr helpers. Those
 * helpers read the query keywords in Define1, Define2 and Find and build '|'-separated text from
 * the shape, node or node text. Every COM call runs inside GetKsAnswer's try block, so a failure
 * deep in a helper becomes a generic error rather than an exception.
 */
using System;
using MSWord = Microsoft.Office.Interop.Word;
using MSOffice = Microsoft.Office.Core;
using DalmeNo.ParseParam;


namespace DalmeNo.Com
{
    partial class WordParseParamOfSmartArtCom : AbstractWordParseParamOfSmartArt
    {
        /// <summary>
        /// Entry point: it always returns an answer object and never throws. Either KsAnswerTxt or
        /// ErrInfo is set, never both, so callers can tell success from failure by checking
        /// ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString kasItem = new KsAnswerOfString();

            // The argument must be a Word Document COM object. Anything else, including null,
            // fails the 'as' cast and is reported at once, before any property key is parsed.
            MSWord.Document doc = obj as MSWord.Document;
            if (doc == null)
            {
                kasItem.ErrInfo = "[WordParseParamOfSmartArtCom]不是要求的MSWord.Document类型";
                return kasItem;
            }
            // NotSupport doubles as the failure marker, so an unknown key and a key that names
            // NotSupport itself take the same rejection path below.
            WordSmartArtEnum vbcType = WordSmartArtEnum.NotSupport;
            try
            {
                // The property key is matched to an enum name case-insensitively, so
                // "smartartlayout" selects SmartArtLayout. Parse errors are swallowed and mapped
                // to NotSupport.
                vbcType = (WordSmartArtEnum)Enum.Parse(typeof(WordSmartArtEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception) { vbcType = WordSmartArtEnum.NotSupport; }
            if (vbcType == WordSmartArtEnum.NotSupport)
            {
                kasItem.ErrInfo = "不支持的属性类型！";
                return kasItem;
            }
            try
            {
                string errMsg = string.Empty;
                // All recognised property types share one call. The switch only acts as a
                // whitelist: any other enum value falls to the default branch and gets a "无效的属性类型"
                // message naming the value.
                switch (vbcType)
                {
                    case WordSmartArtEnum.IsExistsSmartArt:
                    case WordSmartArtEnum.SmartArtLayout://Word SmartArt布局
                    case WordSmartArtEnum.SmartArtNodeText://节点文本
                    case WordSmartArtEnum.SmartArtQuickStyle://SmartArt快速样式
                    case WordSmartArtEnum.SmartArtColor://SmartArt颜色
                    case WordSmartArtEnum.SmartArtNodeCount://节点数量
                    case WordSmartArtEnum.SmartArtSubNodeCount://子节点数量
                    case WordSmartArtEnum.SmartArtNodeFontSize://节点字号
                    case WordSmartArtEnum.SmartArtNodeFontBold://节点加粗
                    case WordSmartArtEnum.SmartArtSubNodeFontSize://子节点字号
                    case WordSmartArtEnum.SmartArtNodeFindSubTextColor://节点查找子文本颜色
                    case WordSmartArtEnum.SmartArtSubNodeFontName://子节点字体
                    case WordSmartArtEnum.SmartArtNodeFontName://节点字体
                    case WordSmartArtEnum.SmartArtCustomAttr://自定义属性
                    case WordSmartArtEnum.SmartArtNodeCustomAttr://节点自定义属性
                    case WordSmartArtEnum.SmartArtNodeTextCustomAttr://节点Text自定义属性
                    case WordSmartArtEnum.SmartArtShapeCustomAttr://节点shape自定义属性
                    case WordSmartArtEnum.WrapFormat:// Word环绕方式
                        {
                            string res = GetSmartArtPropVal(doc, vbcType, out errMsg);
                            // An error message wins over the returned text, so a helper that sets
                            // errMsg and also returns partial text yields only ErrInfo.
                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                kasItem.ErrInfo = errMsg;
                            }
                            else
                            {
                                kasItem.KsAnswerTxt = res;
                            }
                        }
                        break;
                    default:
                        kasItem.ErrInfo = "无效的属性类型[" + vbcType.ToString() + "]";
                        break;
                }
            }
            catch
            {
                // Catches every exception thrown during the lookup, for example a COM failure or a
                // non-numeric Define2 in Convert.ToInt32. The specific cause is lost and only this
                // fixed message is reported.
                kasItem.ErrInfo = "无效属性信息";
            }
            return kasItem;
        }

        /// <summary>
        /// Reports the SmartArt frame's width and/or height from keywords in Define1. The shape is
        /// dynamic because it may be an InlineShape or a floating Shape; both expose Width and
        /// Height in points.
        /// </summary>
        private string SmartArtAttr(dynamic shape)
        {
            string KsAnswerTxt = "";
            string pChart = "0.00";
            // A numeric format string can follow "尺寸格式：" and runs up to the first "####". For
            // example, Define1 "宽高尺寸格式：0.0####" gives the format "0.0". Without the marker, two
            // decimals are used.
            if (Define1.Contains("尺寸格式："))
            {
                string ss = Define1.Substring(Define1.IndexOf("尺寸格式：") + "尺寸格式：".Length);
                pChart = ss.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }

            if (Define1.Contains("宽"))
            {
                // Points are multiplied by 0.03527 to give centimetres. For example, a 72-point
                // width becomes 2.53944, which the default format renders as "2.54".
                KsAnswerTxt = (string)(KsAnswerTxt + ((shape.Width * 0.03527).ToString(pChart) + "#"));
            }

            if (Define1.Contains("高"))
            { KsAnswerTxt = (string)(KsAnswerTxt + ((shape.Height * 0.03527).ToString(pChart) + "#")); }

            // Width comes before height, and each is followed by '#'. Trimming the final '#'
            // leaves "3.5#1.8" for a 100×50-point frame with format "0.0", or a single value when
            // only one keyword is present.
            return KsAnswerTxt.Trim('#');
        }

        /// <summary>
        /// Describes one node of the SmartArt. Define1 chooses which properties to report, and the
        /// output joins "label:value" parts with '|'. A missing node is signalled through msg with
        /// an empty return, which GetKsAnswer turns into ErrInfo.
        /// </summary>
        private string NodeAttr(MSOffice.SmartArt sa, ref string msg)
        {
            // SmartArtNodeNum is a 1-based index into the top-level nodes. Only the upper bound is
            // checked here.
            if (sa.Nodes.Count < this.SmartArtNodeNum)
            {
                msg = "要找的节点不存在！";
                return string.Empty;
            }
            string KsAnswerTxt = "";
            MSOffice.SmartArtNode item = null;
            // A blank Define2 selects the top-level node itself. Otherwise Define2 is the 1-based
            // index of a child under that node, so Define2 "2" with SmartArtNodeNum 3 reads node
            // 3-2.
            if (string.IsNullOrWhiteSpace(Define2))
            {
                item = sa.Nodes[this.SmartArtNodeNum];
            }
            else
            {
                // Convert.ToInt32 throws on non-numeric text. That exception escapes this method
                // and is caught by GetKsAnswer.
                int index = Convert.ToInt32(Define2);
                if (sa.Nodes[this.SmartArtNodeNum].Nodes.Count < index)
                {
                    msg = string.Format("要找的节点{0}-{1}不存在！", this.SmartArtNodeNum.ToString(), this.Define2);
                    return string.Empty;
                }
                item = sa.Nodes[this.SmartArtNodeNum].Nodes[index];
            }

            // The node's shape range supplies the geometry, shadow, fill, outline and 3-D values
            // read below. Text-related values come from item.TextFrame2 instead.
            MSOffice.ShapeRange shape = item.Shapes;

            // The size block is entered only when Define1 contains "形状大小". Inside it, the "Width"
            // and "Height" keywords each add their own part.
            if (Define1.Contains("形状大小"))
            {
                string pChart = "0.00";
                if (Define1.Contains("尺寸格式："))
                {
                    string ss = Define1.Substring(Define1.IndexOf("尺寸格式：") + "尺寸格式：".Length);
                    pChart = ss.Substring(0, ss.IndexOf(')'));
                }

                // Any failure in the size block is swallowed. Whatever size text was appended
                // before the failure stays in the result, and the remaining property checks still
                // run.
                try
                {
                    System.Threading.Thread.Sleep(500);
                    if (Define1.Contains("Width"))
                    {
                        // The width goes through Utils.ScoringConst.PToCm before it is compared or
                        // printed. The same conversion is used for height.
                        double res = Utils.ScoringConst.PToCm(shape.Width);

                        // With "Width介于", the range text runs from after the keyword up to the
                        // next '|' or the end. For example, "Width介于2-3|Height" gives begin 2 and
                        // end 3, and a converted width of 2.5 yields "宽介于2-3：True|".
                        if (Define1.Contains("Width介于"))
                        {
                            string span = Define1.Substring(Define1.IndexOf("Width介于") + "Width介于".Length);
                            int indexEndEx = span.IndexOf('|');
                            if (indexEndEx != -1)
                            {
                                span = span.Substring(0, indexEndEx);
                            }
                            // The bounds are split on '-', so they must be written without signs.
                            // Both ends are inclusive in the comparison.
                            double begin = Convert.ToDouble(span.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]);
                            double end = Convert.ToDouble(span.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1]);
                            KsAnswerTxt = KsAnswerTxt + string.Format("宽介于{0}-{1}：{2}|", begin, end, (res >= begin && res <= end));
                        }
                        else
                        {
                            // Without a range keyword, the converted width is printed with default
                            // double formatting instead of a true/false verdict.
                            KsAnswerTxt = KsAnswerTxt + string.Format("宽:{0}|", Utils.ScoringConst.PToCm(shape.Width).ToString());
                        }
                    }
                    // Height follows exactly the same rules as width, using the "Height介于" keyword
                    // and the "高" labels.
                    if (Define1.Contains("Height"))
                    {
                        double res = Utils.ScoringConst.PToCm(shape.Height);
                        if (Define1.Contains("Height介于"))
                        {

                            string span = Define1.Substring(Define1.IndexOf("Height介于") + "Height介于".Length);
                            int indexEndEx = span.IndexOf('|');
                            if (indexEndEx != -1)
                            {
                                span = span.Substring(0, indexEndEx);
                            }

                            double begin = Convert.ToDouble(span.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]);
                            double end = Convert.ToDouble(span.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1]);
                          
                            KsAnswerTxt = KsAnswerTxt + string.Format("高介于{0}-{1}：{2}|", begin, end, (res >= begin && res <= end));
                        }
                        else
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("高:{0}|", Utils.ScoringConst.PToCm(shape.Height).ToString());
                        }
                    }
                }
                catch
                { }
            }
            // AutoShapeType is an Office enum, so ToString gives its member name for the node
            // shape.
            if (Define1.Contains("节点形状"))
            {
                KsAnswerTxt = KsAnswerTxt + string.Format("形状:{0}|", item.Shapes.AutoShapeType.ToString());
            }
            // The node's full text comes from TextFrame2, independent of the shape range used
            // elsewhere.
            if (Define1.Contains("节点文本"))
            {
                KsAnswerTxt = KsAnswerTxt + string.Format("文本:{0}|", item.TextFrame2.TextRange.Text);
            }
            //alignment
            if (Define1.Contains("段落对齐方式"))
            {
                // Reports the paragraph alignment of the node's text range as an enum name.
                KsAnswerTxt = KsAnswerTxt + string.Format("段落对齐方式:{0}|", item.TextFrame2.TextRange.ParagraphFormat.Alignment.ToString());
            }
            // The shadow parts are built in a temporary string and appended together. Each
            // requested sub-item is driven by its own keyword.
            if (Define1.Contains("阴影"))//阴影
            {
                string KsAnswerTxt_Temp = "";
                if (Define1.Contains("阴影样式"))
                {
                    KsAnswerTxt_Temp = "阴影-预设样式：" + shape.Shadow.Style + " " + shape.Shadow.Type.ToString() + "|";
                }
                // ToUpper leaves the Chinese text unchanged but lets a lowercase "阴影-x" in Define1
                // match as well.
                if (Define1.ToUpper().Contains("阴影-X"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-X：" + shape.Shadow.OffsetX + "|";
                }
                if (Define1.ToUpper().Contains("阴影-Y"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-Y：" + shape.Shadow.OffsetY + "|";
                }
                if (Define1.Contains("阴影-模糊"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-模糊：" + shape.Shadow.Blur + "|";
                }
                if (Define1.Contains("阴影-透明度"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-透明度：" + shape.Shadow.Transparency + "|";
                }
                KsAnswerTxt = KsAnswerTxt + KsAnswerTxt_Temp;
            }
            // Only one fill kind is reported, based on Fill.Type: mixed, gradient or solid. Any
            // other fill type adds nothing.
            if (Define1.Contains("形状填充"))//形状填充
            {
                string KsAnswerTxt_Temp = "";
                // A mixed fill type is reported as no fill. This text has no trailing '|', unlike
                // the other branches.
                if (shape.Fill.Type == MSOffice.MsoFillType.msoFillMixed)
                {
                    KsAnswerTxt_Temp = "形状填充 - 无";
                }
                else if (shape.Fill.Type == MSOffice.MsoFillType.msoFillGradient)//渐变填充
                {
                    KsAnswerTxt_Temp = "形状填充 - 渐变|";
                    // If Define1 is exactly "形状填充", every gradient detail is included. Otherwise
                    // each detail needs its own keyword.
                    if (Define1.Contains("渐变填充-预设颜色") || Define1.Equals("形状填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", shape.Fill.ForeColor.RGB.ToString(), shape.Fill.BackColor.RGB.ToString());
                    }
                    if (Define1.ToUpper().Contains("渐变填充-类型") || Define1.Equals("形状填充"))
                    {
                        // Inside this branch Fill.Type is always the gradient value, so this part
                        // always prints that same type name.
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "类型：" + shape.Fill.Type + "|";
                    }
                    if (Define1.ToUpper().Contains("渐变填充-样式") || Define1.Equals("形状填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "Style：" + shape.Fill.GradientStyle.ToString() + "|";
                    }
                    if (Define1.ToUpper().Contains("渐变填充-方向") || Define1.Equals("形状填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "方向：" + shape.Fill.GradientAngle + "|";
                    }
                }
                else if (shape.Fill.Type == MSOffice.MsoFillType.msoFillSolid)//是否纯色填充
                {
                    // A solid fill always reports its foreground RGB as an integer. Transparency
                    // is added only on request.
                    KsAnswerTxt_Temp = string.Format("形状填充 - 纯色:{0}|", shape.Fill.ForeColor.RGB.ToString());
                    if (Define1.Contains("形状填充-透明度") || Define1.Equals("形状填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("透明度:{0}|", shape.Fill.Transparency.ToString());
                    }
                }
                KsAnswerTxt = KsAnswerTxt + KsAnswerTxt_Temp;
            }
            // If the outline is hidden, only "无线条|" is reported and the style keywords are
            // ignored.
            if (Define1.Contains("形状轮廓"))//形状轮廓：边框
            {
                string KsAnswerTxt_Temp = "";
                if (shape.Line.Visible == MSOffice.MsoTriState.msoFalse)
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "无线条|";
                }
                else
                {
                    if (Define1.ToUpper().Contains("形状边框类型"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("类型:{0}|", shape.Line.Style.ToString());
                    }
                    if (Define1.ToUpper().Contains("形状边框短划线类型"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("短划线类型:{0}|", shape.Line.DashStyle.ToString());
                    }
                    if (Define1.ToUpper().Contains("形状边框宽度"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("宽度:{0}|", shape.Line.Weight.ToString());
                    }
                    if (Define1.ToUpper().Contains("形状边框透明度"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("透明度:{0}|", shape.Line.Transparency.ToString());
                    }
                    if (Define1.ToUpper().Contains("形状边框颜色"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("颜色:{0}|", shape.Line.ForeColor.RGB.ToString());
                    }
                }
                // The outline section starts with "形状边框：" but has no separator before it. It
                // therefore runs straight on from whatever the previous section ended with.
                KsAnswerTxt = KsAnswerTxt + string.Format("形状边框：{0}", KsAnswerTxt_Temp);
            }
            //形状效果
            if (Define1.Contains("形状效果") && Define1.ToUpper().Contains("棱台"))//棱台
            {
                // Every 3-D item below requires both "形状效果" and "棱台" in Define1. This includes
                // contour and material, even though they are not bevel settings.
                if (Define1.ToUpper().Contains("顶部棱台"))//顶台
                {
                    // The keywords "类型", "宽度" and "高度" are not tied to top or bottom. When both
                    // "顶部棱台" and "底部棱台" are present, each keyword reports both bevels.
                    if (Define1.ToUpper().Contains("类型"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台类型:{0}|", shape.ThreeD.BevelTopType.ToString());
                    }
                    if (Define1.ToUpper().Contains("宽度"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台宽度:{0}|", shape.ThreeD.BevelTopInset.ToString());
                    }
                    if (Define1.ToUpper().Contains("高度"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台高度:{0}|", shape.ThreeD.BevelTopDepth.ToString());
                    }
                }
                if (Define1.ToUpper().Contains("底部棱台"))//底部棱台
                {
                    if (Define1.ToUpper().Contains("类型"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台类型:{0}|", shape.ThreeD.BevelBottomType);
                    }
                    if (Define1.ToUpper().Contains("宽度"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台宽度:{0}|", shape.ThreeD.BevelBottomInset);
                    }
                    if (Define1.ToUpper().Contains("高度"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台高度:{0}|", shape.ThreeD.BevelBottomDepth);
                    }
                }
                // Depth needs "棱台深度". The extra "深度" test is always true when that keyword is
                // present.
                if (Define1.ToUpper().Contains("深度") && Define1.ToUpper().Contains("棱台深度"))//深度就是棱台的深度
                {
                    KsAnswerTxt = KsAnswerTxt + string.Format("深度:{0}|", shape.ThreeD.Depth.ToString());
                }
                // Contour width and colour each need their own sub-keyword under "曲面图". The colour
                // is an RGB integer.
                if (Define1.ToUpper().Contains("曲面图"))//曲面图
                {
                    if (Define1.ToUpper().Contains("曲面图大小"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("曲面图大小:{0}|", shape.ThreeD.ContourWidth.ToString());
                    }
                    if (Define1.ToUpper().Contains("曲面图颜色"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("曲面图颜色:{0}|", shape.ThreeD.ContourColor.RGB.ToString());
                    }
                }
                if (Define1.ToUpper().Contains("材料"))//材料
                {
                    KsAnswerTxt = KsAnswerTxt + string.Format("材料:{0}|", shape.ThreeD.PresetMaterial.ToString());
                }
            }
            // Each part ends with '|'. Trimming removes the trailing separator, so
            // "文本:A|形状:msoShapeRectangle|" becomes "文本:A|形状:msoShapeRectangle".
            return KsAnswerTxt.Trim('|');
        }

        /// <summary>
        /// Lists the outline details of the shapes grouped inside the SmartArt frame. Each matching
        /// group item contributes its optional type name followed by the ShapeAttr text, and each
        /// item's part ends with ';'.
        /// </summary>
        private string ShapeCustomAttr(dynamic shape)
        {
            string value = "";
            // The shape is dynamic, so GroupItems and item.Type are resolved at run time. Type is
            // cast to MsoShapeType so it can be compared by name.
            foreach (var item in shape.GroupItems)
            {
                MSOffice.MsoShapeType emShType = (MSOffice.MsoShapeType)item.Type;
                // A blank Find keeps every group item. Otherwise, an item is kept only when Find
                // contains its type name, for example "msoAutoShape".
                if (string.IsNullOrWhiteSpace(Find) || Find.Contains(emShType.ToString()))
                {
                    // If Find also contains "类型", the type name is emitted before the attributes.
                    // For example, the output could be "msoAutoShape|形状边框：无线条;".
                    if (Find.Contains("类型"))
                    {
                        value += emShType.ToString() + "|";
                    }
                    // Items whose ShapeAttr result is blank add nothing beyond the optional type
                    // name.
                    string ss = ShapeAttr(item);
                    if (!string.IsNullOrWhiteSpace(ss))
                    { value += ss + ";"; }
                }
            }
            return value;
        }

        /// <summary>
        /// Reads outline properties from a late-bound shape. The property checks and labels match
        /// NodeAttr's outline section, with arrowhead details added. Any COM failure is swallowed
        /// and the text gathered so far is returned.
        /// </summary>
        private string ShapeAttr(dynamic shape)
        {
            string KsAnswerTxt = "";
            try
            {
                if (Define1.Contains("形状轮廓"))//形状轮廓：边框
                {
                    string KsAnswerTxt_Temp = "";
                    // Visible comes back as a dynamic int, so the tri-state constant is converted
                    // to int for the comparison.
                    if (shape.Line.Visible == Convert.ToInt32(MSOffice.MsoTriState.msoFalse))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "无线条|";
                    }
                    else
                    {
                        if (Define1.ToUpper().Contains("形状边框类型"))
                        {
                            // Late-bound values arrive as integers, so they are cast to the Office
                            // enums to print member names rather than numbers.
                            KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("类型:{0}|", ((MSOffice.MsoLineStyle)shape.Line.Style).ToString());
                        }
                        if (Define1.ToUpper().Contains("形状边框短划线类型"))
                        {
                            KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("短划线类型:{0}|", ((MSOffice.MsoLineDashStyle)shape.Line.DashStyle).ToString());
                        }
                        if (Define1.ToUpper().Contains("形状边框宽度"))
                        {
                            KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("宽度:{0}|", shape.Line.Weight);
                        }
                        if (Define1.ToUpper().Contains("形状边框透明度"))
                        {
                            KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("透明度:{0}|", shape.Line.Transparency);
                        }
                        if (Define1.ToUpper().Contains("形状边框颜色"))
                        {
                            KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("颜色:{0}|", shape.Line.ForeColor.RGB);
                        }
                        // Arrowhead details are read only for a visible line, and only when
                        // Define1 contains "箭头". Each end has its own style and size keyword.
                        if (Define1.Contains("箭头"))//形状边框-箭头
                        {
                            if (Define1.Contains("箭头前端类型"))//箭头前端类型
                            {
                                KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("箭头前端类型:{0}|", ((MSOffice.MsoArrowheadStyle)shape.Line.BeginArrowheadStyle).ToString());
                            }
                            if (Define1.Contains("箭头前端大小"))//箭头前端大小
                            {
                                // Size is printed as length*width using the raw Office values, for
                                // example "箭头前端（长*宽）:2*2|".
                                KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("箭头前端（长*宽）:{0}*{1}|", shape.Line.BeginArrowheadLength.ToString(), shape.Line.BeginArrowheadWidth.ToString());
                            }

                            if (Define1.Contains("箭头末端类型"))//箭头末端类型
                            {
                                KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("箭头末端类型:{0}|", ((MSOffice.MsoArrowheadStyle)shape.Line.EndArrowheadStyle).ToString());
                            }
                            if (Define1.Contains("箭头末端大小"))//箭头末端大小
                            {
                                KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("箭头末端（长*宽）:{0}*{1}|", shape.Line.EndArrowheadLength.ToString(), shape.Line.EndArrowheadWidth.ToString());
                            }
                        }
                    }
                    KsAnswerTxt = KsAnswerTxt + string.Format("形状边框：{0}", KsAnswerTxt_Temp);
                }
            }
            catch
            {

            }
            // Only a trailing '|' is removed. The "形状边框：" prefix stays even when no sub-item was
            // requested.
            return KsAnswerTxt.Trim('|');
        }

        /// <summary>
        /// Reports the text formatting of one node, or of a sub-node chosen by Define2. It uses the
        /// same lookup and missing-node messages as NodeAttr, but reads font effects from the text
        /// range and 3-D effects from the text frame.
        /// </summary>
        private string NodeTextAttr(MSOffice.SmartArt sa, ref string msg)
        {
            // SmartArtNodeNum is checked only against the node count, just as in NodeAttr.
            if (sa.Nodes.Count < this.SmartArtNodeNum)
            {
                msg = "要找的节点不存在！";
                return string.Empty;
            }
            string KsAnswerTxt = "";
            MSOffice.SmartArtNode item = null;
            if (string.IsNullOrWhiteSpace(Define2))
            {
                item = sa.Nodes[this.SmartArtNodeNum];
            }
            else
            {
                int index = Convert.ToInt32(Define2);
                if (sa.Nodes[this.SmartArtNodeNum].Nodes.Count < index)
                {
                    msg = string.Format("要找的节点{0}-{1}不存在！", this.SmartArtNodeNum.ToString(), this.Define2);
                    return string.Empty;
                }
                item = sa.Nodes[this.SmartArtNodeNum].Nodes[index];
            }
            // The node text is added first, so it leads the output when "节点文本" is requested.
            if (Define1.Contains("节点文本"))
            {
                KsAnswerTxt = KsAnswerTxt + string.Format("文本:{0}|", item.TextFrame2.TextRange.Text);
            }
            // From here on, 'shape' means the node's text range. Shadow, fill, outline, reflection
            // and glow are read from its Font.
            MSOffice.TextRange2 shape = item.TextFrame2.TextRange;
            // Same keywords and format as the shape shadow in NodeAttr, but applied to the text
            // font's shadow.
            if (Define1.Contains("阴影"))//阴影
            {
                string KsAnswerTxt_Temp = "";
                if (Define1.Contains("阴影样式"))
                {
                    KsAnswerTxt_Temp = "阴影-预设样式：" + shape.Font.Shadow.Style + " " + shape.Font.Shadow.Type.ToString() + "|";
                }
                if (Define1.ToUpper().Contains("阴影-X"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-X：" + shape.Font.Shadow.OffsetX + "|";
                }
                if (Define1.ToUpper().Contains("阴影-Y"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-Y：" + shape.Font.Shadow.OffsetY + "|";
                }
                if (Define1.Contains("阴影-模糊"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-模糊：" + shape.Font.Shadow.Blur + "|";
                }
                if (Define1.Contains("阴影-透明度"))
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "阴影-透明度：" + shape.Font.Shadow.Transparency + "|";
                }
                KsAnswerTxt = KsAnswerTxt + KsAnswerTxt_Temp;
            }
            if (Define1.Contains("文本填充"))//文本填充
            {
                string KsAnswerTxt_Temp = "";
                // Same three-way fill choice as NodeAttr. Here the keyword is "文本填充", and an exact
                // match of Define1 requests every detail.
                if (shape.Font.Fill.Type == MSOffice.MsoFillType.msoFillMixed)
                {
                    KsAnswerTxt_Temp = "文本填充 - 无";
                }
                else if (shape.Font.Fill.Type == MSOffice.MsoFillType.msoFillGradient)//渐变填充
                {
                    KsAnswerTxt_Temp = "文本填充 - 渐变|";
                    if (Define1.Contains("渐变填充-预设颜色") || Define1.Equals("文本填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", shape.Font.Fill.ForeColor.RGB.ToString(), shape.Font.Fill.BackColor.RGB.ToString());
                    }
                    if (Define1.ToUpper().Contains("渐变填充-类型") || Define1.Equals("文本填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "类型：" + shape.Font.Fill.Type + "|";
                    }
                    if (Define1.ToUpper().Contains("渐变填充-样式") || Define1.Equals("文本填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "Style：" + shape.Font.Fill.GradientStyle.ToString() + "|";
                    }
                    if (Define1.ToUpper().Contains("渐变填充-方向") || Define1.Equals("文本填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + "方向：" + shape.Font.Fill.GradientAngle + "|";
                    }
                }
                else if (shape.Font.Fill.Type == MSOffice.MsoFillType.msoFillSolid)//是否纯色填充
                {
                    KsAnswerTxt_Temp = string.Format("文本填充 - 纯色:{0}|", shape.Font.Fill.ForeColor.RGB.ToString());
                    if (Define1.Contains("文本填充-透明度") || Define1.Equals("文本填充"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("透明度:{0}|", shape.Font.Fill.Transparency.ToString());
                    }
                }
                KsAnswerTxt = KsAnswerTxt + KsAnswerTxt_Temp;
            }
            // Text outline keywords use "文本边框…" in place of "形状边框…", and the section is prefixed
            // "文本边框：".
            if (Define1.Contains("文本轮廓"))//文本轮廓：边框
            {
                string KsAnswerTxt_Temp = "";
                if (shape.Font.Line.Visible == MSOffice.MsoTriState.msoFalse)
                {
                    KsAnswerTxt_Temp = KsAnswerTxt_Temp + "无线条|";
                }
                else
                {
                    if (Define1.ToUpper().Contains("文本边框类型"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("类型:{0}|", shape.Font.Line.Style.ToString());
                    }
                    if (Define1.ToUpper().Contains("文本边框短划线类型"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("短划线类型:{0}|", shape.Font.Line.DashStyle.ToString());
                    }
                    if (Define1.ToUpper().Contains("文本边框宽度"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("宽度:{0}|", shape.Font.Line.Weight.ToString());
                    }
                    if (Define1.ToUpper().Contains("文本边框透明度"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("透明度:{0}|", shape.Font.Line.Transparency.ToString());
                    }
                    if (Define1.ToUpper().Contains("文本边框颜色"))
                    {
                        KsAnswerTxt_Temp = KsAnswerTxt_Temp + string.Format("颜色:{0}|", shape.Font.Line.ForeColor.RGB.ToString());
                    }
                }
                KsAnswerTxt = KsAnswerTxt + string.Format("文本边框：{0}", KsAnswerTxt_Temp);
            }
            //文本效果
            if (Define1.Contains("文本效果"))
            {
                // Bevel, depth, contour and material are read from the text frame's ThreeD format,
                // not from the font.
                MSOffice.TextFrame2 shapeframe = item.TextFrame2;
                if (Define1.ToUpper().Contains("棱台"))//棱台
                {
                    if (Define1.ToUpper().Contains("顶部棱台"))//顶台
                    {
                        if (Define1.ToUpper().Contains("类型"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台类型:{0}|", shapeframe.ThreeD.BevelTopType.ToString());
                        }
                        if (Define1.ToUpper().Contains("宽度"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台宽度:{0}|", shapeframe.ThreeD.BevelTopInset.ToString());
                        }
                        if (Define1.ToUpper().Contains("高度"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("顶部棱台高度:{0}|", shapeframe.ThreeD.BevelTopDepth.ToString());
                        }
                    }
                    if (Define1.ToUpper().Contains("底部棱台"))//底部棱台
                    {
                        if (Define1.ToUpper().Contains("类型"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台类型:{0}|", shapeframe.ThreeD.BevelBottomType);
                        }
                        if (Define1.ToUpper().Contains("宽度"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台宽度:{0}|", shapeframe.ThreeD.BevelBottomInset);
                        }
                        if (Define1.ToUpper().Contains("高度"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("底部棱台高度:{0}|", shapeframe.ThreeD.BevelBottomDepth);
                        }
                    }
                    if (Define1.ToUpper().Contains("深度") && Define1.ToUpper().Contains("棱台深度"))//深度就是棱台的深度
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("深度:{0}|", shapeframe.ThreeD.Depth.ToString());
                    }
                    if (Define1.ToUpper().Contains("曲面图"))//曲面图
                    {
                        if (Define1.ToUpper().Contains("曲面图大小"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("曲面图大小:{0}|", shapeframe.ThreeD.ContourWidth.ToString());
                        }
                        if (Define1.ToUpper().Contains("曲面图颜色"))
                        {
                            KsAnswerTxt = KsAnswerTxt + string.Format("曲面图颜色:{0}|", shapeframe.ThreeD.ContourColor.RGB.ToString());
                        }
                    }
                    if (Define1.ToUpper().Contains("材料"))//材料
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("材料:{0}|", shapeframe.ThreeD.PresetMaterial.ToString());
                    }
                }
                // "映像" is written with no separator, so the preset or transparency part follows it
                // directly, for example "映像预设:…|透明度:0.50|".
                if (Define1.Contains("映像"))//映像
                {
                    KsAnswerTxt = KsAnswerTxt + "映像";
                    if (Define1.Contains("预设"))
                    {
                        KsAnswerTxt = KsAnswerTxt + string.Format("预设:{0}|", shape.Font.Reflection.Type.ToString());
                    }
                    // Transparency, size, blur and distance are always reported once "映像" is
                    // requested. Each uses two decimals.
                    KsAnswerTxt = KsAnswerTxt + string.Format("透明度:{0}|", shape.Font.Reflection.Transparency.ToString("0.00"));
                    KsAnswerTxt = KsAnswerTxt + string.Format("大小:{0}|", shape.Font.Reflection.Size.ToString("0.00"));
                    KsAnswerTxt = KsAnswerTxt + string.Format("模糊:{0}|", shape.Font.Reflection.Blur.ToString("0.00"));
                    KsAnswerTxt = KsAnswerTxt + string.Format("距离:{0}|", shape.Font.Reflection.Offset.ToString("0.00"));
                }
                // Glow reports colour as an RGB integer, plus radius and transparency, whenever
                // "发光" appears in Define1.
                if (Define1.Contains("发光"))//发光
                {
                    KsAnswerTxt = KsAnswerTxt + "发光:";
                    KsAnswerTxt = KsAnswerTxt + string.Format("颜色:{0}|", shape.Font.Glow.Color.RGB.ToString("0.00"));
                    KsAnswerTxt = KsAnswerTxt + string.Format("大小:{0}|", shape.Font.Glow.Radius.ToString("0.00"));
                    KsAnswerTxt = KsAnswerTxt + string.Format("透明度:{0}|", shape.Font.Glow.Transparency.ToString("0.00"));
                }
            }
            // Trims the trailing '|' left by the last reported part.
            return KsAnswerTxt.Trim('|');
        }

        /// <summary>
        /// 取第SmartArtNum个SmartArt（先数嵌入式，再接着数浮动的）的属性值。节点为第SmartArtNodeNum个节点，
        /// 子节点为其下第Define2个（Define2为空时第1个）节点。
        /// </summary>
        private string GetSmartArtPropVal(MSWord.Document doc, WordSmartArtEnum vbcType, out string errMsg)
        {
            // errMsg starts empty so that callers treat any non-empty value as failure.
            errMsg = string.Empty;
            dynamic shape = null;
            int num = 0;
            // One counter runs across both collections. For example, with SmartArtNum 3, two
            // inline SmartArts and floating shapes [picture, SmartArt], the floating SmartArt is
            // selected when the counter reaches 3.
            foreach (MSWord.InlineShape item in doc.InlineShapes)
            {
                // Because && short-circuits, the counter is advanced only for shapes that actually
                // carry SmartArt. Pictures and other shapes are not counted.
                if (item.HasSmartArt == MSOffice.MsoTriState.msoTrue && ++num == SmartArtNum)
                {
                    shape = item;
                    break;
                }
            }
            // Floating shapes are searched only when no inline match was found, and the counter
            // continues from the inline count.
            if (shape == null)
            {
                foreach (MSWord.Shape item in doc.Shapes)
                {
                    if (item.HasSmartArt == MSOffice.MsoTriState.msoTrue && ++num == SmartArtNum)
                    {
                        shape = item;
                        break;
                    }
                }
            }
            // The existence check returns "true" or "false" and never an error, so a missing
            // SmartArt is a normal answer here.
            if (vbcType == WordSmartArtEnum.IsExistsSmartArt)
            {
                return (shape != null).ToString().ToLower();
            }
            // Every other property needs the SmartArt to exist. Otherwise the message names the
            // requested ordinal.
            if (shape == null)
            {
                errMsg = string.Format("第{0}个SmartArt不存在！", SmartArtNum);
                return string.Empty;
            }
            MSOffice.SmartArt sa = shape.SmartArt;
            // Whole-diagram properties return here and skip all node checks. Node-level property
            // types fall through to the node lookup below.
            switch (vbcType)
            {
                case WordSmartArtEnum.SmartArtLayout:
                    return sa.Layout.Name;
                case WordSmartArtEnum.SmartArtQuickStyle:
                    return sa.QuickStyle.Name;
                case WordSmartArtEnum.SmartArtColor:
                    return sa.Color.Name;
                case WordSmartArtEnum.SmartArtNodeCount:
                    return sa.Nodes.Count.ToString();
                case WordSmartArtEnum.SmartArtCustomAttr:
                    // SmartArtAttr and ShapeCustomAttr receive the outer shape, not the SmartArt
                    // object, because they read frame size and group items.
                    return SmartArtAttr(shape);
                case WordSmartArtEnum.SmartArtNodeCustomAttr:
                    // These helpers do their own node lookup and report problems through errMsg.
                    return NodeAttr(sa, ref errMsg);
                case WordSmartArtEnum.SmartArtNodeTextCustomAttr:
                    return NodeTextAttr(sa, ref errMsg);
                case WordSmartArtEnum.SmartArtShapeCustomAttr:
                    return ShapeCustomAttr(shape);
                case WordSmartArtEnum.WrapFormat:
                    // An inline SmartArt has no wrap format of its own; it reads as inline.
                    return shape is MSWord.Shape ? ((MSWord.Shape)shape).WrapFormat.Type.ToString() : MSWord.WdWrapType.wdWrapInline.ToString();
            }
            // Here the node index must lie between 1 and the node count. A SmartArtNodeNum of 0 is
            // rejected before indexing.
            if (sa.Nodes.Count < SmartArtNodeNum || SmartArtNodeNum < 1)
            {
                errMsg = "要找的节点不存在！";
                return string.Empty;
            }
            MSOffice.SmartArtNode node = sa.Nodes[SmartArtNodeNum];
            // The sub-node count is the number of direct children of the chosen node.
            if (vbcType == WordSmartArtEnum.SmartArtSubNodeCount)
            {
                return node.Nodes.Count.ToString();
            }
            if (vbcType == WordSmartArtEnum.SmartArtSubNodeFontSize || vbcType == WordSmartArtEnum.SmartArtSubNodeFontName)
            {
                // For sub-node font queries, a blank Define2 means the first child. A Define2 of
                // "2" selects the second child, and an out-of-range value is reported as
                // node-child missing.
                int sub = string.IsNullOrWhiteSpace(Define2) ? 1 : Convert.ToInt32(Define2);
                if (node.Nodes.Count < sub || sub < 1)
                {
                    errMsg = string.Format("要找的节点{0}-{1}不存在！", SmartArtNodeNum, sub);
                    return string.Empty;
                }
                node = node.Nodes[sub];
            }
            // From here, node-level and sub-node-level queries share one text range. Only the node
            // variable differs.
            MSOffice.TextRange2 text = node.TextFrame2.TextRange;
            switch (vbcType)
            {
                case WordSmartArtEnum.SmartArtNodeText:
                    return text.Text;
                case WordSmartArtEnum.SmartArtNodeFontSize:
                case WordSmartArtEnum.SmartArtSubNodeFontSize:
                    return text.Font.Size.ToString();
                case WordSmartArtEnum.SmartArtNodeFontName:
                case WordSmartArtEnum.SmartArtSubNodeFontName:
                    return text.Font.Name;
                case WordSmartArtEnum.SmartArtNodeFontBold:
                    // Bold counts only when fully true. A mixed tri-state across the text reads as
                    // "false".
                    return (text.Font.Bold == MSOffice.MsoTriState.msoTrue).ToString().ToLower();
                case WordSmartArtEnum.SmartArtNodeFindSubTextColor:
                    // Find must be non-empty and occur in the node text. Null text is treated as
                    // empty, so a node with no text reports the not-found message.
                    if (string.IsNullOrEmpty(Find) || !(text.Text ?? string.Empty).Contains(Find))
                    {
                        errMsg = string.Format("第{0}个节点中没有文本'{1}'", SmartArtNodeNum, Find);
                        return string.Empty;
                    }
                    // The colour comes from the whole node text range's font fill as an RGB
                    // integer, not from the matched part alone.
                    return text.Font.Fill.ForeColor.RGB.ToString();
            }
            // Reached only by enum values that pass GetKsAnswer's whitelist but are not handled by
            // either switch here.
            errMsg = "无效的属性类型[" + vbcType.ToString() + "]";
            return string.Empty;
        }
    }
}
