/*
 * Reads slide-show settings and custom (named) slide shows from a PowerPoint presentation through
 * COM interop and returns one chosen value as text. GetKsAnswer first checks that the input is a
 * _Presentation. It then parses the inherited OpvbKey.PropKey into a PptCustShowEnum selector and
 * branches on it. Existence, slide-count, ID-list and slide-order queries look up the inherited
 * CustShowName, while the other selectors read SlideShowSettings directly. Answers go in
 * KsAnswerTxt, failures go in ErrInfo, and the same object is returned in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using FenlaFen.ParseParam;
using Microsoft.Office.Core;

namespace FenlaFen.Com
{
    class PptParseParamOfCustShowCom: AbstractPptParseParamOfCustShow
    {
        /// <summary>
        /// Returns early when the object isn't a presentation or the selector is unknown.
        /// scoringResourcePath is not read in this method.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksa = new KsAnswerOfString();
            _Presentation pptObj = obj as _Presentation;
            if (pptObj == null)
            {
                ksa.ErrInfo = "[PptParseParamOfCustShowCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksa;
            }

            PptCustShowEnum custShowEnum = PptCustShowEnum.NotSupport;
            try
            {
                // Parsing ignores case. An unmatched or null key throws and is mapped to
                // NotSupport, so both cases take the same error path below.
                custShowEnum = (PptCustShowEnum)Enum.Parse(typeof(PptCustShowEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                custShowEnum = PptCustShowEnum.NotSupport;
            }
            if (custShowEnum == PptCustShowEnum.NotSupport)
            {
                ksa.ErrInfo = "不支持的属性类型！";
                return ksa;
            }

            try
            {
                if (custShowEnum == PptCustShowEnum.IsExists)
                {
                    NamedSlideShows namedSlideShows = pptObj.SlideShowSettings.NamedSlideShows;
                    // When the collection is null or empty, neither KsAnswerTxt nor ErrInfo is set
                    // for this selector.
                    if (namedSlideShows != null && namedSlideShows.Count > 0)
                    {
                        foreach (NamedSlideShow namedSlideShow in namedSlideShows)
                        {
                            // Names are compared whole, ignoring case only, and the first match
                            // returns "true" at once.
                            if (CustShowName.Equals(namedSlideShow.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                ksa.KsAnswerTxt = "true";
                                return ksa;
                            }
                        }
                        // Reached only when shows exist but none has the requested name.
                        ksa.ErrInfo = String.Format("未找到名称为'{0}'的自定义放映", CustShowName);
                    }
                }
                else if (custShowEnum == PptCustShowEnum.CustShowSlideNum
                    || custShowEnum == PptCustShowEnum.CustShowSlideIDsLst
                    || custShowEnum == PptCustShowEnum.CustShowSlideOrderLst
                    )
                {
                    int slideCount = 0;
                    //显示自定义放映中的幻灯片数目

                    NamedSlideShows namedSlideShows = pptObj.SlideShowSettings.NamedSlideShows;
                    StringBuilder sbSlideIDs = new StringBuilder();
                    if (namedSlideShows != null && namedSlideShows.Count > 0)
                    {
                        foreach (NamedSlideShow namedSlideShow in namedSlideShows)
                        {
                            // Unlike the existence check, this match also strips ASCII spaces and
                            // full-width spaces (U+3000) from both names, so "My Show" matches
                            // "myshow". Every matching show contributes its slides, not just the
                            // first.
                            if (CustShowName.Replace(" ", "").Replace("　", "").Equals(namedSlideShow.Name.Replace(" ", "").Replace("　", ""), StringComparison.OrdinalIgnoreCase) && namedSlideShow.SlideIDs != null)
                            {
                                foreach (int id in namedSlideShow.SlideIDs)
                                {
                                    // Only positive IDs are kept, each followed by a comma. For
                                    // example, IDs 256 and 257 give "256,257," and a count of 2.
                                    if (id > 0)
                                    {
                                        sbSlideIDs.Append(id + ",");
                                        slideCount++;
                                    }
                                }
                            }
                        }
                    }
                    if (custShowEnum == PptCustShowEnum.CustShowSlideNum)
                    {
                        ksa.KsAnswerTxt = slideCount.ToString();
                    }
                    else if (custShowEnum == PptCustShowEnum.CustShowSlideIDsLst)
                    {
                        // The list keeps its trailing comma, as built above.
                        ksa.KsAnswerTxt = sbSlideIDs.ToString();
                    }
                    else if (custShowEnum == PptCustShowEnum.CustShowSlideOrderLst)
                    {
                        List<int> orderList = new List<int>();
                        Dictionary<string, int> headDic = new Dictionary<string, int>();
                        // Maps each slide's SlideID, as a string, to its current 1-based
                        // SlideIndex so custom-show IDs can be turned into deck positions. Add
                        // throws on a repeated key, which ends in the catch below.
                        foreach (Slide cSlide in pptObj.Slides)
                        {
                            headDic.Add(cSlide.SlideID.ToString(), cSlide.SlideIndex);
                        }
                        // The trailing comma yields an empty last element that is never a key and
                        // is skipped, as are IDs not found in the deck. For example, "257,256,"
                        // with slide 256 at index 1 and 257 at index 2 gives "2,1".
                        string[] ids = sbSlideIDs.ToString().Split(',');
                        foreach (string id in ids)
                        {
                            if (headDic.ContainsKey(id))
                            {
                                orderList.Add(headDic[id]);
                            }
                        }

                        ksa.KsAnswerTxt = string.Join(",", orderList);
                    }
                }
                else
                {
                    // The remaining selectors read SlideShowSettings directly. The boolean ones
                    // give "true" only for msoTrue and "false" for any other tri-state value. A
                    // selector matching none of these branches leaves KsAnswerTxt unset.
                    if (custShowEnum == PptCustShowEnum.SlideShowName)
                    {
                        //放映名称
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.SlideShowName;
                    }
                    else if (custShowEnum == PptCustShowEnum.ShowOptions_LoopContinueUntilEsc)
                    {
                        //循环放映，若为true，说明“循环放映，按Esc键终止”被选，否则false
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.LoopUntilStopped == MsoTriState.msoTrue ? "true" : "false";
                    }
                    else if (custShowEnum == PptCustShowEnum.ShowOptions_ShowWithoutNarr)
                    {
                        //放映时不加旁白，若为false，说明“放映时不加旁白”被选，否则true
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.ShowWithNarration == MsoTriState.msoTrue ? "true" : "false";
                    }
                    else if (custShowEnum == PptCustShowEnum.ShowOptions_ShowWithoutAnima)
                    {
                        //放映时不使用动画，若为false，说明“放映时不使用动画”被选，否则true
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.ShowWithAnimation == MsoTriState.msoTrue ? "true" : "false";
                    }
                    else if (custShowEnum == PptCustShowEnum.UsingTimingIfPresent)
                    {
                        //如果存在，则使用排练时间，若为true，说明“如果存在，则使用排练时间”被选，否则false
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.AdvanceMode == PpSlideShowAdvanceMode.ppSlideShowUseSlideTimings ? "true" : "false";
                    }
                    else if (custShowEnum == PptCustShowEnum.SlideShowManualAdvance)
                    {
                        //手动换页，若为true，说明“手动换页”被选，否则false
                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.AdvanceMode == PpSlideShowAdvanceMode.ppSlideShowManualAdvance ? "true" : "false";
                    }
                    else if (custShowEnum == PptCustShowEnum.SlideShowType)
                    {
                        //放映类型为msoShowTypePresenterWindow=演讲者放映，msoShowTypeKiosk=在展台浏览（全屏幕），ppShowTypeWindow=观众自行浏览（窗口）

                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.ShowType.ToString();
                    }
                    else if (custShowEnum == PptCustShowEnum.SlideShowRangeType)
                    {
                        //ppShowAll=放映全部到PPT结束，ppShowNamedSlideShow=自定义放映，ppShowSlideRange=放映指定幻灯片，

                        ksa.KsAnswerTxt = pptObj.SlideShowSettings.RangeType.ToString();
                    }
                    else if (custShowEnum == PptCustShowEnum.PointerColor)
                    {
                        //箭头颜色
                        string lasercolor = pptObj.SlideShowSettings.PointerColor.SchemeColor != PpColorSchemeIndex.ppNotSchemeColor ? pptObj.SlideShowSettings.PointerColor.SchemeColor.ToString() : pptObj.SlideShowSettings.PointerColor.RGB.ToString();
                        // Holds the scheme-color enum name when the pointer uses a scheme color,
                        // otherwise the RGB value as a decimal integer.
                        ksa.KsAnswerTxt = lasercolor;
                    }
                }
            }
            catch
            {
                // Any exception in the branches above, such as a COM failure or a repeated slide
                // ID, becomes this one generic message.
                ksa.ErrInfo = "无效属性信息";
            }
            // Shared return for every path that gets past the two early checks.
            return ksa;
        }
    } 
}
