/*
 * Reads page-setup, border, header/footer, watermark and label settings from a Word document
 * through COM interop and renders each as a string answer with an optional unit description or
 * error text. GetKsAnswer turns the configured property key into a WordPageSetupEnum and
 * dispatches to an inline branch, to GetWordMargin for single margins and paper sizes, or to
 * GetHeaderInfo for header and footer queries. GetHeaderInfo first relocates the section through
 * GetSectionsOrPageNum, which can search the document for a text anchor, and then picks a
 * header/footer slot through GetHfByIndex, GetSectionHfByIndex or a direct mapping. The
 * SectionsNum field is shared state: most branches read it, while GetHeaderInfo and the
 * watermark-text branch overwrite it, so later reads on the same instance see the relocated
 * section. Problems are reported through ErrInfo, and any exception thrown while reading the
 * document is turned into one generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;  
using System.Text.RegularExpressions;
using DalmeNo.ParseParam;
using DalmeNo.Utils;

namespace DalmeNo.Com
{
    partial class WordParseParamOfPageSetupCom : AbstractWordParseParamOfPageSetup
    {
        /// <summary>
        /// Builds the answer for one property of the document passed as obj. A wrong object type or
        /// an unknown key returns early with only ErrInfo set. Every other outcome falls through to
        /// the final return, including exceptions, which the outer catch turns into ErrInfo. The
        /// Define1, Define2, Define7 and Define8 strings, together with SectionsNum,
        /// HeaderFooterIndex and Find_TextFrameNum, act as per-property options that the branches
        /// read in different ways.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAns = new KsAnswerOfString();

            // The as-cast yields null instead of throwing when obj is some other COM object or a
            // plain value, so the type check can report the problem in ErrInfo rather than relying
            // on the catch below.
            Word._Document doc = obj as Word._Document;
            if (doc == null)
            {
                ksAns.ErrInfo = "[WordParseParamOfPageSetupCom]不是要求的MSWord._Document类型";
                return ksAns;
            }
            WordPageSetupEnum wordPsEnu = WordPageSetupEnum.NotSupport;
            try
            {
                // The property key is matched case-insensitively against the enum names.
                // Enum.Parse also accepts a numeric string and returns that number as an enum
                // value, in which case the key ends up in the default branch and most likely
                // reaches the "not implemented" message.
                wordPsEnu = (WordPageSetupEnum)Enum.Parse(typeof(WordPageSetupEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // An unknown or empty key falls back to NotSupport, so a bad key produces the
                // "unsupported" message instead of reaching the outer catch.
                wordPsEnu = WordPageSetupEnum.NotSupport;
            }

            // Every document access below runs inside this try, so a COM error, a bad section
            // index or a parse failure in Define strings ends as "无效属性信息". Any text already
            // appended to KsAnswerTxt before the failure stays in the answer.
            try
            {
                switch (wordPsEnu)
                {
                    case WordPageSetupEnum.NotSupport:
                        {
                            ksAns.ErrInfo = "不支持的属性类型！";
                            return ksAns;
                        }
                    case WordPageSetupEnum.Zoom:
                        // Zoom is read from the application's active window pane rather than from
                        // the document, so it reflects whichever window is active. It is also the
                        // only document-backed branch that skips the section-count check.
                        ksAns.KsAnswerTxt = doc.Application.ActiveWindow.ActivePane.View.Zoom.Percentage.ToString();
                        return ksAns;
                    default:
                        // Section indexes into doc.Sections are 1-based. Requiring Count >=
                        // SectionsNum stops a configured section past the end, for example 3 in a
                        // two-section document, before any branch indexes it. Branches that later
                        // reassign SectionsNum are not covered by this check.
                        if (doc.Sections.Count < SectionsNum)
                        {
                            ksAns.ErrInfo = "Section数量小于参数指定";
                            return ksAns;
                        }

                        // Paper width and height, the four margins, the gutter and the
                        // header/footer distances all go to GetWordMargin, which writes a
                        // converted value and a centimetre unit note into ksAns.
                        if (wordPsEnu == WordPageSetupEnum.PaperWidth 
                            || wordPsEnu == WordPageSetupEnum.PaperHeight 
                            || wordPsEnu == WordPageSetupEnum.Page_TopMargin 
                            || wordPsEnu == WordPageSetupEnum.Page_BottomMargin 
                            || wordPsEnu == WordPageSetupEnum.Page_LeftMargin 
                            || wordPsEnu == WordPageSetupEnum.Page_RightMargin 
                            || wordPsEnu == WordPageSetupEnum.Page_GutterCm 
                            || wordPsEnu == WordPageSetupEnum.Page_HeaderDistanceCm 
                            || wordPsEnu == WordPageSetupEnum.Page_FooterDistanceCm)
                        {
                            // GetWordMargin writes straight into ksAns, so nothing further is
                            // needed here before the break.
                            GetWordMargin(doc, ksAns, wordPsEnu);
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_Margin)
                        {
                            // Top, bottom, left and right margins are joined with single spaces in
                            // the raw point values Word reports, for example "72 72 90 90".
                            string val = doc.Sections[SectionsNum].PageSetup.TopMargin + " "
                                + doc.Sections[SectionsNum].PageSetup.BottomMargin + " "
                                + doc.Sections[SectionsNum].PageSetup.LeftMargin + " "
                                + doc.Sections[SectionsNum].PageSetup.RightMargin;

                            ksAns.KsAnswerTxt = val.ToString();
                            ksAns.KsAnswerDescription = " (单位:磅) ";
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_MarginCm)
                        {
                            // Same order as the point variant, but each margin goes through
                            // ScoringConst.PToCm and is formatted with one decimal place ("f1"),
                            // giving something like "2.5 2.5 3.2 3.2".
                            string val = ScoringConst.PToCm(doc.Sections[SectionsNum].PageSetup.TopMargin).ToString("f1") + " "
                                + ScoringConst.PToCm(doc.Sections[SectionsNum].PageSetup.BottomMargin).ToString("f1") + " "
                                + ScoringConst.PToCm(doc.Sections[SectionsNum].PageSetup.LeftMargin).ToString("f1") + " "
                                + ScoringConst.PToCm(doc.Sections[SectionsNum].PageSetup.RightMargin).ToString("f1");

                            ksAns.KsAnswerTxt = val.ToString();
                            ksAns.KsAnswerDescription = " (单位:厘米) ";
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PaperSize)
                        {
                            // The PaperSize enum is written with its default ToString, which is
                            // the member name, or a bare number when Word returns a value the enum
                            // does not name.
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.PaperSize.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.CustomLabels)
                        {
                            // Walks every custom mailing label defined in the application, not
                            // just one tied to the document. Each label whose name contains
                            // Define1, compared case-insensitively, adds the pieces Define2 asks
                            // for, so several matching labels concatenate into one answer.
                            foreach (CustomLabel label in doc.Application.MailingLabel.CustomLabels)
                            {
                                if (label.Name.ToUpper().Contains(Define1.ToUpper()))
                                {
                                    if (Define2.Contains("上边距"))
                                    {
                                        // 0.03527 is the centimetre length of one point (1/72
                                        // inch). For example, a 72 pt top margin gives 2.53944,
                                        // formatted "0.00" as "2.54". Each requested piece ends
                                        // with "|" and is appended in this fixed order, whatever
                                        // order the keywords have in Define2.
                                        ksAns.KsAnswerTxt += string.Format("上边距:{0}CM|", (label.TopMargin * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("侧边距"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("侧边距:{0}CM|", (label.SideMargin * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("纵向跨度"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("纵向跨度:{0}CM|", (label.VerticalPitch * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("横向跨度"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("横向跨度:{0}CM|", (label.HorizontalPitch * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("标签高度"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("标签高度:{0}CM|", (label.Height * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("标签宽度"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("标签宽度:{0}CM|", (label.Width * 0.03527).ToString("0.00"));
                                    }
                                    if (Define2.Contains("标签列数"))
                                    {
                                        // The column and row counts are plain integers, so they
                                        // are written without unit conversion.
                                        ksAns.KsAnswerTxt += string.Format("标签列数:{0}|", label.NumberAcross.ToString());
                                    }
                                    if (Define2.Contains("标签行数"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("标签行数:{0}|", label.NumberDown.ToString());
                                    }
                                    if (Define2.Contains("页面大小"))
                                    {
                                        ksAns.KsAnswerTxt += string.Format("页面大小:{0}|", label.PageSize.ToString());
                                    }
                                }
                            }
                        }
                        else if (wordPsEnu == WordPageSetupEnum.MirrorMargins)
                        {
                            // Word reports COM booleans as -1 for true and 0 for false.
                            // Multiplying by -1 turns these into "1" and "0".
                            ksAns.KsAnswerTxt = (doc.Sections[SectionsNum].PageSetup.MirrorMargins * -1).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.TwoPagesOnOne)
                        {
                            // TwoPagesOnOne is already a bool here, so the answer is "True" or
                            // "False".
                            ksAns.KsAnswerTxt = (doc.Sections[SectionsNum].PageSetup.TwoPagesOnOne == true ? true : false).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PaperOrientation)
                        {
                            // Orientation is written as its enum member name.
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.Orientation.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PageNums)
                        {
                            // ComputeStatistics takes its include-footnotes-and-endnotes argument
                            // by ref as an object, so the flag has to be boxed into a local first.
                            object p = true;
                            ksAns.KsAnswerTxt = doc.ComputeStatistics(Word.WdStatistic.wdStatisticPages, ref p).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.OddAndEvenPagesHeaderFooter)
                        {
                            // Uses the same -1/0 to 1/0 flip as MirrorMargins. The
                            // different-first-page branch below does the same.
                            ksAns.KsAnswerTxt = (doc.Sections[SectionsNum].PageSetup.OddAndEvenPagesHeaderFooter * -1).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.DifferentFirstPageHeaderFooter)
                        {
                            ksAns.KsAnswerTxt = (doc.Sections[SectionsNum].PageSetup.DifferentFirstPageHeaderFooter * -1).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.LinesPage)
                        {
                            // LinesPage and PageSetup_LinesPage read the same property, so both
                            // keys give the same answer.
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.LinesPage.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PageSetup_CharsLine)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.CharsLine.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PageSetup_LinesPage)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.LinesPage.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideLineStyle)
                        {
                            // The enum's ToString gives a member name for a uniform border. When
                            // the sides differ, Word reports its undefined marker 9999999, which
                            // the enum does not name, so ToString prints the digits and the next
                            // check catches that case.
                            string writerValue = doc.Sections[SectionsNum].Borders.OutsideLineStyle.ToString();
                            if (writerValue == "9999999")
                            {
                                string lineStyle = "线型：";
                                string line = "";
                                int indexer = 0;
                                // For mixed borders, each Border in the section's collection is
                                // labelled by its position: 0 Top, 1 Left, 2 Bottom, 3 Right. Art
                                // style and art width are taken only from the first one. Items
                                // past the fourth get their style number appended with no label.
                                foreach (Border b in doc.Sections[SectionsNum].Borders)
                                {
                                    switch (indexer)
                                    {
                                        case 0: lineStyle += "Top:"; line += "艺术型:" + b.ArtStyle + "|"; line += "宽度:" + b.ArtWidth + "|"; break;
                                        case 1: lineStyle += "Left:"; break;
                                        case 2: lineStyle += "Bottom:"; break;
                                        case 3: lineStyle += "Right:"; break;
                                    }
                                    // The line style is written as its integer value rather than
                                    // its name. For example, two single-line sides produce
                                    // "Top:1|Left:1|" so far.
                                    lineStyle += Convert.ToInt32(b.LineStyle) + "|"; indexer++;
                                }
                                // The style list comes first and is followed by the art-border
                                // details, for example
                                // "线型：Top:1|Left:1|Bottom:1|Right:1|艺术型:0|宽度:0|".
                                writerValue = lineStyle + line;
                            }
                            ksAns.KsAnswerTxt = writerValue;
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideLineWidth)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].Borders.OutsideLineWidth.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideColor)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].Borders.OutsideColor.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_BorderShadow)
                        {
                            // Shadow is a bool converted through Convert.ToInt32, so the answer is
                            // "1" or "0".
                            ksAns.KsAnswerTxt = Convert.ToInt32(doc.Sections[SectionsNum].Borders.Shadow).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.Page_GutterPos)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.GutterPos.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PageVerticalAlignment)
                        {
                            ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.VerticalAlignment.ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.LineNumbering)
                        {
                            // LineNumbering.Active is a COM boolean: 0 means off and -1 means on.
                            // Any other value matches neither case and leaves the answer text
                            // unset.
                            switch (doc.Sections[SectionsNum].PageSetup.LineNumbering.Active)
                            {
                                case (0):
                                    ksAns.KsAnswerTxt = "无";
                                    break;
                                case (-1):
                                    // The restart mode is mapped to a Chinese label. A mode not
                                    // listed here leaves the label empty, so the text that follows
                                    // starts with "|".
                                    switch (doc.Sections[SectionsNum].PageSetup.LineNumbering.RestartMode)
                                    {
                                        case WdNumberingRule.wdRestartContinuous:
                                            ksAns.KsAnswerTxt = "连续";
                                            break;
                                        case Word.WdNumberingRule.wdRestartPage:
                                            ksAns.KsAnswerTxt = "每页重编行号";
                                            break;
                                        case Word.WdNumberingRule.wdRestartSection:
                                            ksAns.KsAnswerTxt = "每节重编行号";
                                            break;
                                    }
                                    // The starting number, distance from text and counting
                                    // interval are appended after the label, for example
                                    // "每页重编行号|起始编号：1|距正文：0|行号间隔：1".
                                    ksAns.KsAnswerTxt += "|起始编号：" + doc.Sections[SectionsNum].PageSetup.LineNumbering.StartingNumber;
                                    ksAns.KsAnswerTxt += "|距正文：" + doc.Sections[SectionsNum].PageSetup.LineNumbering.DistanceFromText;
                                    ksAns.KsAnswerTxt += "|行号间隔：" + doc.Sections[SectionsNum].PageSetup.LineNumbering.CountBy;
                                    break;
                            }
                        }
                        else if (wordPsEnu == WordPageSetupEnum.HeaderText || wordPsEnu == WordPageSetupEnum.HeaderLinkToPrevious
                            || wordPsEnu == WordPageSetupEnum.HeaderTextShape || wordPsEnu == WordPageSetupEnum.FooterText
                            || wordPsEnu == WordPageSetupEnum.FooterFields || wordPsEnu == WordPageSetupEnum.HeaderFields
                            || wordPsEnu == WordPageSetupEnum.FooterTextAlignment || wordPsEnu == WordPageSetupEnum.HeaderTextRegex
                            || wordPsEnu == WordPageSetupEnum.FooterPageNumbersStyle || wordPsEnu == WordPageSetupEnum.StartingNumber
                            || wordPsEnu == WordPageSetupEnum.PageNumberRestartNumberingAtSection || wordPsEnu == WordPageSetupEnum.FooterPageNumbersCount
                            || wordPsEnu == WordPageSetupEnum.FooterShowFirstPageNumber || wordPsEnu == WordPageSetupEnum.RestartNumberingAtSection
                            || wordPsEnu == WordPageSetupEnum.HeaderShapeWidth || wordPsEnu == WordPageSetupEnum.HeaderShapeHeight
                            || wordPsEnu == WordPageSetupEnum.HeaderBorderBottomWidth || wordPsEnu == WordPageSetupEnum.HeaderBorderBottomColor
                            || wordPsEnu == WordPageSetupEnum.HeaderBorderBottomStyle || wordPsEnu == WordPageSetupEnum.Page_BorderShadow
                            || wordPsEnu == WordPageSetupEnum.HeaderStartingNumber || wordPsEnu == WordPageSetupEnum.FooterStartingNumber
                            || wordPsEnu == WordPageSetupEnum.HeaderPageNumberStyle || wordPsEnu == WordPageSetupEnum.HeaderPoints
                            || wordPsEnu == WordPageSetupEnum.HeaderFont || wordPsEnu == WordPageSetupEnum.HeaderTextAlignment
                            || wordPsEnu == WordPageSetupEnum.HeaderProperties || wordPsEnu == WordPageSetupEnum.FooterProperties
                            || wordPsEnu == WordPageSetupEnum.FooterPageShapeStyleNum || wordPsEnu == WordPageSetupEnum.FooterPageShapeStyle
                            || wordPsEnu == WordPageSetupEnum.HeaderFontNameFarEast || wordPsEnu == WordPageSetupEnum.HeaderShapeAlternativeText
                            || wordPsEnu == WordPageSetupEnum.HeadersTextAll || wordPsEnu == WordPageSetupEnum.FootersTextAll
                            || wordPsEnu == WordPageSetupEnum.SectionNumber)
                        {
                            // All header, footer, page-number and section-number keys share
                            // GetHeaderInfo. That call can reassign SectionsNum before it reads
                            // anything.
                            ksAns.KsAnswerTxt = GetHeaderInfo(doc, wordPsEnu);
                        }
                        else if (wordPsEnu == WordPageSetupEnum.RangeTextPageNumber)
                        {
                            // With type 1, GetSectionsOrPageNum returns a page number found from
                            // the Define7 anchor. When Define7 is empty it returns -1, which
                            // becomes the answer "-1".
                            ksAns.KsAnswerTxt = GetSectionsOrPageNum(doc, 1).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.IsHeaderExist)
                        {
                            // Existence is decided from the cleaned header text of the chosen
                            // slot. A header that holds only paragraph marks or spaces counts as
                            // absent. The footer check below works the same way.
                            ksAns.KsAnswerTxt = (!string.IsNullOrWhiteSpace(GetHeaderInfo(doc, WordPageSetupEnum.HeaderText))).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.IsFooterExist)
                        {
                            ksAns.KsAnswerTxt = (!string.IsNullOrWhiteSpace(GetHeaderInfo(doc, WordPageSetupEnum.FooterText))).ToString();
                        }
                        else if (wordPsEnu == WordPageSetupEnum.PageCustomAttr)
                        {
                            // Starts from an empty string so the += appends and the final Trim
                            // work even when Define1 asks for nothing. In that case the answer
                            // stays empty.
                            ksAns.KsAnswerTxt = "";
                            // Margins are reported only when Define1 contains "页面边距" and names the
                            // sides. Sides are appended in the fixed order top, bottom, left,
                            // right, whatever their order in Define1.
                            if (Define1.Contains("页面边距"))
                            {
                                // One scratch answer is reused for each side. GetWordMargin
                                // overwrites its text every time, so no value from an earlier side
                                // carries over.
                                KsAnswerOfString tempKsAnst = new KsAnswerOfString();
                                if (Define1.Contains("上边距"))
                                {
                                    GetWordMargin(doc, tempKsAnst, WordPageSetupEnum.Page_TopMargin);
                                    // The centimetre text is parsed back to a double and formatted
                                    // with "F", the fixed-point format with the culture's default
                                    // digit count. For example, 2.53999996 becomes "2.54" when
                                    // that count is two.
                                    ksAns.KsAnswerTxt += string.Format("{0:F}|", Convert.ToDouble(tempKsAnst.KsAnswerTxt));
                                }
                                if (Define1.Contains("下边距"))
                                {
                                    GetWordMargin(doc, tempKsAnst, WordPageSetupEnum.Page_BottomMargin);
                                    ksAns.KsAnswerTxt += string.Format("{0:F}|", Convert.ToDouble(tempKsAnst.KsAnswerTxt));
                                }
                                if (Define1.Contains("左边距"))
                                {
                                    GetWordMargin(doc, tempKsAnst, WordPageSetupEnum.Page_LeftMargin);
                                    ksAns.KsAnswerTxt += string.Format("{0:F}|", Convert.ToDouble(tempKsAnst.KsAnswerTxt));
                                }
                                if (Define1.Contains("右边距"))
                                {
                                    GetWordMargin(doc, tempKsAnst, WordPageSetupEnum.Page_RightMargin);
                                    ksAns.KsAnswerTxt += string.Format("{0:F}|", Convert.ToDouble(tempKsAnst.KsAnswerTxt));
                                }
                            }
                            // Removes the trailing "|" left by the last side. The description
                            // echoes Define1 so the caller can see which sides were requested.
                            ksAns.KsAnswerTxt = ksAns.KsAnswerTxt.Trim('|');
                            ksAns.KsAnswerDescription = Define1;
                        }
                        else if (wordPsEnu == WordPageSetupEnum.WaterMarkText)
                        {
                            // The section is relocated from Define7 before reading the header.
                            // This overwrites the shared SectionsNum, so any later read on this
                            // instance uses the new value.
                            SectionsNum = GetSectionsOrPageNum(doc, 0);

                            Section section = doc.Sections[SectionsNum];
                            StringBuilder content = new StringBuilder();
                            
                            // Shapes are taken from the chosen header's Range.ShapeRange, the
                            // shapes anchored in that header's range. The slot comes from
                            // GetHfByIndex and the document's first-page and odd/even settings.
                            Microsoft.Office.Interop.Word.ShapeRange shapes = section.Headers[GetHfByIndex(doc, HeaderFooterIndex)].Range.ShapeRange;
                            foreach (Microsoft.Office.Interop.Word.Shape shape in shapes)
                            {
                                #region "检查文字类型的水印";

                                // HasText is a tri-state where -1 means true. Plain text-box
                                // watermarks go here. The text is always added, followed by the
                                // font name, size, RGB colour and fill transparency when Define1
                                // names them, each ending with ";".
                                if (shape.TextFrame.HasText == -1 && !string.IsNullOrEmpty(shape.TextFrame.TextRange.Text))
                                {
                                    content.Append(shape.TextFrame.TextRange.Text + ";");
                                    if (Define1.Contains("字体"))
                                    {
                                        content.Append(shape.TextFrame.TextRange.Font.Name + ";");
                                    }
                                    if (Define1.Contains("字号"))
                                    {
                                        content.Append(shape.TextFrame.TextRange.Font.Size + ";");
                                    }
                                    if (Define1.Contains("颜色"))
                                    {
                                        content.Append(shape.TextFrame.TextRange.Font.TextColor.RGB + ";");
                                    }
                                    if (Define1.Contains("半透明"))
                                    {
                                        content.Append(shape.TextFrame.TextRange.Font.Fill.Transparency + ";");
                                    }
                                }

                                #endregion

                                #region "检查艺术字类型的水印";

                                // WordArt watermarks are msoTextEffect shapes whose text lives in
                                // TextEffect rather than in a text frame. Colour and transparency
                                // are read from the shape fill instead of the font.
                                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect && !string.IsNullOrEmpty(shape.TextEffect.Text))
                                {
                                    content.Append(shape.TextEffect.Text + ";");
                                    if (Define1.Contains("字体"))
                                    {
                                        content.Append(shape.TextEffect.FontName + ";");
                                    }
                                    if (Define1.Contains("字号"))
                                    {
                                        content.Append(shape.TextEffect.FontSize + ";");
                                    }
                                    if (Define1.Contains("颜色"))
                                    {
                                        content.Append(shape.Fill.ForeColor.RGB + ";");
                                    }
                                    if (Define1.Contains("半透明"))
                                    {
                                        content.Append(shape.Fill.Transparency + ";");
                                    }
                                }

                                #endregion

                                #region "水印放置版式";

                                // The layout is judged only by rotation: 0 degrees counts as
                                // horizontal ("水平") and any other angle as diagonal ("斜式"). It is
                                // added for every shape in the header, not only for those that
                                // matched a text branch.
                                if (Define1.Contains("版式"))
                                {
                                    content.Append(string.Format("版式：{0}",shape.Rotation == 0 ? "水平;" : "斜式"));
                                }

                                #endregion
                            }

                            // Surrounding whitespace is trimmed first, then any leading or
                            // trailing ";" characters, so the last field carries no separator.
                            ksAns.KsAnswerTxt = content.ToString().Trim().Trim(';');
                        }
                        else if (wordPsEnu == WordPageSetupEnum.WaterMarkPicture)
                        {
                            // This branch keeps the configured SectionsNum instead of relocating
                            // it. It reads the header's Shapes collection rather than
                            // Range.ShapeRange.
                            Section section = doc.Sections[SectionsNum];
                            StringBuilder content = new StringBuilder();

                            Microsoft.Office.Interop.Word.Shapes shapes = section.Headers[GetHfByIndex(doc, HeaderFooterIndex)].Shapes;
                            int shapeCount = 0;
                            foreach (Microsoft.Office.Interop.Word.Shape shape in shapes)
                            {
                                // Only picture shapes are inspected and counted. Text boxes and
                                // WordArt in the same header are ignored here.
                                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                {
                                    #region "检查图片水印";

                                    // Unless Define2 contains "不限制位置", a picture whose Left and
                                    // Top both equal the wdShapeCenter position constant is
                                    // skipped and not counted.
                                    if ((!Define2.Contains("不限制位置")) && shape.Left == (int)WdShapePosition.wdShapeCenter && shape.Top == (int)WdShapePosition.wdShapeCenter)
                                    {
                                        //背景图，不是水印
                                        continue;
                                    }
                                    // Pictures that are not visible are skipped before any
                                    // property is read, so they add no text and do not raise the
                                    // count.
                                    if (shape.Visible != Microsoft.Office.Core.MsoTriState.msoTrue) //不打印
                                    {
                                        continue;
                                    }
                                    if (Define1.Contains("颜色"))
                                    {
                                        // A brightness of 0.85 together with a contrast of 0.15 is
                                        // reported as the washout colour mode ("冲蚀"). Any other
                                        // pair is written out as two-decimal brightness and
                                        // contrast values. Comparing formatted strings makes
                                        // values such as 0.8501 count as 0.85.
                                        if (shape.PictureFormat.Brightness.ToString("0.00") == "0.85" && shape.PictureFormat.Contrast.ToString("0.00") == "0.15")
                                        {
                                            content.Append("颜色：冲蚀;");
                                        }
                                        else
                                        {
                                            content.Append(string.Format("亮度：{0};", shape.PictureFormat.Brightness.ToString("0.00")));
                                            content.Append(string.Format("对比度：{0};", shape.PictureFormat.Contrast.ToString("0.00")));
                                        }
                                    }
                                    if (Define1.Contains("宽"))
                                    {
                                        // Width and height go through ScoringConst.PToCm and are
                                        // formatted to one decimal place.
                                        content.Append(string.Format("宽：{0};", ScoringConst.PToCm(shape.Width).ToString("0.0")));
                                    }
                                    if (Define1.Contains("高"))
                                    {
                                        content.Append(string.Format("高：{0};", ScoringConst.PToCm(shape.Height).ToString("0.0")));
                                    }
                                    if (Define1.Contains("环绕方式"))
                                    {
                                        // The wrap type is written as its enum member name.
                                        content.Append(string.Format("环绕方式：{0};", shape.WrapFormat.Type.ToString()));
                                    }
                                    if (Define1.Contains("位置"))
                                    {
                                        #region
                                        string positionDefine = "";
                                        // The position spec starts three characters after "位置",
                                        // skipping the two keyword characters and one delimiter
                                        // such as "(", and runs up to the next ")". For example,
                                        // Define1 "位置(Left:2-4;Top:0-0|居中)" yields
                                        // "Left:2-4;Top:0-0|居中".
                                        positionDefine = Define1.Substring(Define1.IndexOf("位置") + 3);
                                        positionDefine = positionDefine.Substring(0, positionDefine.IndexOf(")"));
                                        // Each ";"-separated item has the form axis:range,
                                        // optionally followed by "|label", for example "Left:2-4"
                                        // or "Top:0-0|居中".
                                        string[] positionDefines = positionDefine.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string pd in positionDefines)
                                        {
                                            string[] sites = pd.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                            // Only the part before "|" is treated as the numeric
                                            // range, so "0-0|居中" gives "0-0". The full sites[1],
                                            // label included, is kept for the label comparison
                                            // further down.
                                            int sitesIndex = sites[1].IndexOf("|");
                                            string sitesArray = sitesIndex != -1 ? sites[1].Substring(0, sitesIndex) : sites[1];

                                            // The bounds are split at the first "-". For "2-4", LB
                                            // is 2 and UB is 4. A range with no "-" or a negative
                                            // lower bound does not parse into two numbers, and the
                                            // exception ends in the outer catch.
                                            double LB = Convert.ToDouble(sitesArray.Substring(0, sitesArray.IndexOf("-")));
                                            double UB = Convert.ToDouble(sitesArray.Substring(sitesArray.IndexOf("-") + 1));

                                            // -1.0 marks that no numeric position was found. It
                                            // stays -1 when the shape sits at one of Word's named
                                            // relative positions, or when the axis is neither Left
                                            // nor Top.
                                            double shapCm = -1.0;
                                            bool result = false;
                                            string flag = "";

                                            switch (sites[0])
                                            {
                                                case "Left":
                                                    // Word stores named horizontal positions as special
                                                    // negative constants in Left. Those become text
                                                    // labels, and any other value is converted to
                                                    // centimetres for the range check.
                                                    Int64 l = Convert.ToInt64(shape.Left);
                                                    switch (l)
                                                    {
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeLeft):
                                                            flag = "左对齐";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeCenter):
                                                            flag = "居中";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeRight):
                                                            flag = "右对齐";
                                                            break;
                                                        default:
                                                            shapCm = ScoringConst.PToCm(shape.Left);
                                                            flag = ScoringConst.PToCm(shape.Left).ToString();
                                                            break;
                                                    }
                                                    break;
                                                case "Top":
                                                    // The same applies to Top, which can also hold the
                                                    // inside and outside constants in addition to top,
                                                    // center and bottom.
                                                    Int64 t = Convert.ToInt64(shape.Top);
                                                    switch (t)
                                                    {
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeTop):
                                                            flag = "顶端对齐";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeCenter):
                                                            flag = "居中";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeBottom):
                                                            flag = "下对齐";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeInside):
                                                            flag = "内部";
                                                            break;
                                                        case ((int)Microsoft.Office.Interop.Word.WdShapePosition.wdShapeOutside):
                                                            flag = "外部";
                                                            break;
                                                        default:
                                                            shapCm = ScoringConst.PToCm(shape.Top);
                                                            flag = ScoringConst.PToCm(shape.Top).ToString();
                                                            break;
                                                    }
                                                    break;
                                            }


                                            // For a numeric position the check is inclusive. For
                                            // example, a Left of 3.2 cm against "2-4" gives True.
                                            if (shapCm != -1.0)//数值
                                            {
                                                result = (shapCm >= LB && shapCm <= UB);
                                            }
                                            else
                                            {
                                                // A named position passes only when the spec had a
                                                // "|" part and the whole spec text contains the
                                                // label. For example, "0-0|居中" matches a centred
                                                // shape, while a spec without "|" leaves the result
                                                // False.
                                                if (sitesIndex != -1)
                                                {
                                                    if (sites[1].Contains(flag))
                                                    {
                                                        result = true;
                                                    }
                                                }
                                            }

                                            // The content gets only the axis and its pass/fail
                                            // result, for example "Left：True;".
                                            content.Append(string.Format("{0}：{1};", sites[0], result));

                                            // The description also records the measured value or
                                            // label, for example "Left：True(3.2cm);". When the
                                            // flag is empty the empty "(cm)" is removed.
                                            ksAns.KsAnswerDescription += string.Format("{0}：{1}({2}cm);", sites[0], result, flag).Replace("(cm)", "");
                                        }
                                        #endregion
                                    }

                                    #endregion

                                    //水印数量;
                                    shapeCount++;//count;
                                }
                            }

                            // When Define1 asks for "数量", the count of counted pictures is
                            // appended after the other fields. Otherwise a count of zero sets
                            // ErrInfo but still writes whatever text was collected.
                            if (Define1.Contains("数量"))
                            {
                                content.Append(shapeCount);
                            }
                            else if (shapeCount == 0)
                            {
                                ksAns.ErrInfo = "未设置图片水印";
                            }

                            ksAns.KsAnswerTxt = content.ToString().Trim(';');
                        }
                        else if (wordPsEnu == WordPageSetupEnum.textpathOfPic)
                        {
                            #region 紧密型 & 艺术字;

                            // Unlike the picture-watermark branch, this one reads
                            // Range.ShapeRange, counts every picture without the position and
                            // visibility filters, and does not change SectionsNum.
                            Section section = doc.Sections[SectionsNum];
                            StringBuilder content = new StringBuilder();

                            Microsoft.Office.Interop.Word.ShapeRange shapes = section.Headers[GetHfByIndex(doc, HeaderFooterIndex)].Range.ShapeRange;
                            int shapeCount = 0;
                            foreach (Microsoft.Office.Interop.Word.Shape shape in shapes)
                            {
                                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                {
                                    #region "紧密型";

                                    shapeCount++;

                                    if (Define1.Contains("图片大小"))
                                    {
                                        // Height comes before width, both in points rounded to
                                        // whole numbers, for example "144*216|".
                                        content.Append(string.Format("{0}*{1}|", shape.Height.ToString("0"), shape.Width.ToString("0")));
                                    }
                                    if (Define1.Contains("图片颜色"))
                                    {
                                        content.Append(string.Format("{0}|", shape.PictureFormat.ColorType.ToString()));
                                    }

                                    #endregion
                                }
                            }

                            //个数
                            if (Define1.Contains("图片个数"))
                            {
                                // The count, the existence flag and the joined details are
                                // appended with no separator between them. For example, two
                                // pictures with "图片个数" and "是否存在" requested give "2True", followed
                                // by any size or colour text.
                                ksAns.KsAnswerTxt += shapeCount;
                            }
                            if (Define1.Contains("是否存在"))
                            {
                                ksAns.KsAnswerTxt += (shapeCount > 0);
                            }

                            ksAns.KsAnswerTxt += content.ToString().Trim('|');

                            #endregion
                        }
                        else if (wordPsEnu == WordPageSetupEnum.HeaderBuiltIn)
                        {
                            Section section = doc.Sections[SectionsNum];
                            // Content controls in the chosen header's range stand for inserted
                            // document parts. Their titles are listed, with "无" for an untitled
                            // control.
                            Word.ContentControls contentControls = section.Headers[GetHfByIndex(doc, HeaderFooterIndex)].Range.ContentControls;

                            string temp = "";
                            if (contentControls.Count > 0)
                            {
                                System.Text.StringBuilder content = new System.Text.StringBuilder();
                                foreach (Word.ContentControl ctrl in contentControls)
                                {
                                    content.Append(string.Format("{0}|", ctrl.Title == null ? "无" : ctrl.Title.ToString()));
                                }

                                temp = string.Format("|部件:{0}", content.ToString());

                            }
                            // The count comes first and the title list after it, for example
                            // "文档部件个数:2|部件:A|B|". With no controls only the count appears.
                            ksAns.KsAnswerTxt = string.Format("文档部件个数:{0}{1}", contentControls.Count, temp);
                        }
                        else
                        {
                            // Any enum value not handled by a branch above ends here.
                            ksAns.ErrInfo = "此属性解析未实现!";
                        }

                        break;
                }
            }
            catch
            {
                // Catches everything, including COM exceptions and parse failures in the Define
                // strings, and reports one generic message. The answer text may still hold partial
                // output.
                ksAns.ErrInfo = "无效属性信息";
            }

            // Every path that does not return early returns the same object, with whatever text,
            // description and error the branch set.
            return ksAns;
        }

        #region ==方法==

        /// <summary>
        /// 获取字段、页眉页脚枚举
        /// </summary>
        /// <param name="doc">doc</param>
        /// <param name="hfIndex">hfIndex</param>
        /// <returns></returns>
        private WdHeaderFooterIndex GetHfByIndex(_Document doc, int hfIndex)
        {
            // Maps 1 to the first page, 2 to odd pages and anything else to even pages. The
            // first-page and even-page slots are used only when the document-level PageSetup has
            // that option turned on. Otherwise, and for odd pages, the primary slot is returned.
            // For example, hfIndex 3 on a document without different odd and even pages gives
            // wdHeaderFooterPrimary.
            string strType = hfIndex == 1 ? "首页" : hfIndex == 2 ? "奇数页" : "偶数页";
            int ret = 1;
            if (strType.Equals("首页") && doc.PageSetup.DifferentFirstPageHeaderFooter != 0)
            {
                ret = 2;
            }
            if (strType.Equals("偶数页") && doc.PageSetup.OddAndEvenPagesHeaderFooter != 0)
            {
                ret = 3;
            }
            switch (ret)
            {
                case 2:
                    return WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                case 3:
                    return WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                default:
                    return WdHeaderFooterIndex.wdHeaderFooterPrimary;
            }
        }

        /// <summary>
        /// Uses the same mapping as GetHfByIndex, but checks a given section's PageSetup, so the
        /// answer follows that section's own first-page and odd/even options rather than the
        /// document-level ones.
        /// </summary>
        private WdHeaderFooterIndex GetSectionHfByIndex(Section sec, int hfIndex)
        {
            string strType = hfIndex == 1 ? "首页" : hfIndex == 2 ? "奇数页" : "偶数页";
            int ret = 1;
            if (strType.Equals("首页") && sec.PageSetup.DifferentFirstPageHeaderFooter != 0)
            {
                ret = 2;
            }
            if (strType.Equals("偶数页") && sec.PageSetup.OddAndEvenPagesHeaderFooter != 0)
            {
                ret = 3;
            }
            switch (ret)
            {
                case 2:
                    return WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                case 3:
                    return WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                default:
                    return WdHeaderFooterIndex.wdHeaderFooterPrimary;
            }
        }


        /// <summary>
        /// 通过SectionIndex关键字返回Section节下标
        /// </summary>
        private int GetSectionsOrPageNum(Word._Document doc, int type)
        {
            // type 0 asks for a section number and type 1 for a page number. With Define7 empty,
            // the configured SectionsNum (type 0) or -1 (type 1) is returned unchanged. Otherwise
            // a range is located from Define7 and Word is asked which section or page its active
            // end falls in.
            int num = type == 1 ? -1 : SectionsNum;
            if (!string.IsNullOrEmpty(Define7))//Define7:节号文字:SectionIndex标识符;
            {
                Range range = null;
                // For the "目录" anchor, the range covers the first half of the first table of
                // contents, so the section or page reported is where that half ends. With no table
                // of contents the range stays null.
                if (Define7.Equals("目录") && doc.TablesOfContents.Count > 0)
                {
                    Range temp = doc.TablesOfContents[1].Range;
                    object start = temp.Start;
                    // Halving the span keeps the range inside the table. For example, a table
                    // spanning positions 100 to 300 gives the range 100 to 200.
                    object end = temp.Start + (temp.End - temp.Start) / 2;
                    range = doc.Range(ref start, ref end);
                }
                // Because this is a separate if, a "目录" key also reaches the else branch below.
                // Its split yields a single element, so that branch leaves the range as set above.
                if (Define7.Equals("图表目录"))
                {
                    if (doc.TablesOfFigures.Count > 0)
                    {
                        Range temp = doc.TablesOfFigures[1].Range;
                        object start = temp.Start;
                        object end = temp.Start + (temp.End - temp.Start) / 2;
                        range = doc.Range(ref start, ref end);
                    }
                }
                else //Define7定位为saa.sad表达式:
                {
                    //Define7 saa.sad表达式 - 表达式支持纯数字,即表示：范围：开始段落及结束段落。(字串 + | + saa + | + sad)采用正则表达式方案（取消数字定位方案）
                    string[] temp = Define7.ToUpper().Replace(" ", "").Split(new string[] { "内容：", "|段落：", "##" }, StringSplitOptions.RemoveEmptyEntries);
                    // Define7 is upper-cased, stripped of spaces and split on "内容：", "|段落：" and
                    // "##". For example, "内容：第一章|段落：3##5" gives the text "第一章" and paragraphs 3 to
                    // 5. Fewer than three parts leaves the range unset.
                    if (temp.Length > 2)
                    {
                        int iSaa = Convert.ToInt32(temp[1]);
                        int iSad = Convert.ToInt32(temp[2]);
                        int pStart = 0, pEnd = 0;

                        #region 由于TOFTable和TOF的Paragraph计数方式与Paragraph计数方式不一致，需将TOFTable的页数和Word页数补齐。已逆序方式进行处理。
                        // All tables of contents and then all tables of figures are collected, and
                        // the loop below walks them last to first.
                        List<object> tempList = new List<object>();
                        for (int c = 1; c <= doc.TablesOfContents.Count; c++)
                        {
                            tempList.Add(doc.TablesOfContents[c]);
                        }
                        for (int c = 1; c <= doc.TablesOfFigures.Count; c++)
                        {
                            tempList.Add(doc.TablesOfFigures[c]);
                        }
                        // While the start paragraph lies before a table, both indexes are shifted
                        // by the number of paragraphs from the document start to that table's end.
                        // The walk stops at the first table that the start paragraph is not
                        // before.
                        for (int cnt = tempList.Count - 1; cnt >= 0; cnt--)
                        {
                            Range z = ((dynamic)tempList[cnt]).Range;
                            if (doc.Paragraphs[iSaa].Range.Start < z.Start)
                            {
                                // CalcuNum counts paragraphs from position 0 to the table end. For
                                // example, a table ending in paragraph 12 turns iSaa 3 into 15 and
                                // iSad 5 into 17.
                                long CalcuNum = doc.Range(0, z.End).Paragraphs.Count; //不是偏移量，是目录的段落数=偏移量(因为目录的Paragraphs计数不从0开始)：所以偏移之前的段落数 + 目录段落数(图/表)=偏移量
                                iSaa = (int)CalcuNum + iSaa;
                                iSad = (int)CalcuNum + iSad;
                            }
                            else
                            {
                                break;
                            }
                        }
                        #endregion

                        //边缘错位:
                        if (iSaa > doc.Paragraphs.Count)
                        {
                            // Indexes past the last paragraph are clamped to it, so a large iSad
                            // still selects up to the document end. Zero or negative indexes are
                            // not clamped.
                            iSaa = doc.Paragraphs.Count;
                        }
                        if (iSad > doc.Paragraphs.Count)
                        {
                            iSad = doc.Paragraphs.Count;
                        }

                        // The search range runs from the start of paragraph iSaa to the end of
                        // paragraph iSad.
                        pStart = doc.Paragraphs[iSaa].Range.Start;
                        pEnd = doc.Paragraphs[iSad].Range.End;
                        range = doc.Range(pStart, pEnd);

                        object oMissing = Missing.Value;
                        // The anchor text becomes a regex pattern with square brackets and
                        // parentheses escaped. Other regex characters keep their special meaning,
                        // and the pattern is the upper-cased text.
                        Regex reg = new Regex(temp[0].Replace("[", "\\[").Replace("]", "\\]").Replace("(", "\\(").Replace(")", "\\)"));
                        MatchCollection matchs = reg.Matches(range.Text);

                        if (matchs.Count > 0)
                        {
                            #region  //正则定位，取消数定位方式.
                            object oStart, oEnd;
                            // The first match is mapped back to document positions by adding its
                            // index to pStart. The length used is that of the anchor text, not of
                            // the match.
                            oStart = pStart + matchs[0].Index;
                            oEnd = pStart + matchs[0].Index + temp[0].Length;
                            Range matchRange = doc.Range(ref oStart, ref oEnd);
                            // The narrowed range is kept only when its text really contains the
                            // anchor. This guards against character offsets in the range text not
                            // lining up with document positions.
                            if (matchRange.Text.Contains(temp[0]))
                            {
                                range = matchRange;
                            }
                            else
                            {
                                //首次查找
                                oEnd = temp[0].Replace("\\r\\r", "\r\r");
                                // Otherwise Word's own Find runs on the paragraph range, with the
                                // literal sequence \r\r in the anchor turned into two real
                                // paragraph marks. A successful Find moves the range onto the
                                // found text, and a failed one leaves the range as the paragraph
                                // span.
                                range.Find.Execute(ref oEnd, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                            }
                            #endregion
                        }
                    }
                }
                if (type == 0)
                {
                    // wdActiveEndSectionNumber gives the section holding the range's end. A range
                    // that is still null here throws, which the caller's catch reports as an
                    // invalid property.
                    num = Convert.ToInt32(range.get_Information(Word.WdInformation.wdActiveEndSectionNumber));
                }
                else if (type == 1)
                {
                    // wdActiveEndAdjustedPageNumber gives the displayed page number, which takes
                    // page-numbering restarts into account.
                    num = Convert.ToInt32(range.get_Information(Word.WdInformation.wdActiveEndAdjustedPageNumber));
                }
            }
            return num;

        }

        /// <summary>
        /// 获取页眉内容
        /// </summary>
        /// <param name="doc">Word.Document</param>
        /// <param name="HeaderEnu">类型</param>
        /// <returns></returns>
        private string GetHeaderInfo(Word._Document doc, WordPageSetupEnum HeaderEnu)
        {
            // Relocates the section from Define7 before any header is read and stores it in the
            // shared SectionsNum. SectionNumber returns that value directly.
            SectionsNum = GetSectionsOrPageNum(doc, 0);
            if (HeaderEnu == WordPageSetupEnum.SectionNumber)
            {
                return SectionsNum.ToString();
            }

            string headerTxt = "";
            WdHeaderFooterIndex hfEnum = new WdHeaderFooterIndex();
            // Define8 "1" picks the slot from the document-level first-page and odd/even settings.
            // "2" uses the relocated section's own settings. Anything else maps HeaderFooterIndex
            // 1, 2 and 3 straight to primary, first page and even pages. Other index values leave
            // the enum at its zero value, which names no slot.
            if (Define8.Equals("1"))//脚本配置参数(处理PrimaryHeader/FooterText)
            {
                hfEnum = GetHfByIndex(doc, HeaderFooterIndex);
            }
            else if (Define8.Equals("2"))//脚本配置参数(处理PrimaryHeader/Footer:指向指定节)
            {
                hfEnum = GetSectionHfByIndex(doc.Sections[SectionsNum], HeaderFooterIndex);
            }
            else//其他配置参数：HeaderFooterIndex对应1、2、3时，取PrimaryHeader/FirstHeader/EvenHeader
            {
                switch (HeaderFooterIndex)
                {
                    case 1:
                        hfEnum = WdHeaderFooterIndex.wdHeaderFooterPrimary;
                        break;
                    case 2:
                        hfEnum = WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                        break;
                    case 3:
                        hfEnum = WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                        break;
                }
            }

            // Header text is cleaned of carriage returns, line feeds and cell markers (\a), so a
            // header holding only a paragraph mark yields an empty string.
            if (HeaderEnu == WordPageSetupEnum.HeaderText)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Text.Replace("\r", "").Replace("\n", "").Replace("\a", "");
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderTextRegex)
            {
                string temp = doc.Sections[SectionsNum].Headers[hfEnum].Range.Text.Replace("\r", "").Replace("\n", "").Replace("\a", "");
                // "日期" means the cleaned header must parse as a whole date with
                // Convert.ToDateTime, using the current culture. Any other Define1 is a
                // case-insensitive regex that may match anywhere in the text.
                if (Define1.Equals("日期"))//"yyyy-MM-dd"日期格式
                {
                    try
                    {
                        Convert.ToDateTime(temp);
                        headerTxt = "True";
                    }
                    catch
                    {
                        headerTxt = "False";
                    }
                }
                else
                {
                    Regex reg = new Regex(Define1, RegexOptions.IgnoreCase);
                    Match match = reg.Match(temp);
                    headerTxt = match.Success ? "True" : "False";
                }
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderLinkToPrevious)
            {
                // LinkToPrevious is a bool and is written as "True" or "False".
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].LinkToPrevious.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderTextShape)
            {
                foreach (Microsoft.Office.Interop.Word.Shape sha in doc.Sections[SectionsNum].Headers[hfEnum].Range.ShapeRange)
                {
                    // The per-shape try skips shapes that have no text frame, and any other shape
                    // that throws. Those add nothing and do not stop the loop.
                    try
                    {
                        // Both ASCII and full-width spaces are removed from the text and from
                        // Define1, and both are upper-cased before comparing.
                        if (sha.TextFrame.TextRange.Text.Replace(" ", "").Replace("　", "").ToUpper().Contains(Define1.Replace(" ", "").Replace("　", "").ToUpper()))
                        {
                            if (Define2.Contains("相对垂直位置"))
                            {
                                // This key selects RelativeVerticalPosition, so the vertical
                                // anchor is what gets reported.
                                headerTxt = headerTxt + sha.RelativeVerticalPosition.ToString() + "|";
                            }
                            if (Define2.Contains("垂直翻转"))
                            {
                                headerTxt = headerTxt + sha.VerticalFlip.ToString() + "|";
                            }
                            if (Define2.Contains("旋转"))
                            {
                                headerTxt = headerTxt + sha.Rotation + "|";
                            }
                            if (Define2.Contains("字体颜色"))
                            {
                                headerTxt = headerTxt + sha.TextFrame.TextRange.Font.TextColor.RGB + "|";
                            }
                        }
                    }
                    catch { }
                }
                // The "|" left after each appended value is trimmed only at the ends, so values
                // from several matching shapes stay separated.
                headerTxt = headerTxt.Trim('|');
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterText)
            {
                // Cleaned the same way as header text.
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].Range.Text.Replace("\r", "").Replace("\n", "").Replace("\a", "");
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterFields)
            {
                headerTxt = "";
                // Field codes are collected first from the footer range itself, then from text
                // inside shapes anchored in the footer. Each code ends with "|" and the trailing
                // one is not trimmed.
                foreach (Field fie in doc.Sections[SectionsNum].Footers[hfEnum].Range.Fields)
                {
                    headerTxt = headerTxt + fie.Code.Text + "|";
                }

                // Shapes are handled through dynamic because grouped shapes and single shapes
                // expose their text differently. The COM shape type number is mapped to
                // MsoShapeType so groups can be recognised by name.
                foreach (object o in doc.Sections[SectionsNum].Footers[hfEnum].Range.ShapeRange)
                {
                    dynamic shapeObj = o;
                    string cxShat = ((Microsoft.Office.Core.MsoShapeType)Convert.ToInt32(shapeObj.Type)).ToString();
                    if (cxShat.ToUpper().Contains("GROUP"))
                    {
                        // GroupItems is 1-based. Each grouped item's text fields are read inside
                        // their own try, so an item without a text frame is skipped and the rest
                        // of the group is still read.
                        int i = 1;
                        while (i <= shapeObj.GroupItems.Count)
                        {
                            try
                            {
                                foreach (object o2 in (System.Collections.IEnumerable)shapeObj.GroupItems[i].TextFrame.TextRange.Fields)
                                {
                                    Field fie = (Field)o2;
                                    headerTxt = headerTxt + fie.Code.Text + "|";
                                }
                            }
                            catch
                            {
                            }
                            i = i + 1;
                        }
                    }
                    else
                    {
                        try
                        {
                            // A single shape without a text frame throws here. The empty catch
                            // skips it and moves to the next shape.
                            foreach (object o2 in (System.Collections.IEnumerable)shapeObj.TextFrame.TextRange.Fields)
                            {
                                Field fie = (Field)o2;
                                headerTxt = headerTxt + fie.Code.Text + "|";
                            }
                        }
                        catch {; }
                    }
                }
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderFields)
            {
                headerTxt = "";
                // Header fields come only from the header range. Unlike footers, shapes in the
                // header are not searched.
                foreach (Field fie in doc.Sections[SectionsNum].Headers[hfEnum].Range.Fields)
                {
                    headerTxt = headerTxt + fie.Code.Text + "|";
                }
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterTextAlignment)
            {
                // Each footer paragraph adds its alignment name and a "|", in document order, so a
                // two-paragraph footer gives something like
                // "wdAlignParagraphCenter|wdAlignParagraphRight|".
                foreach (Paragraph para in doc.Sections[SectionsNum].Footers[hfEnum].Range.Paragraphs)
                {
                    headerTxt = headerTxt + para.Alignment.ToString() + "|";
                }
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageNumbersStyle)
            {
                // The page-number branches read the PageNumbers collection of the chosen footer or
                // header. PageNumberRestartNumberingAtSection and RestartNumberingAtSection read
                // the same property.
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.NumberStyle.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.StartingNumber)
            {

                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.PageNumberRestartNumberingAtSection)
            {
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.RestartNumberingAtSection.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.RestartNumberingAtSection)
            {
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.RestartNumberingAtSection.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageNumbersCount)
            {
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.Count.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterShowFirstPageNumber)
            {
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.ShowFirstPageNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderStartingNumber)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderPageNumberStyle)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].PageNumbers.NumberStyle.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterStartingNumber)
            {
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderShapeAlternativeText)
            {
                // Find_TextFrameNum is a 1-based index into the inline shapes of the header range.
                // An index past the end throws and is reported by the caller's catch.
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.InlineShapes[Find_TextFrameNum].AlternativeText;
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderShapeWidth)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.InlineShapes[Find_TextFrameNum].Width.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderShapeHeight)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.InlineShapes[Find_TextFrameNum].Height.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomWidth)
            {
                // The bottom border of the header range is read for width, colour and line style,
                // each written as its enum name or number.
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Borders[WdBorderType.wdBorderBottom].LineWidth.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomColor)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Borders[WdBorderType.wdBorderBottom].Color.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomStyle)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Borders[WdBorderType.wdBorderBottom].LineStyle.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderPoints)
            {
                // Font size, name and East Asian name come from the whole header range. A mixed
                // range yields Word's undefined value or an empty name rather than the first run's
                // value.
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Font.Size.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderFont)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Font.Name.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderFontNameFarEast)
            {
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Font.NameFarEast.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderProperties)
            {
                Word.Range r = doc.Sections[SectionsNum].Headers[hfEnum].Range;
                // Both property branches pass a header or footer range to
                // GetHeaderOrFooterProperties, which picks fields and their order from Define1.
                headerTxt += GetHeaderOrFooterProperties(r);
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterProperties)
            {
                Word.Range r = doc.Sections[SectionsNum].Footers[hfEnum].Range;
                headerTxt += GetHeaderOrFooterProperties(r);
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderTextAlignment)
            {
                // Alignment is read across all header paragraphs at once, so differing paragraphs
                // give Word's undefined value instead of a single alignment.
                headerTxt = doc.Sections[SectionsNum].Headers[hfEnum].Range.Paragraphs.Alignment.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageShapeStyleNum)
            {
                // Returns the footer's shape count, and the next branch lists those shapes' names
                // joined by "|".
                headerTxt = doc.Sections[SectionsNum].Footers[hfEnum].Shapes.Count.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageShapeStyle)
            {
                Microsoft.Office.Interop.Word.Shapes shas = doc.Sections[SectionsNum].Footers[hfEnum].Shapes;
                foreach (Microsoft.Office.Interop.Word.Shape sha in shas)
                {
                    headerTxt = headerTxt + sha.Name + "|";
                }
                headerTxt = headerTxt.Trim('|');
            }
            else if (HeaderEnu == WordPageSetupEnum.HeadersTextAll || HeaderEnu == WordPageSetupEnum.FootersTextAll)
            {
                // Starts from the header and swaps in the footer for FootersTextAll. Only carriage
                // returns are removed, so line feeds and cell markers are kept, unlike HeaderText
                // and FooterText.
                Microsoft.Office.Interop.Word.HeaderFooter header = doc.Sections[SectionsNum].Headers[hfEnum];

                if (HeaderEnu == WordPageSetupEnum.FootersTextAll)
                {
                    header = doc.Sections[SectionsNum].Footers[hfEnum];
                }
                headerTxt = header.Range.Text;
                if (!string.IsNullOrEmpty(headerTxt))
                {
                    headerTxt = headerTxt.Replace("\r", "");
                }

            }

            return headerTxt;
        }

        /// <summary>
        /// 获取页面边距设置
        /// </summary>
        /// <param name="doc">Word.Document</param>
        /// <param name="ksAns">KsAnswerOfString</param>
        /// <param name="wordPsEnu">WordPageSetupEnum</param>
        private void GetWordMargin(Word._Document doc, KsAnswerOfString ksAns, WordPageSetupEnum wordPsEnu)
        {

            // val starts at 0 so an unmatched enum value is reported as a converted zero. Each
            // case reads one PageSetup measurement of section SectionsNum.
            float val = 0;
            switch (wordPsEnu)
            {
                case WordPageSetupEnum.PaperWidth:
                    val = doc.Sections[SectionsNum].PageSetup.PageWidth;
                    break;
                case WordPageSetupEnum.PaperHeight:
                    val = doc.Sections[SectionsNum].PageSetup.PageHeight;
                    break;
                case WordPageSetupEnum.Page_TopMargin:
                    val = doc.Sections[SectionsNum].PageSetup.TopMargin;
                    break;
                case WordPageSetupEnum.Page_BottomMargin:
                    val = doc.Sections[SectionsNum].PageSetup.BottomMargin;
                    break;
                case WordPageSetupEnum.Page_LeftMargin:
                    val = doc.Sections[SectionsNum].PageSetup.LeftMargin;
                    break;
                case WordPageSetupEnum.Page_RightMargin:
                    val = doc.Sections[SectionsNum].PageSetup.RightMargin;
                    break;
                case WordPageSetupEnum.Page_GutterCm:
                    val = doc.Sections[SectionsNum].PageSetup.Gutter;
                    break;
                case WordPageSetupEnum.Page_HeaderDistanceCm:
                    val = doc.Sections[SectionsNum].PageSetup.HeaderDistance;
                    break;
                case WordPageSetupEnum.Page_FooterDistanceCm:
                    val = doc.Sections[SectionsNum].PageSetup.FooterDistance;
                    break;
            }
            ksAns.KsAnswerTxt = ScoringConst.PToCm(val).ToString();
            ksAns.KsAnswerDescription = " (单位:厘米) ";
        }

        #endregion

        /// <summary>
        /// 页眉/页脚的属性：Define1 中列出的每一项（内容、字体、西文字体、字号、加粗、倾斜、下划线、颜色、对齐）
        /// 按 Define1 中出现的顺序输出为“名称：值|”，最后去掉两端的“|”
        /// </summary>
        private string GetHeaderOrFooterProperties(Word.Range range)
        {
            // A null Define1 is treated as empty, so no property is requested and an empty string
            // is returned.
            string define = Define1 ?? string.Empty;
            // Each entry pairs the position of its keyword in Define1 with its output text.
            // Sorting on that position reproduces the order the caller wrote.
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            // Values are passed as functions so a COM property is read only when its keyword is
            // present. Only the first occurrence of a keyword, found by ordinal comparison, sets
            // its position.
            Action<string, Func<string>> add = (name, value) =>
            {
                int at = define.IndexOf(name, StringComparison.Ordinal);
                if (at >= 0)
                {
                    items.Add(new KeyValuePair<int, string>(at, string.Format("{0}：{1}", name, value())));
                }
            };
            // Content is the range text with carriage returns, line feeds, cell markers and
            // vertical tabs removed.
            add("内容", () => (range.Text ?? string.Empty).Replace("\r", "").Replace("\n", "").Replace("\a", "").Replace("\v", ""));
            // "西文字体" reports Font.Name, the font used for Latin text, while plain "字体" reports the
            // East Asian font name.
            add("西文字体", () => range.Font.Name);
            // 西文字体 also contains 字体, so 字体 counts only where it is not part of 西文字体.
            if (define.Replace("西文字体", "").Contains("字体"))
            {
                // Each "西文字体" is replaced by four spaces of the same length, so the position of
                // the standalone "字体" still matches Define1. For example, in "字号 西文字体 字体" it stays
                // at index 8, after 字号 at 0 and 西文字体 at 3.
                items.Add(new KeyValuePair<int, string>(define.Replace("西文字体", "    ").IndexOf("字体", StringComparison.Ordinal), string.Format("字体：{0}", range.Font.NameFarEast)));
            }
            add("字号", () => range.Font.Size.ToString());
            // Bold and italic are COM tri-states. Multiplying by -1 gives 1 for on and 0 for off,
            // while a mixed range's 9999999 becomes -9999999.
            add("加粗", () => (range.Font.Bold * -1).ToString());
            add("倾斜", () => (range.Font.Italic * -1).ToString());
            add("下划线", () => range.Font.Underline.ToString());
            add("颜色", () => range.Font.Color.ToString());
            add("对齐", () => range.ParagraphFormat.Alignment.ToString());
            // Entries are ordered by keyword position and joined with "|". For example, "字号 西文字体
            // 字体" gives "字号：10.5|西文字体：Times New Roman|字体：宋体".
            return string.Join("|", items.OrderBy(i => i.Key).Select(i => i.Value)).Trim('|');
        }
    }
}
