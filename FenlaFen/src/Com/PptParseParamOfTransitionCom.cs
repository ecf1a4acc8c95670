/*
 * Reads one slide or presentation property from an open PowerPoint presentation through the COM
 * object model and returns it as text. GetKsAnswer checks that it was given a _Presentation and
 * turns OpvbKey.PropKey into a PptTransitionEnum member. For slide-scoped members it then fetches
 * the slide numbered SlideNum and reads the requested layout, background fill, transition or
 * colour value, with Define1 narrowing one case further. Any exception raised while reading the
 * property ends in the returned KsAnswerOfString, where problems are reported through ErrInfo
 * instead of reaching the caller.
 */
using System;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using FenlaFen.ParseParam;

using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    #region TransitionParseParamCom
    /// <summary>
    /// Besides the presentation passed in, GetKsAnswer takes the property name from
    /// OpvbKey.PropKey, the slide from SlideNum and a sub-option from Define1, so these must be set
    /// before it is called.
    /// </summary>
    internal class PptParseParamOfTransitionCom : AbstractPptParseParamOfTransition
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            #region
            KsAnswerOfString ksAnsStr = new KsAnswerOfString();

            // The as cast yields null both for a null obj and for an object of any other type, so
            // both cases return the type error before any property is read.
            Microsoft.Office.Interop.PowerPoint._Presentation ppt = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
            if (null == ppt)
            {
                ksAnsStr.ErrInfo = "[PptParseParamOfTransitionCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnsStr;
            }

            PptTransitionEnum eNumPptTrans = PptTransitionEnum.NotSupport;
            try
            {
                // Matching ignores case, so "layout" selects Layout. Enum.Parse also accepts
                // numeric strings: "1" selects Layout as well, while a number with no member, such
                // as "99", gives a value that is neither NotSupport nor handled below, so the call
                // returns without text or error being set here.
                eNumPptTrans = (PptTransitionEnum)Enum.Parse(typeof(PptTransitionEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // A null, empty or unknown name makes Enum.Parse throw; falling back to NotSupport
                // turns that into the unsupported-property error just below.
                eNumPptTrans = PptTransitionEnum.NotSupport;
            }

            try
            {
                if (PptTransitionEnum.NotSupport == eNumPptTrans)
                {
                    ksAnsStr.ErrInfo = "不支持的属性类型！";
                    return ksAnsStr;
                }

                // Only these members need a slide; TemplateName is read from the presentation
                // itself. GradientPath and Play_ShowWhenStopped parse successfully but match
                // neither branch, so they come back without text or error set here.
                if (PptTransitionEnum.SlideDisplayMasterShapes == eNumPptTrans ||
                    PptTransitionEnum.Layout == eNumPptTrans ||
                    PptTransitionEnum.CustomLayout == eNumPptTrans ||
                    PptTransitionEnum.FillType == eNumPptTrans ||
                    PptTransitionEnum.BgFillAttr == eNumPptTrans ||
                    PptTransitionEnum.FillTransparency == eNumPptTrans ||
                    PptTransitionEnum.GradientColorType == eNumPptTrans ||
                    PptTransitionEnum.Show_EntryEffect == eNumPptTrans ||
                    PptTransitionEnum.PresetTexture == eNumPptTrans ||
                    PptTransitionEnum.PresetGradientType == eNumPptTrans ||
                    PptTransitionEnum.BackgroundStyle == eNumPptTrans ||
                    PptTransitionEnum.SlideForeColor == eNumPptTrans ||
                    PptTransitionEnum.SlideBackColor == eNumPptTrans
                    )
                {
                    // The Slides collection is 1-based, so a SlideNum equal to Count is the last
                    // slide. Only the upper bound is checked: a SlideNum of 0 passes, the indexer
                    // then throws, and the outer catch reports the generic invalid-property error.
                    if (ppt.Slides.Count < SlideNum)
                    {
                        ksAnsStr.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAnsStr;
                    }

                    Microsoft.Office.Interop.PowerPoint.Slide slide = ppt.Slides[SlideNum];

                    switch (eNumPptTrans)
                    {
                        case PptTransitionEnum.Layout:
                            // The text holds the layout's number and the description its enum
                            // name; for a title slide layout that is "1" and "ppLayoutTitle".
                            ksAnsStr.KsAnswerTxt = ((int)slide.Layout).ToString();
                            ksAnsStr.KsAnswerDescription = slide.Layout.ToString();
                            break;
                        case PptTransitionEnum.CustomLayout:
                            // For ppLayoutCustom the answer is the custom layout's name; any other
                            // layout gives the same numeric text as Layout but no description.
                            // Returning here has the same effect as break, since only the final
                            // return follows the switch.
                            if (slide.Layout == PpSlideLayout.ppLayoutCustom)
                            {
                                ksAnsStr.KsAnswerTxt = slide.CustomLayout.Name;
                            }
                            else
                            {
                                ksAnsStr.KsAnswerTxt = ((int)slide.Layout).ToString();
                            }
                            return ksAnsStr;
                        case PptTransitionEnum.FillType:
                            ksAnsStr.KsAnswerTxt = slide.Background.Fill.Type.ToString();
                            break;
                        case PptTransitionEnum.BgFillAttr:
                            // Text is produced only for a textured background when Define1 asks
                            // for alignment; the TextureAlignment enum name is then appended by
                            // string concatenation. Any other fill type or Define1 value leaves
                            // the text unchanged.
                            if (slide.Background.Fill.Type.Equals(MsoFillType.msoFillTextured))
                            {
                                if (Define1.Contains("对齐方式"))
                                {
                                    ksAnsStr.KsAnswerTxt += slide.Background.Fill.TextureAlignment;
                                }
                            }
                            break;
                        case PptTransitionEnum.SlideDisplayMasterShapes:
                            // Only msoTrue maps to "true"; msoFalse and any other tri-state value,
                            // such as mixed, give "false".
                            ksAnsStr.KsAnswerTxt = slide.DisplayMasterShapes == MsoTriState.msoTrue ? "true" : "false";
                            break;
                        case PptTransitionEnum.FillTransparency:
                            // Transparency runs from 0 to 1 and is scaled to a percentage: 0.5
                            // becomes "50".
                            ksAnsStr.KsAnswerTxt = (slide.Background.Fill.Transparency * 100).ToString();
                            break;
                        case PptTransitionEnum.GradientColorType:
                            ksAnsStr.KsAnswerTxt = slide.Background.Fill.GradientColorType.ToString();
                            break;
                        case PptTransitionEnum.PresetGradientType:
                            // Any fill other than a gradient returns an error before
                            // PresetGradientType is read.
                            if (slide.Background.Fill.Type != MsoFillType.msoFillGradient)
                            {
                                ksAnsStr.ErrInfo = "没有设置渐变填充预设颜色";
                                return ksAnsStr;
                            }
                            ksAnsStr.KsAnswerTxt = slide.Background.Fill.PresetGradientType.ToString();
                            break;
                        // The exception thrown in this case is caught by the outer catch, so the
                        // caller sees the generic invalid-property error, not its message.
                        case PptTransitionEnum.PresetTexture:
                            //'同参数PresetGradientType,可以用COM解，但是有问题，可以用XML解
                            throw new Exception("PresetTexture用COM解析有问题，可以改用XML解析");
                        case PptTransitionEnum.Show_EntryEffect:
                            ksAnsStr.KsAnswerTxt = ((int)slide.SlideShowTransition.EntryEffect).ToString();
                            break;
                        case PptTransitionEnum.BackgroundStyle:
                            ksAnsStr.KsAnswerTxt = slide.BackgroundStyle.ToString();
                            break;
                        case PptTransitionEnum.SlideForeColor:
                            // RGB is the packed Office colour, red plus green times 256 plus blue
                            // times 65536, written as a decimal: pure red gives "255" and pure
                            // blue "16711680". SlideBackColor below uses the same encoding.
                            ksAnsStr.KsAnswerTxt = slide.Background.Fill.ForeColor.RGB.ToString();
                            break;
                        case PptTransitionEnum.SlideBackColor:
                            ksAnsStr.KsAnswerTxt = slide.Background.Fill.BackColor.RGB.ToString();
                            break;
                        default:
                            break;
                    }
                }
                else if (PptTransitionEnum.TemplateName == eNumPptTrans)
                {
                    // TemplateName does not depend on SlideNum, so it is answered even when the
                    // presentation has fewer slides than requested.
                    ksAnsStr.KsAnswerTxt = ppt.TemplateName;
                }
            }
            catch
            {
                // Any exception raised inside the try, including the PresetTexture one, ends here
                // with this fixed message; the exception's own details are not kept.
                ksAnsStr.ErrInfo = "无效属性信息";
            }
            return ksAnsStr;
            #endregion
        }
    }
    #endregion
}
