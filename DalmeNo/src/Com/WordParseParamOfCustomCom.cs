/*
 * Turns one XML element of find parameters into a typed parameter object for a Word check, then
 * hands scoring to that object. GetKsAnswer reads the WepType attribute and fixes the parse mode
 * at 1. It passes both, with the element, to ParseFindParam, then calls GetKsAnswer on the
 * returned object. ParseFindParam matches WepType against a fixed set of names and picks the COM
 * or OpenXML subclass by parse mode. It copies the attributes that type uses onto the new object
 * and returns it. The xeFindParams field is the only state and must be assigned before GetKsAnswer
 * runs.
 */
using System;
using System.Xml;
using DalmeNo.ParseParam;
using DalmeNo.Utils;

namespace DalmeNo.Com {
    class WordParseParamOfCustomCom : IFindParseParam {
        /// <summary>
        /// Every branch of ParseFindParam reads its attributes from this element.
        /// XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
        /// settings arrive as empty text rather than null.
        /// </summary>
        public XmlElement xeFindParams;

        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath) {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            String WepType = xeFindParams.GetAttribute("WepType");
            // Parse mode 1 selects the COM classes, and it is fixed here. So every branch that
            // first builds an OpenXML object replaces it with the COM one. The FormatParaGraph,
            // TableSelectRowCol, Chart and Shape mode checks never throw, and a TableTest element
            // always ends in a PingException.
            int ParseType = 1;

            // Scoring is delegated: the returned parameter object gets the same obj and
            // scoringResourcePath, and its answer is returned as is. Any PingException raised
            // while parsing reaches the caller.
            return ParseFindParam(WepType,ParseType, xeFindParams).GetKsAnswer(obj,scoringResourcePath);
        }

        /// <summary>
        /// 解析题型
        /// </summary>
        private IFindParseParam ParseFindParam(String WepType, int ParseType, XmlElement xmlElement5) {
            // Each branch compares WepType with OrdinalIgnoreCase, so "parafind" and "PARAFIND"
            // both match. An empty or unknown WepType falls through every branch to the exception
            // at the end.
            if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {

                // The OpenXML object is the default and is swapped for the COM object only when
                // ParseType is 1. The same pattern repeats in every branch that has both
                // implementations.
                AbstractWordParseParamOfParaFind wpvf = new OpenXML.WordParseParamOfParaFindXml();
                if (ParseType == 1) {
                    wpvf = new WordParseParamOfParaFindCom();
                }

                int Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                // Para, Count and SectionsNum are assigned only when the parsed value is nonzero.
                // A zero result leaves whatever value the new object already holds.
                if (Para != 0) { wpvf.Para = Para; }
                wpvf.Find = xmlElement5.GetAttribute("Find");
                int Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                if (Count != 0) { wpvf.Count = Count; }
                int SectionsNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SectionsNum"));
                if (SectionsNum != 0) { wpvf.SectionsNum = SectionsNum; }
                wpvf.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wpvf.Define1 = xmlElement5.GetAttribute("Define1");
                wpvf.Define2 = xmlElement5.GetAttribute("Define2");
                wpvf.Define3 = xmlElement5.GetAttribute("Define3");
                wpvf.Define4 = xmlElement5.GetAttribute("Define4");

                return wpvf;
            } else if ("TextFrameFind".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                AbstractWordParseParamOfTextFrameFind wpvf = new OpenXML.WordParseParamOfTextFrameFindXml();
                if (ParseType == 1) {
                    wpvf = new WordParseParamOfTextFrameFindCom();
                }
                // Find_TextFrameNum is set only when the attribute has non-whitespace text;
                // otherwise the object keeps its own value. Count, Para and DropCapNum below are
                // assigned whatever SetFindParam returns, with no nonzero guard as in ParaFind.
                if (!string.IsNullOrWhiteSpace(xmlElement5.GetAttribute("Find_TextFrameNum"))) {
                    wpvf.Find_TextFrameNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_TextFrameNum"));
                }
                wpvf.Find = xmlElement5.GetAttribute("Find");
                wpvf.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                wpvf.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wpvf.Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                wpvf.DropCapNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("DropCapNum"));
                wpvf.RelativeObj = xmlElement5.GetAttribute("RelativeObj");
                wpvf.Define1 = xmlElement5.GetAttribute("Define1");
                wpvf.Define2 = xmlElement5.GetAttribute("Define2");
                wpvf.Define3 = xmlElement5.GetAttribute("Define3");
                return wpvf;
            } else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                AbstractWordParseParamOfPageSetup wppg = new OpenXML.WordParseParamOfPageSetupXml();
                if (ParseType == 1) {
                    wppg = new WordParseParamOfPageSetupCom();
                }
                String SectionsNum = xmlElement5.GetAttribute("SectionsNum");
                // SectionsNum goes through Convert.ToInt32 instead of SetFindParam. Any non-empty
                // text that is not an integer, including whitespace only, throws FormatException,
                // while an empty attribute leaves the field untouched.
                if (!string.IsNullOrEmpty(SectionsNum)) { wppg.SectionsNum = Convert.ToInt32(SectionsNum); }
                if (!string.IsNullOrWhiteSpace(xmlElement5.GetAttribute("Find_TextFrameNum"))) {
                    wppg.Find_TextFrameNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_TextFrameNum"));
                }
                String HeaderFooterIndex = xmlElement5.GetAttribute("HeaderFooterIndex");
                // HeaderFooterIndex follows the same rule: only non-empty text is converted, and
                // non-numeric text throws FormatException.
                if (!string.IsNullOrEmpty(HeaderFooterIndex)) { wppg.HeaderFooterIndex = Convert.ToInt32(HeaderFooterIndex); }
                wppg.Define1 = xmlElement5.GetAttribute("Define1");
                wppg.Define2 = xmlElement5.GetAttribute("Define2");
                wppg.Define7 = xmlElement5.GetAttribute("Define7");
                wppg.Define8 = xmlElement5.GetAttribute("Define8");
                wppg.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return wppg;
            } else if ("FormatParaGraph".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                if (ParseType != 1) {
                    // FormatParaGraph has only a COM implementation, so any other parse mode is
                    // rejected before an object is created.
                    throw new PingException("[FormatParaGraph]不存在OpenXML解析方式");
                }
                AbstractWordParseParamOfFormatParaGraph wppv = new WordParseParamOfFormatParaGraphCom();

                wppv.Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                wppv.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                wppv.DropCapNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("DropCapNum"));
                wppv.FindWordString = xmlElement5.GetAttribute("FindWordString");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("Document".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                // Both Document classes derive from AbstractWordParseParamOfDocument, whose
                // constructor sets PageIndex to 1 before any attribute is read.
                AbstractWordParseParamOfDocument wppv = new OpenXML.WordParseParamOfDocumentXml();
                if (ParseType == 1) {
                    wppv = new WordParseParamOfDocumentCom();
                }
                String PageIndex = xmlElement5.GetAttribute("PageIndex");
                // An empty PageIndex therefore keeps 1, and only non-empty text is passed to
                // SetFindParam.
                if (!string.IsNullOrEmpty(PageIndex)) { wppv.PageIndex = ScoringConst.SetFindParam(PageIndex); }
                wppv.Find = xmlElement5.GetAttribute("Find");
                wppv.Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                // BeginPara and EndPara are read from the Row and Col attributes. For example,
                // Row="2" Col="5" on a Document element sets BeginPara from "2" and EndPara from
                // "5".
                wppv.BeginPara = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                wppv.EndPara = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                wppv.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                wppv.ExtendDefine = xmlElement5.GetAttribute("ExtendDefine");
                wppv.Find_Result = xmlElement5.GetAttribute("Find_Result");
                String SectionsNum = xmlElement5.GetAttribute("SectionsNum");
                if (!string.IsNullOrEmpty(SectionsNum)) { wppv.SectionsNum = Convert.ToInt32(SectionsNum); }
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wppv.Define1 = xmlElement5.GetAttribute("Define1");

                return wppv;
            } else if ("TableTestRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                AbstractWordParseParamOfTableTestRowCol wppv = new OpenXML.WordParseParamOfTableTestRowColXml();
                if (ParseType == 1) {
                    wppv = new WordParseParamOfTableTestRowColCom();
                }
                // This branch copies the widest set of attributes, all without guards, so each
                // string field receives empty text when its attribute is missing.
                wppv.Row = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                wppv.Col = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                wppv.ColsToBeCompared = xmlElement5.GetAttribute("ColsToBeCompared");
                // TableNo is parsed twice and clamped to at least 1: a parsed 0 or -2 becomes 1,
                // while 3 stays 3.
                wppv.TableNo = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo"));
                wppv.CellsType = xmlElement5.GetAttribute("CellsType");
                wppv.LinkedExcelName = xmlElement5.GetAttribute("LinkedExcelName");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wppv.Find = xmlElement5.GetAttribute("Find");
                wppv.Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                wppv.Define1 = xmlElement5.GetAttribute("Define1");
                wppv.Define2 = xmlElement5.GetAttribute("Define2");
                wppv.Define3 = xmlElement5.GetAttribute("Define3");
                wppv.Define4 = xmlElement5.GetAttribute("Define4");
                wppv.Define5 = xmlElement5.GetAttribute("Define5");
                wppv.Define6 = xmlElement5.GetAttribute("Define6");
                wppv.Define7 = xmlElement5.GetAttribute("Define7");
                wppv.Define8 = xmlElement5.GetAttribute("Define8");
                return wppv;
            }else if ("TableSelectRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                if (ParseType != 1) {
                    // TableSelectRowCol, like Chart and Shape below, exists only as a COM class,
                    // so a non-COM mode throws.
                    throw new PingException("[TableSelectRowCol]不存在OpenXML解析方式");
                }
                AbstractWordParseParamOfTableSelectRowCol wppv = new WordParseParamOfTableSelectRowColCom();

                wppv.Row = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                wppv.Col = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                // Same clamp as TableTestRowCol: any parsed TableNo below 1 becomes 1.
                wppv.TableNo = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo"));
                wppv.ColsToBeCompared = xmlElement5.GetAttribute("ColsToBeCompared");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("FormatPicture".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                AbstractWordParseParamOfFormatPicture wppv = new OpenXML.WordParseParamOfPictureXml();
                if (ParseType == 1) {
                    wppv = new WordParseParamOfFormatPictureCom();
                }

                wppv.Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                wppv.Row = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                wppv.Col = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                // The picture name comes from the PictureName attribute, not from an attribute
                // named Pic_Name.
                wppv.Pic_Name = xmlElement5.GetAttribute("PictureName");
                wppv.Define1 = xmlElement5.GetAttribute("Define1");
                wppv.Define2 = xmlElement5.GetAttribute("Define2");
                wppv.Define3 = xmlElement5.GetAttribute("Define3");
                wppv.Define4 = xmlElement5.GetAttribute("Define4");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                AbstractWordParseParamOfSmartArt wppv = new OpenXML.WordParseParamOfSmartArtXml();
                if (ParseType == 1) {
                    wppv = new WordParseParamOfSmartArtCom();
                }
                wppv.Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                wppv.SmartArtNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SmartArtNum"));
                wppv.SmartArtNodeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SmartArtNodeNum"));
                wppv.Find = xmlElement5.GetAttribute("Find");
                wppv.Define1 = xmlElement5.GetAttribute("Define1");
                wppv.Define2 = xmlElement5.GetAttribute("Define2");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                if (ParseType != 1) {
                    throw new PingException("[Chart]不存在OpenXML解析方式");
                }
                AbstractWordParseParamOfChart wppv = new WordParseParamOfChartCom();
                wppv.ChartNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ChartNum"));
                wppv.SeriesIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SeriesIndex"));
                wppv.ExtendDefine = xmlElement5.GetAttribute("ExtendDefine");
                wppv.Find_SeriesPointsFormat = xmlElement5.GetAttribute("Find_SeriesPointsFormat");
                // Find_SeriesPoints is kept at least 1: a parsed 0 or negative value becomes 1,
                // while 4 stays 4.
                wppv.Find_SeriesPoints = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints")) <= 0 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints"));
                wppv.Define1 = xmlElement5.GetAttribute("Define1");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                if (ParseType != 1) {
                    throw new PingException("[Shape]不存在OpenXML解析方式");
                }
                AbstractWordParseParamOfShape wppv = new WordParseParamOfShapeCom();
                wppv.ShapeNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("ShapeNum"));
                wppv.Find = xmlElement5.GetAttribute("Find");
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wppv.Define1 = xmlElement5.GetAttribute("Define1");
                wppv.Define2 = xmlElement5.GetAttribute("Define2");
                wppv.Define3 = xmlElement5.GetAttribute("Define3");
                return wppv;
            } else if ("TableTest".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {
                if (ParseType == 1) {
                    // TableTest is the reverse case: only the OpenXML class exists, so mode 1
                    // throws here.
                    throw new PingException("[TableTest]不存在Com解析方式");
                }
                AbstractWordParseParamOfTableTest wppv = new OpenXML.WordParseParamOfTableTestXml();
                wppv.Row = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Row"));
                wppv.Col = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Col"));
                wppv.ColsToBeCompared = xmlElement5.GetAttribute("ColsToBeCompared");
                wppv.TableNo = ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo")) < 1 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("TableNo"));
                wppv.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                return wppv;
            } else if ("Common".Equals(WepType, StringComparison.OrdinalIgnoreCase)) {

                // Common has no OpenXML counterpart and no parse-mode check, so it always builds
                // the COM class. Like ParaFind, it copies Para, Count and SectionsNum only when
                // nonzero, plus Define1 through Define8.
                AbstractParseParamOfCommon wpvf = new ParseParamOfCommonCom();

                int Para = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Para"));
                if (Para != 0) { wpvf.Para = Para; }
                wpvf.Find = xmlElement5.GetAttribute("Find");
                int Count = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Count"));
                if (Count != 0) { wpvf.Count = Count; }
                int SectionsNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SectionsNum"));
                if (SectionsNum != 0) { wpvf.SectionsNum = SectionsNum; }
                wpvf.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);
                wpvf.Define1 = xmlElement5.GetAttribute("Define1");
                wpvf.Define2 = xmlElement5.GetAttribute("Define2");
                wpvf.Define3 = xmlElement5.GetAttribute("Define3");
                wpvf.Define4 = xmlElement5.GetAttribute("Define4");
                wpvf.Define5 = xmlElement5.GetAttribute("Define5");
                wpvf.Define6 = xmlElement5.GetAttribute("Define6");
                wpvf.Define7 = xmlElement5.GetAttribute("Define7");
                wpvf.Define8 = xmlElement5.GetAttribute("Define8");
                return wpvf;
            }
            // Reached for any WepType not matched above, including an empty one from a missing
            // attribute. The message embeds the WepType text.
            throw new PingException("暂不支持题型'" + WepType + "'的解析");

        }
    }
}
