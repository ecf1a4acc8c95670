/*
 * Reads one property of the pictures on a chosen slide of an open PowerPoint presentation and
 * returns it as text in a KsAnswerOfString. GetKsAnswer parses the requested kind from
 * OpvbKey.PropKey and checks SlideNum and PicFrame against the slide. It then takes one of two
 * paths. Per-picture kinds locate the PicFrame-th picture and pass it to GetRetResult. Slide-wide
 * kinds (existence, shared top, equal gaps, mirrored margins) gather positions from every picture,
 * with GetPictureMargin walking into groups. GetRetResult reads the COM property or, for the
 * custom kind, hands off to ShapeAttr, which builds a '|'-separated string from keywords in
 * Define1; failures are reported through ErrInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FenlaFen.Utils;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;
using PPShape = Microsoft.Office.Interop.PowerPoint.Shape;
using FenlaFen.ParseParam;

namespace FenlaFen.Com
{
    /// <summary>
    /// SlideNum, PicFrame, Define1 and OpvbKey are read here but never assigned, so they must be
    /// filled before GetKsAnswer runs.
    /// </summary>
    class PptParseParamOfShapePicExistCom : AbstractPptParseParamOfShapePicExist
    {
        #region 假排版
        /// <summary>
        /// Every outcome returns the same ksResult. Success fills KsAnswerTxt and sometimes
        /// KsAnswerDescription, and failure fills ErrInfo. Any exception after the property check,
        /// including one raised inside GetRetResult, is caught below and turned into a generic
        /// ErrInfo instead of propagating.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var ksResult = new KsAnswerOfString();
            // The 'as' cast gives null for any object that is not the interop presentation,
            // including a null argument, and the method returns at once with only ErrInfo set.
            var pptPresentation = obj as MSPowerPoint._Presentation;
            if (pptPresentation == null)
            {
                ksResult.ErrInfo = "[PptParseParamOfShapePicExistCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksResult;
            }
            // Enum.Parse throws on a missing or unrecognised PropKey, and the catch maps that to
            // NotSupport, so both cases end in the same unsupported error. Matching ignores case,
            // so 'picwidth' selects PicWidth.
            var enumPptProps = PptShapePicExistEnum.NotSupport;
            try{
                enumPptProps = (PptShapePicExistEnum)Enum.Parse(typeof(PptShapePicExistEnum), OpvbKey.PropKey,true);
            }
            catch(Exception){
                enumPptProps = PptShapePicExistEnum.NotSupport;
            }
            if (enumPptProps == PptShapePicExistEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }
            try
            {
                // COM slide indexes start at 1, so SlideNum is meant to be 1..Count. A SlideNum of
                // 0 or less is not rejected by this test and is left to the indexer below.
                var slidesCount = pptPresentation.Slides.Count;
                if (slidesCount < SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }
                var slide = pptPresentation.Slides[SlideNum];
                var shapesCount = slide.Shapes.Count;
                // PicFrame is compared with the count of all shapes, not of pictures. A PicFrame
                // larger than the number of pictures but not the number of shapes passes here and
                // ends in the not-found description further down.
                if (PicFrame > shapesCount)
                {
                    ksResult.ErrInfo = "未在指定的位置找到图形！";
                    return ksResult;
                }
                // Kinds in this list describe one picture, chosen by PicFrame. The remaining
                // kinds, handled by the switch below, look at every picture on the slide.
                if (enumPptProps == PptShapePicExistEnum.PicSize
                    || enumPptProps == PptShapePicExistEnum.IsLockAspectRatio
                    || enumPptProps == PptShapePicExistEnum.PicFmtContrast
                    || enumPptProps == PptShapePicExistEnum.PicWidth
                    || enumPptProps == PptShapePicExistEnum.PicHeight
                    || enumPptProps == PptShapePicExistEnum.PicFmtBrightness
                    || enumPptProps == PptShapePicExistEnum.PicAnimationEffect
                    || enumPptProps == PptShapePicExistEnum.PicStyle
                    || enumPptProps == PptShapePicExistEnum.PicAnimateProps
                    || enumPptProps == PptShapePicExistEnum.PicAnimateStart
                    || enumPptProps == PptShapePicExistEnum.PicAnimationEffectType
                    || enumPptProps == PptShapePicExistEnum.PicZOrderPosition
                    || enumPptProps == PptShapePicExistEnum.PicAngleOfRotation
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Reflection
                    || enumPptProps == PptShapePicExistEnum.PicTop
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Bevel_BevelTopType
                    || enumPptProps == PptShapePicExistEnum.PicBorderColor
                    || enumPptProps == PptShapePicExistEnum.PicBorderWeight
                    || enumPptProps == PptShapePicExistEnum.PicEffects_3D_ExtRgb
                    || enumPptProps == PptShapePicExistEnum.PicLeft
                    || enumPptProps == PptShapePicExistEnum.PicEffects_PresetThreeDFormat
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Glow_ThemeColor
                    || enumPptProps == PptShapePicExistEnum.PicEffects_3DRotation_PresetCamera
                    || enumPptProps == PptShapePicExistEnum.PicEffects_3D_PresetMaterial
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Shadow_Style
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Shadow_Type
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Shadow_ForeColor
                    || enumPptProps == PptShapePicExistEnum.PicEffects_ShapeStyle
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Shadow_Blur
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Shadow_Transparency
                    || enumPptProps == PptShapePicExistEnum.PicEffects_SoftEdge_Type
                    || enumPptProps == PptShapePicExistEnum.PicEffects_SoftEdge_Radius
                    || enumPptProps == PptShapePicExistEnum.PicEffects_ArtisticEffect
                    || enumPptProps == PptShapePicExistEnum.PicEffects_Custom)
                {
                    // picNumber counts pictures only, in slide order, so PicFrame is a 1-based
                    // position among pictures. With shapes [text box, picture, group(picture,
                    // picture)], PicFrame 3 selects the second picture in the group. Items of a
                    // group are counted at the group's place, and groups nested inside groups are
                    // not entered on this path.
                    var picNumber = 0;
                    
                    foreach(PPShape s in slide.Shapes)
                    {
                        // A placeholder counts only while it holds an embedded or linked picture,
                        // so empty picture placeholders are skipped.
                        if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                            s.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                            (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                                (s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                        {
                            picNumber++;
                            // A PicFrame of 0 or less selects the first picture found.
                            if (picNumber == PicFrame || PicFrame<=0) 
                            {
                                GetRetResult(enumPptProps, ksResult, slide, s);
                                return ksResult;
                            }
                        }
                        else
                        {
                            if (s.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                                continue;
                            foreach(PPShape item in s.GroupItems)
                            {
                                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                    item.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                                    (item.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                                        (item.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                        item.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                                {
                                    picNumber++;
                                    if (picNumber == PicFrame || PicFrame <= 0)
                                    {
                                        GetRetResult(enumPptProps, ksResult, slide, item);
                                        return ksResult;
                                    }
                                }
                            }
                        }
                    }
                    // Reached when the slide has fewer pictures than PicFrame. KsAnswerTxt stays
                    // unset and only the description reports the outcome.
                    ksResult.KsAnswerDescription = "根据题目要求未找到正确的作答";
                    return ksResult;
                }
                // A kind that matches neither the list above nor any case here falls through and
                // returns ksResult with no field set.
                switch (enumPptProps)
                {
                    case PptShapePicExistEnum.PicIsExist:
                        // Only top-level shapes are tested. A slide whose pictures all sit inside
                        // groups answers 'false'.
                        foreach (PPShape s in slide.Shapes)
                        {
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                s.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                                (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                                    (s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                    s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                            {
                                ksResult.KsAnswerTxt = "true";
                                return ksResult;
                            }
                        }
                        ksResult.KsAnswerTxt = "false";
                        return ksResult;
                    case PptShapePicExistEnum.PicAlignment_Top:
                        // Collects the Top of every picture, including pictures at any depth of
                        // groups through GetPictureMargin. widthCollection is filled by that call
                        // but is not read in this case.
                        var topCollection = new List<float>();
                        var widthCollection = new List<float>();
                        foreach (PPShape s in slide.Shapes)
                        {
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                s.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            {
                                topCollection.Add(s.Top);
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                if (s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                    s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                {
                                    topCollection.Add(s.Top);
                                }
                            }
                            else
                            {
                                if (s.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                                    continue;
                                foreach (PPShape item in s.GroupItems)
                                {
                                    topCollection.AddRange(GetPictureMargin(item,1, ref widthCollection));
                                }
                            }
                        }
                        // Counts pictures per exact Top value and answers the largest count, so
                        // tops 10, 10 and 40 give '2'. Equality is exact float equality, so 10 and
                        // 10.01 are counted apart. A slide with no pictures gives '0'.
                        var dic = new Dictionary<float, int>();
                        foreach (var item in topCollection)
                        {
                            if (!dic.Keys.Contains(item))
                            {
                                dic.Add(item, 0);
                            }
                        }
                        foreach (var item in topCollection)
                        {
                            if (dic.Keys.Contains(item))
                            {
                                dic[item]++;
                            }
                        }
                        int maxNumByDictionary = 0;
                        foreach(var n in dic.Values)
                        {
                            if(n>maxNumByDictionary)
                                maxNumByDictionary = n;
                        }
                        ksResult.KsAnswerTxt = maxNumByDictionary.ToString();
                        return ksResult;
                    // The answer is the largest number of pictures, side by side from left to
                    // right, whose gaps differ by less than 0.5 pt.
                    case PptShapePicExistEnum.MaxEqualDistancePicCount:
                        var leftCollection = new List<float>();
                        var widthCollection1 = new List<float>();
                        // Unlike the per-picture path, groups are searched at any depth here
                        // through GetPictureMargin, with marginType 3 selecting Left.
                        foreach (PPShape s in slide.Shapes)
                        {
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                s.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            {
                                leftCollection.Add(s.Left);
                                widthCollection1.Add(s.Width);
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                if (s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                    s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                {
                                    leftCollection.Add(s.Left);
                                    widthCollection1.Add(s.Width);
                                }
                            }
                            else
                            {
                                if (s.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                                    continue;
                                foreach (PPShape item in s.GroupItems)
                                {
                                    leftCollection.AddRange(GetPictureMargin(item,3, ref widthCollection1));
                                }
                            }
                        }
                        // Each pair of neighbouring pictures, ordered by Left, gives one gap: the
                        // right picture's Left minus the left picture's Left and Width. Left 0
                        // with width 100 and left 150 gives 50. Overlapping pictures give a
                        // negative gap.
                        // leftCollection and widthCollection1 must stay index-aligned. Every add
                        // site appends to both together, GetPictureMargin included.
                        var order = Enumerable.Range(0, leftCollection.Count).OrderBy(k => leftCollection[k]).ToList();
                        var distanceCollection = new List<float>();
                        for (int i = 1; i < order.Count; i++)
                        {
                            distanceCollection.Add(leftCollection[order[i]] - leftCollection[order[i - 1]] - widthCollection1[order[i - 1]]);
                        }
                        // Because num starts at 2, the answer is at least '2', even when the slide
                        // has fewer than two pictures and there are no gaps.
                        int num = 2;
                        for (int i = 0; i < distanceCollection.Count; i++)
                        {
                            // A run of consecutive gaps close to gap i spans one more picture
                            // than it has gaps. Gaps 50, 50.2 and 120 give "3".
                            int j = i + 1;
                            while (j < distanceCollection.Count && Math.Abs(distanceCollection[j] - distanceCollection[i]) < 0.5)
                            {
                                j++;
                            }
                            if (j - i + 1 > num)
                            {
                                num = j - i + 1;
                            }
                        }
                        ksResult.KsAnswerTxt = num.ToString();
                        // Leaves the switch with the answer already set and goes to the final
                        // return.
                        break;
                    case PptShapePicExistEnum.IsExistTwoPicHaveThaSameDidFromLeftRigth:
                        // Answers 'true' when some picture's left margin is within 0.5 pt of a
                        // different picture's right margin.
                        var leftCollection1 = new List<float>();
                        var widthCollection2 = new List<float>();
                        var distanceCollection1 = new List<float>();
                        foreach (PPShape s in slide.Shapes)
                        {
                            if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                s.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            {
                                leftCollection1.Add(s.Left);
                                widthCollection2.Add(s.Width);
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {
                                if (s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                    s.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                {
                                    leftCollection1.Add(s.Left);
                                    widthCollection2.Add(s.Width);
                                }
                            }
                            else
                            {
                                if (s.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                                    continue;
                                foreach (PPShape item in s.GroupItems)
                                {
                                    leftCollection1.AddRange(GetPictureMargin(item, 3, ref widthCollection2));
                                }
                            }
                        }
                        // A right margin is the slide width minus Left minus Width. On a 720 pt
                        // slide, picture A at Left 50 and picture B at Left 500 with Width 170
                        // give B a right margin of 50. That matches A's left margin, so the answer
                        // is 'true'.
                        float slideWidth = pptPresentation.PageSetup.SlideWidth;
                        for (int i = 0; i < leftCollection1.Count; i++)
                        {
                            distanceCollection1.Add(slideWidth - leftCollection1[i] - widthCollection2[i]);
                        }
                        ksResult.KsAnswerTxt = "false";
                        for (int i = 0; i < leftCollection1.Count; i++)
                        {
                            for (int j = 0; j < distanceCollection1.Count; j++)
                            {
                                // Skipping i == j means a single picture centred on the slide does
                                // not match itself; two different pictures are needed.
                                if (i == j)
                                    continue;
                                if (Math.Abs(leftCollection1[i]-distanceCollection1[j])<0.5)
                                {
                                    ksResult.KsAnswerTxt = "true";
                                    // break leaves only the inner loop. The outer loop keeps
                                    // running, but it can only set 'true' again.
                                    break;
                                }
                            }
                        }
                        break;
                }
            }
            catch
            {
                // Catches every exception raised after the property check, whether from the COM
                // reads in this method or from GetRetResult.
                ksResult.ErrInfo = "无效属性信息";
            }
            return ksResult;
        }
        /// <param name="marginType">1:top,3:left</param>
        public List<float> GetPictureMargin(PPShape shape, int marginType, ref List<float> lstWidth)
        {
            // Returns the Top (marginType 1) or Left (marginType 3) of every picture in shape,
            // searching groups at any depth. Each picture's Width is appended to lstWidth in the
            // same order, so lstWidth stays index-aligned with the caller's list of margins. Any
            // other marginType reports 0 for each picture. Shapes that are neither pictures,
            // picture placeholders nor groups yield an empty list.
            float margin = 0;
            switch (marginType)
            {
                case 1:
                    margin = shape.Top;
                    break;
                case 3:
                    margin = shape.Left;
                    break;
            }
            List<float> lstFloat = new List<float>();
            
            // margin is read before this type test, so for a group it holds the group's own
            // position. That value is never returned; only the group's items are reported.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                    shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
            {
                lstFloat.Add(margin);
                lstWidth.Add(shape.Width);
            }
            else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                    shape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                {
                    lstFloat.Add(margin);
                    lstWidth.Add(shape.Width);
                }
            }
            else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                foreach (PPShape item in shape.GroupItems)
                {
                    // lstWidth is passed down the recursion, so widths from nested groups land in
                    // the caller's list.
                    lstFloat.AddRange(GetPictureMargin(item,marginType,ref lstWidth));
                }
            }
            return lstFloat;
        }
        /// <summary>
        /// Writes the requested property of one picture into ksResult and returns nothing. Each
        /// case reads straight from the COM shape, and any exception from those reads propagates to
        /// GetKsAnswer's catch.
        /// </summary>
        private void GetRetResult(PptShapePicExistEnum pptEnum, KsAnswerOfString ksResult, MSPowerPoint.Slide slide, PPShape shape)
        {
            switch (pptEnum) 
            {
                case PptShapePicExistEnum.IsLockAspectRatio:
                    // LockAspectRatio is an MsoTriState, and only msoTrue gives 'true', so every
                    // other state reads as 'false'.
                    ksResult.KsAnswerTxt = shape.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                    ksResult.KsAnswerDescription = "图片纵横比";
                    break;
                    
                case PptShapePicExistEnum.PicWidth:
                    // Width, height, top and left come from the shape in points. They are passed
                    // to PointsToCm_Mm_Inch with the centimetre unit name, and the result is
                    // turned into text.
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicHeight:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicTop:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicLeft:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Left, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicSize:
                    // Width and height are joined by '*', width first.
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString() + "*" + ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString();
                    ksResult.KsAnswerDescription = "图片尺寸 宽*高";
                    break;
                case PptShapePicExistEnum.PicFmtBrightness:
                    // Brightness and Contrast are the PictureFormat float values printed with
                    // default formatting, with no unit conversion.
                    ksResult.KsAnswerTxt = shape.PictureFormat.Brightness.ToString();
                    break;
                case PptShapePicExistEnum.PicFmtContrast:
                    ksResult.KsAnswerTxt = shape.PictureFormat.Contrast.ToString();
                    break;
                case PptShapePicExistEnum.PicAnimationEffect:
                    // An entry effect counts as set only when Animate is not msoFalse and a text
                    // level effect other than none is set. Otherwise ErrInfo is filled and
                    // KsAnswerTxt is left unset.
                    if (shape.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoFalse
                        || shape.AnimationSettings.TextLevelEffect == MSPowerPoint.PpTextLevelEffect.ppAnimateLevelNone)
                    {
                        ksResult.ErrInfo = "未设置动画效果.";
                    }
                    else
                    {
                        ksResult.KsAnswerTxt = shape.AnimationSettings.EntryEffect.ToString();
                        ksResult.KsAnswerDescription = "动画效果名称";
                    }
                    break;
                case PptShapePicExistEnum.PicAnimationEffectType:
                case PptShapePicExistEnum.PicAnimateStart:
                    // Both kinds share one lookup of the shape's first effect in the slide's main
                    // animation sequence. When there is none, only the description is written and
                    // KsAnswerTxt stays unset.
                    var effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                    if (effect != null)
                    {
                        switch (pptEnum)
                        {
                            case PptShapePicExistEnum.PicAnimateStart:
                                ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                                break;
                            case PptShapePicExistEnum.PicAnimationEffectType:
                                ksResult.KsAnswerTxt = effect.EffectType.ToString();
                                break;
                        }
                    }
                    else
                    {
                        ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                    }
                    break;
                case PptShapePicExistEnum.PicAnimateProps:
                    var eff = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                    // Define1 acts as a keyword list. Each keyword found adds one value plus '|',
                    // in the fixed order below rather than Define1's order, and the trailing '|'
                    // is trimmed. Define1 '持续时间,效果' gives '<effect type>|<duration>'. Without an
                    // animation the answer is an empty string.
                    var tmpStr = "";
                    if (eff != null)
                    {
                        if (Define1.Contains("效果"))
                        {
                            tmpStr += eff.EffectType + "|";
                        }
                        // This keyword has '*' inside it, so a Define1 that asks for options does
                        // not also match the plain effect keyword tested above. The description
                        // removes the '*' for display.
                        if(Define1.Contains("效*果选项"))
                        {
                            tmpStr += shape.AnimationSettings.EntryEffect + "|";
                        }
                        if (Define1.Contains("触发类型"))
                        {
                            tmpStr += eff.Timing.TriggerType + "|";
                        }
                        if (Define1.Contains("重复次数"))
                        {
                            tmpStr += eff.Timing.RepeatCount + "|";
                        }
                        if (Define1.Contains("持续时间"))
                        {
                            tmpStr += eff.Timing.Duration + "|";
                        }
                        if (Define1.Contains("延迟"))
                        {
                            tmpStr += eff.Timing.TriggerDelayTime + "|";
                        }
                        if (Define1.Contains("路径"))
                        {
                            // Behaviors is indexed from 1, so [1] is the first behavior. Its
                            // motion path is read only when at least one behavior exists.
                            if (eff.Behaviors.Count > 0)
                                tmpStr += eff.Behaviors[1].MotionEffect.Path.ToString() + "|";
                        }
                    }
                    ksResult.KsAnswerTxt = tmpStr.Trim('|');
                    ksResult.KsAnswerDescription = string.Format("第{0}张幻灯片 图片{1}动画 - {2}", SlideNum, PicFrame,Define1.Replace("效*果","效果"));
                    break;
                case PptShapePicExistEnum.PicStyle:
                    // Reports the AutoShapeType enum name of the picture.
                    ksResult.KsAnswerTxt = shape.AutoShapeType.ToString();
                    ksResult.KsAnswerDescription = "图片样式";
                    break;
                case PptShapePicExistEnum.PicZOrderPosition:
                    ksResult.KsAnswerTxt = shape.ZOrderPosition.ToString();
                    break;
                case PptShapePicExistEnum.PicAngleOfRotation:
                    ksResult.KsAnswerTxt = shape.Rotation.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Reflection:
                    ksResult.KsAnswerTxt = shape.Reflection.Type.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType:
                    ksResult.KsAnswerTxt = shape.ThreeD.BevelBottomType.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Bevel_BevelTopType:
                    ksResult.KsAnswerTxt = shape.ThreeD.BevelTopType.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_3D_ExtRgb:
                    // The colour cases report the RGB value as a decimal integer.
                    ksResult.KsAnswerTxt = shape.ThreeD.ExtrusionColor.RGB.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_3D_PresetMaterial:
                    ksResult.KsAnswerTxt = shape.ThreeD.PresetMaterial.ToString();
                    break;
                case PptShapePicExistEnum.PicBorderColor:
                    ksResult.KsAnswerTxt = shape.Line.ForeColor.RGB.ToString();
                    break;
                case PptShapePicExistEnum.PicBorderWeight:
                    ksResult.KsAnswerTxt = shape.Line.Weight.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_PresetThreeDFormat:
                    ksResult.KsAnswerTxt = shape.ThreeD.PresetThreeDFormat.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Glow_ThemeColor:
                    ksResult.KsAnswerTxt = shape.Glow.Color.ObjectThemeColor.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_3DRotation_PresetCamera:
                    ksResult.KsAnswerTxt = shape.ThreeD.PresetCamera.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Shadow_Style:
                    ksResult.KsAnswerTxt = shape.Shadow.Style.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Shadow_Type:
                    ksResult.KsAnswerTxt = shape.Shadow.Type.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Shadow_ForeColor:
                    ksResult.KsAnswerTxt = shape.Shadow.ForeColor.RGB.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_ShapeStyle:
                    ksResult.KsAnswerTxt = shape.ShapeStyle.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Shadow_Blur:
                    ksResult.KsAnswerTxt = shape.Shadow.Blur.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_Shadow_Transparency:
                    ksResult.KsAnswerTxt = shape.Shadow.Transparency.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_SoftEdge_Type:
                    ksResult.KsAnswerTxt = shape.SoftEdge.Type.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_SoftEdge_Radius:
                    ksResult.KsAnswerTxt = shape.SoftEdge.Radius.ToString();
                    break;
                case PptShapePicExistEnum.PicEffects_ArtisticEffect:
                    // When Define1 holds the artistic-effect keyword, each effect contributes
                    // 'name:value' pairs joined by '|', and consecutive effects are appended with
                    // no separator between them. Otherwise each effect's type name is followed by
                    // ',', and the trailing comma is kept. A picture with no picture effects gives
                    // ''.
                    var tmpStr2 = "";
                    foreach (Microsoft.Office.Core.PictureEffect pe in shape.Fill.PictureEffects)
                    {
                        if(Define1.Contains("艺术效果"))
                        {
                            var tmpStr3 = "";
                            foreach (Microsoft.Office.Core.EffectParameter item in pe.EffectParameters)
                            {
                                tmpStr3 += string.Format("{0}:{1}|", item.Name, item.Value);
                            }
                            tmpStr2 += tmpStr3.Trim('|');
                        }
                        else
                        {
                            tmpStr2 += pe.Type.ToString()+",";
                        }
                    }
                    ksResult.KsAnswerTxt = tmpStr2;
                    break;
                case PptShapePicExistEnum.PicEffects_Custom:
                    // Custom requests are answered entirely by ShapeAttr, with Define1 as its
                    // keyword list.
                    ksResult.KsAnswerTxt = ShapeAttr(shape, Define1);
                    break;
            }
        }
        #endregion
        #region 自定义要求
        /// <summary>获取形状效果描述信息
        /// <para>映像：预设、透明度、大小、模糊、距离</para>
        /// <para>柔化边缘：大小</para>
        /// <para>棱台：顶部棱台、底部棱台（类型、宽度、高度）、深度、曲面图大小、曲面图颜色、材料</para>
        /// <para>AutoShapeType(自选图形类型)</para>
        /// <para>阴影：样式、X、Y、模糊、透明度</para>
        /// <para>图片格式：Shape.Fill.PictureEffects的属性</para>
        /// </summary>
        /// <param name="s">形状 PowerPoint.Shape</param>
        /// <param name="attr">属性列表 如：映像,阴影,柔化边缘,棱台</param>
        /// <returns>返回属性描述</returns>
        private string ShapeAttr(PPShape s, string attr)
        {
            // Each section fires on plain substring tests against attr and appends values, each
            // followed by '|', in the fixed order of the code. Because the tests are substrings, a
            // shared keyword such as '大小' selects a value in every section whose heading is also
            // present. '映像,大小,柔化边缘' returns both the reflection size and the soft-edge radius, as
            // 'x.xx|y.yy'.
            var strAttribute = "";
            if (attr.Contains("映像"))//映像
            {
                if (attr.Contains("预设"))
                {
                    // Reflection values carry no label. Transparency, size, blur and distance are
                    // formatted with two decimals, so 0.5 prints as '0.50'.
                    strAttribute += string.Format("{0}|", s.Reflection.Type.ToString());
                }
                if (attr.Contains("透明度"))
                {
                    strAttribute += string.Format("{0}|", s.Reflection.Transparency.ToString("0.00"));
                }
                if (attr.Contains("大小"))
                {
                    strAttribute += string.Format("{0}|", s.Reflection.Size.ToString("0.00"));
                }
                if (attr.Contains("模糊"))
                {
                    strAttribute += string.Format("{0}|", s.Reflection.Blur.ToString("0.00"));
                }
                if (attr.Contains("距离"))
                {
                    strAttribute += string.Format("{0}|", s.Reflection.Offset.ToString("0.00"));
                }
            }
            if (attr.Contains("柔化边缘") && attr.Contains("大小"))//柔化边缘
            {
                strAttribute += string.Format("{0}|", s.SoftEdge.Radius.ToString("0.00"));
            }
            // ToUpper leaves Chinese text unchanged, so these bevel tests act as plain Contains.
            if (attr.ToUpper().Contains("棱台")) 
            {
                if (attr.ToUpper().Contains("顶部棱台"))
                {
                    // The type, width and height keywords are shared by the top and bottom bevel.
                    // Asking for 类型 with both bevel headings returns both types, each with its own
                    // label.
                    if (attr.ToUpper().Contains("类型"))
                    {
                        strAttribute += string.Format("顶部棱台类型:{0}|", s.ThreeD.BevelTopType.ToString());
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        strAttribute += string.Format("顶部棱台宽度:{0}|", s.ThreeD.BevelTopInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        strAttribute += string.Format("顶部棱台高度:{0}|", s.ThreeD.BevelTopDepth.ToString());
                    }
                }
                if (attr.ToUpper().Contains("底部棱台"))
                {
                    if (attr.ToUpper().Contains("类型"))
                    {
                        strAttribute += string.Format("底部棱台类型:{0}|", s.ThreeD.BevelBottomType.ToString());
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        strAttribute += string.Format("底部棱台宽度:{0}|", s.ThreeD.BevelBottomInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        strAttribute += string.Format("底部棱台高度:{0}|", s.ThreeD.BevelBottomDepth.ToString());
                    }
                }
                // The second test implies the first, so depth is reported only when '棱台深度'
                // appears.
                if (attr.ToUpper().Contains("深度") && attr.ToUpper().Contains("棱台深度"))
                {
                    strAttribute += string.Format("深度:{0}|", s.ThreeD.Depth.ToString());
                }
                if (attr.ToUpper().Contains("曲面图"))
                {
                    if (attr.ToUpper().Contains("曲面图大小"))
                    {
                        strAttribute += string.Format("曲面图大小:{0}|", s.ThreeD.ContourWidth.ToString());
                    }
                    if (attr.ToUpper().Contains("曲面图颜色"))
                    {
                        strAttribute += string.Format("曲面图颜色:{0}|", s.ThreeD.ContourColor.RGB.ToString());
                    }
                }
                if (attr.ToUpper().Contains("材料"))
                {
                    strAttribute += string.Format("材料:{0}|", s.ThreeD.PresetMaterial.ToString());
                }
            }

            // Comparing upper-cased strings makes this keyword case-insensitive. It sits outside
            // the bevel block and works on its own.
            if (attr.ToUpper().Contains("AutoShapeType".ToUpper()))
            {
                strAttribute += string.Format("{0}|", s.AutoShapeType.ToString());
            }
            if (attr.Contains("阴影"))
            {
                string strShadow = "";
                if (attr.Contains("阴影样式"))
                {
                    // strShadow is assigned here and appended to afterwards. Since it starts
                    // empty, the style comes first when present.
                    strShadow = "阴影-预设样式：" + s.Shadow.Style.ToString() + "|";
                }
                // Upper-casing attr lets '阴影-x' match as well as '阴影-X'.
                if (attr.ToUpper().Contains("阴影-X"))
                    strShadow += "阴影-X：" + (s.Shadow.OffsetX) + "|";
                if (attr.ToUpper().Contains("阴影-Y"))
                    strShadow += "阴影-Y：" + (s.Shadow.OffsetY) + "|";
                if (attr.Contains("阴影-模糊"))
                    strShadow += "阴影-模糊：" + (s.Shadow.Blur) + "|";
                if (attr.Contains("阴影-透明度"))
                    strShadow += "阴影-透明度：" + (s.Shadow.Transparency) + "|";
                strAttribute += strShadow;
            }
            if (attr.Contains("图片格式"))
            {
                // Every parameter of every picture effect is listed as 'name:value', with no label
                // showing which effect it belongs to.
                foreach (Microsoft.Office.Core.PictureEffect pe in s.Fill.PictureEffects)
                {
                    foreach (Microsoft.Office.Core.EffectParameter item in pe.EffectParameters)
                    {
                        strAttribute += string.Format("{0}:{1}|", item.Name, item.Value);
                    }
                }
            }
            // When no keyword matched, the result is an empty string.
            return strAttribute.Trim('|');
        }
        #endregion
    }
}
