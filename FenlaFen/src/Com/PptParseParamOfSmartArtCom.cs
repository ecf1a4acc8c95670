/*
 * Reads one SmartArt-related property from a PowerPoint presentation through COM interop and
 * reports it as a KsAnswerOfString, holding answer text, a description, or an error message.
 * GetKsAnswer checks the input object, parses OpvbKey.PropKey into a PptSmartArtEnum, and checks
 * SlideNum against the slide count. It then walks the slide's shapes, counting only SmartArt
 * shapes, until it reaches the SmartArtNum-th one, and switches on the property. The helpers below
 * find nodes by text (two levels, or the full subtree), read font, shape, fill and 3-D values, and
 * join multi-value answers with '|'. The Find and Define1 strings choose which nodes and values
 * are read.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    /// <summary>
    /// Reads its parameters from the SlideNum, SmartArtNum, SmartArtNodeNum, SmartArtSubNodeNum,
    /// Find, Define1 and OpvbKey.PropKey values instead of from method arguments, so these must be
    /// set before GetKsAnswer is called.
    /// </summary>
    class PptParseParamOfSmartArtCom : AbstractPptParseParamOfSmartArt
    {
        /// <summary>
        /// Every path returns a KsAnswerOfString. A hit fills KsAnswerTxt, "found but empty" fills
        /// KsAnswerDescription, and failures fill ErrInfo. Some paths return an answer with none of
        /// these set, for example when the slide has fewer SmartArt shapes than SmartArtNum.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ks = new KsAnswerOfString();
            // The 'as' cast yields null for any other type instead of throwing, so the null test
            // below is the only type guard.
            MSPowerPoint._Presentation Pre = obj as  MSPowerPoint._Presentation;
            if (Pre == null)
            {
                ks.ErrInfo = "[PptParseParamOfSmartArtCom]不是要求的MSPowerPoint._Presentation类型！";
                return ks;
            }
            PptSmartArtEnum pptEnum = PptSmartArtEnum.NotSupport;
            // Enum.Parse ignores case here, and any exception it raises (null, empty or unknown
            // key) is folded into NotSupport. One check then rejects both unparsable keys and the
            // explicit NotSupport value.
            try
            {
                pptEnum = (PptSmartArtEnum)Enum.Parse(typeof(PptSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnum = PptSmartArtEnum.NotSupport;
            }
            if (pptEnum == PptSmartArtEnum.NotSupport)
            {
                ks.ErrInfo = "不支持的属性类型！";
                return ks;
            }

            // Everything from here on touches COM objects, and any exception inside this block
            // ends in the single catch at the bottom with a fixed error message.
            try
            {
                // PowerPoint collections start at 1, so SlideNum may equal the count. For example,
                // 3 slides allow SlideNum 1 to 3, and SlideNum 4 gets the error below.
                int count = Pre.Slides.Count;
                if (count < SlideNum)
                {
                    ks.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ks;
                }

                Slide slide = Pre.Slides[SlideNum];
                // SmartArtNum is compared with the total shape count as a cheap upper bound: the
                // N-th SmartArt cannot exist on a slide with fewer than N shapes. For example, 2
                // shapes and SmartArtNum 3 fail here without scanning.
                int shapeCount = slide.Shapes.Count;
                if (SmartArtNum > shapeCount)
                {
                    ks.ErrInfo = "未在指定的位置找到SmartArt！";
                    return ks;
                }

                // Counting SmartArt needs no particular shape, so it is answered before the search
                // loop and ignores SmartArtNum.
                if (pptEnum == PptSmartArtEnum.SmartArtNum)
                {
                    return GetSmartArtNum(slide);
                }

                string smartArtSolution = string.Empty;
                // index counts SmartArt shapes only, so SmartArtNum is an ordinal among SmartArt,
                // not among all shapes. For example, with shapes [text, SmartArt, picture,
                // SmartArt] and SmartArtNum 2, the loop stops at i = 4.
                int index = 0;
                for (int i = 1; i <= shapeCount; i++)
                {
                    if (slide.Shapes[i].HasSmartArt != MsoTriState.msoTrue) continue;

                    index++;
                    if (SmartArtNum != index) continue;

                    // Cases that 'break' only leave the switch. Later shapes then fail the
                    // SmartArtNum test because index has already passed it, so the loop runs out
                    // and the answer is returned after it.
                    switch (pptEnum)
                    {
                        case PptSmartArtEnum.HasSmartArt:
                            // This case is reached only once the requested SmartArt exists. If it
                            // does not, the loop ends and KsAnswerTxt stays unset rather than
                            // becoming "false".
                            ks.KsAnswerTxt = "true";
                            return ks;
                        case PptSmartArtEnum.SmartArtLayout:
                            ks.KsAnswerTxt = slide.Shapes[i].SmartArt.Layout.Name;
                            return ks;
                        case PptSmartArtEnum.SmartArtFillType:
                            // Reports the fill type of the whole SmartArt shape as its MsoFillType
                            // enum name.
                            ks.KsAnswerTxt = slide.Shapes[i].Fill.Type.ToString(); // 填充类型
                            return ks;
                        case PptSmartArtEnum.SmartArtNodeText:
                            SmartArt sa = slide.Shapes[i].SmartArt;
                            // SmartArtNodeNum is a 1-based index into sa.Nodes and is checked
                            // against its count before indexing, so an index past the end gives an
                            // error, not a COM exception.
                            if (SmartArtNodeNum > sa.Nodes.Count)
                            {
                                ks.ErrInfo = "根据指定的节点数未找到节点。";
                                return ks;
                            }
                            if (sa.Nodes[SmartArtNodeNum].TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                ks.KsAnswerTxt = sa.Nodes[SmartArtNodeNum].TextFrame2.TextRange.Text;
                            }
                            else
                            {
                                // A node that exists but has no text gets a description rather
                                // than an error, which lets callers tell "no such node" apart from
                                // "empty node".
                                ks.KsAnswerDescription = "指定位置没有文字。";
                            }
                            return ks;
                        case PptSmartArtEnum.SmartArtSubNodeText:
                            SmartArt smArt = slide.Shapes[i].SmartArt;
                            if (SmartArtNodeNum > smArt.Nodes.Count)
                            {
                                ks.ErrInfo = "根据指定的节点参数未找到节点。";
                                return ks;
                            }
                            // Two-level address: SmartArtNodeNum picks a node in sa.Nodes, and
                            // SmartArtSubNodeNum picks a child in that node's own Nodes. Each
                            // level is checked against its own count before it is indexed.
                            if (SmartArtSubNodeNum > smArt.Nodes[SmartArtNodeNum].Nodes.Count)
                            {
                                ks.ErrInfo = "根据指定的节点和子节点参数未找到子节点。";
                                return ks;
                            }
                            if (smArt.Nodes[SmartArtNodeNum].Nodes[SmartArtSubNodeNum].TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                ks.KsAnswerTxt = smArt.Nodes[SmartArtNodeNum].Nodes[SmartArtSubNodeNum].TextFrame2.TextRange.Text;
                            }
                            else
                            {
                                ks.KsAnswerDescription = "指定位置没有文字。";
                            }
                            return ks;
                        case PptSmartArtEnum.IsExistSmartArtNodeText:
                        case PptSmartArtEnum.GetSaSubNodeCount:
                        case PptSmartArtEnum.SmartArtNodeShapeStyle:
                        case PptSmartArtEnum.SmartArtNodePresetTextEffect:
                            // These four properties share one text search. Each node is first
                            // matched on its own text (case-insensitive substring of Find), then
                            // through its whole subtree, before the next sibling is tried. A match
                            // deep under node 1 therefore wins over node 2's own text.
                            SmartArt smart = slide.Shapes[i].SmartArt;
                            foreach (SmartArtNode node in smart.Nodes)
                            {
                                if (node.TextFrame2.HasText == MsoTriState.msoTrue && node.TextFrame2.TextRange.Text.ToLower().Contains(Find.ToLower()))
                                {
                                    FillResultOfSaNode(pptEnum, ks, node);
                                    return ks;
                                }
                                // FindAllNodeByText searches only the descendants of node, which
                                // is why node's own text is tested on the line above.
                                SmartArtNode _samNode = FindAllNodeByText(Find, node);
                                if (_samNode != null)
                                {
                                    FillResultOfSaNode(pptEnum, ks, _samNode);
                                    return ks;
                                }
                            }
                            // Reached when no node anywhere in the SmartArt contains Find.
                            ks.ErrInfo = "未找到指定的节点";
                            return ks;
                        case PptSmartArtEnum.SmartArtNodeTextFontName:
                        case PptSmartArtEnum.HasSmartArtNodeText:
                        case PptSmartArtEnum.SmartArtNodeTextFontPropVals:
                            // These properties use GetSmartArtNodeFontPropVals, whose search
                            // covers nodes and their direct children only, unlike the full-depth
                            // search above.
                            return GetSmartArtNodeFontPropVals(pptEnum, slide.Shapes[i].SmartArt);
                        case PptSmartArtEnum.SmartArtNodeHyperlink:
                            ks.ErrInfo = "未找到超链接";
                            return ks;
                        case PptSmartArtEnum.SmartArtNode:
                            SmartArt _smArt = slide.Shapes[i].SmartArt;
                            // The node index only has to be in range, and the answer is the total
                            // count of sa.Nodes. For example, 5 nodes with SmartArtNodeNum 2 gives
                            // "5", while SmartArtNodeNum 6 gives the error.
                            if (SmartArtNodeNum > _smArt.Nodes.Count)
                            {
                                ks.ErrInfo = "根据指定的节点数未找到节点。";
                                return ks;
                            }
                            else
                            {
                                ks.KsAnswerTxt = _smArt.Nodes.Count.ToString();
                                return ks;
                            }
                        case PptSmartArtEnum.SmartArtAnimationEffect:
                            // Reads the legacy AnimationSettings object. An animation counts as
                            // set when Animate is true or the entry effect is anything but
                            // ppEffectNone, and the answer is the PpEntryEffect enum name.
                            if (slide.Shapes[i].AnimationSettings.Animate == MsoTriState.msoTrue || slide.Shapes[i].AnimationSettings.EntryEffect != PpEntryEffect.ppEffectNone)
                            {
                                ks.KsAnswerTxt = slide.Shapes[i].AnimationSettings.EntryEffect.ToString(); // 进入动画
                                ks.KsAnswerDescription = "动画效果名称";
                            }
                            else
                            {
                                ks.KsAnswerDescription = "未设置动画效果.";
                            }
                            break;
                        case PptSmartArtEnum.SmartArtEffectType:
                            // Takes the first effect on the slide's main timeline sequence for
                            // this shape. When that call yields null, only a description is set.
                            Effect smartArtEffectTypeShape = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (smartArtEffectTypeShape != null)
                            {
                                ks.KsAnswerTxt = smartArtEffectTypeShape.EffectType.ToString();
                            }
                            else
                            {
                                ks.KsAnswerDescription = "用户未设置动画";
                            }
                            break;
                        case PptSmartArtEnum.SmartArtAnimateStart:
                            Effect smartArtAnimateStartShape = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (smartArtAnimateStartShape != null)
                            {
                                // The answer is the trigger type's enum name, i.e. how the first
                                // effect for this shape starts.
                                ks.KsAnswerTxt = smartArtAnimateStartShape.Timing.TriggerType.ToString();
                            }
                            else
                            {
                                ks.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                            break;
                        case PptSmartArtEnum.SmartArtAnimateCustom:
                            Effect smartArtAnimateCustom = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (smartArtAnimateCustom != null)
                            {
                                // Define1 picks the parts. Each part ends in '|', and the Trim
                                // below removes the final one. For example, a Define1 containing
                                // both keywords gives "动画效果：X|动画方向：Y". The first part comes from
                                // AnimationSettings and the second from the timeline effect.
                                string strEffect = "";
                                if (Define1.Contains("动画效果"))
                                {
                                    strEffect += string.Format("动画效果：{0}|", slide.Shapes[i].AnimationSettings.EntryEffect.ToString());
                                }
                                if (Define1.Contains("动画类型"))
                                {
                                    strEffect += string.Format("动画方向：{0}|", smartArtAnimateCustom.EffectType.ToString());
                                }
                                ks.KsAnswerTxt = strEffect.Trim('|');
                            }
                            else
                            {
                                ks.KsAnswerDescription = "未设置动画";
                            }
                            break;
                        case PptSmartArtEnum.SmartArtQuickStyle:
                            // The answer is the name of the SmartArt's quick style.
                            ks.KsAnswerTxt = slide.Shapes[i].SmartArt.QuickStyle.Name;
                            return ks;
                        case PptSmartArtEnum.SmartArtColorName:
                            // The answer is the name of the SmartArt's color scheme.
                            ks.KsAnswerTxt = slide.Shapes[i].SmartArt.Color.Name;
                            return ks;
                        case PptSmartArtEnum.SmartArtEffectOptions_VanishingPoint:
                            SmartArt saEffectOptions_VanishingPoint = slide.Shapes[i].SmartArt;
                            Effect smartArtAnimateEffectEffectOptionsVanishingPoint = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (smartArtAnimateEffectEffectOptionsVanishingPoint == null)
                            {
                                ks.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                            return ks;
                        case PptSmartArtEnum.SmartArtEffectOptions_Sequence:
                            SmartArt saEffectOptionsSequence = slide.Shapes[i].SmartArt;
                            Effect smartArtAnimateEffectEffectOptionsSequence = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            return ks;
                        case PptSmartArtEnum.SmartArtNodeAnimateDuration:
                            // Scans every effect in the slide's main sequence, not only those of
                            // this shape, and matches Find against DisplayName with a
                            // case-sensitive Contains. The first match gives Timing.Duration as
                            // text. With no match the case breaks and the answer stays empty.
                            Sequence seq1 = slide.TimeLine.MainSequence;
                            for (int j = 1; j <= seq1.Count; j++)
                            {
                                Effect efAnmt = seq1[j];
                                if (efAnmt.DisplayName.Contains(Find))
                                {
                                    ks.KsAnswerTxt = efAnmt.Timing.Duration.ToString();
                                    return ks;
                                }
                            }
                            break;
                        case PptSmartArtEnum.SmartArtSoundEffect:
                            // Two separate outcomes are described: no animation at all, or an
                            // animation without a sound effect. An answer is set only when both
                            // exist.
                            Effect smartArtAnimateSoundShape = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (smartArtAnimateSoundShape != null)
                            {
                                if (smartArtAnimateSoundShape.EffectInformation.SoundEffect != null)
                                {
                                    ks.KsAnswerTxt = smartArtAnimateSoundShape.EffectInformation.SoundEffect.Name.ToString();
                                }
                                else
                                {
                                    ks.KsAnswerDescription = "用户未设置SmartArt动画声音";
                                }
                            }
                            else
                            {
                                ks.KsAnswerDescription = "用户未设置SmartArt动画";
                            }
                            break;
                        case PptSmartArtEnum.SmartArtNodeShapeAttr:
                            // Passes the shape's index rather than the SmartArt object, because
                            // the helper needs the shape for size, position and hyperlinks as well
                            // as the SmartArt for nodes.
                            return GetSmartArtNodeShpAttr(slide, i);
                        case PptSmartArtEnum.SmartArtShapeGroup:
                            string str = "";

                            object fillType = slide.Shapes[i].Fill.Type;
                            // With "外部图形", only GroupItems[1] is read, and only when the group has
                            // more than one item; otherwise str stays empty. GetShapeFill's
                            // trailing '|' is removed by the Trim below.
                            if (Define1.Contains("外部图形"))
                            {
                                if (slide.Shapes[i].GroupItems.Count > 1)
                                {
                                    str = GetShapeFill(Define1, slide.Shapes[i].GroupItems[1]);
                                }

                            }
                            else if (Define1.Contains("所有形状"))
                            {
                                // With "所有形状", every group item whose AutoShapeType name contains
                                // Find is visited. A name is added only when Define1 also contains
                                // "AutoShapeType", so without it the answer is empty.
                                MSPowerPoint.GroupShapes gss = slide.Shapes[i].GroupItems;
                                for (int k = 1; k <= gss.Count; k++)
                                {
                                    if (gss[k].AutoShapeType.ToString().Contains(Find))
                                    {
                                        if (Define1.Contains("AutoShapeType"))
                                        {
                                            str += string.Format("{0}|", gss[k].AutoShapeType.ToString());
                                        }
                                    }
                                }

                            }
                            ks.KsAnswerTxt = str.Trim('|');

                            return ks;


                    }
                }
            }
            catch
            {
                // Any text set before the exception stays in KsAnswerTxt next to this error, for
                // example the first part of a multi-part answer.
                ks.ErrInfo = "无效属性信息";
            }
            // Reached after the catch, after a case that breaks, or when the slide holds fewer
            // SmartArt shapes than SmartArtNum.
            return ks;
        }

        /// <summary>
        /// 获得SmartArt特殊节点字体属性值信息。
        /// </summary>
        /// <param name="pptEnum">枚举</param>
        /// <param name="sa">SmartArt</param>
        /// <returns>返回 KsAnswerOfString</returns>
        private KsAnswerOfString GetSmartArtNodeFontPropVals(PptSmartArtEnum pptEnum, SmartArt sa)
        {
            // Fills KsAnswerTxt only when a node is found. An unknown pptEnum, or a Define1 that
            // matches none of the five keywords, returns an answer with neither text nor error.
            KsAnswerOfString ks = new KsAnswerOfString();

            // The search stops at the first node, or first direct child, whose text contains Find,
            // ignoring case, in node order.
            SmartArtNode sn = FindNodeByText(Find, sa);
            if (sn != null)
            {
                switch (pptEnum)
                {
                    case PptSmartArtEnum.SmartArtNodeTextFontName:
                        ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Name;
                        break;

                    case PptSmartArtEnum.HasSmartArtNodeText:
                        ks.KsAnswerTxt = "true";
                        break;

                    case PptSmartArtEnum.SmartArtNodeTextFontPropVals:
                        // Define1 must equal one of the keywords exactly, ignoring case. Unlike
                        // elsewhere in this class, a keyword inside a longer string does not
                        // match.
                        if ("FillType".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Fill.Type.ToString();
                        }
                        else if ("ForeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            // RGB is the Office packed integer R + G*256 + B*65536, so pure red
                            // gives "255" and pure blue gives "16711680".
                            ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Fill.ForeColor.RGB.ToString();
                        }
                        else if ("BackColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Fill.BackColor.RGB.ToString();
                        }
                        else if ("ForeObjThemeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor.ToString();
                        }
                        else if ("BackObjThemeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ks.KsAnswerTxt = sn.TextFrame2.TextRange.Font.Fill.BackColor.ObjectThemeColor.ToString();
                        }
                        break;
                }
            }
            else
            {
                ks.ErrInfo = "指定位置没有找到-" + Find;
            }
            return ks;
        }

        /// <summary>
        /// 获得SmartArt特殊节点形状属性值信息。
        /// </summary>
        /// <param name="slide">PPT指定页</param>
        /// <param name="i">Shape 的Index</param>
        /// <returns>返回 KsAnswerOfString</returns>
        private KsAnswerOfString GetSmartArtNodeShpAttr(Slide slide, int i)
        {
            // Define1 picks one of two modes. If it contains "SmartArt", values of the whole
            // SmartArt shape are read; otherwise one node is chosen and parent and/or child node
            // values are read. Values are appended with '|' and trimmed at the end.
            KsAnswerOfString ks = new KsAnswerOfString();
            if (Define1.Contains("SmartArt"))
            {
                MSPowerPoint.Shape shape = slide.Shapes[i];
                if (Define1.Contains("形状填充"))
                {
                    ks.KsAnswerTxt += shape.Fill.ForeColor.RGB + "|";
                }
                if (Define1.Contains("宽"))
                {
                    // Formats the converted width with one decimal and then drops ".0", so a value
                    // of 5.0 gives "5" and 5.25 gives "5.3". The single character "宽" is enough to
                    // select this value.
                    ks.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("高"))
                {
                    ks.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("Left"))
                {
                    ks.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(shape.Left, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("Top"))
                {
                    ks.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("超链接"))
                {
                    // Every group item that has text is searched for Find, ignoring case and
                    // without whole-word matching. For each one that contains it, the click
                    // hyperlink of the found range is appended.
                    object fillType = slide.Shapes[i].Fill.Type;
                    MSPowerPoint.GroupShapes gss = slide.Shapes[i].GroupItems;
                    for (int k = 1; k <= gss.Count; k++)
                    {
                        if (gss[k].TextFrame.HasText != MsoTriState.msoTrue)
                            continue;

                        TextRange findTextRange = gss[k].TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                        if (findTextRange == null)
                            continue;

                        PpMouseActivation pm = PpMouseActivation.ppMouseClick;
                        string Address = "";
                        // A non-empty SubAddress (a target inside the document) is preferred;
                        // otherwise Address is used. Addresses from several group items are
                        // appended with no separator between them.
                        if (!string.IsNullOrEmpty(findTextRange.ActionSettings[pm].Hyperlink.SubAddress))
                        {
                            try
                            {
                                var t = gss[k].TextFrame.TextRange.ActionSettings[pm].Hyperlink;
                            }
                            catch
                            {
                            }
                            Address = findTextRange.ActionSettings[pm].Hyperlink.SubAddress;
                        }
                        else
                        {
                            Address = findTextRange.ActionSettings[pm].Hyperlink.Address;
                        }
                        ks.KsAnswerTxt += Address;
                    }
                }
            }
            else
            {
                SmartArt sa = slide.Shapes[i].SmartArt;
                SmartArtNode san = null;
                // A blank Find selects the node by its 1-based SmartArtNodeNum; otherwise the
                // first node or direct child whose text contains Find is used. Either failure sets
                // ErrInfo and skips all reads below.
                if (string.IsNullOrWhiteSpace(Find))
                {
                    if (sa.Nodes.Count >= SmartArtNodeNum)
                    {
                        san = sa.Nodes[SmartArtNodeNum];
                    }
                    else
                    {
                        ks.ErrInfo = string.Format("未找到SmartArt第{0}个节点", SmartArtNodeNum.ToString());
                    }
                }
                else
                {
                    san = FindNodeByText(Find, sa);
                    if (san == null)
                    {
                        ks.ErrInfo = string.Format("在SmartArt未找到内容为{0}的节点", Find);
                    }
                }
                if (san != null)
                {
                    // Parent-node reads. The first four keyword tests are exclusive, so only the
                    // first one present is read. Only when none of them appears can the block
                    // below collect several values at once.
                    if (Define1.Contains("父节点"))
                    {
                        if (Define1.Contains("指定文字样式"))
                        {
                            ks.KsAnswerTxt += PptComUntils.FindWordArtStyle(san.Shapes.TextFrame2, Find, Define1) + '|';
                        }
                        else if (Define1.Contains("文本框") || Define1.Contains("字体设置"))
                        {
                            ks.KsAnswerTxt += PptComUntils.FindTextFrameStyle(san.Shapes.TextFrame2, Find, Define1) + '|';
                        }
                        else if (Define1.Contains("指定形状样式"))
                        {
                            ks.KsAnswerTxt += PptComUntils.FindShapeStyle(san.Shapes, Define1) + '|';
                        }
                        else if (Define1.Contains("父节点类型"))
                        {
                            // The node type is appended without a trailing '|', unlike the other
                            // values.
                            ks.KsAnswerTxt += san.Type;
                        }
                        else
                        {
                            // The longer keyword "父节点形状样式" is removed first so that it does not
                            // also trigger this "父节点形状" test. For example, Define1 "父节点形状样式" reads
                            // only ShapeStyle at the end, not AutoShapeType.
                            if (Define1.Replace("父节点形状样式", "").Contains("父节点形状"))
                            {
                                ks.KsAnswerTxt += san.Shapes.AutoShapeType.ToString() + '|';
                            }
                            if (Define1.Contains("父节点文字方向"))
                            {
                                ks.KsAnswerTxt += san.Shapes.TextFrame2.Orientation.ToString() + '|';
                            }
                            if (Define1.Contains("父节点填充类型"))
                            {
                                ks.KsAnswerTxt += san.Shapes.Fill.Type.ToString() + '|';
                            }
                            if (Define1.Contains("父节点填充颜色"))
                            {
                                ks.KsAnswerTxt += san.Shapes.Fill.ForeColor.RGB + "|";
                            }
                            if (Define1.Contains("父节点形状样式"))
                            {
                                ks.KsAnswerTxt += san.Shapes.ShapeStyle.ToString() + '|';
                            }
                            if (Define1.Contains("父节点-形状三维格式"))
                            {
                                // GetShapeThreeD returns labeled parts, each already ending in
                                // '|'.
                                ks.KsAnswerTxt += GetShapeThreeD(Define1, san.Shapes);
                            }
                            if (Define1.Contains("父节点-形状三维旋转"))
                            {
                                ks.KsAnswerTxt += san.Shapes.ThreeD.PresetCamera.ToString() + '|';
                            }
                            if (Define1.Contains("父节点文字对齐方式"))
                            {
                                ks.KsAnswerTxt += san.Shapes.TextFrame2.TextRange.ParagraphFormat.Alignment.ToString() + '|';
                            }
                        }
                    }
                    // Child-node reads produce one value per direct child of the chosen node, in
                    // child order. This test is independent of the "父节点" one, so a Define1 with
                    // both gives the parent values first.
                    if (Define1.Contains("子节点"))
                    {
                        // This test is not part of the else-if chain below, so "指定文字样式" can be
                        // combined with the shape and text reads in the final else block.
                        if (Define1.Contains("指定文字样式"))
                        {
                            foreach (SmartArtNode node in san.Nodes)
                            {
                                ks.KsAnswerTxt += PptComUntils.FindWordArtStyle(node.Shapes.TextFrame2, Find, Define1) + '|';
                            }
                        }
                        if (Define1.Contains("文本框") || Define1.Contains("字体设置"))
                        {
                            foreach (SmartArtNode node in san.Nodes)
                            {
                                ks.KsAnswerTxt += PptComUntils.FindTextFrameStyle(node.Shapes.TextFrame2, Find, Define1) + '|';
                            }
                        }
                        else if (Define1.Contains("指定形状样式"))
                        {
                            foreach (SmartArtNode node in san.Nodes)
                            {
                                ks.KsAnswerTxt += PptComUntils.FindShapeStyle(node.Shapes, Define1) + '|';
                            }
                        }
                        else
                        {
                            // The same keyword-stripping as in the parent branch, so "子节点形状样式"
                            // does not also select AutoShapeType.
                            if (Define1.Replace("子节点形状样式", "").Contains("子节点形状"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.AutoShapeType.ToString() + '|';
                                }
                            }

                            if (Define1.Contains("子节点文字方向"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.TextFrame2.Orientation.ToString() + '|';
                                }
                            }
                            if (Define1.Contains("子节点填充类型"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.Fill.Type.ToString() + '|';
                                }
                            }
                            if (Define1.Contains("子节点填充颜色"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.Fill.ForeColor.RGB + "|";
                                }
                            }
                            if (Define1.Contains("子节点形状样式"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.ShapeStyle.ToString() + '|';
                                }
                            }
                            if (Define1.Contains("子节点-形状三维格式"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    // Each child's 3-D parts arrive already labeled and
                                    // '|'-terminated, so the parts of several children run
                                    // together in one list.
                                    ks.KsAnswerTxt += GetShapeThreeD(Define1, node.Shapes);
                                }
                            }
                            if (Define1.Contains("子节点-形状三维旋转"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.ThreeD.PresetCamera.ToString() + '|';
                                }
                            }
                            if (Define1.Contains("子节点文字对齐方式"))
                            {
                                foreach (SmartArtNode node in san.Nodes)
                                {
                                    ks.KsAnswerTxt += node.Shapes.TextFrame2.TextRange.ParagraphFormat.Alignment.ToString() + '|';
                                }

                            }
                        }
                    }
                }
            }
            // Removes the leading and trailing separators left by the appends above; separators
            // between values remain.
            ks.KsAnswerTxt = ks.KsAnswerTxt.Trim('|');
            return ks;
        }

        /// <summary>
        /// shape is dynamic, so Fill is resolved at runtime for whatever object the caller passes.
        /// A mixed fill type gives a fixed text and skips both parts. Otherwise, for example,
        /// Define1 "填充类型填充透明度" gives "填充类型:msoFillSolid|填充透明度:0|".
        /// </summary>
        private string GetShapeFill(string str, dynamic shape)
        {
            string fillVlaue = "";
            MsoFillType fillType = (MsoFillType)(shape.Fill.Type as dynamic);
            if (!fillType.Equals(MsoFillType.msoFillMixed))
            {
                if (str.Contains("填充类型"))
                {
                    fillVlaue += string.Format("填充类型:{0}|", fillType.ToString());
                }
                if (str.Contains("填充透明度"))
                {
                    fillVlaue = string.Format("{0}填充透明度:{1}|", fillVlaue, shape.Fill.Transparency.ToString());
                }
            }
            else
            {
                fillVlaue = "填充:无";
            }

            return fillVlaue;
        }

        /// <summary>
        /// "类型", "宽度" and "高度" apply to the top bevel and to the bottom bevel alike, so a Define1
        /// naming both bevels gets both sets. For example, "顶部棱台类型" alone gives
        /// "顶部棱台类型:&lt;BevelTopType name&gt;|".
        /// </summary>
        private string GetShapeThreeD(string str, Microsoft.Office.Core.ShapeRange shape)
        {
            string shape3D = "";
            if (str.ToUpper().Contains("顶部棱台"))
            {
                if (str.ToUpper().Contains("类型"))
                {
                    shape3D += string.Format("顶部棱台类型:{0}|", shape.ThreeD.BevelTopType.ToString());
                }
                if (str.ToUpper().Contains("宽度"))
                {
                    shape3D += string.Format("顶部棱台宽度:{0}|", shape.ThreeD.BevelTopInset.ToString());
                }
                if (str.ToUpper().Contains("高度"))
                {
                    shape3D += string.Format("顶部棱台高度:{0}|", shape.ThreeD.BevelTopDepth.ToString());
                }

            }
            if (str.ToUpper().Contains("底部棱台"))
            {
                if (str.ToUpper().Contains("类型"))
                {
                    shape3D += string.Format("底部棱台类型:{0}|", shape.ThreeD.BevelBottomType.ToString());
                }
                if (str.ToUpper().Contains("宽度"))
                {
                    shape3D += string.Format("底部棱台宽度:{0}|", shape.ThreeD.BevelBottomInset.ToString());
                }
                if (str.ToUpper().Contains("高度"))
                {
                    shape3D += string.Format("底部棱台高度:{0}|", shape.ThreeD.BevelBottomDepth.ToString());
                }

            }
            // This passes only when Define1 contains "棱台深度", which itself contains "深度".
            if (str.ToUpper().Contains("深度") && str.ToUpper().Contains("棱台深度"))
            {
                shape3D += string.Format("深度:{0}|", shape.ThreeD.Depth.ToString());
            }
            if (str.ToUpper().Contains("材料"))
            {

                // The material is added whenever "材料" appears, with or without a bevel keyword.
                shape3D += string.Format("材料:{0}|", shape.ThreeD.PresetMaterial.ToString());

            }
            return shape3D;
        }

        /// <summary>
        /// 用节点属性，填充返回值信息。
        /// </summary>
        /// <param name="pptEnum">枚举</param>
        /// <param name="ksResult">返回值</param>
        /// <param name="node">SmartArtNode 对象</param>
        private void FillResultOfSaNode(PptSmartArtEnum pptEnum, KsAnswerOfString ksResult, SmartArtNode node)
        {
            // Writes into the passed answer object. Properties outside these four leave it
            // unchanged.
            switch (pptEnum)
            {
                case PptSmartArtEnum.IsExistSmartArtNodeText:
                    ksResult.KsAnswerTxt = "true";
                    break;
                case PptSmartArtEnum.GetSaSubNodeCount:
                    ksResult.KsAnswerTxt = node.Nodes.Count.ToString();
                    break;
                case PptSmartArtEnum.SmartArtNodeShapeStyle:
                    ksResult.KsAnswerTxt = node.Shapes.ShapeStyle.ToString();
                    break;
                case PptSmartArtEnum.SmartArtNodePresetTextEffect:
                    // Shapes is cast to dynamic, so TextEffect is looked up at runtime. A binder
                    // failure here is an exception that GetKsAnswer's catch turns into its error
                    // message.
                    ksResult.KsAnswerTxt = (node.Shapes as dynamic).TextEffect.PresetTextEffect.ToString();
                    break;
            }
        }

        /// <summary>
        /// Searches two levels only. Each node is tested, then its direct children, before the next
        /// node. Deeper descendants are never searched, unlike in FindAllNodeByText. The match is a
        /// case-insensitive substring, and the first hit in that order is returned.
        /// </summary>
        private SmartArtNode FindNodeByText(string find, SmartArt sa)
        {
            foreach (SmartArtNode node in sa.Nodes)
            {
                if (node.TextFrame2.HasText == MsoTriState.msoTrue && node.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                {
                    return node;
                }
                foreach (SmartArtNode snode in node.Nodes)
                {
                    if (snode.TextFrame2.HasText == MsoTriState.msoTrue && snode.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                    {
                        return snode;
                    }
                }
            }
            return null;
        }

        private KsAnswerOfString GetSmartArtNum(Slide slide)
        {
            int num = 0;
            foreach (MSPowerPoint.Shape shape in slide.Shapes)
            {
                // Counts shapes that report SmartArt, plus placeholders whose contained type is
                // SmartArt. The && makes sure PlaceholderFormat is read only on placeholder
                // shapes, and the || skips the placeholder test once HasSmartArt is true.
                if (shape.HasSmartArt == MsoTriState.msoTrue ||
                    (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.ContainedType == MsoShapeType.msoSmartArt))
                {
                    num++;
                }
            }

            return new KsAnswerOfString() { KsAnswerTxt = num.ToString() };
        }

        /// <summary>
        /// Depth-first, pre-order search of node's descendants, excluding node itself. For example,
        /// with children A (child A1) and B, the order is A, A1, B, and the first one whose text
        /// contains Find, ignoring case, is returned.
        /// </summary>
        private SmartArtNode FindAllNodeByText(string find, SmartArtNode node)
        {
            foreach (SmartArtNode _node in node.Nodes)
            {
                if (_node.TextFrame2.HasText == MsoTriState.msoTrue && _node.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                {
                    return _node;
                }

                // The recursion goes into each child's subtree before moving to the next sibling.
                // A null result means nothing matched in that subtree, and the loop carries on.
                SmartArtNode finedNode = FindAllNodeByText(find, _node);
                if (finedNode != null)
                {
                    return finedNode;
                }
            }
            return null;
        }
    }
}
