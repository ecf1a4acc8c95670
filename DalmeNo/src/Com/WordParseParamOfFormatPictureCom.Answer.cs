/*
 * Answers one scoring query against an open Word document: the property key picks a picture or
 * shape property, and the method walks floating shapes, group members and inline shapes to build a
 * text answer. Define1 to Define4 and Pic_Name act as filters such as type lists, picture numbers,
 * names, alignment mode and flags, and two branches rewrite Define1 or Define2 in place. Most
 * branches join per-shape values with '|' or '#' and trim the ends, while counting branches return
 * a number as text. Failures inside the switch are reported in ErrInfo by the final catch.
 */
using DalmeNo.ParseParam;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeNo.Com
{
    partial class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {
        /// <summary>
        /// Returns a newly created answer object on every path; KsAnswerTxt holds the result, and
        /// ErrInfo holds the reason when none could be built.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString KsAnswer = new KsAnswerOfString();
            _Document doc = (obj as _Document);//obj可能为空，客观评分时会进来
            // Anything that is not a Word document, null included, stops here with only ErrInfo
            // set.
            if (doc == null) { KsAnswer.ErrInfo = "[WordParseParamOfFormatPictureCom]不是要求的MSWord._Document类型"; return KsAnswer; }
            DalmeNo.ParseParam.WordFormatPictureEnum pp = DalmeNo.ParseParam.WordFormatPictureEnum.NotSupport;
            // Parsing ignores case, and a key naming no member throws and becomes NotSupport.
            // Enum.Parse also accepts a numeric key even if no member has that value, and such a
            // value falls to the default branch.
            try { pp = (DalmeNo.ParseParam.WordFormatPictureEnum)Enum.Parse(typeof(DalmeNo.ParseParam.WordFormatPictureEnum), OpvbKey.PropKey, true); }
            catch { pp = DalmeNo.ParseParam.WordFormatPictureEnum.NotSupport; }

            // Any exception below, such as a COM call on a shape lacking the requested format,
            // lands in the catch, which keeps whatever text was already appended.
            try
            {
                switch (pp)
                {
                    case DalmeNo.ParseParam.WordFormatPictureEnum.NotSupport:
                        KsAnswer.ErrInfo = "不支持的属性类型！";
                        return KsAnswer; 

                    case DalmeNo.ParseParam.WordFormatPictureEnum.GroupItemType://返回组合图形中各图形的类型
                        {
                            KsAnswer.KsAnswerTxt = "";
                            // Only top-level groups are visited. Member types are joined with '|'
                            // and groups are separated with '#', so a group of a picture and a
                            // text box followed by a group of one autoshape gives
                            // msoPicture|msoTextBox#msoAutoShape. With no groups the answer is
                            // empty.
                            foreach (Shape s in doc.Shapes)
                            {
                                if (s.Type == MsoShapeType.msoGroup)
                                {
                                    foreach (var item in s.GroupItems)
                                    {
                                        MsoShapeType shpType = (item as Shape).Type;
                                        KsAnswer.KsAnswerTxt += string.Format("{0}|", shpType.ToString());
                                    }
                                    KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('|');
                                    KsAnswer.KsAnswerTxt += "#"; //组合图形中的类型用#隔开
                                }
                            }
                            KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('#');
                        }
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicStyle:
                        {
                            KsAnswer.KsAnswerTxt = "";
                            // Define2 is rewritten to end in exactly one '|', so each type is
                            // matched as a whole entry followed by '|'. The change stays on the
                            // member, and repeating it leaves the value as it is.
                            Define2 = Define2.Trim('|') + "|";
                            foreach (Shape s in doc.Shapes)
                            {
                                // Group members are tested by their own type, so a group shows up
                                // only through its listed members; inline shapes follow the
                                // floating ones, each match adding its ShapeAttr text and '#'.
                                if (s.Type == MsoShapeType.msoGroup)//组合图形
                                {
                                    foreach (var item in s.GroupItems)
                                    {
                                        MsoShapeType shpType = (item as Shape).Type;
                                        if (Define2.ToUpper().Contains(shpType.ToString().ToUpper() + "|"))
                                        { KsAnswer.KsAnswerTxt += (ShapeAttr((item as Shape), Define1) + "#"); }
                                    }
                                }
                                else if (Define2.ToUpper().Contains(s.Type.ToString().ToUpper() + "|"))
                                { KsAnswer.KsAnswerTxt += (ShapeAttr(s, Define1) + "#"); }
                            }
                            foreach (InlineShape i in doc.InlineShapes)
                            {
                                if (Define2.ToUpper().Contains(i.Type.ToString().ToUpper() + "|"))
                                { KsAnswer.KsAnswerTxt += (ShapeAttr(i, Define1) + "#"); }
                            }
                            KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('#');
                        }//符合指定样式的shape属性
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.MultipleShapeAlign:
                        {
                            // The answer stays 0 when fewer than two positions are collected, for
                            // instance when Define2 names none of the three alignments.
                            KsAnswer.KsAnswerTxt = "0";
                            Define1 = Define1.Trim('|') + "|";
                            // Holds one coordinate per matching shape, chosen by Define2: top
                            // edge, left edge or right edge. At most 20 are collected.
                            List<float> itemPost = new List<float>();
                            foreach (Shape s in doc.Shapes)
                            {
                                if (s.Type == MsoShapeType.msoGroup)//组合图形
                                {
                                    foreach (var item in s.GroupItems)
                                    {
                                        MsoShapeType shpType = (item as Shape).Type;
                                        if (Define1.ToUpper().Contains(shpType.ToString().ToUpper() + "|"))
                                        {
                                            // This break leaves only the member loop; the check
                                            // after each top-level shape stops the outer loop.
                                            if (itemPost.Count >= 20) break;

                                            if (Define2.Equals("顶端对齐"))
                                            {
                                                itemPost.Add((item as Shape).Top);
                                            }
                                            else if (Define2.Equals("左对齐"))
                                            {
                                                itemPost.Add((item as Shape).Left);
                                            }
                                            else if (Define2.Equals("右对齐"))
                                            {
                                                itemPost.Add((item as Shape).Left + (item as Shape).Width);
                                            }
                                        }
                                    }
                                }
                                else if (Define1.ToUpper().Contains(s.Type.ToString().ToUpper() + "|"))
                                {
                                    if (Define2.Equals("顶端对齐"))
                                    {
                                        itemPost.Add(s.Top);
                                    }
                                    else if (Define2.Equals("左对齐"))
                                    {
                                        itemPost.Add(s.Left);
                                    }
                                    else if (Define2.Equals("右对齐"))
                                    {
                                        if (s.Type.Equals(MsoShapeType.msoPicture))
                                        {
                                            // Standalone pictures take their right edge from the
                                            // crop settings' shape left and width, while group
                                            // members and other shapes use Left plus Width.
                                            itemPost.Add(s.PictureFormat.Crop.ShapeLeft + s.PictureFormat.Crop.ShapeWidth);
                                        }
                                        else
                                        {
                                            itemPost.Add(s.Left + s.Width);
                                        }
                                    }
                                }
                                if (itemPost.Count >= 20) break;
                            }

                            //处理对齐误差
                            if (itemPost.Count > 1)
                            {
                                // sort[k] counts the other positions within 0.6 points of position
                                // k, and the answer is the largest count plus one. For 10, 10.5
                                // and 30 the counts are 1, 1, 0, giving 2. Matching is pairwise,
                                // so 0, 0.5 and 1.0 give counts 1, 2, 1 and the answer 3. With no
                                // close pair the answer is 1.
                                int[] sort = new int[itemPost.Count];
                                for (int i = 0; i < itemPost.Count; i++)
                                {
                                    for (int j = i + 1; j < itemPost.Count; j++)
                                    {
                                        if (Math.Abs(itemPost[i] - itemPost[j]) <= 0.6)
                                        {
                                            sort[i]++;
                                            sort[j]++;
                                        }
                                    }
                                }

                                //找出对齐最多的图形个数
                                KsAnswer.KsAnswerTxt = (Convert.ToInt32(sort.OrderByDescending(x => x).ToArray().GetValue(0)) + 1).ToString();
                            }
                            // With Define1 msoPicture| and Define2 左对齐 this gives msoPicture|左对齐,
                            // since only outer '|' characters are trimmed.
                            KsAnswer.KsAnswerDescription = (Define1+ Define2).Trim('|');
                            //完成处理对齐误差
                        }//多个图形对齐
                        return KsAnswer;
                    case DalmeNo.ParseParam.WordFormatPictureEnum.ShapeCount:
                        {
                            int n = 0;
                            foreach (Shape s in doc.Shapes)
                            {
                                // Matching is plain substring containment without separators. A
                                // group is examined only when msoGroup itself is named in Define1,
                                // and then each member whose type is also named is counted instead
                                // of the group.
                                if (!Define1.ToUpper().Contains(s.Type.ToString().ToUpper())) continue;
                                if (s.Type == MsoShapeType.msoGroup)//组合图形
                                {
                                    foreach (var item in s.GroupItems)
                                    {
                                        MsoShapeType shpType = (item as Shape).Type;
                                        if (Define1.ToUpper().Contains(shpType.ToString().ToUpper()))
                                        {
                                            n++;
                                        }
                                    }
                                }
                                else { n++; }
                            }

                            foreach (InlineShape i in doc.InlineShapes)
                            {
                                if (Define1.ToUpper().Contains(i.Type.ToString().ToUpper()))
                                {
                                    n++;
                                }
                            }

                            KsAnswer.KsAnswerTxt = n.ToString();
                        }//图片插入样式个数 图片类型，shape:对象个数, in：嵌入式样式
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.ShapeLockAnchorCount:
                        {
                            int n = 0;
                            foreach (Shape s in doc.Shapes)
                            {
                                // LockAnchor is an integer where -1 means locked, so -1 times -1
                                // equals 1 and is counted, while 0 is skipped. Group members are
                                // not visited.
                                if (Define1.ToUpper().Contains(s.Type.ToString().ToUpper()) && (s.LockAnchor * -1) == 1)
                                {
                                    n++;
                                }
                            }
                            KsAnswer.KsAnswerTxt = n.ToString();
                        }//指定图片类型且锁定标记个数
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.LockAspectRatioCount:
                        {
                            int n = 0, c = 0;
                            foreach (Shape s in doc.Shapes)
                            {
                                if (Define1.ToUpper().Contains(s.Type.ToString().ToUpper()))
                                {
                                    c++;
                                    if (s.LockAspectRatio == MsoTriState.msoTrue)
                                    {
                                        n++;
                                    }
                                }
                            }
                            // With no shape of the listed types, the answer text is left unset and
                            // ErrInfo is filled, keeping a count of zero distinct from absence.
                            if (c == 0)
                                KsAnswer.ErrInfo = "未插入图片";
                            else KsAnswer.KsAnswerTxt = n.ToString();
                        }//锁定纵横比个数
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.ShapeCountBySize:
                        {
                            //根据shape的大小查找个数
                            int intResult = 0, loop = 0;
                            string str = "";
                            foreach (Shape s in doc.Shapes)
                            {
                                loop++;
                                if (loop > 50) break;
                                // Containment runs the other way here: the type name must contain
                                // Define1, so a fragment such as Picture matches several types.
                                // Each collection is cut off after its first 50 shapes.
                                if (s.Type.ToString().ToUpper().Contains(Define1.ToUpper()))
                                {
                                    if (IsRuleShapeBySize(s, Define2, Define3)) intResult++;
                                    // Every matching shape, whether or not it fits the size, is
                                    // listed with its type and converted width and height.
                                    str += string.Format("Type:{0} {1}*{2};", s.Type.ToString(), DalmeNo.Utils.ScoringConst.PToCm(s.Width), DalmeNo.Utils.ScoringConst.PToCm(s.Height));
                                }
                            }

                            loop = 0;
                            foreach (InlineShape s in doc.InlineShapes)
                            {
                                loop++;
                                if (loop > 50) break;
                                if (s.Type.ToString().ToUpper().Contains(Define1.ToUpper()))
                                {
                                    if (IsRuleShapeBySize(s, Define2, Define3)) intResult++;
                                    str += string.Format("Type:{0} {1}*{2};", s.Type.ToString(), DalmeNo.Utils.ScoringConst.PToCm(s.Width), DalmeNo.Utils.ScoringConst.PToCm(s.Height));
                                }
                            }
                            KsAnswer.KsAnswerTxt = intResult.ToString();
                            KsAnswer.KsAnswerDescription = string.Format("符合尺寸（图形宽：{0} * 高：{1}）的照片个数", Define2, Define3);

                            // The per-shape listing is appended only when Define4 is exactly --.
                            if (Define4 == "--")
                            {//对客观题生效
                                KsAnswer.KsAnswerDescription += "\n" + str;
                            }
                        }
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicWidth_CM:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicHeight_CM:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicSize_CM:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicAlignment:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicNextText:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicKeepWithNext:
                        // This value selects inline pictures by order number; any other value
                        // searches floating shapes by name.
                        if (Define1 == "InlineShapes")//嵌入式样式
                        {
                            int intTemp = 0;
                            foreach (InlineShape s in doc.InlineShapes)
                            {
                                if (s.Type != WdInlineShapeType.wdInlineShapePicture) continue;//只处理图片，排除listShape
                                intTemp += 1;
                                // Inline pictures are numbered from 1, skipping other inline
                                // types, and padded to three digits before the substring lookup in
                                // Define2. With Define2 001|003 the first and third pictures are
                                // reported.
                                if (Define2.Contains(intTemp.ToString().PadLeft(3, '0')))
                                {
                                    switch (pp)
                                    {
                                        case DalmeNo.ParseParam.WordFormatPictureEnum.PicAlignment:
                                            // KeepWithNext below is negated so that -1 becomes 1
                                            // and 0 stays 0; both paragraph values end with '|'.
                                            KsAnswer.KsAnswerTxt += (s.Range.Paragraphs.Alignment).ToString() + "|";
                                            break;
                                        case DalmeNo.ParseParam.WordFormatPictureEnum.PicKeepWithNext:
                                            KsAnswer.KsAnswerTxt += ((s.Range.Paragraphs.KeepWithNext * -1)).ToString() + "|";
                                            break;
                                        case DalmeNo.ParseParam.WordFormatPictureEnum.PicNextText:
                                            // The range runs from the picture's end to the
                                            // document's end. Paragraph texts are joined without
                                            // separators and with line breaks removed, from
                                            // paragraph 1 while the index is below the range's
                                            // paragraph count and not above Define3. For five
                                            // paragraphs and Define3 of 2, paragraphs 1 and 2 are
                                            // added. Once the loop runs, a non-numeric Define3
                                            // throws into the catch.
                                            object start = s.Range.End; object end = Type.Missing;
                                            Microsoft.Office.Interop.Word.Range range = doc.Range(ref start, ref end);
                                            for (int i = 1; i < range.Paragraphs.Count; i++)
                                            {
                                                if (i > Convert.ToInt32(Define3)) break;
                                                KsAnswer.KsAnswerTxt += range.Paragraphs[i].Range.Text.Replace("\r", "").Replace("\n", "");
                                            }
                                            break;
                                        default:
                                            // Width, height and size text comes from PicAttr and
                                            // is appended as returned, with no '|' added here.
                                            KsAnswer.KsAnswerTxt += (PicAttr(s, pp));
                                            break;
                                    }
                                }
                            }
                        }//图片属性 Define1:InlineShapes|Shapes；Define2：图片序号
                        else//浮动式样式Shapes
                        {
                            // Names are compared with spaces removed and case ignored, in either
                            // direction: the shape name may contain Pic_Name or be contained in
                            // it.
                            foreach (Shape s in doc.Shapes)
                            {
                                // 每个图片 in Define3 reports matching pictures inside groups, and
                                // 组合图形 lets the group itself be reported when IsGroupPic accepts
                                // it, so both flags together can report a group and its members.
                                if (s.Type == MsoShapeType.msoGroup && Define3.Contains("每个图片"))
                                {
                                    foreach (Shape i in s.GroupItems)
                                    {
                                        if ((i as Shape).Type == MsoShapeType.msoPicture && (Pic_Name.Replace(" ", "").ToUpper().Contains((i as Shape).Name.Replace(" ", "").ToUpper()) ||
                                            (i as Shape).Name.Replace(" ", "").ToUpper().Contains(Pic_Name.Replace(" ", "").ToUpper())))
                                        {
                                            KsAnswer.KsAnswerTxt += (PicAttr(i as Shape, pp));
                                        }
                                    }
                                }
                                if (((s.Type == MsoShapeType.msoPicture) || (Define3.Contains("组合图形") && IsGroupPic(s))) &&
                                    (Pic_Name.Replace(" ", "").ToUpper().Contains(s.Name.Replace(" ", "").ToUpper()) ||
                                     s.Name.Replace(" ", "").ToUpper().Contains(Pic_Name.Replace(" ", "").ToUpper())
                                    ))
                                {
                                    KsAnswer.KsAnswerTxt += (PicAttr(s, pp));
                                }
                            }
                        }
                        // Guards Trim against a null answer text.
                        if (!string.IsNullOrEmpty(KsAnswer.KsAnswerTxt)) KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('|');
                        return KsAnswer;

                    case DalmeNo.ParseParam.WordFormatPictureEnum.WrapFormat:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.ReflectionType:
                    case DalmeNo.ParseParam.WordFormatPictureEnum.PicVisible:
                    // Kinds not handled above also land here and append nothing in the shape loop.
                    // Pictures are always considered, and groups only with 组合图形 in Define3 and
                    // IsGroupPic accepting them.
                    default:
                        foreach (Shape s in doc.Shapes)
                        {
                            if (s.Type != MsoShapeType.msoPicture && !(Define3.Contains("组合图形") && IsGroupPic(s))) continue;
                            switch (pp)
                            {
                                case DalmeNo.ParseParam.WordFormatPictureEnum.WrapFormat:
                                    // 仅环绕方式 in Define3 drops the shape name; otherwise each entry
                                    // is name_type.
                                    if (Define3.Contains("仅环绕方式")) { KsAnswer.KsAnswerTxt += ((s.WrapFormat.Type).ToString() + "|"); }
                                    else KsAnswer.KsAnswerTxt += (s.Name + "_" + (s.WrapFormat.Type).ToString() + "|");

                                    break;

                                case DalmeNo.ParseParam.WordFormatPictureEnum.ReflectionType:
                                    KsAnswer.KsAnswerTxt += (s.Name + "_" + (s.Reflection.Type).ToString() + "|");
                                    break;

                                case DalmeNo.ParseParam.WordFormatPictureEnum.PicVisible:
                                    KsAnswer.KsAnswerTxt += (s.Name + "_" + (s.Visible).ToString() + "|");
                                    break;

                                default:
                                    break;
                            }
                        }
                        // The index counts every inline shape from 1, so ParaStyle entries number
                        // positions among all inline shapes; only ParaStyle appends text here.
                        int index = 1;
                        foreach (InlineShape s in doc.InlineShapes)
                        {
                            if (pp == DalmeNo.ParseParam.WordFormatPictureEnum.ParaStyle)
                                KsAnswer.KsAnswerTxt += (index + "_" + s.Range.ParagraphStyle.NameLocal + "|");

                            index++;
                        }
                        if (KsAnswer.KsAnswerTxt != null) KsAnswer.KsAnswerTxt = KsAnswer.KsAnswerTxt.Trim('|');
                        return KsAnswer;
                }
            }
            catch { KsAnswer.ErrInfo = "无效属性信息"; }
            // Reached only after the catch, returning any partial text together with the error
            // message.
            return KsAnswer;
        }
    }
}
