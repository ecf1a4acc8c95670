/*
 * Reads one property of a shape on a chosen slide of an open PowerPoint presentation and returns
 * it as text in a KsAnswerOfString, or returns a message in ErrInfo. GetKsAnswer casts the input
 * to _Presentation and turns OpvbKey.PropKey into a PptShapeEnum. It checks SlideNum and ShapeNum
 * against the slide and shape counts, then dispatches to one of several lookup strategies. Shapes
 * are found by their position among shapes of a type, by text containing Find, by hyperlink
 * target, or through GetShapePropValsByText, GetShapePropValsByShpType and FillKsAnswerOfShape.
 * The selectors SlideNum, ShapeNum, Count, Find, Define1 and Define2 are read from the base class
 * and must be set before the call. All slide and shape access runs inside one try, whose catch
 * replaces any failure with a generic error.
 */
using FenlaFen.ParseParam;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Text;

namespace FenlaFen.Com
{
    /// <summary>
    /// Supplies only the lookup logic for the COM interop path; the selector properties it reads
    /// are inherited from AbstractPptParseParamOfShape.
    /// </summary>
    class PptParseParamOfShapeCom : AbstractPptParseParamOfShape
    {
        /// <summary>
        /// Returns at the first problem found, with only ErrInfo set; scoringResourcePath is not
        /// read here.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // `as` yields null for any other type, so a wrong argument becomes an error result
            // instead of an exception.
            _Presentation pptFile = obj as _Presentation;
            if (pptFile == null)
            {
                ksResult.ErrInfo = "[PptParseParamOfShapeCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksResult;
            }
            PptShapeEnum pptEnm = PptShapeEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "shapeleft" selects ShapeLeft; an unknown, null or
                // empty key throws and is mapped to NotSupport.
                pptEnm = (PptShapeEnum)Enum.Parse(typeof(PptShapeEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnm = PptShapeEnum.NotSupport;
            }
            if (pptEnm == PptShapeEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {
                // Slides and Shapes are 1-based COM collections, so SlideNum is expected in
                // 1..slideCount; a zero or negative SlideNum passes this check, fails at the
                // indexer and ends in the catch.
                int slideCount = pptFile.Slides.Count;
                if (slideCount < SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }
                Slide slide = pptFile.Slides[SlideNum];
                int shapeCount = slide.Shapes.Count;
                // This bound applies in every mode, including the ones that search by Find or
                // Count. It compares ShapeNum with the total shape count, even though some modes
                // count only shapes matching Define1.
                if (ShapeNum > shapeCount)
                {
                    ksResult.ErrInfo = "未在指定的位置找到Shape！";
                    return ksResult;
                }
                // Shared by the two position-based loops below; it only grows, so once it passes
                // the target position no later shape can match.
                int shpCountInDef = 0;
                switch (pptEnm)
                {
                    case PptShapeEnum.GetShapePropValsByShpType:
                        return GetShapePropValsByShpType(slide);
                    case PptShapeEnum.ShapePropValsByText:
                        return GetShapePropValsByText(slide);
                    // These modes read the shape at the target position, or, for the GroupItems
                    // modes, one child of that shape.
                    case PptShapeEnum.ShapeLeft:
                    case PptShapeEnum.ShapeTop:
                    case PptShapeEnum.ShapeHeight:
                    case PptShapeEnum.ShapeWidth:
                    case PptShapeEnum.ShapeStyle:
                    case PptShapeEnum.AutoShapeType:
                    case PptShapeEnum.GrpItemShapeType:
                    case PptShapeEnum.Line_Weight:
                    case PptShapeEnum.Shape_Fill_TextureType:
                    case PptShapeEnum.Shape_Fill_PresetTextured:
                    case PptShapeEnum.Shape_Text:
                    case PptShapeEnum.Shape_Text_All://找GroupItems中的子项
                        for (int shpIndex = 1; shpIndex <= shapeCount; shpIndex++)
                        {
                            Shape mShape = slide.Shapes[shpIndex];
                            // A shape counts when its Type name equals Define1 ignoring case, or
                            // when it is a placeholder whose ContainedType name equals Define1; an
                            // empty Define1 counts every shape.
                            if (!string.IsNullOrEmpty(Define1))
                            {
                                if (Define1.Equals(mShape.Type.ToString(), StringComparison.OrdinalIgnoreCase) ||
                                        (mShape.Type == MsoShapeType.msoPlaceholder && Define1.Equals(mShape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                                {
                                    shpCountInDef++;
                                }
                            }
                            else
                            {
                                shpCountInDef++;
                            }
                            // A negative ShapeNum is treated as 1. Example: Define1 msoPicture,
                            // ShapeNum 2, and shapes picture, text box, picture; the count reaches
                            // 2 at the third shape, which is the one read.
                            int shpNumTemp = ShapeNum < 0 ? 1 : ShapeNum;
                            if (shpCountInDef != shpNumTemp)
                            {
                                continue;
                            }
                            switch (pptEnm)
                            {
                                case PptShapeEnum.ShapeLeft:
                                    // Position and size pass through ScoringConst.PToCm before
                                    // formatting, unlike the raw values returned by
                                    // GetShapePropValsByShpType.
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(mShape.Left).ToString();
                                    break;
                                case PptShapeEnum.ShapeTop:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(mShape.Top).ToString();
                                    break;
                                case PptShapeEnum.ShapeHeight:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(mShape.Height).ToString();
                                    break;
                                case PptShapeEnum.ShapeWidth:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(mShape.Width).ToString();
                                    break;
                                case PptShapeEnum.ShapeStyle:
                                    ksResult.KsAnswerTxt = mShape.ShapeStyle.ToString();
                                    break;
                                // Joins the text of every group item that has text, each followed
                                // by a line break; items without text are skipped, and a group
                                // with no text gives an empty string.
                                case PptShapeEnum.Shape_Text_All:
                                    StringBuilder sbShapeText = new StringBuilder();
                                    foreach (Shape groupItem in mShape.GroupItems)
                                    {
                                        if (groupItem.HasTextFrame == MsoTriState.msoTrue && groupItem.TextFrame.HasText == MsoTriState.msoTrue)
                                        {
                                            sbShapeText.AppendLine(groupItem.TextFrame.TextRange.Text);
                                        }
                                    }
                                    ksResult.KsAnswerTxt = sbShapeText.ToString();
                                    break;
                                case PptShapeEnum.AutoShapeType:
                                case PptShapeEnum.GrpItemShapeType:
                                case PptShapeEnum.Line_Weight:
                                case PptShapeEnum.Shape_Text:
                                case PptShapeEnum.Shape_Fill_TextureType:
                                case PptShapeEnum.Shape_Fill_PresetTextured:
                                    // Define2 holds the 1-based position of the child within
                                    // GroupItems. It is converted on every pass: a non-numeric
                                    // Define2 throws and ends in the catch, while a null Define2
                                    // converts to 0 and matches no child.
                                    int subITemCount = 0;
                                    foreach (Shape groupItem in mShape.GroupItems)
                                    {
                                        subITemCount++;
                                        if (subITemCount != Convert.ToInt32(Define2))
                                        {
                                            continue;
                                        }
                                        switch (pptEnm)
                                        {
                                            case PptShapeEnum.AutoShapeType:
                                                ksResult.KsAnswerTxt = groupItem.AutoShapeType.ToString();
                                                break;
                                            case PptShapeEnum.GrpItemShapeType:
                                                ksResult.KsAnswerTxt = groupItem.Type.ToString();
                                                break;
                                            case PptShapeEnum.Line_Weight:
                                                ksResult.KsAnswerTxt = groupItem.Line.Weight.ToString();
                                                break;
                                            case PptShapeEnum.Shape_Fill_TextureType:
                                                ksResult.KsAnswerTxt = groupItem.Fill.TextureType.ToString();
                                                break;
                                            case PptShapeEnum.Shape_Fill_PresetTextured:
                                                ksResult.KsAnswerTxt = groupItem.Fill.PresetTexture.ToString();
                                                break;
                                            // If the chosen child has no text, the answer stays
                                            // unset and the result returns without an error.
                                            case PptShapeEnum.Shape_Text:
                                                if (groupItem.HasTextFrame == MsoTriState.msoTrue && groupItem.TextFrame.HasText == MsoTriState.msoTrue)
                                                {
                                                    ksResult.KsAnswerTxt = groupItem.TextFrame.TextRange.Text;
                                                }
                                                break;
                                        }
                                        // Only the first child at the requested position is read.
                                        return ksResult;
                                    }
                                    // Reached when Define2 is beyond the number of children; the
                                    // break falls through to the return below, so later shapes are
                                    // never examined.
                                    ksResult.ErrInfo = "未找到指定的子图形";
                                    break;
                            }
                            // The method returns here as soon as the target shape is reached,
                            // whether or not a child was found.
                            return ksResult;
                        }
                        // Reached only when fewer shapes are counted than the target position.
                        ksResult.ErrInfo = "未找到指定的图形";
                        break;
                    // These modes pick the shape by the same position rule, then read a value from
                    // the first of its group items whose text contains Find.
                    case PptShapeEnum.AutoShapeTypeByFind:
                    case PptShapeEnum.ShapeFill_BackColorByFind:
                    case PptShapeEnum.Shape_Fill_PresetTexturedByFind:
                    case PptShapeEnum.ShapeGradientTypeByFind:
                    case PptShapeEnum.Shape_FillType:
                        for (int shpIndex = 1; shpIndex <= shapeCount; shpIndex++)
                        {
                            Shape mShape = slide.Shapes[shpIndex];
                            if (!string.IsNullOrEmpty(Define1))
                            {
                                if (Define1.Equals(mShape.Type.ToString(), StringComparison.OrdinalIgnoreCase) ||
                                        (mShape.Type == MsoShapeType.msoPlaceholder && Define1.Equals(mShape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                                {
                                    shpCountInDef++;
                                }
                            }
                            else
                            {
                                shpCountInDef++;
                            }
                            int shpNumTemp = ShapeNum < 0 ? 1 : ShapeNum;
                            if (shpCountInDef != shpNumTemp)
                            {
                                continue;
                            }
                            foreach (Shape groupItem in mShape.GroupItems)
                            {
                                // Group items without a text frame or without text are skipped
                                // before their text is read.
                                if (groupItem.HasTextFrame != MsoTriState.msoTrue || groupItem.TextFrame.HasText != MsoTriState.msoTrue)
                                {
                                    continue;
                                }
                                string text = groupItem.TextFrame.TextRange.Text;
                                // Contains is an ordinal, case-sensitive match, so "Title" does
                                // not match "title".
                                if (string.IsNullOrEmpty(text) || !text.Contains(Find))
                                {
                                    continue;
                                }
                                switch (pptEnm)
                                {
                                    case PptShapeEnum.ShapeGradientTypeByFind:
                                        ksResult.KsAnswerTxt = groupItem.Fill.PresetGradientType.ToString();
                                        break;
                                    case PptShapeEnum.ShapeFill_BackColorByFind:
                                        ksResult.KsAnswerTxt = groupItem.Fill.BackColor.RGB.ToString();
                                        break;
                                    case PptShapeEnum.AutoShapeTypeByFind:
                                        ksResult.KsAnswerTxt = groupItem.AutoShapeType.ToString();
                                        break;
                                    case PptShapeEnum.Shape_Fill_PresetTexturedByFind:
                                        ksResult.KsAnswerTxt = groupItem.Fill.PresetTexture.ToString();
                                        break;
                                    case PptShapeEnum.Shape_FillType:
                                        ksResult.KsAnswerTxt = groupItem.Fill.Type.ToString();
                                        break;
                                }
                                // Returns on the first matching group item, so later matches in
                                // the same group are ignored.
                                return ksResult;
                            }
                            // The error is set, but the loop keeps running; later shapes are
                            // already past the target count, so they are skipped and the error
                            // stands. If no shape reaches the position, the result comes back with
                            // neither an answer nor an error.
                            ksResult.ErrInfo = "未找到指定的图形";
                        }
                        break;
                    case PptShapeEnum.ShapeHyperlinkSoundEffectName:
                        // The slide-wide hyperlink count serves only as a gate; the search itself
                        // walks each shape's action settings.
                        int slideHCount = slide.Hyperlinks.Count;
                        if (slideHCount > 0)
                        {
                            foreach (Shape mShape in slide.Shapes)
                            {
                                // The click action is used by default; a Define1 of "2" switches
                                // to the mouse-over action.
                                ActionSetting aset = mShape.ActionSettings[PpMouseActivation.ppMouseClick];
                                if (!string.IsNullOrEmpty(Define1) && "2".Equals(Define1))
                                {
                                    aset = mShape.ActionSettings[PpMouseActivation.ppMouseOver];
                                }
                                string tempEle = string.Empty;
                                if (!string.IsNullOrEmpty(aset.Hyperlink.Address))
                                {
                                    tempEle = aset.Hyperlink.Address;
                                }
                                // When both are set, SubAddress overrides Address as the target
                                // that is matched against Define2.
                                if (!string.IsNullOrEmpty(aset.Hyperlink.SubAddress))
                                {
                                    tempEle = aset.Hyperlink.SubAddress;

                                }
                                if (!string.IsNullOrEmpty(tempEle))
                                {
                                    // With Define2 empty, the first shape whose action has any
                                    // link target supplies the sound name; otherwise its target
                                    // must contain Define2, case-sensitively.
                                    if (string.IsNullOrEmpty(Define2))
                                    {
                                        ksResult.KsAnswerTxt = aset.SoundEffect.Name;
                                        // This break leaves the foreach, not the switch, and then
                                        // reaches the switch's own break. If no shape qualifies,
                                        // neither an answer nor an error is set.
                                        break;
                                    }
                                    else
                                    {
                                        if (tempEle.Contains(Define2))
                                        {
                                            ksResult.KsAnswerTxt = aset.SoundEffect.Name;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            ksResult.ErrInfo = "考生未设置超链接！";
                        }
                        break;
                    // These modes pick a single shape by one rule, in priority order: text
                    // containing Find, then a type matching Define1, then position ShapeNum. The
                    // value is then read by FillKsAnswerOfShape.
                    case PptShapeEnum.ShapeHoriCenter:
                    case PptShapeEnum.ShapeVertCenter:
                    case PptShapeEnum.ShapeStyleByFindTxt:
                    case PptShapeEnum.ShapeLeftByFindTxt:
                    case PptShapeEnum.ShapeTopByFindTxt:
                    case PptShapeEnum.ShapeWidthByFindTxt:
                    case PptShapeEnum.ShapeHeightByFindTxt:
                    case PptShapeEnum.ShapeFillBackColorByFindTxt:
                    case PptShapeEnum.ShapeFillType:
                    case PptShapeEnum.Shape_Reflection:
                    case PptShapeEnum.Shape_Rotation:
                    case PptShapeEnum.Shape_LineStyle:
                    case PptShapeEnum.Shape_DashStyle:
                    case PptShapeEnum.Shape_LineForeColor:
                    case PptShapeEnum.Shape_LineWeight:
                    case PptShapeEnum.Shape_AutoShapeType:
                        // The slide size is read once, before the loop, and is used only by the
                        // centring checks.
                        float fSlideWid = pptFile.PageSetup.SlideWidth;
                        float fSlideHet = pptFile.PageSetup.SlideHeight;
                        int curSpCount = 0;
                        // curSpCount is 1-based and advances for every shape, so position
                        // selection counts all shapes regardless of type.
                        foreach (Shape mShape in slide.Shapes)
                        {
                            curSpCount++;
                            // A non-empty Find takes precedence, and Define1 and ShapeNum are then
                            // ignored; the first shape whose text contains Find wins.
                            if (!string.IsNullOrEmpty(Find))
                            {
                                if (mShape.HasTextFrame == MsoTriState.msoTrue && mShape.TextFrame.HasText == MsoTriState.msoTrue && mShape.TextFrame.TextRange.Text.Contains(Find))
                                {
                                    FillKsAnswerOfShape(pptEnm, ksResult, fSlideWid, fSlideHet, mShape);
                                    return ksResult;
                                }
                            }
                            else if (!string.IsNullOrEmpty(Define1))
                            {
                                // Uses the same type test as the position loops, but takes the
                                // first match instead of counting.
                                if (Define1.Equals(mShape.Type.ToString(), StringComparison.OrdinalIgnoreCase) ||
                                    (mShape.Type == MsoShapeType.msoPlaceholder && Define1.Equals(mShape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                                {
                                    FillKsAnswerOfShape(pptEnm, ksResult, fSlideWid, fSlideHet, mShape);
                                    return ksResult;
                                }
                            }
                            else if (curSpCount == ShapeNum)
                            {
                                // Reached only when both Find and Define1 are empty.
                                FillKsAnswerOfShape(pptEnm, ksResult, fSlideWid, fSlideHet, mShape);
                                return ksResult;
                            }
                        }
                        // Set when no shape satisfies the active rule.
                        ksResult.ErrInfo = "未找到指定的shape";
                        break;
                }
            }
            catch
            {
                // Any exception from the COM calls, parsing or conversion, in this method or in
                // the helpers called from it, ends here with this generic message.
                ksResult.ErrInfo = "无效属性信息";
            }
            return ksResult;
        }
        /// <summary>
        /// Finds the Count-th shape whose text matches Find and reports the value obtained from it
        /// through Define2.
        /// </summary>
        private KsAnswerOfString GetShapePropValsByText(Slide slide)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            int foundShpCount = 0;
            // A Define1 of "1" selects whole-text matching; any other value selects substring
            // matching.
            int isWholeWord = 0;
            if (!string.IsNullOrEmpty(Define1) && "1" == Define1)
            {
                isWholeWord = 1;
            }
            foreach (Shape mShape in slide.Shapes)
            {
                // Substring mode uses ordinal Contains; whole-text mode requires the trimmed text
                // to equal Find exactly. Example: with Find "Title", the text " Title " matches in
                // both modes, while "Title 1" matches only in substring mode.
                if (!string.IsNullOrEmpty(Find) && mShape.HasTextFrame == MsoTriState.msoTrue && mShape.TextFrame.HasText == MsoTriState.msoTrue
                    && ((isWholeWord == 0 && mShape.TextFrame.TextRange.Text.Contains(Find)) || (isWholeWord == 1 && mShape.TextFrame.TextRange.Text.Trim() == Find)))
                {
                    foundShpCount++;
                    // Count is a 1-based position among matching shapes; a Count of zero or less
                    // never matches, which leads to the error below.
                    if (foundShpCount == Count)
                    {
                        // The shape and Define2 go to ComReflectionUtils.GetPropertyByProps; a
                        // null result makes ToString throw, which is caught in GetKsAnswer.
                        ksResult.KsAnswerTxt = FenlaFen.Utils.ComReflectionUtils.GetPropertyByProps(mShape, Define2).ToString();
                        return ksResult;
                    }
                }
            }
            ksResult.ErrInfo = "未找到指定的Shape";
            return ksResult;
        }
        /// <summary>
        /// Finds the Count-th shape of the type named in Define1 and returns the fill, position or
        /// size value named in Define2.
        /// </summary>
        private KsAnswerOfString GetShapePropValsByShpType(Slide slide)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            int shpCount = 0;
            // With Define1 empty, only shapes reporting msoShapeTypeMixed, directly or as a
            // placeholder's contained type, are counted.
            MsoShapeType shapeType = MsoShapeType.msoShapeTypeMixed;
            if (!string.IsNullOrEmpty(Define1))
            {
                // The parse ignores case; an invalid type name throws, and GetKsAnswer's catch
                // turns that into its generic error.
                shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), Define1, true);
            }
            foreach (Shape mShape in slide.Shapes)
            {
                // A shape qualifies if its Type equals the requested type, or if it is a
                // placeholder whose ContainedType does.
                if (shapeType != mShape.Type && (mShape.Type != MsoShapeType.msoPlaceholder || shapeType != mShape.PlaceholderFormat.ContainedType))
                {
                    continue;
                }
                shpCount++;
                if (shpCount != Count)
                {
                    continue;
                }
                // Define2 is compared ignoring case. Office RGB values pack the colour as R +
                // G*256 + B*65536, so pure blue reports 16711680.
                if ("ForeColor".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Fill.ForeColor.RGB.ToString();
                }
                else if ("BackColor".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Fill.BackColor.RGB.ToString();
                }
                else if ("FillType".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Fill.Type.ToString();
                }
                else if ("Left".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    // Left, Top, Width and Height are reported in raw points here, with no PToCm
                    // conversion.
                    ksResult.KsAnswerTxt = mShape.Left.ToString();
                }
                else if ("Top".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Top.ToString();
                }
                else if ("Width".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Width.ToString();
                }
                else if ("Height".Equals(Define2, StringComparison.OrdinalIgnoreCase))
                {
                    ksResult.KsAnswerTxt = mShape.Height.ToString();
                }
                // An unrecognised Define2 returns the matched shape with an empty answer and no
                // error.
                return ksResult;
            }
            ksResult.ErrInfo = "未找到指定的Shape";
            return ksResult;
        }
        /// <summary>
        /// Writes into the caller's ksResult; an enum value not listed here leaves the result
        /// unchanged.
        /// </summary>
        private void FillKsAnswerOfShape(PptShapeEnum pptEnum, KsAnswerOfString ksResult, float fWid, float fHet, Shape shape)
        {
            switch (pptEnum)
            {
                case PptShapeEnum.ShapeHoriCenter:
                    // The shape counts as centred when its Left equals half the slide width minus
                    // half its own width. Example: slide width 960 and shape width 200 give an
                    // expected Left of 380; the comparison of the two numbers as strings is left
                    // to StringUtils.IsEqualOfNumberic.
                    ksResult.KsAnswerTxt = StringUtils.IsEqualOfNumberic(shape.Left.ToString(), (fWid / 2d - shape.Width / 2d).ToString()) ? "true" : "false";
                    break;
                case PptShapeEnum.ShapeVertCenter:
                    // Same test on the vertical axis, using Top, the slide height and the shape
                    // height.
                    ksResult.KsAnswerTxt = StringUtils.IsEqualOfNumberic(shape.Top.ToString(), (fHet / 2d - shape.Height / 2d).ToString()) ? "true" : "false";
                    break;
                case PptShapeEnum.ShapeLeftByFindTxt:
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Left).ToString();
                    break;
                case PptShapeEnum.ShapeTopByFindTxt:
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Top).ToString();
                    break;
                case PptShapeEnum.ShapeWidthByFindTxt:
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Width).ToString();
                    break;
                case PptShapeEnum.ShapeHeightByFindTxt:
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Height).ToString();
                    break;
                // The colour is returned as the packed Office RGB integer, not as a colour name.
                case PptShapeEnum.ShapeFillBackColorByFindTxt:
                    ksResult.KsAnswerTxt = shape.Fill.BackColor.RGB.ToString();
                    break;
                case PptShapeEnum.ShapeFillType:
                    ksResult.KsAnswerTxt = shape.Fill.Type.ToString();
                    break;
                case PptShapeEnum.ShapeStyleByFindTxt:
                    ksResult.KsAnswerTxt = shape.ShapeStyle.ToString();
                    break;
                // Enum-typed values are returned by their member names through ToString; Rotation
                // and Weight are returned as plain numbers.
                case PptShapeEnum.Shape_Reflection:
                    ksResult.KsAnswerTxt = shape.Reflection.Type.ToString();
                    break;
                case PptShapeEnum.Shape_Rotation:
                    ksResult.KsAnswerTxt = shape.Rotation.ToString();
                    break;
                case PptShapeEnum.Shape_LineStyle:
                    ksResult.KsAnswerTxt = shape.Line.Style.ToString();
                    break;
                case PptShapeEnum.Shape_DashStyle:
                    ksResult.KsAnswerTxt = shape.Line.DashStyle.ToString();
                    break;
                case PptShapeEnum.Shape_LineForeColor:
                    ksResult.KsAnswerTxt = shape.Line.ForeColor.RGB.ToString();
                    break;
                case PptShapeEnum.Shape_LineWeight:
                    ksResult.KsAnswerTxt = shape.Line.Weight.ToString();
                    break;
                case PptShapeEnum.Shape_AutoShapeType:
                    ksResult.KsAnswerTxt = shape.AutoShapeType.ToString();
                    break;
            }
        }
    }
}
