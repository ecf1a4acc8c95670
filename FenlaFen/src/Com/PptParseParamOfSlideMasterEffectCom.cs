/*
 * Reads slide master, design, custom layout, theme and header/footer properties from a PowerPoint
 * presentation through COM interop and reports them as strings in a KsAnswerOfString. GetKsAnswer
 * is the entry point. It maps OpvbKey.PropKey to a PptSlideMasterEffectEnum value, and one large
 * switch then walks objPres.Designs, SlideMaster.Shapes and CustomLayouts as ShapeNum, Count and
 * Define1 to Define4 direct. The private helpers are called only from that switch, and each either
 * fills the result it is given or returns a string the switch stores. Answers go to KsAnswerTxt
 * (or LstResult), lookups that find nothing set ErrInfo or KsAnswerDescription, and any exception
 * thrown inside the switch becomes one generic error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenlaFen.Utils;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    /// <summary>
    /// Answers slide-master queries of AbstractPptParseParamOfSlideMasterEffect from a live interop
    /// presentation. The selectors it reads (ShapeNum, Count, Define1 to Define4, WatermarkText,
    /// OpvbKey) are not declared in this class, so they must be filled in before GetKsAnswer is
    /// called.
    /// </summary>
    class PptParseParamOfSlideMasterEffectCom : ParseParam.AbstractPptParseParamOfSlideMasterEffect
    {
        /// <summary>
        /// Produces one answer per call. obj must be a _Presentation. The property to read comes
        /// from OpvbKey.PropKey, and the inherited selectors narrow which design, layout or shape
        /// is examined.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Most paths return this object. The exceptions are
            // FindAllSlideMasterCustomLayoutName, which builds and returns its own instance, and
            // SlideMasterShapeByTypeAttr, whose helper creates a new one.
            KsAnswerOfString result = new KsAnswerOfString();

            Microsoft.Office.Interop.PowerPoint._Presentation objPres = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
            // A null obj also ends here, because the as cast yields null both for null and for a
            // wrong type, and the caller receives only ErrInfo.
            if (objPres == null)
            {
                result.ErrInfo = "[PptParseParamOfSlideMasterEffectCom]不是要求的MSPowerPoint._Presentation类型！";
                return result;
            }

            // Parsing ignores case, so a PropKey of "effectrotation" selects EffectRotation. An
            // unknown name throws, is caught and is mapped to NotSupport, so both cases leave
            // through the same error exit below.
            ParseParam.PptSlideMasterEffectEnum pptEnum = ParseParam.PptSlideMasterEffectEnum.NotSupport;
            try
            {
                pptEnum = (ParseParam.PptSlideMasterEffectEnum)Enum.Parse(typeof(ParseParam.PptSlideMasterEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception ee)
            {
                pptEnum = ParseParam.PptSlideMasterEffectEnum.NotSupport;
            }
            if (pptEnum == ParseParam.PptSlideMasterEffectEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            // The whole switch runs inside this try. A failed Convert.ToInt32 on a Define value,
            // an Enum.Parse of an unknown placeholder name, or any COM exception ends the query
            // with the generic ErrInfo set on result, next to anything already written to it.
            try
            {
                string tmp = string.Empty;
                switch (pptEnum)
                {
                    case ParseParam.PptSlideMasterEffectEnum.EffectTextCharactor:
                        // The answer is the string "true" or "false" from GetWatermarkText, which
                        // searches custom layout shape text for WatermarkText.
                        result.KsAnswerTxt = GetWatermarkText(objPres, WatermarkText);//水印字符
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.EffectRotation:
                        // The answer is a rotation in degrees as text. It is "0" when no shape
                        // matched and empty when ShapeNum is beyond the layout count.
                        result.KsAnswerTxt = GetWatermarkTextEffectRotation(objPres, WatermarkText);//获取水印字符的旋转角度
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.MasterTextShapeAttri:
                        // The helper writes straight into result, so this case returns instead of
                        // breaking.
                        GetMasterShapeTextAttri(objPres, result);
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.MasterPictureExist: //是否嵌入指定图片（母版）
                        // Counts picture-like shapes on objPres.SlideMaster in collection order:
                        // plain and linked pictures, plus placeholders whose contained type is a
                        // picture. ShapeNum -1 accepts the first one found; otherwise the
                        // ShapeNum-th one must exist. For example, with two pictures and ShapeNum
                        // 3 the loop ends with intPicCount 2, and the answer is "false" with a
                        // description. ShapeNum 0 can never match, because the counter is at least
                        // 1 when it is compared.
                        int intPicCount = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in objPres.SlideMaster.Shapes)
                        {
                            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || 
                                (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                            {
                                intPicCount++;
                                if (ShapeNum == -1)
                                {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                                else if (intPicCount == ShapeNum)
                                {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                            }
                        }
                        result.KsAnswerTxt = "false";
                        result.KsAnswerDescription = "未发现指定图片";
                        return result;
                    // The header/footer cases up to HeaderFooter_FooterText all read
                    // objPres.SlideMaster.HeadersFooters. Tri-state flags map msoTrue to "true"
                    // and both msoFalse and msoMixed to "false". Format is reported as its enum
                    // name, and text values are returned as they are.
                    case ParseParam.PptSlideMasterEffectEnum.FirstIsShowOfHeaderFooter:
                        HeadersFooters hfs1e = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs1e.DisplayOnTitleSlide == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.SlideNumberIsShowOfHeaderFooter:
                        HeadersFooters hfs2e = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs2e.SlideNumber.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.DateAndTimeIsShowOfHeaderFooter:
                        Microsoft.Office.Interop.PowerPoint.HeadersFooters hfs3 = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs3.DateAndTime.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.DateAndTimeUseFormatOfHeaderFooter:
                        Microsoft.Office.Interop.PowerPoint.HeadersFooters hfs4 = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs4.DateAndTime.UseFormat == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.DateAndTimeFormatOfHeaderFooter:
                        Microsoft.Office.Interop.PowerPoint.HeadersFooters hfs5 = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs5.DateAndTime.Format.ToString();
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.DateAndTimeTextOfHeaderFooter:
                        Microsoft.Office.Interop.PowerPoint.HeadersFooters hfs6 = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = hfs6.DateAndTime.Text.ToString();//日期和时间文本
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.HeaderFooter_FooterText:
                        Microsoft.Office.Interop.PowerPoint.HeadersFooters phfs = objPres.SlideMaster.HeadersFooters;
                        result.KsAnswerTxt = phfs.Footer.Text;
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.MasterLayoutName:
                        // Reports the design name of one slide. ShapeNum -1, or any value below
                        // it, picks slide 1, and any ShapeNum of 0 or above picks that slide
                        // number. The loop only compares i with intSlideNum, so an index of 0 or
                        // one above Slides.Count finds nothing and sets ErrInfo. With 5 slides and
                        // ShapeNum 3, slide 3's Design.Name is returned.
                        int intSlide = 0;
                        if (objPres != null)
                        {
                            intSlide = objPres.Slides.Count;
                        }
                        int intSlideNum = 1;
                        if (ShapeNum > -1)
                        {
                            intSlideNum = ShapeNum;
                        }
                        for (int i = 1; i <= intSlide; i++)
                        {
                            if (i == intSlideNum)
                            {
                                Slide slide = objPres.Slides[i];
                                result.KsAnswerTxt = slide.Design.Name;
                                return result;
                            }
                        }
                        result.ErrInfo = "未查找的幻灯片的母版信息！";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.PictureFormat_ColorType:
                        // Uses the same picture selection as MasterPictureExist but reports the
                        // chosen picture's PictureFormat.ColorType enum name. blPic1 turns true
                        // only on the accepted picture, and the case returns at once, so the flag
                        // never carries over to a later shape. If no picture qualifies, the break
                        // returns result without an answer.
                        int intPic1 = 0;
                        bool blPic1 = false;
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in objPres.SlideMaster.Shapes)
                        {
                            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture
                                || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                            {
                                intPic1++;
                                if (ShapeNum == -1)
                                {
                                    blPic1 = true;
                                }
                                else if (intPic1 == ShapeNum)
                                {
                                    blPic1 = true;
                                }
                                if (blPic1)
                                {
                                    result.KsAnswerTxt = shape.PictureFormat.ColorType.ToString();
                                    return result;
                                }
                            }
                        }
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAllByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexPlaceHolderTypeByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterPictureExists:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists:
                    case ParseParam.PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout:
                    case ParseParam.PptSlideMasterEffectEnum.MasterPicTransparent:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAttr:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri:
                        #region 母版或其自定义的版式
                        // Each case in this group picks the first design whose name, with spaces
                        // removed, contains Define1 with spaces removed. For example, Define1
                        // "Office Theme" matches a design named "Office Theme 1". Only that first
                        // match is handled, because the loop body ends in an unconditional return.
                        // The trailing ErrInfo is reached only when no design name matches.
                        int designCount = objPres.Designs.Count;
                        for (int i = 1; i <= designCount; i++)
                        {
                            string tmpStr = objPres.Designs[i].Name.Replace(" ", "");
                            if (!tmpStr.Contains(Define1.Replace(" ", ""))) //默认讲母版=设计=focus版；设计-布局-版式：含锁定名称就行，一样就是True
                            {
                                continue;
                            }
                            if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName) //获取母版指定版式数量
                            {
                                result.KsAnswerTxt = objPres.Designs[i].SlideMaster.CustomLayouts.Count.ToString();
                            }
                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesignName)//指定母版的自定义版式
                            {
                                int tt = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                                // Define2 is a 1-based layout index. A value above
                                // CustomLayouts.Count gives ErrInfo, and text that is not a number
                                // throws and ends in the outer catch.
                                int indexnum = Convert.ToInt32(Define2);
                                if (indexnum > tt)
                                {
                                    result.ErrInfo = "未找到指定的(" + Define2 + ")版式";
                                }
                                else
                                {
                                    result.KsAnswerTxt = objPres.Designs[i].SlideMaster.CustomLayouts[indexnum].Name;
                                }
                            }
                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexPlaceHolderTypeByDesignName)//指定母版的自定义版式
                            {
                                int tt = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                                int indexnum = Convert.ToInt32(Define2);
                                if (indexnum > tt)
                                {
                                    result.ErrInfo = "未找到指定的(" + Define2 + ")版式";
                                }
                                else
                                {
                                    // Lists the placeholder type name of each shape in the chosen
                                    // layout, one per line. Shapes whose PlaceholderFormat read
                                    // throws, such as shapes that are not placeholders, are
                                    // skipped by the empty catch, so the text can hold fewer lines
                                    // than the layout has shapes.
                                    StringBuilder strTmp = new StringBuilder();
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in objPres.Designs[i].SlideMaster.CustomLayouts[indexnum].Shapes)
                                    {
                                        try
                                        {
                                            strTmp.AppendLine(shape.PlaceholderFormat.Type.ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    result.KsAnswerTxt = strTmp.ToString();
                                }
                            }
                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAllByDesignName)
                            {
                                // Joins every layout name with a trailing ';', for example "Title
                                // Slide;Blank;". An empty collection yields an empty string.
                                StringBuilder strTmp = new StringBuilder();
                                foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                                {
                                    strTmp.Append(cLayout.Name + ";");
                                }
                                result.KsAnswerTxt = strTmp.ToString();
                            }
                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterPictureExists)
                            {
                                // Unlike MasterPictureExist, only plain and linked picture shapes
                                // count here, not picture placeholders. The master is also chosen
                                // by design name rather than taken from the presentation's
                                // SlideMaster.
                                result.KsAnswerTxt = "false";
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in objPres.Designs[i].SlideMaster.Shapes)
                                {
                                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                    {
                                        result.KsAnswerTxt = "true";
                                        break;
                                    }
                                }
                            }
                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.MasterPicTransparent) //母版中图片透明
                            {
                                // Define3 selects what is reported for each picture on the chosen
                                // master. With "删除背景", each BackgroundMarks effect parameter adds
                                // its name and the element count of its array. With "设置透明色",
                                // TransparencyColor is added. If Define3 holds neither token, the
                                // picture still contributes its TransparencyColor followed by '|'.
                                // Outer '|' characters are trimmed at the end, and ErrInfo names
                                // Define1 when the master has no pictures.
                                int intPic = 0;
                                string strResult = "";
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in objPres.Designs[i].SlideMaster.Shapes)//母版中每张图片删除背景之后额属性
                                {
                                    if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPicture && shape.Type != Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                    {
                                        continue;
                                    }
                                    string _strResult = "";
                                    if ((Define3).Contains("删除背景"))
                                    {
                                        foreach (PictureEffect pe in shape.Fill.PictureEffects)
                                        {
                                            foreach (EffectParameter ep in pe.EffectParameters)
                                            {
                                                if (ep.Name == "BackgroundMarks")
                                                {
                                                    // Length on a double[,] is the total element count,
                                                    // so a 4-by-2 array of marks reports 8.
                                                    _strResult += string.Format("{0}:{1}|", ep.Name, ((double[,])ep.Value).Length);
                                                }
                                            }
                                        }
                                    }
                                    if ((Define3).Contains("设置透明色"))
                                    {
                                        _strResult += string.Format("设置透明色:{0}|", shape.PictureFormat.TransparencyColor.ToString());
                                    }

                                    strResult = string.IsNullOrEmpty(_strResult) ? strResult + shape.PictureFormat.TransparencyColor + "|" : strResult + _strResult;

                                    intPic++;
                                }
                                result.KsAnswerTxt += strResult.Trim(new char[] { '|' });
                                if (intPic == 0)
                                {
                                    result.ErrInfo = string.Format("母版'{0}'中无图片。", Define1);
                                }
                            }
                            else
                            {
                                // These cases look up a custom layout of the chosen design whose
                                // name equals Define2. The first equal name decides the answer,
                                // because the loop body ends with a return. When no layout name is
                                // equal, the answer is "false" with a description, not ErrInfo.
                                if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName //母板自定义版式背景图片是否存在
                                        || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout //图片置底
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri)
                                {
                                    foreach (CustomLayout custLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                                    {
                                        // The ordinal ignore-case comparison lets "title slide"
                                        // match a layout named "Title Slide". Unlike the design
                                        // match above, spaces count here and the whole name must
                                        // be equal.
                                        if (!Define2.Equals(custLayout.Name, StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }
                                        if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName)
                                        {
                                            result.KsAnswerTxt = "true";
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists)
                                        {
                                            result.KsAnswerTxt = "false";
                                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                            {
                                                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                                {
                                                    result.KsAnswerTxt = "true";
                                                    break;
                                                }
                                            }
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType)
                                        {
                                            // With Define3 empty, every shape's fill type is
                                            // listed, each followed by ';'. Otherwise the fill
                                            // type of the first shape whose text contains Define3
                                            // is returned. If no shape contains it, the empty
                                            // builder gives an empty answer and no ErrInfo.
                                            StringBuilder strTmp = new StringBuilder();
                                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                            {
                                                if (string.IsNullOrEmpty(Define3))
                                                {
                                                    strTmp.Append(shape.Fill.Type.ToString() + ";");
                                                }
                                                else
                                                {
                                                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue
                                                        && shape.TextFrame.TextRange.Text.Contains(Define3))
                                                    {
                                                        result.KsAnswerTxt = shape.Fill.Type.ToString();
                                                        return result;
                                                    }
                                                }
                                            }
                                            result.KsAnswerTxt = strTmp.ToString();
                                            return result;
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri)
                                        {
                                            // The text search runs only when Define3 is set. An
                                            // empty Define3, or no shape whose text contains it,
                                            // ends in ErrInfo.
                                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                            {
                                                if (!string.IsNullOrEmpty(Define3))
                                                {
                                                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue
                                                        && shape.TextFrame.TextRange.Text.Contains(Define3))
                                                    {
                                                        result.KsAnswerTxt = shape.Rotation.ToString();
                                                        return result;
                                                    }
                                                }
                                            }
                                            result.ErrInfo = "为根据条件未找到模板中相关属性!";
                                            return result;
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout)
                                        {
                                            // A picture counts as sent to the back only when its
                                            // ZOrderPosition is 1, the lowest position in the
                                            // layout's stacking order.
                                            result.KsAnswerTxt = "false";
                                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                            {
                                                if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                                    && shape.ZOrderPosition == 1)
                                                {
                                                    result.KsAnswerTxt = "true";
                                                    break;
                                                }
                                            }
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent)
                                        {
                                            // Applies the same Define3 keyword handling as
                                            // MasterPicTransparent to the pictures of the named
                                            // layout. Here the answer is assigned rather than
                                            // appended, and the no-picture error names both the
                                            // master and the layout.
                                            int intPic = 0;
                                            string strResult = "";
                                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                            {
                                                if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPicture && shape.Type != Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                                {
                                                    continue;
                                                }
                                                string _strResult = "";
                                                if ((Define3).Contains("删除背景"))
                                                {
                                                    foreach (PictureEffect pe in shape.Fill.PictureEffects)
                                                    {
                                                        foreach (EffectParameter ep in pe.EffectParameters)
                                                        {
                                                            if (ep.Name == "BackgroundMarks")
                                                            {
                                                                _strResult += string.Format("{0}:{1}|", ep.Name, ((double[,])ep.Value).Length);
                                                            }
                                                        }
                                                    }
                                                }
                                                if ((Define3).Contains("设置透明色"))
                                                {
                                                    _strResult += string.Format("设置透明色:{0}|", shape.PictureFormat.TransparencyColor.ToString());
                                                }

                                                strResult = string.IsNullOrEmpty(_strResult) ? strResult + shape.PictureFormat.TransparencyColor + "|" : strResult + _strResult;

                                                intPic++;
                                            }
                                            result.KsAnswerTxt = strResult.Trim(new char[] { '|' });
                                            if (intPic == 0)
                                            {
                                                result.ErrInfo = string.Format("母版'{0}-{1}'中无图片。", Define1, Define2);
                                            }
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency)
                                        {
                                            // Background fill transparency is a fraction, written
                                            // with the current culture's number format.
                                            result.KsAnswerTxt = custLayout.Background.Fill.Transparency.ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName)//母版中自定义版式的背景图片
                                        {
                                            if (custLayout.Background.Fill.Type == MsoFillType.msoFillPicture)
                                            {
                                                result.KsAnswerTxt = "true";
                                            }
                                            else
                                            {
                                                result.KsAnswerTxt = "false";
                                            }
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName)
                                        {
                                            // DisplayMasterShapes is reported only when the layout
                                            // background is a picture fill. Any other fill type
                                            // gives ErrInfo and no answer.
                                            if (custLayout.Background.Fill.Type == MsoFillType.msoFillPicture)//背景为图片
                                            {
                                                result.KsAnswerTxt = custLayout.DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                                            }
                                            else
                                            {
                                                result.ErrInfo = "找到的模版幻灯片背景不是图片";
                                            }
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName
                                            || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName
                                            || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName
                                            || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName)
                                        {
                                            // Define3 is a 1-based position in the layout's main
                                            // animation sequence. If the sequence has fewer
                                            // effects, ErrInfo is set and the case returns. For
                                            // example, with 3 effects Define3 "2" reads the second
                                            // effect and "4" fails. A non-numeric Define3 throws
                                            // and ends in the outer catch.
                                            int count = custLayout.TimeLine.MainSequence.Count;
                                            int intValue = Convert.ToInt32(Define3);
                                            if (count < intValue)
                                            {
                                                result.ErrInfo = "动画个数小于指定的参数！";
                                                return result;
                                            }

                                            Effect effect = custLayout.TimeLine.MainSequence[intValue];
                                            if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName)
                                            {
                                                result.KsAnswerTxt = effect.EffectType.ToString();
                                            }
                                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName)
                                            {
                                                result.KsAnswerTxt = effect.EffectParameters.Direction.ToString();
                                            }
                                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName)
                                            {
                                                result.KsAnswerTxt = effect.Timing.Duration.ToString();
                                            }
                                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName)
                                            {
                                                result.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                                            }
                                        }
                                        return result;
                                    }
                                    result.KsAnswerTxt = "false";
                                    result.KsAnswerDescription = "根据指定名称未找到模版幻灯片";
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutAttr)
                                {
                                    // Passes the matched design's index so the helper reads that
                                    // design's master. The helper reports problems through
                                    // errInfo, which is copied to ErrInfo only when it holds more
                                    // than whitespace.
                                    string errInfo = "";
                                    result.KsAnswerTxt = GetSlideMasterCustomLayoutAttr(objPres, i, ref errInfo);
                                    if (!string.IsNullOrWhiteSpace(errInfo))
                                    {
                                        result.ErrInfo = errInfo;
                                    }
                                }
                            }
                            return result;
                        }
                        result.ErrInfo = "未找到指定的母版版式！";
                        return result;
                    #endregion
                    case ParseParam.PptSlideMasterEffectEnum.FindAllSlideMasterCustomLayoutName:
                        // Collects layout names into LstResult of a new result object. ShapeNum -1
                        // gathers the layouts of every design in order; any other value gathers
                        // only those of design ShapeNum. An index with no design yields an empty
                        // list, and this branch sets no ErrInfo.
                        int count1 = objPres.Designs.Count;
                        KsAnswerOfString ksResult = new KsAnswerOfString();
                        List<string> listTxt = new List<string>();
                        if (ShapeNum == -1)
                        {
                            for (int i = 1; i <= count1; i++)
                            {
                                foreach (CustomLayout custLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                                {
                                    listTxt.Add(custLayout.Name);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= count1; i++)
                            {
                                if (i == ShapeNum)
                                {
                                    int count2 = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                                    foreach (CustomLayout custLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                                    {
                                        listTxt.Add(custLayout.Name);
                                    }
                                }
                            }
                        }
                        ksResult.LstResult = listTxt;
                        return ksResult;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex:
                        // Counts designs to find design ShapeNum and reads one theme color from
                        // its master. RGB is the Office color integer, so pure red gives 255. An
                        // index with no design sets ErrInfo, and the break returns result.
                        int count3 = 0;

                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            count3++;
                            if (count3 == this.ShapeNum)
                            {
                                ThemeColorScheme theme = objPres.Designs[count3].SlideMaster.Theme.ThemeColorScheme;
                                if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex)
                                {
                                    result.KsAnswerTxt = theme.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB.ToString();
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex)
                                {
                                    result.KsAnswerTxt = theme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                                }
                                return result;
                            }

                        }
                        result.ErrInfo = "未找到指定的主题！";
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleArtStyle:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontBold:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterWordArtFormat:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterFontColor:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterFontLineForeColor:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterFontLineForeDashStyle:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterFontLineForeWeight:
                        // Finds design ShapeNum and walks every master shape whose text contains
                        // Define1. Each match overwrites KsAnswerTxt, so the last matching shape
                        // in collection order wins, and the case returns even when no shape
                        // matched. Bold becomes "true" only for msoTrue.
                        int count4 = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            count4++;
                            if (count4 != this.ShapeNum)
                            {
                                continue;
                            }
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                            {
                                if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue && shape.TextFrame.TextRange.Text.Contains(Define1))
                                {
                                    switch (pptEnum)
                                    {
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleArtStyle:
                                            result.KsAnswerTxt = shape.TextEffect.PresetTextEffect.ToString();
                                            break;
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterWordArtFormat:
                                            result.KsAnswerTxt = shape.TextFrame2.WordArtFormat.ToString();
                                            break;
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontName:
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.Font.Name;
                                            break;
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast:
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.Font.NameFarEast;
                                            break;
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterTitleFontBold:
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.Font.Bold == MsoTriState.msoTrue ? "true" : "false";
                                            break;
                                        case ParseParam.PptSlideMasterEffectEnum.SlideMasterFontColor:
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            return result;
                        }
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle:
                        // Picks design ShapeNum, then the first custom layout whose name contains
                        // Define1, matched case-sensitively. Each sub-case below returns while
                        // handling that layout, so later layouts are not examined. The exception
                        // is SlideMasterCustomLayoutIsPicBackGrd: a layout without a picture
                        // background falls through, and the search moves on to the next name
                        // match.
                        int intCount = objPres.Designs.Count;
                        for (int i = 1; i <= intCount; i++)
                        {
                            if (i != this.ShapeNum)
                            {
                                continue;
                            }
                            int customLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                            foreach (CustomLayout custLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                            {
                                if (!custLayout.Name.Contains(Define1))
                                {
                                    continue;
                                }
                                if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd && custLayout.Background.Fill.Type == MsoFillType.msoFillPicture)
                                {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                                if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName)
                                {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth)
                                {
                                    // The title width is converted from points with
                                    // ScoringConst.PToCm. A layout without a title placeholder
                                    // sets ErrInfo.
                                    if (custLayout.Shapes.HasTitle == MsoTriState.msoTrue)
                                    {
                                        result.KsAnswerTxt = ScoringConst.PToCm(custLayout.Shapes.Title.Width).ToString();
                                    }
                                    else
                                    {
                                        result.ErrInfo = "没有设置标题";
                                    }
                                    return result;
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle)
                                {
                                    //1、占位符的shape类型
                                    //2、占位符中对象的index
                                    //3、取得的属性
                                    int intShape = custLayout.Shapes.Count;
                                    // Without Define2 the type stays ppPlaceholderMixed. Count
                                    // selects the Count-th placeholder of that type in collection
                                    // order. For example, with Define2 "ppPlaceholderBody" and
                                    // Count 2, the second body placeholder is measured. If no such
                                    // placeholder exists, the case returns with no answer and no
                                    // ErrInfo.
                                    PpPlaceholderType phType = PpPlaceholderType.ppPlaceholderMixed;
                                    if (!string.IsNullOrEmpty(Define2))
                                    {
                                        phType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define2, true);
                                    }
                                    int intPh = 0;
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                    {
                                        if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder || shape.PlaceholderFormat.Type != phType)
                                        {
                                            continue;
                                        }
                                        intPh++;
                                        if (intPh != Count)
                                        {
                                            continue;
                                        }
                                        if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType)
                                        {
                                            result.KsAnswerTxt = ScoringConst.PToCm(shape.Width).ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType)
                                        {
                                            result.KsAnswerTxt = ScoringConst.PToCm(shape.Height).ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType)
                                        {
                                            result.KsAnswerTxt = ScoringConst.PToCm(shape.Left).ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType)
                                        {
                                            result.KsAnswerTxt = ScoringConst.PToCm(shape.Top).ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor)
                                        {
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType)
                                        {
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type.ToString();
                                        }
                                        else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle)
                                        {
                                            result.KsAnswerTxt = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Style.ToString();
                                        }
                                        return result;
                                    }
                                    return result;
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType)
                                {
                                    //1、占位符的shape类型
                                    //2、占位符中对象的index
                                    //3、取得的属性
                                    //4、占位符中第二个对象的Shape index
                                    PpPlaceholderType phType1st = PpPlaceholderType.ppPlaceholderMixed;
                                    if (!string.IsNullOrEmpty(Define2))
                                    {
                                        phType1st = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define2, true);
                                    }
                                    PpPlaceholderType phType2ed = PpPlaceholderType.ppPlaceholderMixed;
                                    if (!string.IsNullOrEmpty(Define3))
                                    {
                                        phType2ed = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define3, true);
                                    }
                                    // Finds the Count-th placeholder of type Define2 and the
                                    // Define4-th placeholder of type Define3 in one pass. intPh
                                    // reaches 2 only when both are found, and their Left or Top
                                    // values from GetShapePropValue are then compared with
                                    // StringUtils.IsEqualOfNumberic. When Define2 and Define3 name
                                    // the same type, one shape can satisfy both counters. For
                                    // example, with Count 1, Define4 "2" and both types set to
                                    // body, the first and second body placeholders are compared.
                                    int intPh1st = 0;
                                    int intPh2ed = 0;

                                    double doubleAttrResult1st = 0;
                                    double doubleAttrResult2ed = 0;
                                    int intPh = 0;
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                    {
                                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == phType1st)
                                        {
                                            intPh1st++;
                                            if (intPh1st == Count)
                                            {
                                                intPh++;

                                                doubleAttrResult1st = GetShapePropValue(shape, pptEnum);
                                            }
                                        }
                                        if (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == phType2ed)
                                        {
                                            intPh2ed++;
                                            // Define4 is converted for every shape of type
                                            // Define3, so a non-numeric Define4 throws on the
                                            // first such shape and ends in the outer catch.
                                            if (intPh2ed != Convert.ToInt32(Define4))
                                            {
                                                continue;
                                            }
                                            intPh++;
                                            doubleAttrResult2ed = GetShapePropValue(shape, pptEnum);
                                        }
                                    }
                                    if (intPh == 2)
                                    {
                                        result.KsAnswerTxt = StringUtils.IsEqualOfNumberic(doubleAttrResult1st.ToString(), doubleAttrResult2ed.ToString()) ? "true" : "false";
                                    }
                                    else
                                    {
                                        result.ErrInfo = "根据参数未找到要比较的对象shape";
                                    }
                                    return result;
                                }
                                else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture
                                    || pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                                {
                                    // Picture-like shapes are the same three kinds used by
                                    // MasterPictureExist. The first one found answers either
                                    // "true" or its left edge converted with ScoringConst.PToCm.
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in custLayout.Shapes)
                                    {
                                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture
                                            || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder
                                            && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                                        {
                                            if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture)
                                            {
                                                result.KsAnswerTxt = "true";
                                            }
                                            else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                                            {
                                                result.KsAnswerTxt = ScoringConst.PToCm(shape.Left).ToString();
                                            }
                                            return result;
                                        }
                                    }
                                    result.ErrInfo = "按照条件未找到图片！";
                                }
                            }
                        }
                        result.ErrInfo = "未找到指定的母版自定义版式";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.PresMasterDesignNames: //使用的设计主题列表
                        // Each design name is written on its own line followed by ';', so the
                        // answer contains line breaks as well as separators.
                        StringBuilder strTmp1 = new StringBuilder();
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            strTmp1.AppendLine(design.Name + ";");
                        }
                        result.KsAnswerTxt = strTmp1.ToString();
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.PresMasterDesignNameByIndex:
                        // Looks up the design at 1-based position ShapeNum. ShapeNum -1, or an
                        // index past the end, gives ErrInfo.
                        int intDes = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            intDes++;
                            if (intDes == ShapeNum)
                            {
                                result.KsAnswerTxt = design.Name;
                                return result;
                            }
                        }
                        result.ErrInfo = "未找到指定的母版！";
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.PicIsBackInMaster:
                        // Only design ShapeNum is inspected, because the break leaves the design
                        // loop after its master shapes are checked. An out-of-range ShapeNum and a
                        // master without a back-most picture both give "false".
                        int intCount1 = 0;
                        foreach (Design design in objPres.Designs)
                        {
                            intCount1++;
                            if (intCount1 != ShapeNum)
                            {
                                continue;
                            }
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                            {
                                if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                    && shape.ZOrderPosition == 1)
                                {
                                    result.KsAnswerTxt = "true";
                                    return result;
                                }
                            }
                            break;
                        }
                        result.KsAnswerTxt = "false";
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeHoriCenterByType:
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeTextAlignByType:
                        // Define1 names the placeholder type and is parsed ignoring case. Without
                        // it the type stays ppPlaceholderMixed. Design ShapeNum's master is
                        // scanned for the first placeholder of that type, and if none exists
                        // ErrInfo is set.
                        int intDe1 = 0;

                        PpPlaceholderType pt = PpPlaceholderType.ppPlaceholderMixed;
                        if (!string.IsNullOrEmpty(Define1))
                        {
                            pt = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            intDe1++;
                            if (intDe1 != ShapeNum)
                            {
                                continue;
                            }
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                            {
                                if (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == pt)
                                {
                                    if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeHoriCenterByType)
                                    {
                                        // A placeholder is centred horizontally when its Left
                                        // equals half the slide width minus half its own width.
                                        // For example, a slide width of 960 and a shape width of
                                        // 600 give an expected Left of 180. The description
                                        // records both the actual and the expected value.
                                        float slideWidth = objPres.PageSetup.SlideWidth;
                                        float slideHeight = objPres.PageSetup.SlideHeight;
                                        result.KsAnswerTxt = StringUtils.IsEqualOfNumberic(shape.Left.ToString(), (slideWidth / 2d - shape.Width / 2d).ToString()) ? "true" : "false";
                                        result.KsAnswerDescription = "Shape左边距：" + shape.Left + "; 左边距应该：" + (slideWidth / 2d - shape.Width / 2d);
                                    }
                                    else if (pptEnum == ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeTextAlignByType)
                                    {
                                        result.KsAnswerTxt = shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                                    }
                                    return result;
                                }
                            }
                            result.ErrInfo = "未找到指定的shape";
                            return result;
                        }
                        break;
                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeAttr:
                        // Chooses the design at position ShapeNum or, when ShapeNum is -1, any
                        // design whose name contains Define2. The first placeholder of type
                        // Define1 on that master answers. Each Define3 token appends one value
                        // followed by '|', in the fixed order of the checks below rather than the
                        // order of the tokens in Define3. Outer '|' are then trimmed, and Define3
                        // is copied into the description so the values can be read against it.
                        int designIndex1st2ed = 0;

                        PpPlaceholderType ptTmp = PpPlaceholderType.ppPlaceholderMixed;
                        if (!string.IsNullOrEmpty(Define1))
                        {
                            ptTmp = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            designIndex1st2ed++;
                            if (designIndex1st2ed != ShapeNum)
                            {
                                if (ShapeNum != -1 || !design.Name.Contains(Define2))
                                    continue;
                            }
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                            {
                                if (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == ptTmp)
                                {
                                    if (Define3.Contains("文本框自动调整"))
                                    {
                                        result.KsAnswerTxt += shape.TextFrame.AutoSize.ToString() + "|";
                                    }
                                    if (Define3.Contains("NameFarEast字体"))
                                    {
                                        result.KsAnswerTxt += shape.TextFrame.TextRange.Font.NameFarEast.ToString() + "|";
                                    }
                                    if (Define3.Contains("Name字体"))
                                    {
                                        result.KsAnswerTxt += shape.TextFrame.TextRange.Font.Name.ToString() + "|";
                                    }
                                    if (Define3.Contains("字号"))
                                    {
                                        result.KsAnswerTxt += shape.TextFrame.TextRange.Font.Size + "|";
                                    }
                                    if (Define3.Contains("字体颜色"))
                                    {
                                        result.KsAnswerTxt += shape.TextFrame.TextRange.Font.Color.RGB + "|";
                                    }
                                    if (Define3.Contains("对齐方式"))
                                    {
                                        // Alignment here comes from TextEffect rather than from
                                        // the paragraph format used by the other alignment reads
                                        // in this file.
                                        result.KsAnswerTxt += shape.TextEffect.Alignment.ToString() + "|";
                                    }
                                    result.KsAnswerTxt = result.KsAnswerTxt.Trim(new char[] { '|' });
                                    result.KsAnswerDescription = Define3;
                                    return result;
                                }
                            }
                            result.ErrInfo = "未找到指定的shape";
                            return result;
                        }
                        break;

                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeByFindAttr:
                        // Selects the design and placeholder the same way as SlideMasterShapeAttr.
                        // It then runs a Find for Define3 in the placeholder text that ignores
                        // case and does not require whole words, and reports properties of the
                        // range found. Define4 tokens choose the properties, each followed by '|',
                        // and no trailing '|' is trimmed in this case.
                        int designIndex2ed = 0;
                        PpPlaceholderType ptTmp2ed = PpPlaceholderType.ppPlaceholderMixed;
                        if (!string.IsNullOrEmpty(Define1))
                        {
                            ptTmp2ed = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
                        {
                            designIndex2ed++;
                            if (designIndex2ed != ShapeNum)
                            {
                                if (ShapeNum != -1 || !design.Name.Contains(Define2))
                                    continue;
                            }
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                            {
                                if (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == ptTmp2ed)
                                {
                                    StringBuilder strTmp = new StringBuilder();

                                    if (Define4.Contains("FontNameFarEast"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.NameFarEast.ToString() + "|");
                                    }
                                    if (Define4.Contains("FontName"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Name.ToString() + "|");
                                    }
                                    if (Define4.Contains("FontSize"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Size + "|");
                                    }
                                    if (Define4.Contains("FontColorRGB"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB + "|");
                                    }
                                    if (Define4.Contains("BulletType"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Bullet.Type.ToString() + "|");
                                    }
                                    if (Define4.Contains("BulletStyle"))
                                    {
                                        strTmp.Append(shape.TextFrame.TextRange.Find(Define3, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Bullet.Style.ToString() + "|");
                                    }
                                    result.KsAnswerTxt = strTmp.ToString();
                                    return result;
                                }
                            }
                            result.ErrInfo = "未找到指定的shape";
                            return result;
                        }
                        break;

                    case ParseParam.PptSlideMasterEffectEnum.SlideMasterShapeByTypeAttr:
                        // The helper builds its own result object, so nothing set on result so far
                        // is returned.
                        return GetSildeMstByShapeType(objPres);

                    case ParseParam.PptSlideMasterEffectEnum.MstChkDontShowOnTitleSlideByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstChkSlideNumberByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstChkFooterByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstFooterTextByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstChkDateAndTimeVisibleByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstDateAndTimeFormatByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstChkDateAndTimeUseFormatByMstName:
                    case ParseParam.PptSlideMasterEffectEnum.MstDateAndTimeTextByMstName:
                        // Matches the design with the same space-insensitive containment as the
                        // custom layout group. Only the first matching master is read. Its
                        // header/footer value is returned, with tri-states mapped so that only
                        // msoTrue gives "true".
                        int designCount1 = objPres.Designs.Count;
                        for (int i = 1; i <= designCount1; i++)
                        {
                            string tmpStr = objPres.Designs[i].Name.Replace(" ", "");
                            if (!tmpStr.Contains(Define1.Replace(" ", ""))) //默认讲母版=设计=focus版；设计-布局-版式：含锁定名称就行，一样就是True
                            {
                                continue;
                            }
                            Master master = objPres.Designs[i].SlideMaster;
                            switch (pptEnum)
                            {
                                case ParseParam.PptSlideMasterEffectEnum.MstChkDontShowOnTitleSlideByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.DisplayOnTitleSlide == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstChkSlideNumberByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.SlideNumber.Visible == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstChkFooterByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.Footer.Visible == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstFooterTextByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.Footer.Text;
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstChkDateAndTimeVisibleByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.DateAndTime.Visible == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstDateAndTimeFormatByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.DateAndTime.Format.ToString();
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstChkDateAndTimeUseFormatByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.DateAndTime.UseFormat == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case ParseParam.PptSlideMasterEffectEnum.MstDateAndTimeTextByMstName:
                                    result.KsAnswerTxt = master.HeadersFooters.DateAndTime.Text;
                                    break;

                            }
                            return result;
                        }
                        result.ErrInfo = "未找到指定名称的母版名";
                        return result;
                    case ParseParam.PptSlideMasterEffectEnum.DeleteUnUsedMaster:
                        // Checks whether every layout of every design is in use. The first loop
                        // records, per slide design, the distinct CustomLayout.Index values its
                        // slides use. blX then stays true only if each design has an entry and its
                        // count of distinct indices equals its CustomLayouts.Count, and the check
                        // stops at the first design that fails. For example, a design with 4
                        // layouts whose slides use layouts 1 and 3 gives 2 against 4, so the
                        // answer is "False". The answer comes from bool.ToString and is
                        // capitalised; with no designs it stays "True".
                        Dictionary<Design, List<int>> dictAll = new Dictionary<Design, List<int>>();

                        int intSlideCount = objPres.Slides.Count;
                        List<string> listCleared = new List<string>();
                        for (var i = 1; i <= intSlideCount; i++)
                        {
                            // Records which custom layouts each design's slides use. Design objects
                            // are used as dictionary keys, so matching relies on their equality.
                            if (!dictAll.ContainsKey(objPres.Slides[i].Design)) dictAll.Add(objPres.Slides[i].Design, new List<int>());
                            if (!dictAll[objPres.Slides[i].Design].Contains(objPres.Slides[i].CustomLayout.Index)) dictAll[objPres.Slides[i].Design].Add(objPres.Slides[i].CustomLayout.Index);
                        }

                        int intDes1 = objPres.Designs.Count;
                        result.KsAnswerTxt = listCleared.Count.ToString();
                        bool blX = true;
                        for (var i = 1; i <= intDes1; i++)
                        {
                            blX = dictAll.Keys.Contains(objPres.Designs[i]) && dictAll[objPres.Designs[i]].Count == objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                            if (!blX)
                                break;
                        }
                        result.KsAnswerTxt = blX.ToString();
                        result.KsAnswerDescription = "删除未被使用的母版版式";
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                // Any exception in the switch leads here, including Enum.Parse and Convert.ToInt32
                // failures on malformed Define values and COM errors from the presentation.
                result.ErrInfo = "无效属性信息";
                return result;
            }
            // Cases that break reach this return, and whatever they stored on result, possibly
            // nothing, is returned.
            return result;
        }

        /// <summary>
        /// Chooses designs like SlideMasterShapeAttr: the design at position ShapeNum, or designs
        /// whose name contains Define2 when ShapeNum is -1. It reports Name, Left or Top of the
        /// first picture or picture placeholder on that master, with Define3 compared ignoring
        /// case. A master without a picture lets the design loop go on to later designs. An
        /// unrecognised Define3 returns at the first picture with no answer. Parsing Define1 throws
        /// on an unknown MsoShapeType name, and the caller's catch turns that into the generic
        /// error.
        /// </summary>
        private KsAnswerOfString GetSildeMstByShapeType(Microsoft.Office.Interop.PowerPoint._Presentation objPres)
        {
            KsAnswerOfString result = new KsAnswerOfString();

            int designIndex = 0;
            var mstShpType = MsoShapeType.msoPlaceholder;
            if (!string.IsNullOrEmpty(Define1))
            {
                mstShpType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), Define1, true);
            }

            foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
            {
                designIndex++;
                if (designIndex != ShapeNum)
                {
                    if (ShapeNum != -1 || !design.Name.Contains(Define2))
                        continue;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                {
                    if (shape.Type == MsoShapeType.msoPicture || (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderPicture))
                    {
                        if ("Name".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            result.KsAnswerTxt = shape.Name;
                        }
                        else if ("Left".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            result.KsAnswerTxt = shape.Left.ToString();
                        }
                        else if ("Top".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                        {
                            result.KsAnswerTxt = shape.Top.ToString();
                        }
                        return result;
                    }
                }
            }
            result.ErrInfo = "未找到指定的shape";
            return result;
        }
        /// <summary>
        /// Looks for findText in the text of shapes on the custom layouts of objPres.SlideMaster
        /// and returns "true" or "false" as a string. ShapeNum -1 searches every layout and stops
        /// at the first hit. Otherwise only layout ShapeNum is searched, and an index above the
        /// layout count answers "false" without reading the collection.
        /// </summary>
        private String GetWatermarkText(Microsoft.Office.Interop.PowerPoint._Presentation objPres, string findText)
        {
            string strValue = "false";
            StringBuilder strTmp = new StringBuilder();
            if (ShapeNum == -1)
            {
                foreach (CustomLayout cl in objPres.SlideMaster.CustomLayouts)
                {
                    strValue = IsExistClShapeText(cl, findText);
                    if ("true".Equals(strValue))
                    {
                        return "true";
                    }
                }
            }
            else
            {
                int cl1 = objPres.SlideMaster.CustomLayouts.Count;
                if (cl1 < ShapeNum)
                {
                    return strValue;
                }
                CustomLayout cl = objPres.SlideMaster.CustomLayouts[this.ShapeNum];
                strValue = IsExistClShapeText(cl, findText);
            }
            return strValue;
        }

        /// <summary>
        /// Returns the rotation of the first text shape whose text contains text, with the same
        /// layout choice as GetWatermarkText. The result is "0" when no shape matches on either
        /// path, and an empty string when ShapeNum exceeds the layout count.
        /// </summary>
        private string GetWatermarkTextEffectRotation(Microsoft.Office.Interop.PowerPoint._Presentation objPres, string text)
        {
            string strValue = "0";
            if (ShapeNum == -1)
            {
                foreach (CustomLayout cl in objPres.SlideMaster.CustomLayouts)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
                    {
                        if (shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (shape.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                string strShapeValue = shape.TextFrame.TextRange.Text;
                                if (strShapeValue.Contains(text))
                                {
                                    float floatValue = shape.Rotation;
                                    return floatValue.ToString();
                                }
                            }
                        }
                        else if (shape.HasTable == MsoTriState.msoTrue || shape.HasTable == MsoTriState.msoTrue || shape.HasSmartArt == MsoTriState.msoTrue)
                        {
                            continue;
                        }
                    }
                }
            }
            else
            {
                int cl = objPres.SlideMaster.CustomLayouts.Count;
                if (cl < ShapeNum)
                {
                    return string.Empty;
                }
                CustomLayout customLayout = objPres.SlideMaster.CustomLayouts[this.ShapeNum];
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in customLayout.Shapes)
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        string strShapeValue = shape.TextFrame.TextRange.Text;
                        if (strShapeValue.Contains(text))
                        {
                            float floatValue = shape.Rotation;
                            return floatValue.ToString();
                        }
                    }
                }
            }
            return strValue;
        }

        /// <summary>
        /// Maps the two alignment cases to the shape's Left or Top in points and returns -99 for
        /// any other enum value.
        /// </summary>
        private double GetShapePropValue(Microsoft.Office.Interop.PowerPoint.Shape shape, ParseParam.PptSlideMasterEffectEnum pptEnum)
        {
            switch (pptEnum)
            {
                case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType:
                    return shape.Left;
                case ParseParam.PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType:
                    return shape.Top;
                default:
                    break;
            }
            return -99;
        }

        /// <summary>
        /// Returns "true" as soon as one shape's text contains findText, and "false" otherwise.
        /// Shapes without a text frame or without text are skipped before their text is read.
        /// </summary>
        private string IsExistClShapeText(CustomLayout cl, string findText)
        {
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
            {
                if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    string s = shape.TextFrame.TextRange.Text;
                    if (s.Contains(findText))
                    {
                        return "true";
                    }
                }
            }
            return "false";
        }

        /// <summary>
        /// Writes into ksResult rather than returning a value. The design name must equal Define1
        /// exactly, case included. Within that design, the first master shape whose text contains
        /// Define2 decides: Define3 "Rotation" stores the rotation, "IsExists" stores "true", and
        /// any other Define3 returns with nothing stored. "false" and a description are written
        /// only when no design and shape match.
        /// </summary>
        private void GetMasterShapeTextAttri(Microsoft.Office.Interop.PowerPoint._Presentation objPres, KsAnswerOfString ksResult)
        {
            foreach (Microsoft.Office.Interop.PowerPoint.Design design in objPres.Designs)
            {
                if (!design.Name.Equals(Define1))
                {
                    continue;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in design.SlideMaster.Shapes)
                {
                    if (shape.HasTextFrame != MsoTriState.msoTrue || !(shape.TextFrame.HasText == MsoTriState.msoTrue))
                    {
                        continue;
                    }
                    string iText = shape.TextFrame.TextRange.Text;
                    if (iText.Contains(Define2))
                    {
                        if ("Rotation".Equals(Define3))
                        {
                            ksResult.KsAnswerTxt = shape.Rotation.ToString();
                        }
                        else if ("IsExists".Equals(Define3))
                        {
                            ksResult.KsAnswerTxt = "true";
                        }
                        return;
                    }
                }
            }
            ksResult.KsAnswerTxt = "false";
            ksResult.KsAnswerDescription = "为找到指定参数的属性值(" + Define3 + ")!";
        }

        /// <summary>
        /// Takes the object as dynamic, so both a Slide and a CustomLayout are accepted as long as
        /// they expose TimeLine.MainSequence; member lookup happens at run time. Count selects the
        /// 1-based effect, and Define4 tokens choose which effect details are appended, each ending
        /// in '|'. Too few effects or an empty Define4 return a message in place of values rather
        /// than setting ErrInfo. With 3 effects and Count 4 the message is returned, and with Count
        /// 2 the second effect is described.
        /// </summary>
        private string GetEffect(dynamic effectObj)
        {
            Microsoft.Office.Interop.PowerPoint.Effect tmpEffect = null;
            int count1 = ((dynamic)effectObj).TimeLine.MainSequence.Count;
            int intValue2 = Count;
            string strValue1 = Define4;
            string _sTxt = "";
            if (count1 < intValue2)
            {
                _sTxt = "动画个数小于指定的参数！";
            }
            else
            {
                tmpEffect = ((dynamic)effectObj).TimeLine.MainSequence[intValue2];
                if (string.IsNullOrEmpty(Define4))
                {
                    _sTxt = "请设置Define4动画参数：延迟时间";
                }
                else
                {
                    _sTxt += "动画";
                    if ((strValue1).Contains("效果"))
                    {
                        _sTxt += string.Format("效果：{0}|", tmpEffect.EffectType.ToString());
                    }
                    if ((strValue1).Contains("开始方式"))
                    {
                        _sTxt += string.Format("开始方式：{0}|", tmpEffect.Timing.TriggerType.ToString());
                    }
                    if ((strValue1).Contains("延时时间"))
                    {
                        _sTxt += string.Format("延时时间：{0}秒|", tmpEffect.Timing.TriggerDelayTime);
                    }
                    if ((strValue1).Contains("持续时间"))
                    {
                        _sTxt += string.Format("持续时间：{0}秒|", tmpEffect.Timing.Duration);
                    }
                }
            }
            return _sTxt;
        }

        /// <summary>
        /// Builds a free-form report for SlideMasterCustomLayoutAttr from the Define2 to Define4
        /// keywords. A Define3 naming a slide animation reads that slide through GetEffect. "母版主题"
        /// lists every theme color slot of design slideMasterIndex. Otherwise Define2 chooses
        /// between the master's own shapes and its custom layouts. Only a missing slide is reported
        /// through errInfo; other misses just leave parts of the text empty.
        /// </summary>
        private string GetSlideMasterCustomLayoutAttr(Microsoft.Office.Interop.PowerPoint._Presentation objPres, int slideMasterIndex, ref string errInfo)
        {
            string resultStr = "";
            if (Define3.Contains("幻灯片") && Define3.Contains("动画"))
            {
                // Removing the two tokens must leave only a number: "幻灯片3动画" becomes "3", and
                // slide 3 is read. Anything else makes Convert.ToInt32 throw, and the exception
                // reaches GetKsAnswer's catch.
                int num = Convert.ToInt32(Define3.Replace("幻灯片", "").Replace("动画", ""));
                if (objPres.Slides.Count < num)
                {
                    errInfo = string.Format("第{0}张幻灯片不存在，共{1}张！", num, objPres.Slides.Count);
                }
                else
                {
                    // Trims GetEffect's trailing '|' here, so the slide animation text ends
                    // cleanly.
                    resultStr = GetEffect(objPres.Slides[num]).Trim(new char[] { '|' });
                }
            }
            else if (Define3.Contains("母版主题"))
            {
                Microsoft.Office.Core.ThemeColorScheme theme = objPres.Designs[slideMasterIndex].SlideMaster.Theme.ThemeColorScheme;
                // Enumerates every defined MsoThemeColorSchemeIndex value and writes name:RGB| for
                // each. The number of entries therefore follows the library's enum, not the theme.
                foreach (int item in Enum.GetValues(typeof(MsoThemeColorSchemeIndex)))
                {
                    string msoThemeColorSchemeIndex = Enum.GetName(typeof(MsoThemeColorSchemeIndex), item);
                    resultStr += string.Format("{0}:{1}|", msoThemeColorSchemeIndex.ToString(), theme.Colors((MsoThemeColorSchemeIndex)item).RGB.ToString());
                }
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.Master master = objPres.Designs[slideMasterIndex].SlideMaster;
                if (Define2.Contains("母版默认版式"))
                {
                    if (Define3.Contains("按类型"))
                    {
                        // A shape is selected when Define3 contains its MsoShapeType name. A
                        // placeholder is also selected when Define3 contains "ppPlaceholder" and
                        // its placeholder type wrapped in '#'. For example, Define3
                        // "按类型#ppPlaceholderTitle#高宽" selects the title placeholder and appends
                        // its height and width, converted with PToCm and formatted with one
                        // decimal.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in master.Shapes)
                        {
                            if (Define3.Contains(shape.Type.ToString()) || (shape.Type == MsoShapeType.msoPlaceholder && Define3.Contains("ppPlaceholder") && Define3.Contains("#" + shape.PlaceholderFormat.Type.ToString() + "#")))
                            {
                                if (Define3.Contains("高"))
                                {
                                    resultStr += string.Format("高：{0}|", ScoringConst.PToCm(shape.Height).ToString("0.0"));
                                }
                                if (Define3.Contains("宽"))
                                {
                                    resultStr += string.Format("宽：{0};", ScoringConst.PToCm(shape.Width).ToString("0.0"));
                                }
                                if (Define3.Contains("文本颜色"))
                                {
                                    resultStr += string.Format("文本颜色：{0};", shape.TextFrame.TextRange.Font.Color.RGB.ToString());
                                }
                            }
                        }
                    }
                    else if (Define3.Equals("背景"))
                    {
                        // The master background fill type is reported only when Define3 is exactly
                        // "背景".
                        resultStr += string.Format("母版默认版式-背景：{0};", master.Background.Fill.Type.ToString());
                    }
                }
                else
                {
                    // A layout is chosen when the upper-cased Define2 contains its upper-cased
                    // name, so one Define2 can select several layouts: "Title Slide;Blank" matches
                    // layouts named "Title Slide" and "Blank". Each match appends its name and
                    // "：(" followed by its details. The entry is closed with ")|" after trailing
                    // ',' and '|' are trimmed from the whole string.
                    resultStr = string.Format("母版：{0};", Define1);
                    foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout cl in master.CustomLayouts)
                    {
                        if (!Define2.ToUpper().Contains(cl.Name.ToUpper()))
                        {
                            continue;
                        }
                        resultStr += string.Format("{0}：(", cl.Name);
                        // Title font and bold details are added only when the layout's title
                        // placeholder has text.
                        if (Define3.Contains("标题") && cl.Shapes.Title.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            if (Define3.Contains("标题字体"))
                            {
                                resultStr += string.Format("标题字体：{0},", cl.Shapes.Title.TextFrame.TextRange.Font.Name);
                            }
                            if (Define3.Contains("标题加粗"))
                            {
                                resultStr += string.Format("标题加粗：{0},", cl.Shapes.Title.TextFrame.TextRange.Font.Bold);
                            }
                        }
                        if (Define3.Contains("正文"))
                        {
                            // Body fonts are also read only when the title has text. With Define4
                            // exactly empty, each shape's name and font are listed. Shapes whose
                            // name contains Define4 add their font.
                            if (cl.Shapes.Title.TextFrame.HasText == MsoTriState.msoTrue && Define3.Contains("正文字体"))
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
                                {
                                    if (Define4 == "")
                                    {
                                        resultStr += string.Format("Define4：{0} 正文字体：{1},", shape.Name.ToString(), shape.TextFrame.TextRange.Font.Name);
                                    }
                                    if (shape.Name.ToString().Contains(Define4))
                                    {
                                        resultStr += string.Format("正文字体：{0},", shape.TextFrame.TextRange.Font.Name);
                                    }
                                }
                            }
                        }
                        else if (Define3.Contains("黑白模式"))
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
                            {
                                // Shapes are filtered by Define4 containing their shape type name,
                                // ignoring case. An empty Define4 selects every shape.
                                if (string.IsNullOrEmpty(Define4) || Define4.ToUpper().Contains(shape.Type.ToString().ToUpper()))
                                {
                                    resultStr += string.Format("Type：{0}|", shape.Type.ToString());
                                    resultStr += string.Format("黑白模式：{0}", shape.BlackWhiteMode.ToString());
                                }
                            }
                        }
                        else if (Define3.Contains("背景填充"))
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
                            {
                                // Shapes are filtered by Define4 containing their placeholder type
                                // name. A '#' anywhere in Define4 also adds the placeholder type
                                // to the text.
                                if (string.IsNullOrEmpty(Define4) || Define4.ToUpper().Contains(shape.PlaceholderFormat.Type.ToString().ToUpper()))
                                {
                                    if (Define4.Contains("#"))
                                    {
                                        resultStr += string.Format("PlaceholderFormat：{0}|", shape.PlaceholderFormat.Type.ToString());
                                    }
                                    if (Define3.Contains("填充类型"))
                                    {
                                        resultStr += string.Format("背景填充类型：{0}|", shape.Fill.Type.ToString());
                                    }
                                }
                            }
                        }
                        else if (Define3.Contains("动画"))
                        {
                            // Animation details come from GetEffect called with this layout, so
                            // Count and Define4 apply here too.
                            resultStr += GetEffect(cl);
                        }
                        else if (Define3.Contains("文本内容格式"))
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in cl.Shapes)
                            {
                                try
                                {
                                    string str = Define4;
                                    // With Define4 set, a shape is kept only if its upper-cased
                                    // text contains Define4 as given, so any letters in Define4
                                    // must already be upper case to match. The try/catch skips
                                    // shapes whose text frame cannot be read.
                                    if (!string.IsNullOrEmpty(str) && (shape.TextFrame2.HasText != Microsoft.Office.Core.MsoTriState.msoTrue || !shape.TextFrame2.TextRange.Text.ToString().ToUpper().Contains(str)))
                                    {
                                        continue;
                                    }
                                    if (Define3.Contains("分栏"))
                                    {
                                        resultStr += string.Format("分栏：{0}栏|", shape.TextFrame2.Column.Number.ToString());
                                    }
                                    if (Define3.Contains("文本框垂直对齐方式"))
                                    {
                                        resultStr += string.Format("文本框垂直对齐方式：{0}|", shape.TextFrame2.VerticalAnchor);
                                    }
                                    if (Define3.Contains("段落格式"))
                                    {
                                        Microsoft.Office.Interop.PowerPoint.ParagraphFormat para = shape.TextFrame.TextRange.ParagraphFormat;
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            // When Define4 is set, paragraph formatting is read
                                            // from the range found for Define4 instead of from the
                                            // whole text.
                                            para = shape.TextFrame.TextRange.Find(str, 0, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse).ParagraphFormat;
                                        }
                                        if (Define3.Contains("行距"))
                                        {
                                            resultStr += string.Format("行距：{0}|", para.SpaceWithin.ToString());
                                        }
                                        if (Define3.Contains("项目符号"))
                                        {
                                            resultStr += string.Format("项目符号：{0}|", para.Bullet.Type.ToString());
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        else if (Define3.Contains("隐藏背景图形"))
                        {
                            // DisplayMasterShapes is written as its tri-state name, for example
                            // msoTrue.
                            resultStr += string.Format("是否显示背景图形：{0}|", cl.DisplayMasterShapes);
                        }

                        resultStr = resultStr.Trim(new char[] { ',' }).Trim(new char[] { '|' }) + ")|";
                    }
                }
            }
            // Only '|' is trimmed at the ends, and an empty report comes back as an empty string.
            return resultStr.Trim(new char[] { '|' });
        }

    }
}
