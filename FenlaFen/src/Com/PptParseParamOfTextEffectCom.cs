/*
 * Reads one property of a shape, its text, its animation or the slide's hyperlinks from a
 * PowerPoint presentation received over COM, and returns it as a string answer or an error
 * message. GetKsAnswer turns OpvbKey.PropKey into a PptTextEffectEnum value, checks that SlideNum
 * and ShapeNum fall within the presentation, and then picks one branch. Each branch finds its
 * shape in one of three ways: by a text match against TextCharactor, by position among the shapes
 * that qualify, or by a match on the shape's name. The answer is written into a single
 * KsAnswerOfString, and the two animation-by-name cases hand that object to GetShapeAnimateByQry
 * to fill in.
 */
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Linq;
using System.Text;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    /// <summary>
    /// Overrides GetKsAnswer and reads the parameters SlideNum, ShapeNum, TextCharactor, Define1
    /// and OpvbKey.PropKey, which it uses but never assigns.
    /// </summary>
    class PptParseParamOfTextEffectCom : AbstractPptParseParamOfTextEffect
    {
        /// <summary>
        /// Fills in KsAnswerTxt, KsAnswerDescription or ErrInfo on the returned object. Early
        /// checks return only an ErrInfo, and every failure path returns the object rather than
        /// throwing.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // Any exception in the body is caught at the end and sets ErrInfo to "无效属性信息". Fields
            // already set on ksResult before the throw stay in place.
            try
            {
                // The "as" cast gives null for any object that is not a _Presentation, and that
                // case is reported before any COM call is made.
                MSPowerPoint._Presentation utPresentation = obj as MSPowerPoint._Presentation;
                if (utPresentation==null)
                {
                    ksResult.ErrInfo = "[PptParseParamOfTextEffectCom]不是要求的MSPowerPoint._Presentation类型！";
                    return ksResult;
                }
                PptTextEffectEnum pptEnum = PptTextEffectEnum.NotSupport;

                try
                {
                    // ignoreCase is true, so a PropKey of "shapewidth" maps to ShapeWidth. A name
                    // that does not parse falls into the catch and ends up as NotSupport.
                    pptEnum = (PptTextEffectEnum)Enum.Parse(typeof(PptTextEffectEnum), OpvbKey.PropKey, true);
                }
                catch (Exception e)
                {
                    pptEnum = PptTextEffectEnum.NotSupport;
                }

                if (pptEnum == PptTextEffectEnum.NotSupport )
                {
                    ksResult.ErrInfo = "不支持的属性类型！";
                    return ksResult;
                }
                int pptSheetCount = utPresentation.Slides.Count;
                // Slides uses 1-based indexing. With 3 slides, a SlideNum from 1 to 3 passes this
                // check.
                if (pptSheetCount < SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }
                
                MSPowerPoint.Slide cSheet = utPresentation.Slides[SlideNum];
                int iCount = cSheet.Shapes.Count;
                // Only an upper bound is checked, so a ShapeNum of -1 passes and selects the
                // scan-all paths further down.
                if (ShapeNum > iCount)
                {
                    ksResult.ErrInfo = "未在指定的位置找到图形！";
                    return ksResult;
                }
                string resultStr = string.Empty;
                if (pptEnum == PptTextEffectEnum.IsExists)
                {
                    // -1 means "any shape on the slide". The answer becomes "true" as soon as one
                    // shape qualifies.
                    if (ShapeNum == -1)
                    {
                        foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                        {
                            // Because && binds before ||, an AutoShape qualifies whether or not it
                            // has a text frame, while a placeholder must have one. This is the
                            // same filter used by the indexed loop further down.
                            if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && StringUtils.IsContainsString(shape.TextEffect.Text, TextCharactor))
                            {
                                ksResult.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Shapes is also 1-based. This lookup sits outside the inner try, so an
                        // out-of-range index fails into the outer catch.
                        MSPowerPoint.Shape shape = cSheet.Shapes[ShapeNum];
                        // If reading TextEffect.Text throws, as it can for a shape without text,
                        // the empty catch lets the code fall through to the ErrInfo below. The
                        // method then reaches its final return without an answer.
                        try
                        {
                            string text = shape.TextEffect.Text;
                            bool flag = StringUtils.IsContainsString(text, TextCharactor);
                            ksResult.KsAnswerTxt = (flag ? "true" : "false");
                            return ksResult;
                        }
                        catch { }
                        ksResult.ErrInfo = "从考生作答中按条件未获取作答文本！";
                    }
                   
                }
                else if (pptEnum == PptTextEffectEnum.ShapeName
                    || pptEnum == PptTextEffectEnum.ShapeTextEffectText
                    || pptEnum == PptTextEffectEnum.PresetShape
                    || pptEnum == PptTextEffectEnum.PresetTextEffect                    
                    || pptEnum == PptTextEffectEnum.ShapeWidth
                    || pptEnum == PptTextEffectEnum.ShapeHeight
                    || pptEnum == PptTextEffectEnum.ShapeLeft
                    || pptEnum == PptTextEffectEnum.ShapeTop
                    || pptEnum == PptTextEffectEnum.ShapeAnimDuration
                    || pptEnum == PptTextEffectEnum.ShapeAnimDelay
                    || pptEnum == PptTextEffectEnum.ShapeAnimEffect
                    || pptEnum == PptTextEffectEnum.ShapeAutoType
                    || pptEnum== PptTextEffectEnum.ShapeAnimTriggerType
                    ||pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatCount
                    || pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatDuration
                    ||pptEnum == PptTextEffectEnum.ShapeTextShadowStyle
                    || pptEnum == PptTextEffectEnum.ShapeTextShadowType
                    || pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme
                    || pptEnum == PptTextEffectEnum.ShapeGlowRadius
                    || pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt
                    || pptEnum == PptTextEffectEnum.ShapeThreeD_RotationX
                    || pptEnum == PptTextEffectEnum.ShapeThreeD_RotationZ
                    || pptEnum == PptTextEffectEnum.ShapeAnimEffect_Options)
                {

                    // actIndex counts only qualifying shapes in the indexed loop. shapeNameSb
                    // collects one comma-terminated value per selected shape.
                    int actIndex = 0;
                    StringBuilder shapeNameSb = new StringBuilder();
                    // A non-empty TextCharactor switches to text lookup: the shape is located by
                    // its content, and ShapeNum is ignored.
                    if (!string.IsNullOrEmpty(TextCharactor))
                    {
                        //遍历幻灯片所有形状
                        foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                        {               
                            // Shapes without a text frame are skipped before TextEffect is
                            // touched.
                            if (shape.HasTextFrame!= Microsoft.Office.Core.MsoTriState.msoTrue)
                                continue;
                            // The match is a case-insensitive substring test. For example, "Hello
                            // World" matches a TextCharactor of "WORLD".
                            if (shape.TextEffect == null || string.IsNullOrEmpty(shape.TextEffect.Text) || !shape.TextEffect.Text.ToLower().Contains(TextCharactor.ToLower()))
                                continue;
                            // The first matching shape decides the answer, and the method returns
                            // after it. Later shapes with the same text are never examined.
                            if (pptEnum == PptTextEffectEnum.ShapeName)//注意时大小写
                                ksResult.KsAnswerTxt =  shape.Name;
                            else if (pptEnum == PptTextEffectEnum.ShapeAutoType)
                                ksResult.KsAnswerTxt =  shape.AutoShapeType.ToString();
                            else if (pptEnum == PptTextEffectEnum.PresetShape)
                                ksResult.KsAnswerTxt =  shape.TextEffect.PresetShape.ToString();
                            else if (pptEnum == PptTextEffectEnum.PresetTextEffect)
                                ksResult.KsAnswerTxt = ((int)shape.TextEffect.PresetTextEffect).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeTextShadowStyle)
                                ksResult.KsAnswerTxt =  shape.Shadow.Style.ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeTextShadowType)
                                ksResult.KsAnswerTxt =  shape.Shadow.Type.ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeWidth)
                                ksResult.KsAnswerTxt = (ScoringConst.PToCm(shape.Width)).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeHeight)
                                ksResult.KsAnswerTxt =( ScoringConst.PToCm( shape.Height)).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeLeft)
                                ksResult.KsAnswerTxt = ( ScoringConst.PToCm(shape.Left)).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeTop)
                                ksResult.KsAnswerTxt = ( ScoringConst.PToCm(shape.Top)).ToString();                                                        
                            else if (pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme)
                                ksResult.KsAnswerTxt = (shape.Glow.Color.ObjectThemeColor).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeGlowRadius)
                                ksResult.KsAnswerTxt = (shape.Glow.Radius).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt)
                                ksResult.KsAnswerTxt = (shape.ThreeD.PresetThreeDFormat).ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_RotationX)
                                ksResult.KsAnswerTxt = shape.ThreeD.RotationX.ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_RotationZ)
                                ksResult.KsAnswerTxt = shape.ThreeD.RotationZ.ToString();
                            else if (pptEnum == PptTextEffectEnum.ShapeAnimDuration
                                || pptEnum == PptTextEffectEnum.ShapeAnimDelay
                                || pptEnum == PptTextEffectEnum.ShapeAnimEffect
                                || pptEnum == PptTextEffectEnum.ShapeAnimTriggerType
                                || pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatCount
                                || pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatDuration
                                || pptEnum == PptTextEffectEnum.ShapeAnimEffect_Options)
                            {                                
                                // FindFirstAnimationFor returns the shape's first effect in the
                                // slide's main animation sequence, or null when the shape has none
                                // there. Every animation property is read from that single effect.
                                Effect effect = cSheet.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                                if (effect != null)
                                {
                                    switch (pptEnum)
                                    {
                                        case PptTextEffectEnum.ShapeAnimDuration:
                                            ksResult.KsAnswerTxt = effect.Timing.Duration.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimDelay:
                                            ksResult.KsAnswerTxt = effect.Timing.TriggerDelayTime.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimEffect:
                                            ksResult.KsAnswerTxt = effect.EffectType.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimEffect_Options:
                                            // Define1 chooses which parts are reported. If it
                                            // contains both "序列" and "方向", the result looks like
                                            // "序列:<unit>|方向:<direction>". If it contains neither,
                                            // the result is empty.
                                            string ksResultTmp = "";

                                            if (Define1.Contains("序列"))
                                            {
                                                ksResultTmp += string.Format("序列:{0}|", effect.EffectInformation.TextUnitEffect.ToString());
                                            }
                                            if (Define1.Contains("方向"))
                                            {
                                                ksResultTmp += string.Format("方向:{0}|", effect.EffectParameters.Direction.ToString());
                                            }
                                                                                        
                                            // Trim removes the trailing '|' left by the last
                                            // appended part.
                                            ksResult.KsAnswerTxt = ksResultTmp.Trim(new char[] { '|' });
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTriggerType:
                                            ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTimingRepeatCount:
                                            ksResult.KsAnswerTxt = effect.Timing.RepeatCount.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTimingRepeatDuration:
                                            ksResult.KsAnswerTxt = effect.Timing.RepeatDuration.ToString();
                                            break;
                                    }
                                }
                                else
                                {
                                    // When the shape has no animation, the reason is placed in
                                    // KsAnswerDescription rather than ErrInfo.
                                    ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                                }
                            }                                                        
                            return ksResult;
                        }
                        // This is reached only when no shape with a text frame contains
                        // TextCharactor.
                        ksResult.ErrInfo = "未找到包含'" + TextCharactor + "'的图形";
                        return ksResult;
                    }
                    // A ShapeNum of 0 or less collects the value of every qualifying shape.
                    // Otherwise only the ShapeNum-th qualifying shape is read.
                    bool bF = ShapeNum <= 0;
                    foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                    {
                        // Pictures, lines and other non-AutoShape types are not counted.
                        // Placeholders are counted only when they have a text frame.
                        if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                                && (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder || shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue)
                            )
                            continue;
                        // The position counts qualifying shapes only. With shapes [Picture,
                        // AutoShape A, Placeholder-with-text B] and ShapeNum 2, the picture is
                        // skipped, A gets 1 and B gets 2, so only B is read.
                        actIndex++;
                        try
                        {
                            // The loop does not stop after the selected shape. Later shapes still
                            // increment actIndex, but they no longer equal ShapeNum and are not
                            // read.
                            if (actIndex == ShapeNum || bF)
                            {
                                if (pptEnum == PptTextEffectEnum.ShapeName)//注意时大小写
                                    shapeNameSb.Append(shape.Name + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeTextEffectText)
                                    shapeNameSb.Append(shape.TextEffect.Text + ",");
                                else if (pptEnum == PptTextEffectEnum.PresetShape)
                                    shapeNameSb.Append(shape.TextEffect.PresetShape + ",");
                                else if (pptEnum == PptTextEffectEnum.PresetTextEffect)
                                    shapeNameSb.Append(shape.TextEffect.PresetTextEffect + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeWidth)
                                    shapeNameSb.Append((ScoringConst.PToCm(shape.Width)) + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeLeft)
                                    shapeNameSb.Append((ScoringConst.PToCm(shape.Left)) + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeTop)
                                    shapeNameSb.Append((ScoringConst.PToCm(shape.Top)) + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme)
                                    shapeNameSb.Append((shape.Glow.Color.ObjectThemeColor).ToString() + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeGlowRadius)
                                    shapeNameSb.Append((shape.Glow.Radius).ToString() + ",");
                                else if (pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt)
                                    shapeNameSb.Append((shape.ThreeD.PresetThreeDFormat).ToString() + ",");
                            }
                        }
                        catch (Exception e)
                        {
                            // Each value is computed before Append runs, so a shape whose property
                            // throws adds nothing. In collect-all mode that shape is skipped,
                            // while in single-shape mode the exception is rethrown to the outer
                            // catch.
                            if (bF)
                                continue;
                            throw;
                        }
                    }
                    // The values are joined with commas, for example "A,B" from "A,B,". TrimEnd
                    // removes every trailing comma, and an empty selection gives an empty string.
                    ksResult.KsAnswerTxt = shapeNameSb.ToString().TrimEnd(",".ToCharArray());
                   
                }
                else if (pptEnum == PptTextEffectEnum.FindWordArtStyle
                    || pptEnum == PptTextEffectEnum.FindShapeStyle)
                {
                    // st keeps the first shape whose TextFrame2 text contains TextCharactor
                    // case-insensitively. range is used only to confirm that TextRange2.Find
                    // located the text.
                    MSPowerPoint.Shape st = null;
                    Microsoft.Office.Core.TextRange2 range = null;
                    if (!string.IsNullOrEmpty(TextCharactor))
                    {
                        foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                        {
                            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (shape.TextFrame2.TextRange.Text.ToLower().Contains(TextCharactor.ToLower()))
                                {
                                    st = shape;
                                    // The two msoFalse arguments turn off match-case and
                                    // whole-word matching, in line with the case-insensitive
                                    // Contains test above.
                                    range = st.TextFrame2.TextRange.Find(TextCharactor, 0, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ksResult.ErrInfo = string.Format("未设置TextCharactor参数");
                    }
                    if (range != null)
                    {
                        if (pptEnum == PptTextEffectEnum.FindWordArtStyle)
                        {
                            // WordArt style is read from the text frame for the matched text, with
                            // Define1 passed through to PptComUntils.FindWordArtStyle.
                            ksResult.KsAnswerTxt = PptComUntils.FindWordArtStyle(st.TextFrame2, TextCharactor, Define1);
                        }
                        else if (pptEnum == PptTextEffectEnum.FindShapeStyle)
                        {
                            // Shape style is read from the whole shape and does not use the found
                            // range.
                            ksResult.KsAnswerTxt = PptComUntils.FindShapeStyle(st, Define1);
                        }
                    }
                    else
                    {
                        ksResult.ErrInfo = string.Format("第{0}张幻灯片中未找到'{1}'", this.SlideNum, this.TextCharactor);
                    }
                }
                else if (pptEnum == PptTextEffectEnum.ShapeIsExistAnimateByShapeName
                    || pptEnum == PptTextEffectEnum.ShapeAnimateStartByShapeName)
                {
                    GetShapeAnimateByQry(ksResult, cSheet, pptEnum);
                }
                else if (pptEnum == PptTextEffectEnum.ShapeHyperlink)
                {
                    // Each hyperlink on the slide is traced back to its shape so that the link can
                    // be chosen by the shape's text.
                    foreach (MSPowerPoint.Hyperlink hlnk in cSheet.Hyperlinks)
                    {
                        //判断是否为关键词
                        MSPowerPoint.Shape sl = ((dynamic)hlnk.Parent).Parent as MSPowerPoint.Shape;
                        if (sl != null && sl.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && sl.TextEffect != null && !string.IsNullOrEmpty(sl.TextEffect.Text))
                        {
                            if (sl.TextEffect.Text.ToLower().Contains(TextCharactor.ToLower()))
                            {
                                // The first link whose shape text contains TextCharactor gives its
                                // SubAddress, which is the target inside the presentation, rather
                                // than its Address.
                                ksResult.KsAnswerTxt = hlnk.SubAddress;
                                return ksResult;
                            }
                        }
                    }
                    ksResult.ErrInfo = "未找到指定的超链接";
                    return ksResult;
                }
                else if (pptEnum == PptTextEffectEnum.ShapeAllHyperlinks)
                {
                    // Each link contributes its Address, or its SubAddress when Address is empty,
                    // followed by ';'. An external link "a" and an internal link "b" give "a;b;".
                    // The trailing ';' is kept, and a slide with no links gives "".
                    string sbn = "";
                    foreach(MSPowerPoint.Hyperlink hlnk in cSheet.Hyperlinks)
                    {
                        if (string.IsNullOrEmpty(hlnk.Address))
                            sbn += hlnk.SubAddress + ";";
                        else
                            sbn += hlnk.Address + ";";
                    }
                    ksResult.KsAnswerTxt = sbn;
                    return ksResult;
                }
                else if (pptEnum == PptTextEffectEnum.ShapeByName_Width
                    || pptEnum == PptTextEffectEnum.ShapeByName_Height
                    || pptEnum == PptTextEffectEnum.ShapeByName_Top
                    || pptEnum == PptTextEffectEnum.ShapeByName_Left
                    || pptEnum == PptTextEffectEnum.ShapeByName_LineColor)
                {
                    foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                    {
                        // Here the shape is chosen by a case-insensitive substring of its Name
                        // rather than its text, and the first match wins.
                        if (shape.Name.ToLower().Contains(TextCharactor.ToLower()))
                        {
                            switch (pptEnum)
                            {
                                case PptTextEffectEnum.ShapeByName_Height:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Height).ToString();
                                    break;
                                case PptTextEffectEnum.ShapeByName_Width:
                                    ksResult.KsAnswerTxt = (ScoringConst.PToCm(shape.Width)).ToString();
                                    break;
                                case PptTextEffectEnum.ShapeByName_Top:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Top).ToString();
                                    break;
                                case PptTextEffectEnum.ShapeByName_Left:
                                    ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Left).ToString();
                                    break;
                                case PptTextEffectEnum.ShapeByName_LineColor:
                                    // The line colour is returned as the integer RGB value
                                    // formatted in decimal.
                                    ksResult.KsAnswerTxt = (shape.Line.ForeColor.RGB).ToString();
                                    break;
                            }
                            return ksResult;
                        }
                    }
                    ksResult.ErrInfo = "未找到指定的shape";
                    return ksResult;
                }
                else if(pptEnum == PptTextEffectEnum.ShapeNumbers)
                {
                    // Counts the shapes whose Name contains TextCharactor, ignoring case. For
                    // names "Title 1", "TextBox 2" and "TextBox 3" with "textbox", the answer is
                    // "2". No match gives "0".
                    int shapeNumbers = 0;
                    foreach (MSPowerPoint.Shape shape in cSheet.Shapes)
                    {
                        if (shape.Name.ToLower().Contains(TextCharactor.ToLower()))
                        {
                            shapeNumbers++;
                        }
                    }
                    ksResult.KsAnswerTxt = shapeNumbers.ToString();
                    return ksResult;
                }
            }
            catch
            {

                // This message replaces nothing else already set. It is added to whatever fields
                // the failed branch had filled in before the exception.
                ksResult.ErrInfo = "无效属性信息";
            }
            return ksResult;
        }
        /// <summary>
        /// Writes its answer straight into ksResult. When no shape is found, it returns without
        /// setting any field, so the caller returns the object untouched.
        /// </summary>
        private void GetShapeAnimateByQry(KsAnswerOfString ksResult, MSPowerPoint.Slide slide, PptTextEffectEnum pptEnum)
        {
            MSPowerPoint.Shape st = null;
            // With a ShapeNum of 0 or less, the shape is found by a case-sensitive substring of
            // its Name, unlike the case-insensitive name matches in GetKsAnswer.
            if (ShapeNum <= 0)
            {
                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                {
                    string n = shape.Name;
                    if (n.Contains(TextCharactor))
                    {
                        st = shape;
                        break;
                    }
                }
            }
            else
            {
                // With a positive ShapeNum, the position counts every shape on the slide, not only
                // AutoShapes and placeholders as in the indexed loop of GetKsAnswer.
                int actIndex = 0;
                foreach (MSPowerPoint.Shape shape in slide.Shapes)
                {
                    actIndex++;
                    if (actIndex == ShapeNum)
                    {
                        st = shape;
                        break;
                    }

                }
            }
            if (st == null)
            {
                return;
            }
            switch (pptEnum)
            {
                case PptTextEffectEnum.ShapeIsExistAnimateByShapeName:
                    // Only an animated shape sets the answer, to "true". A shape that is not
                    // animated leaves KsAnswerTxt unset.
                    if (st.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)//判断是动画
                    {
                        ksResult.KsAnswerTxt = st.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                    }
                    break;
                case PptTextEffectEnum.ShapeAnimateStartByShapeName:
                    // Reports the trigger type of the shape's first main-sequence effect. A shape
                    // without one gets a KsAnswerDescription instead of an answer.
                    Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(st);
                    if (effect != null)
                    {
                        ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                    }
                    else
                    {
                        ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                    }
                    break;
            }
        }
    }
}
