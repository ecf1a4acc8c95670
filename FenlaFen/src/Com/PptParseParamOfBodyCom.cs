/*
 * Reads one property of an open PowerPoint presentation through the COM interop object model and
 * returns it as text for scoring. GetKsAnswer casts the input to _Presentation and parses the
 * inherited property key into a PptBodyEnum value, ignoring case. It then runs exactly one
 * matching branch: counting slides, sections, effects, hyperlinks, pictures or media, reading page
 * setup, or checking footers, transitions, backgrounds and animation order. Results go into
 * KsAnswerTxt, with optional text in KsAnswerDescription and failures in ErrInfo, and any
 * exception raised while inspecting the document becomes a generic error. Branches take their
 * parameters from inherited members such as SlideNum, SectionNum, Find and Define1, while
 * GetEffectNums and IsContainString serve the transition and title-search branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenlaFen.ParseParam;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using FenlaFen.Utils;

namespace FenlaFen.Com
{
    /// <summary>
    /// 解析PowerPoint文档正文属性,COM组件方式来实现
    /// </summary>
    class PptParseParamOfBodyCom : AbstractPptParseParamOfBody
    {
        /// <summary>
        /// 获取PowerPoint文档正文属性
        /// </summary>
        /// <param name="obj">打开的Microsoft.Office.Interop.PowerPoint._Presentation</param>
        /// <param name="scoringResourcePath">阅卷包路径</param>
        /// <returns>返回PowerPoint文档正文属性作答值</returns>
        public override KsAnswerOfString GetKsAnswer(object obj,string scoringResourcePath)
        {
            // One result object is filled and returned on every path. The early error paths set
            // only ErrInfo and leave KsAnswerTxt at whatever KsAnswerOfString starts with.
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();

            //ppt document instance
            _Presentation objPres = obj as _Presentation;
            // The "as" cast yields null for a null argument or for any other object type, so a
            // wrong input produces an error message instead of an InvalidCastException.
            if (objPres == null)
            {
                ksAnswerOfString.ErrInfo = "[PptParseParamOfBodyCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnswerOfString;
            }

            // Starting at NotSupport means that a key the parse rejects lands in the same
            // unsupported check as a key that literally names NotSupport.
            PptBodyEnum attrType = PptBodyEnum.NotSupport;
            try
            {
                // Enum.Parse with ignoreCase true accepts any casing, so "slidecountnums" resolves
                // to SlideCountNums. It throws on null, empty or unknown names, and those
                // exceptions are caught here. A numeric string parses to that underlying value,
                // whether or not it is a named member.
                attrType = (PptBodyEnum)Enum.Parse(typeof(PptBodyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                attrType = PptBodyEnum.NotSupport;
            }

            // This rejects both failed parses and a key that explicitly names NotSupport, before
            // any COM property of the presentation is touched.
            if (attrType == PptBodyEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }
            // The rest is a single if/else-if chain, so only one branch runs per call. Some
            // branches return from inside the try, and the others fall through to the shared
            // return after the catch.
            try
            {
                //幻灯片个数
                if (attrType == PptBodyEnum.SlideCountNums)
                {
                    // This counts every slide in the presentation, with no SlideNum or SectionNum
                    // filter.
                    ksAnswerOfString.KsAnswerTxt = objPres.Slides.Count.ToString();
                }
                //节数量
                else if (attrType == PptBodyEnum.SectionCount)
                {
                    // SectionProperties.Count is 0 for a presentation without sections, which
                    // gives the answer "0".
                    ksAnswerOfString.KsAnswerTxt = objPres.SectionProperties.Count.ToString();
                }
                //动画效果（不重复）的数量
                else if (attrType == PptBodyEnum.TimeLineNotRepeatNums)
                {
                    // The dictionary acts as a set keyed on the effect's enum name, and only its
                    // Count is reported. For example, two Fade effects on slide 1 plus one Fly
                    // effect on slide 3 give "2".
                    Dictionary<string, int> dic = new Dictionary<string, int>();

                    int slideCount = objPres.Slides.Count;
                    // PowerPoint collections are 1-based, so every loop in this method runs from 1
                    // up to and including Count.
                    for (int slideIndex = 1; slideIndex <= slideCount; ++slideIndex)
                    {
                        // Only effects in each slide's MainSequence are visited, so triggered
                        // effects kept in TimeLine.InteractiveSequences are not counted.
                        int effCount = objPres.Slides[slideIndex].TimeLine.MainSequence.Count;
                        for (int effIndex = 1; effIndex <= effCount; ++effIndex)
                        {
                            MsoAnimEffect eff = objPres.Slides[slideIndex].TimeLine.MainSequence[effIndex].EffectType;
                            if (!dic.ContainsKey(eff.ToString()))
                            {
                                dic.Add(eff.ToString(),eff.GetHashCode());
                            }
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = dic.Count.ToString();
                }
                //幻灯片切换方式（重复）的数量
                else if (attrType == PptBodyEnum.EntryEffectNums)
                {
                    // Passing true keeps duplicates, so every slide with a transition other than
                    // none adds one. SectionNum narrows the count to one section when it is
                    // positive. Slides with Fade, Fade and no transition give 2.
                    int count = GetEffectNums(objPres, true,SectionNum);
                    ksAnswerOfString.KsAnswerTxt = count.ToString();
                    ksAnswerOfString.KsAnswerDescription = "给定范围内幻灯片切换方式(包含重复)数量为:" + count;
                }
                //幻灯片切换方式（不重复）的数量
                else if (attrType == PptBodyEnum.EntryEffectNotRepeatNums)
                {
                    // Passing false counts distinct transition names only. Slides with Fade, Fade
                    // and Push give 2, because the second Fade is already listed.
                    int count = GetEffectNums(objPres,false,SectionNum);
                    ksAnswerOfString.KsAnswerTxt = count.ToString();
                    ksAnswerOfString.KsAnswerDescription = "给定范围内幻灯片不重复切换方式数量为:" + count;
                }
                //幻灯片超链接个数
                else if (attrType == PptBodyEnum.SlidesHyperlinkNums)
                {
                    // This counts hyperlinks on all slides. The next branch differs only in its
                    // optional SlideNum filter and its early return.
                    int slidesCount = objPres.Slides.Count;
                    int iCount = 0;
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; iSlideIndex++)
                    {
                        Microsoft.Office.Interop.PowerPoint._Slide oSlide = objPres.Slides[iSlideIndex];
                        foreach (Hyperlink oHLink in oSlide.Hyperlinks)
                        {
                            // A link counts when it has either an external Address or an
                            // in-document SubAddress, such as a jump to another slide. Links with
                            // both empty add nothing.
                            if (!string.IsNullOrEmpty(oHLink.Address) || !string.IsNullOrEmpty(oHLink.SubAddress))
                            {
                                iCount++;
                            }
                        }
                      
                    }

                    ksAnswerOfString.KsAnswerTxt = iCount.ToString();
                }
                //指定幻灯片按索引的超链接个数
                else if (attrType == PptBodyEnum.SlideByIndexHyperlinkNums)
                {
                    int slidesCount = objPres.Slides.Count;
                    int iCount = 0;
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; iSlideIndex++)
                    {
                        // A SlideNum of 0 or below disables the filter, so all slides are counted.
                        // A positive SlideNum limits the count to that 1-based slide, and a
                        // SlideNum beyond the slide count gives "0".
                        if (iSlideIndex != this.SlideNum && this.SlideNum > 0)
                        {
                            continue;
                        }
                        Microsoft.Office.Interop.PowerPoint._Slide oSlide = objPres.Slides[iSlideIndex];
                        foreach (Hyperlink oHLink in oSlide.Hyperlinks)
                        {
                            if (!string.IsNullOrEmpty(oHLink.Address) || !string.IsNullOrEmpty(oHLink.SubAddress))
                            {
                                iCount++;
                            }
                        }

                    }

                    ksAnswerOfString.KsAnswerTxt = iCount.ToString();
                    // This returns directly, which has the same effect as falling through to the
                    // final return.
                    return ksAnswerOfString;
                }
                #region 幻灯片布局 LayoutNums  TextSchemeColorNums
                //幻灯片布局 LayoutNums
                else if (attrType == PptBodyEnum.LayoutNums)
                {
                    int slidesCount = objPres.Slides.Count;
                    // The keys are layout enum names, so the answer is the number of distinct
                    // layouts. Title, Text and Text layouts give "2".
                    Dictionary<string, int> dic = new Dictionary<string, int>();
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                    {
                        PpSlideLayout layout = objPres.Slides[iSlideIndex].Layout;
                        if (!dic.ContainsKey(layout.ToString()))
                        {
                            dic.Add(layout.ToString(), layout.GetHashCode());
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = dic.Count.ToString();
                }
                //文本的主题色
                else if (attrType == PptBodyEnum.TextSchemeColorNums)
                {
                    int slidesCount = objPres.Slides.Count;
                    int count = 0;

                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide objSlide = objPres.Slides[iSlideIndex];
                        for (int iSlideShapeIndex = 1; iSlideShapeIndex <= objSlide.Shapes.Count; ++iSlideShapeIndex)
                        {
                            // Only shapes that report a text frame are read. Pictures, media and
                            // similar shapes are skipped before TextFrame is accessed.
                            if (objSlide.Shapes[iSlideShapeIndex].HasTextFrame != MsoTriState.msoTrue)
                            {
                                continue;
                            }

                            // Paragraphs(-1, -1) requests the whole text of the shape as a range,
                            // and the foreach below visits whatever items enumerating that range
                            // yields.
                            TextRange paraRange = objSlide.Shapes[iSlideShapeIndex].TextFrame.TextRange.Paragraphs(-1, -1);

                            foreach (TextRange trPara in paraRange)
                            {
                                // msoNotThemeColor marks an explicit colour. Every enumerated item
                                // whose font uses any theme colour adds one, so the result counts
                                // occurrences, not distinct colours.
                                MsoThemeColorIndex themeColor = trPara.Font.Color.ObjectThemeColor;
                                if (themeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = count.ToString();//TextSchemeColorNums
                }
                #endregion

                #region 媒体类型（音频）自动播放设置--循环播放直到停止
                else if (attrType == PptBodyEnum.MediaTypeSoundAutoLoopPlayNums)
                {
                    // Two counters run side by side. mediaSoundCount counts all audio media
                    // shapes, and mediaSoundLoopCount counts the subset set to loop. Only the
                    // second becomes the answer, and both are written to the description.
                    int slidesCount = objPres.Slides.Count;
                    int mediaSoundCount = 0;
                    int mediaSoundLoopCount = 0;
                    for (int slideIndex = 1; slideIndex <= slidesCount; slideIndex++)
                    {
                        for (int slideShapeIndex = 1; slideShapeIndex <= objPres.Slides[slideIndex].Shapes.Count; ++slideShapeIndex)
                        {
                            // The && checks Type first, so MediaType is read only on media shapes.
                            // Video media shapes fail the second test and are ignored.
                            if (objPres.Slides[slideIndex].Shapes[slideShapeIndex].Type == MsoShapeType.msoMedia
                               && objPres.Slides[slideIndex].Shapes[slideShapeIndex].MediaType == PpMediaType.ppMediaTypeSound)
                            {
                                ++mediaSoundCount;
                                // The loop flag is read from AnimationSettings.PlaySettings. Only
                                // msoTrue counts, so false or mixed values are not counted as
                                // looping.
                                if (objPres.Slides[slideIndex].Shapes[slideShapeIndex].AnimationSettings.PlaySettings.LoopUntilStopped == MsoTriState.msoTrue)
                                {
                                    ++mediaSoundLoopCount;
                                }
                            }
                        }
                    }

                    ksAnswerOfString.KsAnswerDescription = " 音频个数:'" + mediaSoundCount + "' 对应的自动循环播放设置数：'" + mediaSoundLoopCount + "'";
                    ksAnswerOfString.KsAnswerTxt = mediaSoundLoopCount.ToString();
                }
                #endregion

                #region 图片张数
                else if (attrType == PptBodyEnum.PicNums) //PicNums
                {
                    // This counts the pictures on all slides. Each qualifying shape adds one,
                    // whatever its size or source.
                    int slidesCount = objPres.Slides.Count;
                    int fileCount = 0;
                    for (int slideIndex = 1; slideIndex <= slidesCount; ++slideIndex)
                    {
                        int sdhapesCount2 = objPres.Slides[slideIndex].Shapes.Count;
                        for (int slideShapeIndex = 1; slideShapeIndex <= sdhapesCount2; ++slideShapeIndex)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape oShape = objPres.Slides[slideIndex].Shapes[slideShapeIndex];
                            // Embedded and linked pictures count directly. A picture dropped into
                            // a content placeholder reports Type msoPlaceholder, so the else
                            // branch checks PlaceholderFormat.ContainedType instead. The && there
                            // keeps PlaceholderFormat from being read on shapes that are not
                            // placeholders.
                            if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture
                                || oShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            { 
                                 ++fileCount;
                            }
                            else if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder
                                    && (oShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture 
                                         || oShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture))
                            {
                                ++fileCount;
                            }
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = fileCount.ToString();
                }
                #endregion

                #region 背景色的渐变数量
                else if (attrType == PptBodyEnum.GradientNumRange)
                {
                    int slidesCount = objPres.Slides.Count;
                    int count = 0;

                    // ColorTranslator.ToOle produces an OLE colour integer in the same byte order
                    // as ForeColor.RGB, so the two can be compared directly.
                    int bgColor = ColorTranslator.ToOle(Color.White);
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                    {
                        // A slide counts unless its background is a solid fill in exactly white.
                        // Gradients, pictures, patterns and solid non-white colours all add one.
                        // For three slides with solid white, a gradient, and solid blue, the
                        // answer is "2".
                        if (objPres.Slides[iSlideIndex].Background.Fill.Type != MsoFillType.msoFillSolid
                            || objPres.Slides[iSlideIndex].Background.Fill.ForeColor.RGB != bgColor)
                        {
                            ++count;
                        }
                    }

                    ksAnswerOfString.KsAnswerTxt = count.ToString();
                }
                #endregion

                #region 超链接 HyperlinkContent
                else if (attrType == PptBodyEnum.HyperlinkContent)
                {
                    int slidesCount = objPres.Slides.Count;
                    // This rejects a SlideNum larger than the slide count. A SlideNum of 0 or
                    // below passes this check, the Slides indexer then throws, and the outer catch
                    // reports the generic error.
                    if (slidesCount < this.SlideNum)
                    {
                        ksAnswerOfString.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAnswerOfString;
                    }

                    //查找超链接
                    Microsoft.Office.Interop.PowerPoint.Slide  oSlide = objPres.Slides[this.SlideNum];
                    // The Count check separates "no links at all" from "links exist but none
                    // match" so that each case gets its own message.
                    int hNum = oSlide.Hyperlinks.Count;
                    string hlink = string.Empty;
                    if (hNum > 0)
                    {
                        foreach (Hyperlink hLink in oSlide.Hyperlinks)
                        {
                            // Matching ignores case and surrounding spaces, and the first matching
                            // link wins. For a display text of " Home Page " and a Find of "home",
                            // the method returns that link's Address, or its SubAddress when
                            // Address is empty.
                            string txtToDisplay = hLink.TextToDisplay.Trim();
                            if (!string.IsNullOrEmpty(txtToDisplay) && txtToDisplay.ToLower().Contains(Find.ToLower()))
                            {
                                hlink = string.IsNullOrEmpty(hLink.Address) ? hLink.SubAddress : hLink.Address;
                                ksAnswerOfString.KsAnswerTxt = hlink;
                                return ksAnswerOfString;
                            }
                        }
                        // This line is reached only after every link on the slide was checked and
                        // none matched.
                        ksAnswerOfString.ErrInfo = "考生未按要求设置超链接！具体参见日志。";
                    }
                    else
                    {
                        ksAnswerOfString.ErrInfo = "考生未设置超链接！";
                    }
                }
                #endregion

                #region 查找幻灯片文字 FindSlidesTitle
                else if (attrType == PptBodyEnum.FindSlidesTitle)
                {
                    //以查找标题为出发点，因为一般都有标题的，按内容查找的话那就会很长时间
                    int slidesCount = objPres.Slides.Count;
                    // Find holds the text to search for. It is handed to IsContainString, which
                    // ignores spaces and case.
                    string findTitle = Find;
                    string titleTxt = string.Empty;
                    // foundTxt decides after the loop whether the "false" answer and the not-found
                    // description are written.
                    bool foundTxt = false;
                    //包含 匹配之
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide objSlide = objPres.Slides[iSlideIndex];
                        //按软件设计和一般情况下，标题位置为第一个图形位置
                        int shapesCount = objSlide.Shapes.Count;
                        // Slides with fewer than two shapes are skipped entirely, so a slide
                        // holding only one shape is never searched.
                        if (shapesCount <= 1)
                        {
                            continue;
                        }
                        
                        // Only Shapes[1], the first shape in the slide's shape order, is searched.
                        // Other shapes on the slide are ignored.
                        Microsoft.Office.Interop.PowerPoint.Shape objTitleShape = objSlide.Shapes[1];
                        if (objTitleShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (objTitleShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                titleTxt = objTitleShape.TextFrame.TextRange.Text;
                                // For example, a title of "Annual  Report 2" contains a Find of
                                // "annualreport", because IsContainString strips spaces and
                                // lowercases both sides.
                                if (IsContainString(titleTxt, findTitle))
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                    ksAnswerOfString.KsAnswerDescription = "第1个图形中找到了:" + titleTxt;
                                    foundTxt = true;
                                    // The search stops at the first slide whose first shape
                                    // matches, and that slide's title text is reported in the
                                    // description.
                                    break;
                                }
                            }
                        }
                    }
                    if (!foundTxt)
                    {
                        ksAnswerOfString.KsAnswerTxt = "false";
                        ksAnswerOfString.KsAnswerDescription = "未找到要求的文字'" + findTitle+"'";
                    }
                }
                #endregion

                #region 判断 除标题页之外是否所有幻灯片显示页脚及幻灯片编号 DisplayOnTitleSlide
                else if (attrType == PptBodyEnum.DisplayOnTitleSlide)
                {
                    //处理打印输出--幻灯片 DisplayOnTitleSlide  
                    //判断除标题页之外是否所有幻灯片显示页脚及幻灯片编号
                    int iSlidesCount = objPres.Slides.Count;
                    // An empty presentation never enters the loop, so it yields "true".
                    bool isAll = true; //默认为真
                    for (int iSlideIndex = 1; iSlideIndex <= iSlidesCount; ++iSlideIndex)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide objSlide = objPres.Slides[iSlideIndex];
                        // Title-layout slides fail only when neither the footer nor the slide
                        // number is msoFalse, so hiding either one is enough. Other slides fail
                        // only when neither is msoTrue, so a non-title slide showing its footer
                        // but not its number still passes. The first failure stops the scan.
                        if (objSlide.Layout == PpSlideLayout.ppLayoutTitle)
                        {
                            if (objSlide.HeadersFooters.Footer.Visible != MsoTriState.msoFalse
                                    && objSlide.HeadersFooters.SlideNumber.Visible != MsoTriState.msoFalse)
                            {
                                isAll = false;
                                break;
                            }
                        }
                        else if (objSlide.HeadersFooters.Footer.Visible != MsoTriState.msoTrue
                                    && objSlide.HeadersFooters.SlideNumber.Visible != MsoTriState.msoTrue)
                        {
                            isAll = false;
                            break;
                        }
                    }

                    // The answer is the text "true" or "false". The description records which way
                    // the check went.
                    ksAnswerOfString.KsAnswerTxt = isAll ? "true" : "false";
                    if (!isAll)
                    {
                        ksAnswerOfString.KsAnswerDescription = "未按题目要求【除标题页之外，为其他幻灯片添加页脚及幻灯片编号】设置";
                    }
                    else
                    {
                        ksAnswerOfString.KsAnswerDescription = "按题目要求【除标题页之外，为其他幻灯片添加页脚及幻灯片编号】";
                    }
                }
                #endregion

                #region 查找节的名称 FindSectionName
                else if (attrType == PptBodyEnum.FindSectionName)
                {
                    // When SectionNum is -1, the answer lists every section name, each followed by
                    // a comma, for example "Intro,Body,". Otherwise it holds the single 1-based
                    // section name, or an empty string with a description when the section does
                    // not exist.
                    int slidesCount =  objPres.SectionProperties.Count;
                    string sectionText = "";
                    if (SectionNum == -1)
                    {
                        for (int i = 1; i <= slidesCount; i++)
                        {
                            // SectionProperties.Name takes a 1-based section index, matching the
                            // loop bounds.
                            sectionText += objPres.SectionProperties.Name(i) + ",";
                        }
                    }
                    else
                    {
                        // This guards the upper bound only. A SectionNum no larger than the
                        // section count is passed straight to Name.
                        if (slidesCount >= SectionNum)
                        {
                            sectionText = objPres.SectionProperties.Name(SectionNum);
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = sectionText;
                    return ksAnswerOfString;
                }
                #endregion

                #region 查找节对应的幻灯片数量 SectionSlidesCount
                else if (attrType == PptBodyEnum.SectionSlidesCount)
                {
                    int slidesCount = 0;
                    int sectionCount = objPres.SectionProperties.Count;
                    // SectionNum -1 stands for the whole presentation here, so the total slide
                    // count is reported.
                    if (SectionNum == -1)
                    {
                        slidesCount = objPres.Slides.Count;
                    }
                    else
                    {
                        if (sectionCount >= SectionNum)
                        {
                            // SlidesCount returns the number of slides in the given 1-based
                            // section. An out-of-range section leaves slidesCount at 0.
                            slidesCount = objPres.SectionProperties.SlidesCount(SectionNum);
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = slidesCount.ToString();
                    ksAnswerOfString.KsAnswerDescription = "找到指定节'" + SectionNum + "'下数量为" + slidesCount;
                    return ksAnswerOfString;
                }
                #endregion

                #region 节的第一张幻灯片索引 SectionFirstSlideIndex
                else if (attrType == PptBodyEnum.SectionFirstSlideIndex)
                {
                    int propIndex = 0;
                    int sectionCount = objPres.SectionProperties.Count;
                    // With SectionNum -1 the first slide index is taken as 1, without consulting
                    // SectionProperties.
                    if (SectionNum == -1)
                    {
                        propIndex = 1;
                    }
                    else
                    {
                        if (sectionCount >= SectionNum)
                        {
                            // FirstSlide returns the presentation-wide index of the section's
                            // first slide. If the section does not exist, propIndex stays 0 and is
                            // reported as "0".
                            propIndex = objPres.SectionProperties.FirstSlide(SectionNum);
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = propIndex.ToString();
                    ksAnswerOfString.KsAnswerDescription = "找到指定节'" + SectionNum + "'下第一张幻灯片序号为" + propIndex;
                    return ksAnswerOfString;
                }
                #endregion

                #region 页码可见性 SlideNumberVisible
                else if (attrType == PptBodyEnum.SlideNumberVisible)
                {
                    // The foreach counts slides by hand to reach the SlideNum-th slide, using
                    // 1-based positions. A SlideNum of 0, a negative SlideNum, or one past the end
                    // matches no slide and ends in ErrInfo.
                    int index = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (SlideNum == index)
                        {
                            // Only msoTrue counts as shown. msoFalse and a mixed state both give
                            // "false".
                            if (slide.HeadersFooters.SlideNumber.Visible == MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = "true";
                                ksAnswerOfString.KsAnswerDescription = "页码已显示";
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerTxt = "false";
                                ksAnswerOfString.KsAnswerDescription = "页码未显示";
                            }
                            return ksAnswerOfString;
                        }
                    }
                    ksAnswerOfString.ErrInfo = "未找到第" + SlideNum + "个幻灯片。";
                    return ksAnswerOfString;
                }
                #endregion

                #region 日期和时间 DateAndTimeVisible
                else if (attrType == PptBodyEnum.DateAndTimeVisible)
                {
                    // This branch uses the same positional search as the previous one but reads
                    // DateAndTime instead of SlideNumber.
                    int index = 0;
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (SlideNum == index)
                        {
                            if (slide.HeadersFooters.DateAndTime.Visible == MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = "true";
                                ksAnswerOfString.KsAnswerDescription = "日期和时间已显示";
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerTxt = "false";
                                ksAnswerOfString.KsAnswerDescription = "日期和时间未显示";
                            }
                            return ksAnswerOfString;
                        }
                    }
                    ksAnswerOfString.ErrInfo = "未找到第" + SlideNum + "个幻灯片。";
                    return ksAnswerOfString;
                }
                #endregion

                #region 切换自动换片时间
                else if (attrType == PptBodyEnum.AutoTransitionDuration
                    || attrType == PptBodyEnum.AutoTransitionSoundName
                    || attrType == PptBodyEnum.IsAdvanceOnTime
                    || attrType == PptBodyEnum.AutoTransitionTime)
                {
                    int index = 0;
                    
                    // A SlideNum of 0 or below defaults to the first slide. Each of the four
                    // transition properties is then read from that one slide.
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        if (attrType == PptBodyEnum.AutoTransitionTime)
                        {
                            // AdvanceTime is reported only when timed advance is on. Otherwise the
                            // answer is "-1", so a slide set to advance after 5 seconds gives "5",
                            // and a click-only slide gives "-1".
                            if (slide.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = slide.SlideShowTransition.AdvanceTime.ToString();
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerTxt = "-1";
                            }
                        }
                        else if (attrType == PptBodyEnum.IsAdvanceOnTime)
                        {
                            ksAnswerOfString.KsAnswerTxt = slide.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue ? "true" : "false";
                        }
                        else if (attrType == PptBodyEnum.AutoTransitionDuration)
                        {
                            // Duration is the transition's own length, formatted with the current
                            // culture's number format.
                            ksAnswerOfString.KsAnswerTxt = slide.SlideShowTransition.Duration.ToString();
                        }
                        else if (attrType == PptBodyEnum.AutoTransitionSoundName)
                        {
                            // A transition without sound leaves KsAnswerTxt unset. The name is
                            // read only when a sound effect is present.
                            if (slide.SlideShowTransition.SoundEffect.Type != PpSoundEffectType.ppSoundNone)
                            {
                                ksAnswerOfString.KsAnswerTxt = slide.SlideShowTransition.SoundEffect.Name;
                            }
                        }
                        return ksAnswerOfString;
                    }
                    // This line is reached only when srhSlideNum is greater than the number of
                    // slides.
                    ksAnswerOfString.ErrInfo = "根据题目要求未找到正确的作答";
                    return ksAnswerOfString;
                }
                #endregion

                #region 获取所有音频文件
                else if (attrType == PptBodyEnum.GetAllMediaFile)
                {
                    int index = 0;
                    // The audio shape names on the target slide are concatenated, each followed by
                    // a comma, for example "Audio 1,Audio 2,". A slide without audio gives an
                    // empty string.
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    StringBuilder sbMedia = new StringBuilder();
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        for (int slideShapeIndex = 1; slideShapeIndex <= slide.Shapes.Count; ++slideShapeIndex)
                        {
                            if (slide.Shapes[slideShapeIndex].Type == MsoShapeType.msoMedia
                               && slide.Shapes[slideShapeIndex].MediaType == PpMediaType.ppMediaTypeSound)
                            {
                                sbMedia.Append(slide.Shapes[slideShapeIndex].Name + ",");
                            }
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = sbMedia.ToString();

                    return ksAnswerOfString;
                }
                #endregion

                #region 获取对象的名称 和 对象OLE的视频  GetObjectNameByType GetObjectOleValueByType
                else if (attrType == PptBodyEnum.GetObjectNameByType
                    || attrType == PptBodyEnum.GetObjectOleValueByType)
                {
                    int index = 0;
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    StringBuilder sbName= new StringBuilder();
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        
                        for (int iIndex = 1; iIndex <= slide.Shapes.Count; ++iIndex)
                        {
                            // The shape's Type enum name, such as "msoMedia" or
                            // "msoLinkedPicture", is tested for containing Define1, and the
                            // comparison is case-sensitive. A Define1 of "Picture" therefore
                            // matches both embedded and linked pictures.
                            if (slide.Shapes[iIndex].Type.ToString().Contains(this.Define1))
                            {

                                if (attrType == PptBodyEnum.GetObjectNameByType)
                                {
                                    sbName.Append(slide.Shapes[iIndex].Name + ",");
                                }
                                else if (attrType == PptBodyEnum.GetObjectOleValueByType)
                                {
                                    // OLEFormat.Object is resolved at run time. If the shape has
                                    // no OLE object, or that object has no Movie member, the
                                    // exception ends in the outer catch and the generic error is
                                    // reported.
                                    sbName.Append(slide.Shapes[iIndex].OLEFormat.Object.Movie + ",");
                                }
                            }
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = sbName.ToString();
                    return ksAnswerOfString;
                }
                #endregion


                #region 媒体类型（音频，视频）对象的值设置与判断
                else if (
                    attrType == PptBodyEnum.IsExistsMediaTypeSound
                    || attrType == PptBodyEnum.MediaVideoName
                    || attrType == PptBodyEnum.MediaVideoProps)
                {
                    int index = 0;
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        for (int iIndex = 1; iIndex <= slide.Shapes.Count; ++iIndex)
                        {
                            // The first audio or video shape on the target slide decides the
                            // answer, and later media shapes are not examined.
                            if (slide.Shapes[iIndex].Type == MsoShapeType.msoMedia
                               && (slide.Shapes[iIndex].MediaType == PpMediaType.ppMediaTypeSound
                               || slide.Shapes[iIndex].MediaType == PpMediaType.ppMediaTypeMovie))
                            {
                                // This mode answers "true" for either an audio or a video shape,
                                // because the condition above admits both media types.
                                if (attrType == PptBodyEnum.IsExistsMediaTypeSound)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                                else if (attrType == PptBodyEnum.MediaVideoName)
                                {
                                    //视频和音频media的名称
                                    ksAnswerOfString.KsAnswerTxt = slide.Shapes[iIndex].Name;
                                }
                                else if (attrType == PptBodyEnum.MediaVideoProps)
                                {
                                    string props = "";
                                    // Define1 selects one property by substring. A trigger-type
                                    // request reports the AdvanceMode enum name, and a
                                    // hide-while-not-playing request reports the tri-state name.
                                    // If neither phrase occurs, the answer is an empty string.
                                    if (Define1.Contains("触发类型"))
                                    {
                                        props += slide.Shapes[iIndex].AnimationSettings.AdvanceMode.ToString() + "|";
                                    }
                                    else if (Define1.Contains("未播放时隐藏"))
                                    {
                                        props += slide.Shapes[iIndex].AnimationSettings.PlaySettings.HideWhileNotPlaying.ToString() + "|";
                                    }

                                    // The Trim strips the trailing separator, so a single property
                                    // such as "ppAdvanceOnClick|" becomes "ppAdvanceOnClick".
                                    ksAnswerOfString.KsAnswerTxt = props.Trim(new char[] { '|'});
                                }
                                
                                return ksAnswerOfString;
                            }
                        }
                    }
                    // "false" covers both a target slide without audio or video and a SlideNum
                    // beyond the last slide.
                    ksAnswerOfString.KsAnswerTxt = "false";
                    return ksAnswerOfString;
                }
                #endregion

                #region 图片文本动画执行的顺序是否正确
                else if (attrType == PptBodyEnum.PicTxtTimeLinesOrder)
                {
                    int index = 0;
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    // Define1 lists the expected order, separated by "@@", for example
                    // "Intro@@Pic@@SmartArt". RemoveEmptyEntries drops blanks, so "Intro@@@@Pic"
                    // still gives two items.
                    string[] orderArray = Define1.Split(new string[] {"@@"}, StringSplitOptions.RemoveEmptyEntries);
                    // A Define1 made only of separators also yields zero items and takes this
                    // early "true".
                    if (orderArray.Length == 0)
                    {
                        ksAnswerOfString.KsAnswerTxt = "true";//视为正确
                        return ksAnswerOfString;
                    }

                    int nOrderLength = orderArray.Length;
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        int nLen = slide.TimeLine.MainSequence.Count;
                        if (nLen == 0)
                        {
                            ksAnswerOfString.ErrInfo = "考生未设置动画！";
                            return ksAnswerOfString;
                        }
                        string bindTxt = "";
                        string pptOrderTxt = "";//ppt中动画顺序按 文本框txt@picture@smartArt 
                        int realOrderIndex = 0; //realOrderIndex作为orderArray数据主指针，对应文本的顺序@@分隔
                        for (int i = 1; i <= nLen; i++)
                        {
                            // Each effect's shape is classified in turn. Its text is used when the
                            // shape has text, "Pic" when it is a picture or a picture placeholder,
                            // and "SmartArt" when it is SmartArt or a SmartArt placeholder.
                            if (slide.TimeLine.MainSequence[i].Shape.HasTextFrame == MsoTriState.msoTrue
                                && slide.TimeLine.MainSequence[i].Shape.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                bindTxt = slide.TimeLine.MainSequence[i].Shape.TextFrame.TextRange.Text;
                            }
                            else if (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPicture
                                || slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoLinkedPicture
                                || (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPlaceholder && (slide.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || slide.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                            {
                                bindTxt = "Pic";
                            }
                            else if (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoSmartArt
                                || (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPlaceholder && slide.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoSmartArt)  )
                            {
                                bindTxt = "SmartArt";
                            }

                            // Expected items are matched greedily, in order, as case-insensitive
                            // substrings, and effects that fail to match are simply passed over.
                            // For expected [Intro, Pic] and effects Pic, "Intro slide", Pic, the
                            // first Pic is skipped, the text matches Intro, and the last effect
                            // matches Pic, so the result is "true".
                            if (realOrderIndex < nOrderLength && bindTxt.ToLower().Contains(orderArray[realOrderIndex].ToLower()))
                            {
                                pptOrderTxt += bindTxt + " ===== ";
                                realOrderIndex++;
                            }
                            
                            // The scan stops as soon as every expected item has been matched, so
                            // later effects cannot change the result.
                            if(realOrderIndex == nOrderLength)
                            {
                                break;
                            }
                        }
                        if (realOrderIndex >= nOrderLength)
                        {
                            ksAnswerOfString.KsAnswerTxt = "true";
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerTxt = "false";
                        }
                        // The description lists the matched items in order, separated by " =====
                        // ", which shows how far the match got.
                        ksAnswerOfString.KsAnswerDescription = pptOrderTxt;
                        return ksAnswerOfString;
                    }
                    ksAnswerOfString.KsAnswerTxt = "false";
                    return ksAnswerOfString;
                }
                #endregion
                #region 图片动画执行的顺序是否按左右排列
                else if (attrType == PptBodyEnum.PicTimeLinesOrderShapeLeft)
                {

                    int index = 0;
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                    // The Left offsets of animated pictures are collected in the order of their
                    // effects. A picture with several effects contributes one entry per effect.
                    List<double> listGraphicsOffLeft = new List<double>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        int nLen = slide.TimeLine.MainSequence.Count;
                        if (nLen == 0)
                        {
                            ksAnswerOfString.ErrInfo = "考生未设置动画！";
                            return ksAnswerOfString;
                        }
                        for (int i = 1; i <= nLen; i++)
                        {
                            if (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPicture
                                || slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoLinkedPicture
                                || (slide.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPlaceholder && (slide.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || slide.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                            {
                                listGraphicsOffLeft.Add(slide.TimeLine.MainSequence[i].Shape.Left);
                            }
                        }
                        bool isAscOrderByShapeLeft = true;
                        bool isDescOrderByShapeLeft = true;
                        double preLeftValue = 0;
                        // Consecutive offsets are compared. A rise clears the descending flag, a
                        // drop clears the ascending flag, and equal neighbours clear neither.
                        // Offsets 100, 300, 200 clear both flags and give "2".
                        for (int i = 0; i < listGraphicsOffLeft.Count; i++)
                        {
                            if (i == 0)
                            {
                                preLeftValue = listGraphicsOffLeft[i];
                            }
                            else
                            {

                                if (listGraphicsOffLeft[i] > preLeftValue)
                                {
                                    isDescOrderByShapeLeft = false;
                                }
                                if (listGraphicsOffLeft[i] < preLeftValue)
                                {
                                    isAscOrderByShapeLeft = false;
                                }
                                preLeftValue = listGraphicsOffLeft[i];
                            }



                        }

                        // The ascending test comes first, so zero or one picture, or all pictures
                        // at equal Left, give "0". A strictly left-moving order gives "1".
                        if (isAscOrderByShapeLeft)
                        {
                            ksAnswerOfString.KsAnswerTxt = "0";
                        }
                        else if (isDescOrderByShapeLeft)
                        {
                            ksAnswerOfString.KsAnswerTxt = "1";
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerTxt = "2";
                        }

                        return ksAnswerOfString;
                    }
                    // "false" here means the target slide was not found, unlike the "0", "1" and
                    // "2" codes above.
                    ksAnswerOfString.KsAnswerTxt = "false";
                    return ksAnswerOfString;
                }
                #endregion

                #region 进入退出动画是否具有惯性动画
                else if (attrType == PptBodyEnum.HasSlideAnimEffect_In
                    || attrType == PptBodyEnum.HasSlideAnimEffect_Out
                    || attrType == PptBodyEnum.SlideAnimEffect_Out_In_Order)
                {
                    int index = 0;
                    int srhSlideNum = SlideNum <= 0 ? 1 : SlideNum;
                
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in objPres.Slides)
                    {
                        index++;
                        if (srhSlideNum != index)
                        {
                            continue;
                        }
                        int nLen = slide.TimeLine.MainSequence.Count;
                        if (nLen == 0)
                        {
                            ksAnswerOfString.ErrInfo = "考生未设置动画！";
                            return ksAnswerOfString;
                        }

                        string enterOrOut = "";//进入退出样式
                        for (int i = 1; i <= nLen; i++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect eff = slide.TimeLine.MainSequence[i];
                            // The In and Out modes return "true" at the first entrance or exit
                            // effect respectively. Every other effect appends "1" for an entrance
                            // and "2" for an exit. In order mode, entrance, exit, entrance
                            // therefore gives "121".
                            if (attrType == PptBodyEnum.HasSlideAnimEffect_In && eff.Exit == MsoTriState.msoFalse)
                            {
                                ksAnswerOfString.KsAnswerTxt = "true";
                                return ksAnswerOfString;
                            }
                            else if (attrType == PptBodyEnum.HasSlideAnimEffect_Out && eff.Exit == MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = "true";
                                return ksAnswerOfString;
                            }
                            else
                            {
                                enterOrOut += (eff.Exit == MsoTriState.msoTrue) ? "2" : "1";
                            }
                        }
                        //PptBodyEnum.SlideAnimEffect_Out_In_Order退入顺序
                        if (attrType == PptBodyEnum.SlideAnimEffect_Out_In_Order)
                        {
                            // Only order mode returns the digit string. The In or Out modes that
                            // find no matching effect fall through to "false".
                            ksAnswerOfString.KsAnswerTxt = enterOrOut;
                            return ksAnswerOfString;
                        }
                    }
                    ksAnswerOfString.KsAnswerTxt = "false";
                    return ksAnswerOfString;
                }
                #endregion

                #region 所有幻灯片is背景相同  IsEqualBackground
                else if (attrType == PptBodyEnum.IsEqualBackground)
                {

                    int slidesCount = objPres.Slides.Count;
                    Microsoft.Office.Interop.PowerPoint.Slide objSlide = null;

                    bool hasFind = false;
                    // Define1 holds the 1-based number of the reference slide. A non-numeric
                    // Define1 throws and becomes the generic error, and a null Define1 converts to
                    // 0, which finds no slide.
                    int finSlideNum = Convert.ToInt32(Define1);
                    //查找基准幻灯片
                    for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                    {
                        // This loop amounts to a bounds check on the reference number. objSlide is
                        // set only when the number lies between 1 and the slide count.
                        if (iSlideIndex == finSlideNum)
                        {
                            objSlide = objPres.Slides[iSlideIndex];
                            hasFind = true;
                        }
                    }
                    //比对
                    if (hasFind)
                    {
                        for (int iSlideIndex = 1; iSlideIndex <= slidesCount; ++iSlideIndex)
                        {
                            // Only slide SlideNum is compared with the reference. If SlideNum is
                            // out of range, no comparison runs and the default below gives
                            // "false".
                            if (iSlideIndex != this.SlideNum)
                            {
                                continue;
                            }
                            if (objSlide.Background.Fill.Type == objPres.Slides[iSlideIndex].Background.Fill.Type)
                            {
                                // The fills must share a type and then agree on one criterion for
                                // that type: RGB for solid fills, Pattern for patterns,
                                // PresetGradientType for gradients, PresetTexture for textures.
                                // Any other fill type, such as a picture, gives "false" even when
                                // the types match.
                                if (objSlide.Background.Fill.Type == MsoFillType.msoFillSolid && objSlide.Background.Fill.ForeColor.RGB == objPres.Slides[iSlideIndex].Background.Fill.ForeColor.RGB)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                                else if (objSlide.Background.Fill.Type == MsoFillType.msoFillPatterned && objSlide.Background.Fill.Pattern == objPres.Slides[iSlideIndex].Background.Fill.Pattern)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                                else if (objSlide.Background.Fill.Type == MsoFillType.msoFillGradient && objSlide.Background.Fill.PresetGradientType == objPres.Slides[iSlideIndex].Background.Fill.PresetGradientType)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                                else if (objSlide.Background.Fill.Type == MsoFillType.msoFillTextured && objSlide.Background.Fill.PresetTexture == objPres.Slides[iSlideIndex].Background.Fill.PresetTexture)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    ksAnswerOfString.KsAnswerTxt = "false";
                                }
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerTxt = "false";
                            }
                        }
                    }
                    else
                    {
                        ksAnswerOfString.ErrInfo = "未找到比对标准幻灯片";
                    }
                    // This covers the case where the reference was found but SlideNum matched no
                    // slide, so no answer was written.
                    if (string.IsNullOrEmpty(ksAnswerOfString.KsAnswerTxt))
                    {
                        ksAnswerOfString.KsAnswerTxt = "false";
                    }
                    return ksAnswerOfString;
                }
                #endregion

                #region PowerPoint页面属性--首张幻灯片编号 FirstSlideNumber
                else if (attrType == PptBodyEnum.FirstSlideNumber)
                {
                    ksAnswerOfString.KsAnswerTxt = objPres.PageSetup.FirstSlideNumber.ToString();
                }
                #endregion

                #region 幻灯片大小 SlideSize
                else if (attrType == PptBodyEnum.SlideSize)
                {
                    // A custom slide size is checked against the widescreen dimensions before
                    // falling back to the enum name.
                    if (objPres.PageSetup.SlideSize == PpSlideSizeType.ppSlideSizeCustom)
                    {
                        double width = ScoringConst.PToCm(objPres.PageSetup.SlideWidth);
                        double height = ScoringConst.PToCm(objPres.PageSetup.SlideHeight);
                        // Width and height are converted with ScoringConst.PToCm, and the
                        // tolerance is 0.1 in either direction. A horizontal slide of 33.87 by
                        // 19.05 gets the widescreen label, and the same dimensions swapped count
                        // only when the orientation is vertical.
                        if ((objPres.PageSetup.SlideOrientation == MsoOrientation.msoOrientationHorizontal
                            && Math.Abs(width - 33.86) < 0.1 && (Math.Abs(height - 19.05) < 0.1))
                            || (objPres.PageSetup.SlideOrientation == MsoOrientation.msoOrientationVertical
                            && Math.Abs(width - 19.05) < 0.1 && (Math.Abs(height - 33.86) < 0.1))
                            )
                        {
                            ksAnswerOfString.KsAnswerTxt = "宽屏（16:9）";
                        }
                        else
                        {
                            ksAnswerOfString.KsAnswerTxt = objPres.PageSetup.SlideSize.ToString();
                        }
                    }
                    else
                    {
                        // Standard sizes report their enum name, for example
                        // "ppSlideSizeOnScreen".
                        ksAnswerOfString.KsAnswerTxt = objPres.PageSetup.SlideSize.ToString();
                    }
                }
                #endregion

                #region 幻灯片宽度 SlideWidth
                else  if (attrType == PptBodyEnum.SlideWidth)
                {
                    ksAnswerOfString.KsAnswerTxt = ScoringConst.PToCm(objPres.PageSetup.SlideWidth).ToString(); //以cm为单位
                }
                #endregion

                #region 幻灯片高度 SlideHeight
                else if (attrType == PptBodyEnum.SlideHeight)
                {
                    ksAnswerOfString.KsAnswerTxt = ScoringConst.PToCm(objPres.PageSetup.SlideHeight).ToString();  //以cm为单位
                }
                #endregion

                #region 幻灯片方向 SlideOrientation
                else if (attrType == PptBodyEnum.SlideOrientation)
                {
                    // The answer is the enum name of the orientation, for example
                    // "msoOrientationHorizontal".
                    ksAnswerOfString.KsAnswerTxt = objPres.PageSetup.SlideOrientation.ToString();
                }
                #endregion

                #region 备注页方向 NotesOrientation
                else if (attrType == PptBodyEnum.NotesOrientation)
                {
                    ksAnswerOfString.KsAnswerTxt = objPres.PageSetup.NotesOrientation.ToString();
                }
                #endregion

            }
            catch
            {
                // The bare catch turns any exception from a COM call or a bad parameter inside the
                // branches into this single message. Any answer fields already written are left in
                // place.
                ksAnswerOfString.ErrInfo = "无效属性信息";
            }

            // This is the shared exit for branches that do not return on their own and for the
            // catch.
            return ksAnswerOfString;
        }
        /// <summary>
        /// 获取幻灯片切换方式
        /// </summary>
        /// <param name="objPres">_Presentation instance</param>
        /// <param name="isContainRepeated">是否包含重复</param>
        /// <param name="sectionIndex">索引</param>
        /// <returns>幻灯片切换方式</returns>
        private int GetEffectNums(_Presentation objPres, bool isContainRepeated,int sectionIndex)
        {
            //实际效果
            List<string> list = new List<string>();

            // The helper walks all slides in order and collects transition names into a list whose
            // length is the answer. Duplicates are kept or dropped depending on isContainRepeated.
            int slidesCount = objPres.Slides.Count;
            for (int slideIndex = 1; slideIndex <= slidesCount; ++slideIndex)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = objPres.Slides[slideIndex];
                // A sectionIndex of 0 or below disables the filter. A positive value keeps only
                // slides whose 1-based sectionIndex equals it.
                if (sectionIndex > 0)
                {
                    if (slide.sectionIndex != sectionIndex)
                    {
                        continue;
                    }
                }
                PpEntryEffect eff = slide.SlideShowTransition.EntryEffect;
                // Slides without a transition are skipped, so they never add to either count.
                if (eff != PpEntryEffect.ppEffectNone)
                {
                    // In repeated mode, Fade, Fade, Push gives 3. In distinct mode the Contains
                    // check drops the second Fade, giving 2.
                    if (isContainRepeated)
                    {
                        list.Add(eff.ToString());
                    }
                    else
                    {
                        if (!list.Contains(eff.ToString()))
                        {
                            list.Add(eff.ToString());
                        }
                    }
                }
            }

            // The list length is the answer, and 0 is returned when no slide in range has a
            // transition.
            return list.Count;
        }
        /// <summary>
        /// 当情况正常检查出来有效，可能其他情况考虑不全面，所以添加此属性
        /// </summary>
        /// <param name="src"></param>
        /// <param name="containedTxt"></param>
        /// <returns></returns>
        private bool IsContainString(string src, string containedTxt)
        {
            //为防止有以下情况发生,特加
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(containedTxt))
            {
                // A null or empty string on either side returns false, so an empty search text
                // never matches anything.
                return false;
            }
            //放心，计分设计时确保包含的查找内容
            return src.Replace(" ","").ToLower().Contains(containedTxt.Replace(" ","").ToLower());
        }
    }
}
