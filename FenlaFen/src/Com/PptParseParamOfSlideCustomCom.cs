/*
 * Scores one PowerPoint sub-question whose settings are the attributes of a single XML element. It
 * hands that element to a concrete checker chosen by its WepType attribute, always in COM parse
 * mode. GetKsAnswer either makes one direct call or, when Define8 is "MultipleSlides", loops over
 * a list of slide numbers. Both paths go through ParseFindParam, which copies the element's
 * attributes onto the matching parser object and returns it to be run. The element in xeFindParams
 * is shared state: the loop rewrites its SlideNum attribute before each parser is built, so each
 * parser must be built after that write to read the intended slide.
 */
using System;
using System.Linq;
using FenlaFen.Utils;
using FenlaFen.ParseParam;
using FenlaFen.OpenXML;
using System.Xml;

namespace FenlaFen.Com
{
    /// <summary>
    /// Wraps another checker rather than inspecting slides itself. It stores the raw parameter
    /// element and routes it, one or more times, to the parser type named by its WepType attribute.
    /// </summary>
    class PptParseParamOfSlideCustomCom : IFindParseParam
    {
        /// <summary>
        /// Parameter element for this sub-question; it must be set before GetKsAnswer runs. In the
        /// multi-slide path its SlideNum attribute is overwritten for each slide, and after the
        /// loop it keeps the last number written.
        /// </summary>
        public XmlElement xeFindParams;
        /// <summary>
        /// Returns the inner checker's answer unchanged for a single call. For the multi-slide case
        /// it returns the answers joined with '|', or the first error met, with the answers
        /// gathered before that error left in KsAnswerTxt.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // XmlElement.GetAttribute gives an empty string when the attribute is absent. A
            // missing WepType therefore passes this check and ends in ParseFindParam's final
            // "unsupported type" exception, with an empty type name.
            string WepType = xeFindParams.GetAttribute("WepType");
            if ("SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // The sub-parameter type must name another checker, or this element dispatches to itself.
                throw new PingException("[SlideCustom]子题类型不能为SlideCustom");
            }

            // Fixed to COM here, so every branch of ParseFindParam that builds an Xml-flavoured
            // parser replaces it with the Com one, and the Table, CustShow, Shape and SlideCustom
            // guards never throw on this path.
            int ParseType = (int)OptType.Com;

            //SlideCustom多子题处理
            //若子题中有标识Define8="MultipleSlides"，则由一个子题产生的答案序列以逗号分隔合并作为当前子解析参数的最后答案
            //例如对スライド数量的答案为3,5,6，即表示对第3、5、6张幻灯片分别生成下面类似的解析有关答案：
            //SlideFind,slide=[编号],
            //Body,SlideNum=[编号],
            //Table,SlideNum=[编号],
            //..
            if (Define8 == "MultipleSlides")
            {
                // Comma-separated slide numbers that drive the loop below. If the attribute is
                // missing or holds only commas, the loop does not run and the result is an empty
                // answer with no error.
                string numlist = xeFindParams.GetAttribute("FindNum");
                //所有子题的答案的连接
                KsAnswerOfString kasOfMultipleSlides = new KsAnswerOfString();
                //此种情况下作为过渡无意义，这里的初始化是为了在下面遍历过程中保持可连接访问
                kasOfMultipleSlides.KsAnswerTxt = "";

                // RemoveEmptyEntries drops blank items, so "3,,5," yields ["3","5"]. Spaces are
                // not trimmed, so "3, 5" passes " 5" on as the slide number.
                string[] numListArr = numlist.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // The checks run in list order and stop at the first failure, so a later slide is
                // never checked once an earlier one reports an error.
                foreach (string ft_slideNum in numListArr)
                {
                    //这里在给出的每个幻灯片编号生成的相关子参数之前都暂且丢在同一个子参数对象中处理，没有再分配多个子参数对象的必要
                    xeFindParams.SetAttribute("SlideNum", ft_slideNum);
                    //下面是相关子参数生成的当前答案
                    KsAnswerOfString kasOfMultipleSlide = ParseFindParam(WepType, ParseType, xeFindParams).GetKsAnswer(obj, scoringResourcePath);
                    //若包含错误，则将含有对当前幻灯片编号的进一步描述的ErrInfo整个向上层传递
                    if (kasOfMultipleSlide.ErrInfo != null)
                    {
                        // The inner checker may already name the slide in its message. Skipping
                        // the prefix in that case keeps the slide number from appearing twice.
                        if (!kasOfMultipleSlide.ErrInfo.Contains("张幻灯片"))
                        {
                            // For slide "5" and the inner message "未找到", the text becomes
                            // "第5张幻灯片，未找到".
                            kasOfMultipleSlide.ErrInfo = string.Format("第{0}张幻灯片，{1}", ft_slideNum, kasOfMultipleSlide.ErrInfo);
                        }
                        // Only the error is carried upward. The answer text built so far stays as
                        // it was, ending in '|'.
                        kasOfMultipleSlides.ErrInfo = kasOfMultipleSlide.ErrInfo;
                        // Stops at the first failing slide; the remaining numbers are left
                        // unchecked.
                        break;
                    }
                    //连接
                    kasOfMultipleSlides.KsAnswerTxt += (kasOfMultipleSlide.KsAnswerTxt + "|");
                }
                //清理连接得到的答案
                kasOfMultipleSlides.KsAnswerTxt = kasOfMultipleSlides.KsAnswerTxt.Trim('|');
                // Trim removes only leading and trailing pipes. Answers "a", "b", "c" build
                // "a|b|c|", which becomes "a|b|c". If the first answer is empty, its separator is
                // trimmed too: "", "b" gives "b" rather than "|b".
                return kasOfMultipleSlides;//总返回
            }
            else
            {
            // Single-call path: the element is used as it stands, so SlideNum comes from whatever
            // the element already holds.
            return ParseFindParam(WepType, ParseType, xeFindParams).GetKsAnswer(obj, scoringResourcePath);
            }
        }
        /// <summary>
        /// Factory: compares WepType without regard to case against a fixed set of names and fills
        /// the matching parser's fields from the element's attributes. Numeric locators go through
        /// ScoringConst.SetFindParam and free text is copied as read; an unknown name throws
        /// PingException with the name in its message.
        /// </summary>
        private IFindParseParam ParseFindParam(string WepType, int ParseType, XmlElement xmlElement5)
        {
            if ("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // The variable is typed as the abstract base so either the Xml or the Com subclass
                // can be stored. The Xml one is built first and replaced when ParseType is COM,
                // which is always the case for calls from this class.
                AbstractPptParseParamOfSlideFind ppt = new PptParseParamOfSlideFindXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfSlideFindCom();
                }
                // Positional attributes such as slide, frame, row and column numbers pass through
                // SetFindParam before assignment, unlike the plain text attributes below.
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.TextFrame = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TextFrame"));
                // This branch reads its search text from the TextCharactor attribute, not from
                // Find as the Body, Chart, Shape and ParseAllProps branches do.
                ppt.Find = xmlElement5.GetAttribute("TextCharactor");
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                // The raw FindNum list is passed along as it stands, so the SlideFind checker
                // receives the whole comma-separated string as well as the single SlideNum set
                // above.
                ppt.SlideNums = xmlElement5.GetAttribute("FindNum");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                // The expected answer is built from the whole element, so any attribute
                // SetStdAnswer reads must also be on this element.
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("Body".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Body carries SectionNum, the Find text and all eight Define slots alongside the
                // slide number.
                AbstractPptParseParamOfBody ppt = new PptParseParamOfBodyXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfBodyCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.SectionNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SectionNum"));
                ppt.Find = xmlElement5.GetAttribute("Find");
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Transition is located by slide number only; the remaining settings come from
                // Define1 to Define8.
                AbstractPptParseParamOfTransition ppt = new PptParseParamOfTransitionXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfTransitionCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Table has only a COM parser, so any other mode raises a plain Exception before
                // any object is built.
                if (ParseType != (int)OptType.Com)
                {
                    throw new Exception("[Table]不存在OpenXML解析方式");
                }
                AbstractPptParseParamOfTable ppt = new PptParseParamOfTableCom();
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.TableNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNum"));
                ppt.Row = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                ppt.Col = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                ppt.CellsType = ScoringConst.SetFindParam(xmlElement5.GetAttribute("CellsType"));
                // LinkedExcelName is copied as read, not passed through SetFindParam, unlike the
                // numeric table locators around it.
                ppt.LinkedExcelName = xmlElement5.GetAttribute("LinkedExcelName");

                ppt.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));

                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // SmartArt is located by slide, diagram, node and sub-node numbers, each passed
                // through SetFindParam.
                AbstractPptParseParamOfSmartArt ppt = new PptParseParamOfSmartArtXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfSmartArtCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.SmartArtNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SmartArtNum"));
                ppt.SmartArtNodeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SmartArtNodeNum"));
                ppt.SmartArtSubNodeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SmartArtSubNodeNum"));
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("CustShow".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // CustShow, like Table and Shape, exists only as a COM parser.
                if (ParseType != (int)OptType.Com)
                {
                    throw new Exception("[CustShow]不存在OpenXML解析方式");
                }
                AbstractPptParseParamOfCustShow ppt = new PptParseParamOfCustShowCom();
                // A custom show is found by name alone; no slide number or Define slots are set on
                // it.
                ppt.CustShowName = xmlElement5.GetAttribute("CustShowName");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("AnimationSetting".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Only Define1 to Define3 are copied for animation settings, along with the frame
                // and main-sequence index.
                AbstractPptParseParamOfAnimationSetting ppt = new PptParseParamOfAnimationSettingXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfAnimationSettingCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.TextFrame = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TextFrame"));
                ppt.MainSequenceIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("MainSequenceIndex"));
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("SlideMasterEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Slide-master effects read no SlideNum. Their target is given by ShapeNum,
                // WatermarkText and Count.
                AbstractPptParseParamOfSlideMasterEffect ppt = new PptParseParamOfSlideMasterEffectXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfSlideMasterEffectCom();
                }
                ppt.ShapeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ShapeNum"));
                ppt.WatermarkText = xmlElement5.GetAttribute("WatermarkText");
                ppt.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // ViewType and TextCharactor are kept as raw strings; only the slide and shape
                // numbers are passed through SetFindParam.
                AbstractPptParseParamOfTextEffect ppt = new PptParseParamOfTextEffectXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfTextEffectCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.ShapeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ShapeNum"));
                ppt.ViewType = xmlElement5.GetAttribute("ViewType");
                ppt.TextCharactor = xmlElement5.GetAttribute("TextCharactor");
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("ShapePicExist".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Picture existence uses the slide number, the PicFrame index and Define1 only.
                AbstractPptParseParamOfShapePicExist ppt = new PptParseParamOfShapePicExistXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfShapePicExistCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.PicFrame = ScoringConst.SetFindParam(xmlElement5.GetAttribute("PicFrame"));
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Chart copies Define1 to Define5 only; Define6 to Define8 on the element are not
                // read here.
                AbstractPptParseParamOfChart ppt = new PptParseParamOfChartXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfChartCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.ChartNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ChartNum"));
                ppt.SeriesIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SeriesIndex"));
                ppt.Find = xmlElement5.GetAttribute("Find");
                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");

                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Shape has no Xml parser, so a non-COM mode raises a plain Exception.
                if (ParseType != (int)OptType.Com)
                {
                    throw new Exception("[Shape]不存在OpenXML解析方式");
                }
                AbstractPptParseParamOfShape ppt = new PptParseParamOfShapeCom();

                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.ShapeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ShapeNum"));
                ppt.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                ppt.Find = xmlElement5.GetAttribute("Find");

                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");

                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }
            else if ("ParseAllProps".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Handles the "ParseAllProps" type, which gets the widest set of locators here:
                // slide, section, Find text, shape, count and all eight Define slots.
                AbstractPptParseParamOfParseProps ppt = new PptParseParamOfParsePropsXml();
                if (ParseType == (int)OptType.Com)
                {
                    ppt = new PptParseParamOfParsePropsCom();
                }
                ppt.SlideNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SlideNum"));
                ppt.SectionNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SectionNum"));
                ppt.Find = xmlElement5.GetAttribute("Find");
                ppt.ShapeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ShapeNum"));
                ppt.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));

                ppt.Define1 = xmlElement5.GetAttribute("Define1");
                ppt.Define2 = xmlElement5.GetAttribute("Define2");
                ppt.Define3 = xmlElement5.GetAttribute("Define3");
                ppt.Define4 = xmlElement5.GetAttribute("Define4");
                ppt.Define5 = xmlElement5.GetAttribute("Define5");
                ppt.Define6 = xmlElement5.GetAttribute("Define6");
                ppt.Define7 = xmlElement5.GetAttribute("Define7");
                ppt.Define8 = xmlElement5.GetAttribute("Define8");
                ppt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return ppt;
            }            
            else if ("SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Unlike the other COM-only guards, this one raises PingException.
                if (ParseType != (int)OptType.Com)
                {
                    throw new PingException("[Custom]不存在OpenXML解析方式");
                }

                // A nested instance of this same class; it gets the element itself, not a copy, so
                // it reads every attribute the caller has set, including a rewritten SlideNum.
                PptParseParamOfSlideCustomCom ppt = new PptParseParamOfSlideCustomCom();

                // Only the element and Define8 are passed on; the nested GetKsAnswer reads
                // everything else, including WepType, from the element when it runs.
                ppt.xeFindParams = xmlElement5;

                //Define8用来标识是否存在多子题
                ppt.Define8 = xmlElement5.GetAttribute("Define8");

                return ppt;
            }
            else throw new PingException("暂不支持题型'" + WepType + "'的解析");
        }
    }
}
