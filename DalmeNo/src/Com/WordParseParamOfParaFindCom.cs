/*
 * Reads formatting and content facts out of an open Word document and turns each one into an
 * answer string for a scoring check. GetKsAnswer first parses the requested property name into
 * WordParaFindEnum and checks the document and the paragraph limit. It then either hands the
 * request to WordParaFind or answers it inline from document-wide collections such as fields,
 * styles, indexes, footnotes, endnotes and comments. WordParaFind narrows the document to a
 * paragraph, to the whole text, or to the Count-th occurrence of a search text located by
 * GetDocRange, and reads one property of that range. For keyword-driven composite answers it calls
 * FindParaRangeCustomAttr, FindParaContentAttr or GetCustomAttr. All request parameters come from
 * inherited members (Para, Find, Define1, Define2, Count, OpvbKey), and WordParaFind briefly swaps
 * the member Find so that GetDocRange searches for the text it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using DalmeNo.Utils;
using Microsoft.Office.Core;
using DalmeNo.ParseParam;

namespace DalmeNo.Com
{
    /// <summary>
    ///根据段落编号及要查找的内容查找段落属性
    ///要查找的段落属性可能已经超出基类了，这时会按字符串来处理
    /// OpKeyValue里
    ///1 object:MSWord._Document类型
    ///2 Param1:段落数值
    ///3 Param2:要查找的内容
    /// PropKey:固定名称为“属性”，属性名称为基类中WordParaFindEnum枚举类型的名称
    /// PropKey:固定名称为“自定义属性”，属性组合
    /// </summary>
    class WordParseParamOfParaFindCom : AbstractWordParseParamOfParaFind
    {
        /// <summary>
        /// Fills a KsAnswerOfString so that KsAnswerTxt holds the answer, or ErrInfo says why no
        /// answer was produced. The checks run in a fixed order: the document type, then the
        /// property name, then the paragraph count and limit, then the per-property branches, each
        /// of which returns as soon as it has answered. Any exception thrown inside the branches
        /// lands in the final catch and becomes the generic error. Such exceptions include a COM
        /// failure, a non-numeric Define1 and an out-of-range collection index.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString returnObj = new KsAnswerOfString();
            // An 'as' cast gives null for any object that is not a Word _Document, and also for a
            // null argument, so both cases take the early return below.
            Microsoft.Office.Interop.Word._Document doc = obj as Microsoft.Office.Interop.Word._Document;
            if (doc == null)
            {
                returnObj.ErrInfo = "[WordParseParamOfParaFindCom]不是要求的MSWord._Document类型";
                return returnObj;
            }
            WordParaFindEnum wpfe = WordParaFindEnum.NotSupport;
            try
            {
                // The property key is matched to an enum member name with case ignored, so "font"
                // and "Font" pick the same branch. An unknown name makes Enum.Parse throw, and
                // that is folded into NotSupport. A numeric string is also accepted by Enum.Parse
                // and gives that value even when no member has it; no branch then matches, and the
                // end of the try reports an unsupported property.
                wpfe = (WordParaFindEnum)Enum.Parse(typeof(WordParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                wpfe = WordParaFindEnum.NotSupport;
            }
            if (wpfe == WordParaFindEnum.NotSupport)
            {
                returnObj.ErrInfo = "不支持的属性类型！";
                return returnObj;
            }
            try
            {
                // The paragraph checks run before any branch, so even document-wide questions such
                // as comment or field counts fail with the zero-paragraph message when Word
                // reports no paragraphs.
                int paraCount = doc.Paragraphs.Count;
                if (paraCount == 0)
                {
                    returnObj.ErrInfo = "段落数为0！";
                    return returnObj;
                }
                // A Para of zero or below means the whole document and is never rejected here;
                // only a positive Para beyond the last paragraph is. Example: with 4 paragraphs,
                // Para 5 returns this error, while Para 4 or -1 goes on.
                if (Para > 0 && Para > paraCount)
                {
                    returnObj.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return returnObj;
                }
                // Every property in this list is read from one range by WordParaFind. The range is
                // paragraph Para, or the whole document when Para is not positive, and it is
                // narrowed to the Count-th occurrence of Find when Find is not empty. A value
                // added here only gives an answer if WordParaFind handles it, either ahead of its
                // switch as IsExists is or in a case of the switch; otherwise the call comes back
                // with the unsupported-property error.
                if (wpfe == WordParaFindEnum.Font || wpfe == WordParaFindEnum.Font_Xw
                    || wpfe == WordParaFindEnum.FontColor || wpfe == WordParaFindEnum.Points
                    || wpfe == WordParaFindEnum.ColorIndex || wpfe == WordParaFindEnum.Bold
                    || wpfe == WordParaFindEnum.Italic || wpfe == WordParaFindEnum.Underline
                    || wpfe == WordParaFindEnum.UnderlineColor || wpfe == WordParaFindEnum.ColorIndex
                    || wpfe == WordParaFindEnum.IsExists || wpfe == WordParaFindEnum.FindBeforeAfterCharacter
                    || wpfe == WordParaFindEnum.HorizontalPositionRelativeToPage || wpfe == WordParaFindEnum.LineUnitBefore
                    || wpfe == WordParaFindEnum.LineUnitAfter || wpfe == WordParaFindEnum.LineSpacingRule_1
                    || wpfe == WordParaFindEnum.LineSpacingRule || wpfe == WordParaFindEnum.Alignment
                    || wpfe == WordParaFindEnum.KeepWithNext || wpfe == WordParaFindEnum.KeepTogether
                    || wpfe == WordParaFindEnum.HalfWidthPunctuationOnTopOfLine || wpfe == WordParaFindEnum.AddSpaceBetweenFarEastAndAlpha
                    || wpfe == WordParaFindEnum.AddSpaceBetweenFarEastAndDigit || wpfe == WordParaFindEnum.SpaceBefore
                    || wpfe == WordParaFindEnum.SpaceAfter || wpfe == WordParaFindEnum.CharacterFirstIndent
                    || wpfe == WordParaFindEnum.LineSpacingRule_2 || wpfe == WordParaFindEnum.FootnoteNumberStyle
                    || wpfe == WordParaFindEnum.SectionNumber || wpfe == WordParaFindEnum.AdjustedPageNumber
                    || wpfe == WordParaFindEnum.IsTextExistOfPage || wpfe == WordParaFindEnum.FontColorFromScheme
                    || wpfe == WordParaFindEnum.FontRBGColorFromScheme || wpfe == WordParaFindEnum.TwoLinesInOne
                    || wpfe == WordParaFindEnum.IsBorderBottomVisible || wpfe == WordParaFindEnum.CharacterLeftIndent
                    || wpfe == WordParaFindEnum.CharacterRealLeftIndent || wpfe == WordParaFindEnum.CharacterRightIndent
                    || wpfe == WordParaFindEnum.ParaStyle || wpfe == WordParaFindEnum.SpaceBeforeAuto
                    || wpfe == WordParaFindEnum.SpaceAfterAuto || wpfe == WordParaFindEnum.ParaNumberStyle
                    || wpfe == WordParaFindEnum.ParaNumberText || wpfe == WordParaFindEnum.ParaNumberFontSize
                    || wpfe == WordParaFindEnum.ParaNumberToInt || wpfe == WordParaFindEnum.ParaNumber_TrailingCharacter
                    || wpfe == WordParaFindEnum.ParaNumber_ListLevels || wpfe == WordParaFindEnum.FormulaSuperscript
                    || wpfe == WordParaFindEnum.FormulaSubscript || wpfe == WordParaFindEnum.FindColumns
                    || wpfe == WordParaFindEnum.FindColumnsEvenlySpaced || wpfe == WordParaFindEnum.OutlineLevel
                    || wpfe == WordParaFindEnum.PageBreakBefore || wpfe == WordParaFindEnum.WidowControl
                    || wpfe == WordParaFindEnum.PageNumber || wpfe == WordParaFindEnum.IsTextAndCanvasAtTheSamePage
                    || wpfe == WordParaFindEnum.BorderOutsideColor || wpfe == WordParaFindEnum.BorderLineWidth
                    || wpfe == WordParaFindEnum.BorderLineStyle || wpfe == WordParaFindEnum.BorderShadowFlag
                    || wpfe == WordParaFindEnum.FindColumnsSpacing || wpfe == WordParaFindEnum.FontScaling
                    || wpfe == WordParaFindEnum.FindColumnWidth || wpfe == WordParaFindEnum.FindColumnWidthOrder
                    || wpfe == WordParaFindEnum.FontSpacing || wpfe == WordParaFindEnum.CharAccent
                    || wpfe == WordParaFindEnum.Shading_Color || wpfe == WordParaFindEnum.Shading_ColorIndex
                    || wpfe == WordParaFindEnum.HighlightColor || wpfe == WordParaFindEnum.Shading_Texture
                    || wpfe == WordParaFindEnum.ShadingForegroundPattern_Color || wpfe == WordParaFindEnum.ShadingForegroundPattern_ColorIndex
                    || wpfe == WordParaFindEnum.ColLine || wpfe == WordParaFindEnum.TextShadowStyle
                    || wpfe == WordParaFindEnum.TextShadowType || wpfe == WordParaFindEnum.TextShadowInfo
                    || wpfe == WordParaFindEnum.FillTextEffect || wpfe == WordParaFindEnum.AllTextEffect
                    || wpfe == WordParaFindEnum.TextGlowStyle || wpfe == WordParaFindEnum.PaperOrientation
                    || wpfe == WordParaFindEnum.TextShadowForeColor || wpfe == WordParaFindEnum.FontPosition
                    || wpfe == WordParaFindEnum.ParaStyleDescription || wpfe == WordParaFindEnum.FitTextWidth
                    || wpfe == WordParaFindEnum.FitTextWidth_Character || wpfe == WordParaFindEnum.VerticalPositionRelativeToPage
                    || wpfe == WordParaFindEnum.TabStop_AllDescription || wpfe == WordParaFindEnum.CustomTab
                    || wpfe == WordParaFindEnum.CustomTabIsSame || wpfe == WordParaFindEnum.FindHyperlinkAddress
                    || wpfe == WordParaFindEnum.TextShadowOffset || wpfe == WordParaFindEnum.Orientation
                    || wpfe == WordParaFindEnum.FindCustomAttr || wpfe == WordParaFindEnum.FindParaContent
                    || wpfe == WordParaFindEnum.FindBreaksColumns)
                {
                    string errInfo = string.Empty;
                    // An empty errInfo means success even when the answer itself is empty; a
                    // non-empty one replaces the answer entirely.
                    string ksAnswer = WordParaFind(doc, Para, Find, wpfe, out errInfo);
                    if (!string.IsNullOrEmpty(errInfo))
                    {
                        returnObj.ErrInfo = errInfo;
                        return returnObj;
                    }
                    returnObj.KsAnswerTxt = ksAnswer;
                    return returnObj;
                }
                // The three comparison branches share one pattern. Each looks up Define1 and
                // Define2 separately inside Para, reports the first lookup error, and treats a
                // returned "0" as text that was not found. It answers "true" only when the two
                // values are equal as strings.
                if (wpfe == WordParaFindEnum.IsTwoTextInOnePage)
                {
                    string errInfo = string.Empty, errInfo1 = string.Empty;
                    // Both lookups run before either error is checked. WordParaFind gives "0"
                    // rather than an error for a missing text on PageNumber, so the "0" tests
                    // below are what detect absence.
                    string pageNumber1 = WordParaFind(doc, Para, Define1, WordParaFindEnum.PageNumber, out errInfo);
                    string pageNumber2 = WordParaFind(doc, Para, Define2, WordParaFindEnum.PageNumber, out errInfo1);
                    if (!string.IsNullOrWhiteSpace(errInfo))
                    {
                        returnObj.ErrInfo = errInfo;
                        return returnObj;
                    }
                    if (!string.IsNullOrWhiteSpace(errInfo1))
                    {
                        returnObj.ErrInfo = errInfo1;
                        return returnObj;
                    }
                    // A "0" comes back only when Define1 occurs nowhere in the scope. When Define1
                    // occurs fewer than Count times, GetDocRange falls back to the last occurrence
                    // it found, so this message is not reached in that case.
                    if (pageNumber1 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define1, Count);
                        return returnObj;
                    }
                    if (pageNumber2 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define2, Count);
                        return returnObj;
                    }
                    returnObj.KsAnswerTxt = pageNumber1 == pageNumber2 ? "true" : "false";
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsTwoTextInOneSection)
                {
                    string errInfo = string.Empty, errInfo1 = string.Empty;
                    // Same shape as the page test, but compares section numbers. WordParaFind
                    // clamps a found section number to at least 1, so "0" can only mean the text
                    // was missing.
                    string sectionNumber1 = WordParaFind(doc, Para, Define1, WordParaFindEnum.SectionNumber, out errInfo);
                    string sectionNumber2 = WordParaFind(doc, Para, Define2, WordParaFindEnum.SectionNumber, out errInfo1);
                    if (!string.IsNullOrWhiteSpace(errInfo))
                    {
                        returnObj.ErrInfo = errInfo;
                        return returnObj;
                    }
                    if (!string.IsNullOrWhiteSpace(errInfo1))
                    {
                        returnObj.ErrInfo = errInfo1;
                        return returnObj;
                    }
                    if (sectionNumber1 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define1, Count);
                        return returnObj;
                    }
                    if (sectionNumber2 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define2, Count);
                        return returnObj;
                    }
                    returnObj.KsAnswerTxt = sectionNumber1 == sectionNumber2 ? "true" : "false";
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsTwoTextSameHorizontalPosition)
                {
                    string errInfo = string.Empty, errInfo1 = string.Empty;
                    // Positions are compared as the two-decimal centimetre strings that
                    // WordParaFind produces, so two positions that round to the same hundredth
                    // compare equal. A real position that rounds to "0.00" stays distinct from the
                    // "0" not-found marker.
                    string DocHPR1 = WordParaFind(doc, Para, Define1, WordParaFindEnum.HorizontalPositionRelativeToPage, out errInfo);
                    string DocHPR2 = WordParaFind(doc, Para, Define2, WordParaFindEnum.HorizontalPositionRelativeToPage, out errInfo1);
                    if (!string.IsNullOrWhiteSpace(errInfo))
                    {
                        returnObj.ErrInfo = errInfo;
                        return returnObj;
                    }
                    if (!string.IsNullOrWhiteSpace(errInfo1))
                    {
                        returnObj.ErrInfo = errInfo1;
                        return returnObj;
                    }
                    if (DocHPR1 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define1, Count);
                        return returnObj;
                    }
                    if (DocHPR2 == "0")
                    {
                        returnObj.ErrInfo = string.Format("‘{0}’不存在第{1}处", Define2, Count);
                        return returnObj;
                    }
                    returnObj.KsAnswerTxt = DocHPR1 == DocHPR2 ? "true" : "false";
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.RangeParaContent)
                {
                    // Define1 is a paragraph span written "from-to", for example "2-5", and
                    // Define2 is a list of keywords separated by '|'. A Define1 without '-', or
                    // with non-numeric parts, throws and ends in the generic error at the bottom.
                    int index = Define1.IndexOf("-");
                    int from = Convert.ToInt32(Define1.Substring(0, index));
                    int to = Convert.ToInt32(Define1.Substring(index + 1));
                    int paracount = doc.Paragraphs.Count;
                    // A span that starts past the last paragraph is not an error: the answer is
                    // empty and only the description explains it. An end past the last paragraph
                    // is cut back, so "3-9" on a 5-paragraph document scans paragraphs 3 to 5.
                    if (paracount < from)
                    {
                        returnObj.KsAnswerTxt = "";
                        returnObj.KsAnswerDescription = string.Format("文档共{0}段，第{1}-{2}不存在", paracount, from, to);
                        return returnObj;
                    }
                    if (to > paracount) to = paracount;
                    string findtxt = "";
                    List<string> keywords = Define2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    for (int i = from; i <= to; i++)
                    {
                        // Spaces and line breaks are dropped before matching, so the keyword "第一章"
                        // also matches "第 一 章". When the paragraph holds shapes, the name of the
                        // ShapeRange Type value is appended to the text, which lets a keyword
                        // equal to that type name match the paragraph.
                        string paratxt = doc.Paragraphs[i].Range.Text.Replace(" ", "").Replace("\r", "").Replace("\n", "");
                        if (doc.Paragraphs[i].Range.ShapeRange.Count > 0)
                        {
                            paratxt += doc.Paragraphs[i].Range.ShapeRange.Type;
                        }
                        // Keywords are tried from last to first, and at most one keyword is taken
                        // per paragraph. A taken keyword is removed so that it cannot be reported
                        // twice, and case is ignored. Example: with keywords "A|B", paragraph 3
                        // containing both and paragraph 4 containing A, paragraph 3 yields B,
                        // paragraph 4 yields A, and the answer is "B|A". The answer thus records
                        // the order in which the keywords were met.
                        for (int j = keywords.Count - 1; j >= 0; j--)
                        {
                            if (paratxt.ToUpper().Contains(keywords[j].ToUpper()))
                            {
                                findtxt += string.Format("{0}|", keywords[j]);
                                keywords.RemoveAt(j);
                                break;
                            }
                        }
                        // Scanning stops early once every keyword has been found.
                        if (keywords.Count == 0) break;
                    }
                    returnObj.KsAnswerTxt = findtxt.Trim('|');
                    returnObj.KsAnswerDescription = string.Format("在{0}-{1}段顺序查找指定内容‘{2}’", from, to, Define2);
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsOnePage)
                {
                    // IsOnePage builds its own answer object, so it ignores Para and anything
                    // already set on returnObj.
                    returnObj = IsOnePage(doc, Define1, Define2);
                    return returnObj;
                }
                // These branches look up the style whose local name equals Find with spaces
                // ignored; Para plays no part, and Count only selects a border side. When no such
                // style exists, the answer is an empty string with no error, unlike the
                // line-spacing group further down.
                if (wpfe == WordParaFindEnum.StyleFont || wpfe == WordParaFindEnum.StyleFontWest
                    || wpfe == WordParaFindEnum.StyleBold || wpfe == WordParaFindEnum.StylePoints
                    || wpfe == WordParaFindEnum.StyleAlignment || wpfe == WordParaFindEnum.StyleCharacterFirstIndent
                    || wpfe == WordParaFindEnum.StyleFontColor || wpfe == WordParaFindEnum.StyleLineUnitBefore
                    || wpfe == WordParaFindEnum.StyleLineUnitAfter || wpfe == WordParaFindEnum.StyleSpaceBefore
                    || wpfe == WordParaFindEnum.StyleSpaceAfter || wpfe == WordParaFindEnum.StyleKeepWithNext
                    || wpfe == WordParaFindEnum.StyleOutlineLevel || wpfe == WordParaFindEnum.StyleBorderSideColor
                    || wpfe == WordParaFindEnum.StyleShadingBackColor || wpfe == WordParaFindEnum.StyleSideLineWidth
                    || wpfe == WordParaFindEnum.StyleSideLineStyle || wpfe == WordParaFindEnum.StyleParaNumberStyle
                    || wpfe == WordParaFindEnum.StyleParaDescription)
                {
                    returnObj.KsAnswerTxt = "";
                    Microsoft.Office.Interop.Word.Style style = GetStyle(doc);
                    if (style != null)
                    {
                        switch (wpfe)
                        {
                            case WordParaFindEnum.StyleFont:
                                returnObj.KsAnswerTxt = style.Font.NameFarEast;
                                break;
                            case WordParaFindEnum.StyleFontWest:
                                returnObj.KsAnswerTxt = style.Font.Name;
                                break;
                            case WordParaFindEnum.StyleBold:
                                // A Bold value of -1, Word's true, reads as "true"; any other
                                // value reads as "false".
                                returnObj.KsAnswerTxt = style.Font.Bold == -1 ? "true" : "false";
                                break;
                            case WordParaFindEnum.StylePoints:
                                returnObj.KsAnswerTxt = style.Font.Size.ToString();
                                break;
                            case WordParaFindEnum.StyleAlignment:
                                returnObj.KsAnswerTxt = style.ParagraphFormat.Alignment.ToString();
                                break;
                            case WordParaFindEnum.StyleCharacterFirstIndent:
                                returnObj.KsAnswerTxt = style.ParagraphFormat.CharacterUnitFirstLineIndent.ToString();
                                break;
                            case WordParaFindEnum.StyleFontColor:
                                // The colour is the RGB value of the style font's text colour,
                                // written as a decimal integer.
                                returnObj.KsAnswerTxt = style.Font.TextColor.RGB.ToString();
                                break;
                            case WordParaFindEnum.StyleLineUnitBefore:
                                returnObj.KsAnswerTxt = style.ParagraphFormat.LineUnitBefore.ToString();
                                break;
                            case WordParaFindEnum.StyleLineUnitAfter:
                                returnObj.KsAnswerTxt = style.ParagraphFormat.LineUnitAfter.ToString();
                                break;
                            case WordParaFindEnum.StyleSpaceBefore:
                                // When the point spacing is zero, the answer is replaced by the
                                // line-unit spacing divided by 12 and rounded to one decimal; for
                                // example, a line-unit value of 6 gives "0.5".
                                float STYLE_SpaceBefore = style.ParagraphFormat.SpaceBefore;
                                string STYLE_SpaceBeforeText = STYLE_SpaceBefore.ToString();
                                if (IsEqualFloat(STYLE_SpaceBefore, 0f))
                                {
                                    STYLE_SpaceBeforeText = Math.Round(style.ParagraphFormat.LineUnitBefore / 12f, 1).ToString();
                                }
                                returnObj.KsAnswerTxt = STYLE_SpaceBeforeText.ToString();
                                break;
                            case WordParaFindEnum.StyleSpaceAfter:
                                float STYLE_SpaceAfter = style.ParagraphFormat.SpaceAfter;
                                string STYLE_SpaceAfterText = STYLE_SpaceAfter.ToString();
                                if (IsEqualFloat(STYLE_SpaceAfter, 0f))
                                {
                                    STYLE_SpaceAfterText = Math.Round(style.ParagraphFormat.LineUnitAfter / 12f, 1).ToString();
                                }
                                returnObj.KsAnswerTxt = STYLE_SpaceAfterText.ToString();
                                break;
                            case WordParaFindEnum.StyleKeepWithNext:
                                // Word reports a true KeepWithNext as -1, so negating it turns on
                                // into "1" and off into "0".
                                returnObj.KsAnswerTxt = (style.ParagraphFormat.KeepWithNext * -1).ToString();
                                break;
                            case WordParaFindEnum.StyleOutlineLevel:
                                returnObj.KsAnswerTxt = style.ParagraphFormat.OutlineLevel.ToString();
                                break;
                            case WordParaFindEnum.StyleBorderSideColor:
                                // Count picks the border side through GetBoderType; any Count
                                // outside 1 to 8 reads the bottom border.
                                WdBorderType cbt = GetBoderType(Count);
                                returnObj.KsAnswerTxt = style.Borders[cbt].Color.ToString();
                                break;
                            case WordParaFindEnum.StyleShadingBackColor:
                                WdBorderType ct2 = GetBoderType(Count);
                                returnObj.KsAnswerTxt = style.Shading.BackgroundPatternColor.ToString();
                                break;
                            case WordParaFindEnum.StyleSideLineWidth:
                                WdBorderType cbt1 = GetBoderType(Count);
                                returnObj.KsAnswerTxt = style.Borders[cbt1].LineWidth.ToString();
                                break;
                            case WordParaFindEnum.StyleSideLineStyle:
                                WdBorderType cbt2 = GetBoderType(Count);
                                returnObj.KsAnswerTxt = style.Borders[cbt2].LineStyle.ToString();
                                break;
                            case WordParaFindEnum.StyleParaNumberStyle:
                                // Only the first level of the style's list template is read,
                                // whatever level the style itself is linked to.
                                returnObj.KsAnswerTxt = style.ListTemplate.ListLevels[1].NumberStyle.ToString();
                                break;
                            case WordParaFindEnum.StyleParaDescription:
                                // Line breaks are removed so that the description fits on one
                                // answer line.
                                returnObj.KsAnswerTxt = style.Description.Replace("\r", "").Replace("\n", "");
                                break;
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.StyleProperties)
                {
                    // Define1 lists the wanted style properties as keywords; GetStyleProperties
                    // turns each one into a "label：value" segment.
                    returnObj.KsAnswerTxt = GetStyleProperties(doc, Define1);
                    return returnObj;
                }
                // Unlike the earlier style group, a missing style here sets ErrInfo instead of
                // answering with an empty string.
                if (wpfe == WordParaFindEnum.StyleLineSpace || wpfe == WordParaFindEnum.StyleLineSpacingRule
                    || wpfe == WordParaFindEnum.StyleLeftIndent)
                {
                    Microsoft.Office.Interop.Word.Style style1 = GetStyle(doc);
                    if (style1 != null)
                    {
                        switch (wpfe)
                        {
                            case WordParaFindEnum.StyleLineSpace:
                                returnObj.KsAnswerTxt = style1.ParagraphFormat.LineSpacing.ToString();
                                break;
                            case WordParaFindEnum.StyleLineSpacingRule:
                                returnObj.KsAnswerTxt = style1.ParagraphFormat.LineSpacingRule.ToString();
                                break;
                            case WordParaFindEnum.StyleLeftIndent:
                                returnObj.KsAnswerTxt = style1.ParagraphFormat.LeftIndent.ToString();
                                break;
                        }
                    }
                    else
                    {
                        returnObj.ErrInfo = "未找到指定样式的属性值";
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsFieldRefExist)
                {
                    returnObj.KsAnswerTxt = "false";
                    // Only REF fields are examined. The filtered text is assigned back to the
                    // field result, so the document itself is changed before the comparison is
                    // made.
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        if (field.Type == WdFieldType.wdFieldRef)
                        {
                            field.Result.Text = StringFilter(field.Result.Text);
                            // A match is accepted either as written or with every space removed
                            // from both sides, so a Find of "图 1" matches a result of "图1".
                            if (field.Result.Text.Contains(Find) || field.Result.Text.Replace(" ", "").Contains(Find.Replace(" ", "")))
                            {
                                returnObj.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.AllFieldRefText)
                {
                    // Every REF result is appended with a trailing '|', so two fields "A" and "B"
                    // give "A|B|". The StringFilter replacement is also written back into the
                    // document here.
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        if (field.Type == WdFieldType.wdFieldRef)
                        {
                            field.Result.Text = StringFilter(field.Result.Text);
                            returnObj.KsAnswerTxt += field.Result.Text + "|";
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsFieldSequenceExist)
                {
                    // When Define1 contains "内容", the branch returns the text of the matched
                    // field's paragraph instead of true or false. In that mode an unmatched search
                    // leaves an empty answer rather than "false".
                    bool isText = Define1.Contains("内容");
                    string answer = isText ? "" : "false";
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        if (field.Type != WdFieldType.wdFieldSequence)
                        {
                            continue;
                        }
                        // The sequence number to match is Define2 when it is given, otherwise
                        // Count, and it is compared with the field result as text. Example: Find
                        // "图" with Count 2 matches a SEQ field whose code contains "图" and whose
                        // result reads "2".
                        string count = string.IsNullOrEmpty(Define2) ? Count.ToString() : Define2;
                        if (field.Code.Text.Contains(Find) && field.Result.Text.Equals(count))
                        {
                            if (Define1.Contains("内容"))
                            {
                                // Carriage returns, line feeds and the control characters with
                                // codes 7 and 11 are stripped from the paragraph text. The
                                // formatting segments from FindParaRangeCustomAttr are then
                                // appended, with Define1 serving there as the keyword list.
                                answer = field.Result.Paragraphs[1].Range.Text.Replace("\r", "").Replace("\u0007", "").Replace("\n", "").Replace("\u000B", "") + "|";
                                answer += FindParaRangeCustomAttr(field.Result.Paragraphs[1].Range, Define1);
                                answer = answer.Trim('|');
                            }
                            else
                            {
                                answer = "true";
                            }
                            break;
                        }
                    }
                    // The text-box pass runs whenever the body pass did not give "true", and it
                    // always runs in text mode, so in text mode a matching text box replaces a
                    // body match. This pass compares the field result with Count only and does not
                    // look at Define2.
                    if (answer != "true" || isText)
                    {
                        foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                        {
                            // Any exception while reading a shape, its text frame or its fields
                            // skips that shape and moves on to the next one.
                            try
                            {
                                if (shape.TextFrame == null)
                                {
                                    continue;
                                }
                                foreach (Microsoft.Office.Interop.Word.Field field in shape.TextFrame.TextRange.Fields)
                                {
                                    if (field.Type != WdFieldType.wdFieldSequence || !field.Code.Text.Contains(Find) || !field.Result.Text.Equals(Count.ToString()))
                                    {
                                        continue;
                                    }
                                    if (isText)
                                    {
                                        // In text mode the answer is the whole text-box text. When
                                        // Define1 contains "对齐", the alignment of the field's
                                        // paragraph is appended after a '|'.
                                        answer = shape.TextFrame.TextRange.Text.Replace("\r", "").Replace("\n", "");
                                        if (Define1.Contains("对齐"))
                                        {
                                            answer += "|" + field.Result.Paragraphs[1].Format.Alignment;
                                        }
                                    }
                                    else
                                    {
                                        answer = "true";
                                    }
                                    break;
                                }
                            }
                            catch { continue; }
                        }
                    }
                    returnObj.KsAnswerTxt = answer;
                    return returnObj;
                }
                // These three modes walk every field in document order, with n as the field's
                // 1-based position. GetFieldCodeByIndex returns the code of the Count-th field
                // only if that code contains Find, and otherwise leaves the answer unset.
                // GetFieldCodeOfAll joins the codes that contain Find; GetFieldResultOfAll joins
                // the results of fields whose result or code contains Find.
                if (wpfe == WordParaFindEnum.GetFieldCodeByIndex || wpfe == WordParaFindEnum.GetFieldCodeOfAll || wpfe == WordParaFindEnum.GetFieldResultOfAll)
                {
                    int n = 0;
                    StringBuilder fieldText = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        n++;
                        // A field that throws while being read is skipped, but it has already been
                        // counted in n, so positions still follow the document order.
                        try
                        {
                            if (wpfe == WordParaFindEnum.GetFieldCodeByIndex && field.Code.Text.Contains(Find) && n.Equals(Count))
                            {
                                returnObj.KsAnswerTxt = field.Code.Text;
                                return returnObj;
                            }
                            if (wpfe == WordParaFindEnum.GetFieldCodeOfAll && field.Code.Text.Contains(Find))
                            {
                                fieldText.Append(field.Code.Text);
                            }
                            else if (wpfe == WordParaFindEnum.GetFieldResultOfAll && (field.Result.Text.Contains(Find) || field.Code.Text.Contains(Find)))
                            {
                                fieldText.Append(field.Result.Text);
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    // Form feeds, carriage returns and line feeds are removed, and each tab
                    // becomes the two characters backslash and t, so the joined text stays on one
                    // line.
                    fieldText = fieldText.Replace("\u000C", "").Replace("\r", "").Replace("\n", "").Replace("\t", "\\t");
                    if (wpfe == WordParaFindEnum.GetFieldCodeOfAll || wpfe == WordParaFindEnum.GetFieldResultOfAll)
                    {
                        if (string.IsNullOrWhiteSpace(Define1))
                        {
                            returnObj.KsAnswerTxt = fieldText.ToString();
                        }
                        else
                        {
                            // Define1 holds regular expressions separated by "||". The patterns
                            // and the field text are both upper-cased and stripped of spaces
                            // before matching.
                            string[] findlist = Define1.ToUpper().Replace(" ", "").Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                            string fullTxt = fieldText.ToString().ToUpper().Replace(" ", "");

                            foreach (string item in findlist)
                            {
                                string txt = fullTxt;
                                string isfind = "false";
                                Regex r = new Regex(item);
                                int fcount = 0;
                                int loopcount = 0;
                                // Each pattern is tested on windows of 350 characters, moving to
                                // the next window only while fewer than Count matches were seen
                                // and more text remains. The count is per window, not summed: with
                                // Count 2 and one match in each of two windows, the answer is
                                // "false". At most 12 windows are checked, since the loop stops
                                // once loopcount passes 10. A Count of 0 or less passes on the
                                // first window.
                                while (txt.Length > 0)
                                {
                                    MatchCollection mc = r.Matches(txt.Length > 350 ? txt.Substring(0, 350) : txt);
                                    fcount = mc.Count;
                                    if (fcount >= Count || txt.Length <= 350 || loopcount > 10) break;
                                    // txt is a copy for this pattern, so the next pattern in
                                    // findlist starts again from the full field text.
                                    txt = txt.Substring(350);
                                    loopcount++;
                                }
                                // Each pattern yields "true" or "false" in Define1 order, and the
                                // results are joined by '|'. For example, two patterns where only
                                // the first reaches Count give "true|false".
                                if (fcount >= Count)
                                {
                                    isfind = "true";
                                }
                                returnObj.KsAnswerTxt += isfind + "|";
                            }
                            returnObj.KsAnswerTxt = returnObj.KsAnswerTxt.Trim('|');
                            returnObj.KsAnswerDescription = string.Format("是否包含域{0}", Define1);
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsFieldEmbedOrLinkExist)
                {
                    returnObj.KsAnswerTxt = "";
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        // Only embedded and linked objects are considered, matched by their OLE
                        // ProgID containing Find. With a non-empty Find the first match ends the
                        // loop. An empty Find is contained in every ProgID, so all such objects
                        // are listed, separated by ';'.
                        if ((field.Type == WdFieldType.wdFieldEmbed || field.Type == WdFieldType.wdFieldLink) && field.OLEFormat.ProgID.Contains(Find))
                        {
                            returnObj.KsAnswerTxt += field.OLEFormat.ProgID + ";";
                            if (Find != "")
                            {
                                break;
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = returnObj.KsAnswerTxt.Trim(';');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsFieldEmbedOrLinkCodeText)
                {
                    returnObj.KsAnswerTxt = "";
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        if (field.Type == WdFieldType.wdFieldEmbed || field.Type == WdFieldType.wdFieldLink)
                        {
                            // Every embed or link field code is listed, each followed by '|'; Find
                            // is not consulted here.
                            returnObj.KsAnswerTxt += field.Code.Text + "|";
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsDisplayAsIcon)
                {
                    returnObj.KsAnswerTxt = "";
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        // The match is on the icon label, and the answer is the DisplayAsIcon
                        // value as Word reports it, one per match, separated by ';'.
                        if ((field.Type == WdFieldType.wdFieldEmbed || field.Type == WdFieldType.wdFieldLink) && field.OLEFormat.IconLabel.Contains(Find))
                        {
                            returnObj.KsAnswerTxt += field.OLEFormat.DisplayAsIcon + ";";
                            if (Find != "")
                            {
                                break;
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = returnObj.KsAnswerTxt.Trim(';');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.FieldEmbedOrLinkIconLable)
                {
                    returnObj.KsAnswerTxt = "";
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        // Objects are matched by ProgID, as in IsFieldEmbedOrLinkExist, but the
                        // answer is the icon label.
                        if ((field.Type == WdFieldType.wdFieldEmbed || field.Type == WdFieldType.wdFieldLink) && field.OLEFormat.ProgID.Contains(Find))
                        {
                            returnObj.KsAnswerTxt += field.OLEFormat.IconLabel + ";";
                            if (Find != "")
                            {
                                break;
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = returnObj.KsAnswerTxt.Trim(';');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.FieldIndexEntryCount)
                {
                    returnObj.KsAnswerTxt = "false";
                    // Because .+ is greedy, the group runs from the first quote after "XE " to the
                    // last quote that is followed by a space; for the code ' XE "Apple" ' the
                    // entry is "Apple". Only entries exactly equal to Find are counted. The answer
                    // is the count, for example "0" when none match, so the initial "false" never
                    // survives.
                    Regex regex = new Regex("XE \"(.+)\" ");
                    int count = 0;
                    foreach (Microsoft.Office.Interop.Word.Field field in doc.Fields)
                    {
                        if (field.Type == WdFieldType.wdFieldIndexEntry)
                        {
                            Match match = regex.Match(field.Code.Text);
                            if (match.Success && match.Groups[1].ToString().Equals(Find))
                            {
                                count++;
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = count.ToString();
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IsTestExistInIndex)
                {
                    returnObj.KsAnswerTxt = "false";
                    // The answer becomes "true" as soon as the text of any index contains Find,
                    // compared case-sensitively.
                    foreach (Microsoft.Office.Interop.Word.Index index in doc.Indexes)
                    {
                        if (index.Range.Text.Contains(Find))
                        {
                            returnObj.KsAnswerTxt = "true";
                            break;
                        }
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IndexInfo)
                {
                    // Count is the 1-based position of the index to describe. The answer lists
                    // seven index settings as name:value pairs joined by '|'.
                    if (doc.Indexes.Count >= Count)
                    {
                        var dicIndex = doc.Indexes[Count];
                        returnObj.KsAnswerTxt = string.Format("HeadingSeparator:{0}|Type:{1}|RightAlignPageNumbers:{2}|NumberOfColumns:{3}|SortBy:{4}|IndexLanguage:{5}|TabLeader:{6}",
                            dicIndex.HeadingSeparator, dicIndex.Type, dicIndex.RightAlignPageNumbers, dicIndex.NumberOfColumns, dicIndex.SortBy, dicIndex.IndexLanguage, dicIndex.TabLeader);
                    }
                    else
                    {
                        returnObj.ErrInfo = string.Format("文档中索引总数{0}小于{1}", doc.Indexes.Count, Count);
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.IndexText)
                {
                    if (doc.Indexes.Count > 0)
                    {
                        foreach (Microsoft.Office.Interop.Word.Index index in doc.Indexes)
                        {
                            // Paragraph marks in each index become '|', and the texts of several
                            // indexes are run together without a separator between them.
                            returnObj.KsAnswerTxt += index.Range.Text.Replace("\r", "|");
                        }
                    }
                    else
                    {
                        returnObj.KsAnswerTxt = "无索引";
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.FootnotesText)
                {
                    StringBuilder footnotesBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Footnote footnote in doc.Footnotes)
                    {
                        // A blank Find takes every footnote. Otherwise a footnote is chosen by the
                        // paragraph that holds its reference mark, with spaces removed and case
                        // ignored on that paragraph; Find itself is only upper-cased. Each chosen
                        // footnote text goes on its own line.
                        if (string.IsNullOrWhiteSpace(Find) || footnote.Reference.Paragraphs[1].Range.Text.Replace(" ", "").ToUpper().Contains(Find.ToUpper()))
                        {
                            footnotesBuilder.AppendLine(footnote.Range.Text);
                        }
                    }
                    returnObj.KsAnswerTxt = footnotesBuilder.ToString();
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.Footnotes_NumberStyle2)
                {
                    // The first footnote whose own text contains Find decides the answer; if no
                    // footnote matches, an error is reported.
                    foreach (Microsoft.Office.Interop.Word.Footnote footnote in doc.Footnotes)
                    {
                        if (footnote.Range.Text.Contains(Find))
                        {
                            returnObj.KsAnswerTxt = footnote.Reference.FootnoteOptions.NumberStyle.ToString();
                            return returnObj;
                        }
                    }
                    returnObj.ErrInfo = "未找到指定文本所在的脚注";
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.EndnotesText)
                {
                    StringBuilder endnotesBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Endnote endnote in doc.Endnotes)
                    {
                        if (string.IsNullOrWhiteSpace(Find) || endnote.Reference.Paragraphs[1].Range.Text.Replace(" ", "").ToUpper().Contains(Find.ToUpper()))
                        {
                            endnotesBuilder.AppendLine(endnote.Range.Text);
                        }
                    }
                    returnObj.KsAnswerTxt = endnotesBuilder.ToString();
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.EndnotesNumber)
                {
                    StringBuilder answerBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Endnote endnote in doc.Endnotes)
                    {
                        if (!endnote.Range.Text.Contains(Find))
                        {
                            continue;
                        }
                        // For each endnote whose text contains Find, the Define1 keywords choose
                        // the parts to report: number format, starting number and numbering rule,
                        // each followed by '|'.
                        if (Define1.Contains("编号格式"))
                        {
                            answerBuilder.Append(endnote.Range.EndnoteOptions.NumberStyle.ToString() + "|");
                        }
                        if (Define1.Contains("起始编号"))
                        {
                            answerBuilder.Append(endnote.Range.EndnoteOptions.StartingNumber + "|");
                        }
                        if (Define1.Contains("编号规则"))
                        {
                            answerBuilder.Append(endnote.Range.EndnoteOptions.NumberingRule.ToString() + "|");
                        }
                        // The content test runs only when Define1 contains "查询Note内容". With
                        // "正文引用处" it reads the paragraph that holds the reference mark instead of
                        // the note's first paragraph.
                        if (!Define1.Contains("查询Note内容"))
                        {
                            continue;
                        }
                        string noteStr = "";
                        noteStr = !Define1.Contains("正文引用处") ? endnote.Range.Paragraphs[1].Range.Text : endnote.Reference.Paragraphs[1].Range.Text;
                        int na = 0;
                        // Define2 is a '|' list of pieces that must all occur in that text, and
                        // the placeholder #编号# is replaced by the character with code 2. The loop
                        // stops at the first missing piece, so na equals the piece count only when
                        // every piece was found. Example: Define2 "#编号#|参考" with both present
                        // gives "应用格式：True".
                        for (int n = 0; n < Define2.Split('|').Length; n++)
                        {
                            string str = Define2.Split('|')[n];
                            if (str == "#编号#")
                            {
                                str = System.Convert.ToString('\u0002');
                            }
                            if (noteStr.Contains(str))
                            {
                                na = na + 1;
                            }
                            else
                                break;
                        }
                        answerBuilder.Append(string.Format("应用格式：{0}|", ((Define2.Split('|')).Length == na).ToString()));
                    }
                    returnObj.KsAnswerTxt = answerBuilder.ToString().Trim('|');
                    return returnObj;
                }
                // Footnote counterpart of EndnotesNumber, with the same Define1 keywords and the
                // same Define2 piece test.
                if (wpfe == WordParaFindEnum.FootnotesNumber)
                {
                    StringBuilder answerBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Footnote footnote in doc.Footnotes)
                    {
                        if (!footnote.Range.Text.Contains(Find))
                        {
                            continue;
                        }
                        if (Define1.Contains("编号格式"))
                        {
                            answerBuilder.Append(footnote.Range.FootnoteOptions.NumberStyle.ToString() + "|");
                        }
                        if (Define1.Contains("起始编号"))
                        {
                            answerBuilder.Append(footnote.Range.FootnoteOptions.StartingNumber + "|");
                        }
                        if (Define1.Contains("编号规则"))
                        {
                            answerBuilder.Append(footnote.Range.FootnoteOptions.NumberingRule.ToString() + "|");
                        }
                        if (!Define1.Contains("查询Note内容"))
                        {
                            continue;
                        }
                        string noteStr = "";
                        noteStr = !Define1.Contains("正文引用处") ? footnote.Range.Paragraphs[1].Range.Text : footnote.Reference.Paragraphs[1].Range.Text;
                        int na = 0;
                        for (int n = 0; n < Define2.Split('|').Length; n++)
                        {
                            string str = Define2.Split('|')[n];
                            if (str == "#编号#")
                            {
                                str = System.Convert.ToString('\u0002');
                            }
                            if (noteStr.Contains(str))
                            {
                                na = na + 1;
                            }
                            else
                                break;
                        }
                        answerBuilder.Append(string.Format("应用格式：{0}|", ((Define2.Split('|')).Length == na).ToString()));
                    }
                    returnObj.KsAnswerTxt = answerBuilder.ToString().Trim('|');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.FootnotesProps)
                {
                    StringBuilder footnoteBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Footnote footnote in doc.Footnotes)
                    {
                        // A footnote qualifies when its own text contains Find, or when its
                        // reference paragraph, stripped of spaces and upper-cased, contains the
                        // upper-cased Find. The Define1 keywords select location, alignment,
                        // colour and text, and these are appended in that fixed order.
                        if (footnote.Range.Text.Contains(Find) || footnote.Reference.Paragraphs[1].Range.Text.Replace(" ", "").ToUpper().Contains(Find.ToUpper()))
                        {
                            if (Define1.Contains("位置"))
                            {
                                footnoteBuilder.Append(footnote.Range.FootnoteOptions.Location.ToString() + "|");
                            }
                            if (Define1.Contains("对齐"))
                            {
                                footnoteBuilder.Append(footnote.Range.ParagraphFormat.Alignment.ToString() + "|");
                            }
                            if (Define1.Contains("颜色"))
                            {
                                footnoteBuilder.Append(footnote.Range.Font.TextColor.RGB + "|");
                            }
                            if (Define1.Contains("内容"))
                            {
                                footnoteBuilder.Append(footnote.Range.Text + "|");
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = footnoteBuilder.ToString().Trim('|');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.Footnotes_Separator)
                {
                    // Returns the footnote separator text for the whole document; Find, Para and
                    // Count are not used.
                    returnObj.KsAnswerTxt = doc.Footnotes.Separator.Text;
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.Footnotes_NumberStyle)
                {
                    returnObj.KsAnswerTxt = doc.Footnotes.NumberStyle.ToString();
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.Endnotes_Separator)
                {
                    returnObj.KsAnswerTxt = doc.Endnotes.Separator.Text;
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.EndnotesProps)
                {
                    StringBuilder endnoteBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.Endnote endnote in doc.Endnotes)
                    {
                        // Only the location is reported for endnotes, and only when Define1
                        // contains "位置".
                        if (endnote.Range.Text.Contains(Find))
                        {
                            if (Define1.Contains("位置"))
                            {
                                endnoteBuilder.Append(endnote.Range.Endnotes.Location.ToString() + "|");
                            }
                        }
                    }
                    returnObj.KsAnswerTxt = endnoteBuilder.ToString().Trim('|');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.FootnotesSuperscript)
                {
                    try
                    {
                        // A Count of 0 means every footnote whose text contains Find; a positive
                        // Count picks that footnote by its 1-based position. Define1 is the
                        // 1-based character position to read, and Define2 "Ref" reads that
                        // character from the reference mark instead of from the footnote text. The
                        // raw Superscript values are run together with no separator.
                        if (doc.Footnotes.Count >= Count)
                        {
                            StringBuilder answerBuilder = new StringBuilder();
                            if (Count == 0)
                            {
                                foreach (Microsoft.Office.Interop.Word.Footnote footnote in doc.Footnotes)
                                {
                                    if (footnote.Range.Text.Contains(Find))
                                    {
                                        if (Define2 == "Ref")
                                        {
                                            answerBuilder.Append(footnote.Reference.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                        }
                                        else
                                        {
                                            answerBuilder.Append(footnote.Range.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Define2 == "Ref")
                                {
                                    answerBuilder.Append(doc.Footnotes[Count].Reference.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                }
                                else
                                {
                                    answerBuilder.Append(doc.Footnotes[Count].Range.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                }
                            }
                            returnObj.KsAnswerTxt = answerBuilder.ToString();
                        }
                        else
                        {
                            // Too few footnotes is reported in the answer text, not in ErrInfo. A
                            // bad character position or a non-numeric Define1 throws and sets
                            // ErrInfo below.
                            returnObj.KsAnswerTxt = string.Format("第{0}个脚注不存在", Count);
                        }
                    }
                    catch
                    {
                        returnObj.ErrInfo = string.Format("未读取到脚注上标信息");
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.EndnotesSuperscript)
                {
                    try
                    {
                        // Endnote counterpart of FootnotesSuperscript, following the same Count,
                        // Define1 and Define2 rules.
                        if (doc.Endnotes.Count >= Count)
                        {
                            StringBuilder answerBuilder = new StringBuilder();
                            if (Count == 0)
                            {
                                foreach (Microsoft.Office.Interop.Word.Endnote footnote in doc.Endnotes)
                                {
                                    if (footnote.Range.Text.Contains(Find))
                                    {
                                        if (Define2 == "Ref")
                                        {
                                            answerBuilder.Append(footnote.Reference.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                        }
                                        else
                                        {
                                            answerBuilder.Append(footnote.Range.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Define2 == "Ref")
                                {
                                    answerBuilder.Append(doc.Endnotes[Count].Reference.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                }
                                else
                                {
                                    answerBuilder.Append(doc.Endnotes[Count].Range.Characters[Convert.ToInt32(Define1)].Font.Superscript.ToString());
                                }
                            }
                            returnObj.KsAnswerTxt = answerBuilder.ToString();
                        }
                        else
                        {
                            returnObj.KsAnswerTxt = string.Format("第{0}个尾注不存在", Count);
                        }
                    }
                    catch
                    {
                        returnObj.ErrInfo = string.Format("未读取到尾注上标信息");
                    }
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.CommentText)
                {
                    returnObj.KsAnswerTxt = "";
                    // Each comment's text is followed by '|'.
                    foreach (Microsoft.Office.Interop.Word.Comment comment in doc.Comments)
                    {
                        returnObj.KsAnswerTxt += comment.Range.Text + "|";
                    }
                    returnObj.KsAnswerTxt = returnObj.KsAnswerTxt.Trim(';');
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.CommentCount)
                {
                    // Counts every comment in the document, regardless of Para, Find or Count.
                    returnObj.KsAnswerTxt = doc.Comments.Count.ToString();
                    return returnObj;
                }
                if (wpfe == WordParaFindEnum.Reviewers)
                {
                    string rs = "";
                    // Only a Define1 containing "修订数量" produces an answer. It adds up the
                    // Reviewers counts of every pane of the active window and reports "N处修订"; for
                    // example, two panes with 1 and 2 give "3处修订". Any other Define1 gives an
                    // empty answer.
                    if (Define1.Contains("修订数量"))
                    {
                        int if2 = 0;
                        for (int ig = 1; ig <= doc.ActiveWindow.Panes.Count; ig++)
                        {
                            if2 = if2 + doc.ActiveWindow.Panes[ig].View.Reviewers.Count;
                        }
                        rs += string.Format("{0}处修订", if2);
                    }
                    returnObj.KsAnswerTxt = rs;
                    return returnObj;
                }
                // Reached by enum values that parse but have no branch above.
                returnObj.ErrInfo = "不支持的属性";
            }
            catch
            {
                // The exception detail is discarded; only the generic message reaches the caller.
                returnObj.ErrInfo = "无效属性信息";
            }
            return returnObj;
        }

        /// <summary>
        /// 替换“无法显示的”字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string StringFilter(string str)
        {
            // Copies the text character by character, replacing each character with code 30 by '-'
            // and keeping all others; a null str throws.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (ch == 30)
                {
                    sb.Append('-');
                }
                else
                {
                    sb.Append(ch.ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a range ending at the Count-th occurrence of the member Find inside paragraph
        /// para, or inside the whole document when para is not positive. The search works on the
        /// plain text of that scope, and each text offset is added to the scope's start to get a
        /// document position. Find must not be empty, since an empty text matches at every position
        /// without advancing; WordParaFind only takes this path for non-empty text.
        /// </summary>
        private Microsoft.Office.Interop.Word.Range GetDocRange(Microsoft.Office.Interop.Word._Document doc, int para)
        {
            int paracount = doc.Paragraphs.Count;
            int start, end;
            if (para > 0)
            {
                start = doc.Paragraphs[para].Range.Start;
                end = doc.Paragraphs[para].Range.End;
            }
            else
            {
                start = doc.Paragraphs[1].Range.Start;
                end = doc.Paragraphs[paracount].Range.End;
            }
            object range_start = start;
            object range_end = end;
            string text = doc.Range(ref range_start, ref range_end).Text;
            int v = 0;
            int count = 0;
            int start1 = start;
            int rangeBase = start;
            // Each pass moves start to where the previous match ended, which is the scope start on
            // the first pass, and moves start1 to the end of the current match, capped at the
            // scope end. Example: scope text "abXYcdXY" at position 100, Find "XY", Count 2. The
            // first match sets start 100 and start1 104; the second sets start 104 and start1 108,
            // giving the range "cdXY". With fewer than Count matches, or with Count 0 or less, the
            // last match's span is kept. With no match at all, start equals start1, an empty
            // range.
            while ((v = text.IndexOf(Find, v)) != -1)
            {
                v += Find.Length;
                count++;
                start = start1;
                start1 = (v + rangeBase) > end ? end : (v + rangeBase);
                if (count == Count)
                {
                    break;
                }
            }
            range_end = start;
            range_start = start1;
            // range_end holds the start and range_start holds the end, so the arguments are in
            // document order despite their names.
            return doc.Range(ref range_end, ref range_start);
        }

        /// <summary>
        /// Answers "true" when all the '|'-separated texts in findChar, searched across the whole
        /// document, lie on the page of the first one, and when findOther's Table or Shape
        /// requirement is also met on that page. Any failed step sets "false". An empty findChar
        /// makes keywords[0] throw, which the caller's catch turns into the generic error.
        /// </summary>
        private KsAnswerOfString IsOnePage(Microsoft.Office.Interop.Word._Document doc, string findChar, string findOther)
        {
            KsAnswerOfString returnObj = new KsAnswerOfString();
            returnObj.KsAnswerTxt = "true";
            returnObj.KsAnswerDescription = string.Format("同一页中是否存在'{0}{1}'", findChar, findOther);
            List<string> keywords = findChar.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            string errInfo, errInfo1;
            errInfo = errInfo1 = "";
            // Para -1 searches the whole document, and the member Count still chooses which
            // occurrence of each keyword is used. A page that is non-numeric or "0" means the
            // first keyword was not found.
            string pageNumber1 = WordParaFind(doc, -1, keywords[0], WordParaFindEnum.PageNumber, out errInfo);
            if (StringUtils.IsNumberic(pageNumber1) && pageNumber1 != "0")
            {
                for (int i = 1; i < keywords.Count; i++)
                {
                    string pageNumber2 = WordParaFind(doc, -1, keywords[i], WordParaFindEnum.PageNumber, out errInfo1);
                    // A lookup error, or a different page for any later keyword, ends the test
                    // with "false".
                    if (!string.IsNullOrWhiteSpace(errInfo1) || pageNumber1 != pageNumber2)
                    {
                        returnObj.KsAnswerTxt = "false";
                        return returnObj;
                    }
                }
                // These locals hide the inherited Count inside this method; here Count is only an
                // argument for GoTo and Select.
                object what, Which, Count;
                object missing;
                if (findOther.Contains("Table"))
                {
                    what = WdGoToItem.wdGoToTable;
                    Which = WdGoToDirection.wdGoToNext;
                    Count = pageNumber1;
                    missing = System.Reflection.Missing.Value;
                    // The page number is passed as the GoTo count for tables. This moves the
                    // active window's selection, and the test fails when the selection then
                    // contains no table.
                    doc.ActiveWindow.Selection.GoTo(ref what, ref Which, ref missing, ref Count);
                    if (doc.ActiveWindow.Selection.Tables.Count == 0)
                    {
                        returnObj.KsAnswerTxt = "false";
                        return returnObj;
                    }
                }
                if (findOther.Contains("Shape"))
                {
                    int shapeFind = 0;
                    int intPageNumber1 = Convert.ToInt32(pageNumber1);
                    // Inline shapes are checked in collection order, and only those whose type
                    // name appears in findOther, for example "Shape wdInlineShapePicture". The
                    // scan stops at the first such shape that is on the page or past it.
                    foreach (Microsoft.Office.Interop.Word.InlineShape shape in doc.InlineShapes)
                    {
                        if (findOther.Contains(shape.Type.ToString()))
                        {
                            int spn = shape.Range.get_Information(WdInformation.wdActiveEndPageNumber);
                            if (spn == intPageNumber1)
                            {
                                shapeFind++;
                                break;
                            }
                            if (spn > intPageNumber1)
                            {
                                break;
                            }
                        }
                    }
                    if (shapeFind == 0)
                    {
                        // Floating shapes are tried only when no inline shape matched. Each
                        // candidate is selected so that its page can be read from the selection,
                        // which changes the selection in the document window.
                        foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                        {
                            if (findOther.Contains(shape.Type.ToString()))
                            {
                                Count = System.Reflection.Missing.Value;
                                shape.Select(ref Count);
                                int spn = doc.ActiveWindow.Selection.get_Information(WdInformation.wdActiveEndPageNumber);
                                if (spn == intPageNumber1)
                                {
                                    shapeFind++;
                                    break;
                                }
                                if (spn > intPageNumber1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (shapeFind == 0)
                    {
                        returnObj.KsAnswerTxt = "false";
                        return returnObj;
                    }
                }
            }
            else
            {
                returnObj.KsAnswerTxt = "false";
            }
            return returnObj;
        }

        /// <summary>
        /// Two floats that differ by less than one millionth count as equal, so a spacing read back
        /// as 0.0000001 is treated as zero.
        /// </summary>
        private bool IsEqualFloat(float f1, float f2)
        {
            float num = 0.000001f;
            if (Math.Abs(f1 - f2) < num)
            {
                return true;
            }
            return false;
        }

        private WdBorderType GetBoderType(int type)
        {
            // Maps side numbers 1 to 8 to top, bottom, left, right, diagonal up, diagonal down,
            // vertical and horizontal; any other number, including 0, gives the bottom border.
            switch (type)
            {
                case 1:
                    return WdBorderType.wdBorderTop;
                case 2:
                    return WdBorderType.wdBorderBottom;
                case 3:
                    return WdBorderType.wdBorderLeft;
                case 4:
                    return WdBorderType.wdBorderRight;
                case 5:
                    return WdBorderType.wdBorderDiagonalUp;
                case 6:
                    return WdBorderType.wdBorderDiagonalDown;
                case 7:
                    return WdBorderType.wdBorderVertical;
                case 8:
                    return WdBorderType.wdBorderHorizontal;
                default:
                    return WdBorderType.wdBorderBottom;
            }
        }
        /// <summary>
        ///  查找段落属性字符串
        /// </summary>
        /// <param name="ParaRange">段落区域</param>
        /// <param name="prop">要查找的属性,如：字体；字体+字号</param>
        /// <returns></returns>
        private string FindParaRangeCustomAttr(Microsoft.Office.Interop.Word.Range ParaRange, string prop)
        {
            // Each keyword in prop adds one "label：value|" segment, in the fixed order of the
            // checks below rather than the order in prop, and the final trim removes the outer
            // '|'. Example: prop "字体字号" on a 12-point range gives "字体：<name>|字号：12".
            string answerTemp = "";
            // The font comes from the range's Name, then from its East Asian name, then from the
            // character style's two names, taking the first one that is not empty.
            if (prop.Contains("字体"))
            {
                if (!string.IsNullOrEmpty(ParaRange.Font.Name))
                {
                    answerTemp += string.Format("字体：{0}|", ParaRange.Font.Name.ToString());
                }
                else if (!string.IsNullOrEmpty(ParaRange.Font.NameFarEast))
                {
                    answerTemp += string.Format("字体：{0}|", ParaRange.Font.NameFarEast.ToString());
                }
                else
                {
                    if (!string.IsNullOrEmpty(ParaRange.CharacterStyle.Font.Name))
                    {
                        answerTemp += string.Format("字体：{0}|", ParaRange.CharacterStyle.Font.Name);
                    }
                    else if (!string.IsNullOrEmpty(ParaRange.CharacterStyle.Font.NameFarEast))
                    {
                        answerTemp += string.Format("字体：{0}|", ParaRange.CharacterStyle.Font.NameFarEast);
                    }
                }
            }
            if (prop.ToUpper().Contains("西文Ascii".ToUpper()))
            {
                answerTemp += string.Format("西文字体：{0}|", ParaRange.Font.NameAscii.ToString());
            }
            if (prop.Contains("字号"))
            {
                answerTemp += string.Format("字号：{0}|", ParaRange.Font.Size.ToString());
            }
            if (prop.Contains("加粗"))
            {
                // Bold and italic are negated, so Word's -1 for true reads as "1".
                answerTemp += string.Format("加粗：{0}|", (ParaRange.Font.Bold * -1).ToString());
            }
            if (prop.Contains("颜色"))
            {
                // If the RGB text colour cannot be read, the Color value of the font is reported
                // instead.
                try
                {
                    answerTemp += string.Format("颜色：{0}|", ParaRange.Font.TextColor.RGB.ToString());
                }
                catch { answerTemp += string.Format("颜色：{0}|", ParaRange.Font.Color.ToString()); }
            }
            if (prop.Contains("对齐"))
            {
                answerTemp += string.Format("对齐：{0}|", ParaRange.Paragraphs.Alignment.ToString());
            }
            if (prop.Contains("倾斜"))
            {
                answerTemp += string.Format("倾斜：{0}|", (ParaRange.Font.Italic * -1).ToString());
            }
            if (prop.Contains("下划线"))
            {
                answerTemp += string.Format("下划线：{0}|", ParaRange.Font.Underline.ToString());
            }
            // The asterisks are literal text that the request must contain, because Contains does
            // no wildcard matching. They keep this key from also containing "颜色" or "下划线" and so
            // from triggering those items. The same device, with '*' or '#', appears in other keys
            // in this file.
            if (prop.Contains("下*划线颜*色"))
            {
                answerTemp += ParaRange.Font.Underline == WdUnderline.wdUnderlineNone ? "未设置下划线|" : string.Format("下划线颜色：{0}|", ParaRange.Font.UnderlineColor.ToString());

            }
            if (prop.Contains("字符间距"))
            {
                answerTemp += string.Format("字符间距：{0}|", ParaRange.Font.Spacing.ToString());
            }
            if (prop.Contains("着重号"))
            {
                answerTemp += string.Format("着重号：{0}|", ParaRange.Font.EmphasisMark.ToString());
            }
            // If reading the paragraph style as a Style object throws, the raw style value is used
            // instead; a null style leaves "未设置".
            if (prop.Contains("样式"))
            {
                string styleName = "未设置";
                try
                {
                    Microsoft.Office.Interop.Word.Style p_ParaStyle = ParaRange.Paragraphs.Style;
                    if (p_ParaStyle != null)
                    {
                        styleName = p_ParaStyle.NameLocal;
                    }
                }
                catch
                {
                    styleName = ParaRange.Paragraphs.Style;
                }
                answerTemp += string.Format("样式：{0}|", styleName);
            }
            if (prop.Contains("大纲级别"))
            {
                answerTemp += string.Format("大纲级别：{0}|", ParaRange.Paragraphs.OutlineLevel);
            }
            if (prop.Contains("缩进"))
            {
                if (prop.Contains("首行缩进"))
                {
                    answerTemp += string.Format("缩进：{0}|", ParaRange.Paragraphs.CharacterUnitFirstLineIndent.ToString());
                }
                if (prop.Contains("左缩进"))
                {
                    answerTemp += string.Format("左缩进：{0}|", ParaRange.Paragraphs.CharacterUnitLeftIndent.ToString());
                }
                if (prop.Contains("右缩进"))
                {
                    answerTemp += string.Format("右缩进：{0}|", ParaRange.Paragraphs.CharacterUnitRightIndent.ToString());
                }
            }
            if (prop.Contains("行距"))
            {
                // Multiple spacing is shown in lines, LineSpacing divided by 12, so 18 points
                // reads "行距：1.5倍". Exact and at-least spacing are shown in points. A '|' closes
                // the segment after the switch.
                switch (ParaRange.Paragraphs.LineSpacingRule)
                {
                    case WdLineSpacing.wdLineSpaceSingle:
                        answerTemp += "单倍行距";
                        break;
                    case WdLineSpacing.wdLineSpace1pt5:
                        answerTemp += "1.5 倍行距";
                        break;
                    case WdLineSpacing.wdLineSpaceDouble:
                        answerTemp += "2 倍行距";
                        break;
                    case WdLineSpacing.wdLineSpaceMultiple:
                        answerTemp += string.Format("行距：{0}倍", (ParaRange.Paragraphs.LineSpacing / 12).ToString());
                        break;
                    case WdLineSpacing.wdLineSpaceAtLeast:
                    case WdLineSpacing.wdLineSpaceExactly:
                        answerTemp += string.Format("行距：{0}磅", ParaRange.Paragraphs.LineSpacing.ToString());
                        break;
                }
                answerTemp += "|";
            }
            if (prop.Contains("段前距"))
            {
                if (prop.Contains("段前距(行)"))
                {
                    float STYLE_SpaceBefore = ParaRange.Paragraphs.LineUnitBefore;
                    string STYLE_SpaceBeforeText = STYLE_SpaceBefore.ToString();
                    if (IsEqualFloat(STYLE_SpaceBefore, 0f))
                    {
                        STYLE_SpaceBeforeText = Math.Round(ParaRange.Paragraphs.LineUnitBefore / 12f, 1).ToString();
                    }
                    answerTemp += string.Format("段前距：{0}行|", STYLE_SpaceBeforeText);
                }
                if (prop.Contains("段前距(磅)"))
                {
                    float STYLE_SpaceBefore = ParaRange.Paragraphs.SpaceBefore;
                    string STYLE_SpaceBeforeText = STYLE_SpaceBefore.ToString();
                    if (IsEqualFloat(STYLE_SpaceBefore, 0f))
                    {
                        STYLE_SpaceBeforeText = Math.Round(ParaRange.Paragraphs.SpaceBefore / 12f, 1).ToString();
                    }
                    answerTemp += string.Format("段前距：{0}磅|", STYLE_SpaceBeforeText);
                }
            }
            if (prop.Contains("段后距"))
            {
                if (prop.Contains("段后距(行)"))
                {
                    float STYLE_SpaceAfter = ParaRange.Paragraphs.LineUnitAfter;
                    string STYLE_SpaceAfterText = STYLE_SpaceAfter.ToString();
                    if (IsEqualFloat(STYLE_SpaceAfter, 0f))
                    {
                        STYLE_SpaceAfterText = Math.Round(ParaRange.Paragraphs.LineUnitAfter / 12f, 1).ToString();
                    }
                    answerTemp += string.Format("段后距：{0}行|", STYLE_SpaceAfterText);
                }
                if (prop.Contains("段后距(磅)"))
                {
                    float STYLE_SpaceAfter = ParaRange.Paragraphs.SpaceAfter;
                    string STYLE_SpaceAfterText = STYLE_SpaceAfter.ToString();
                    if (IsEqualFloat(STYLE_SpaceAfter, 0f))
                    {
                        STYLE_SpaceAfterText = Math.Round(ParaRange.Paragraphs.SpaceAfter / 12f, 1).ToString();
                    }
                    answerTemp += string.Format("段后距：{0}磅|", STYLE_SpaceAfterText);
                }
            }
            if (prop.Contains("与下段同页") || prop.Contains("段前分页"))
            {
                // The combined key gives one "True" or "False", true when either flag has
                // magnitude 1, which is Word's -1. The separate keys report each flag negated, so
                // a flag that is on reads "1".
                if (prop.Contains("与下段同页或段前分页"))
                {
                    answerTemp += string.Format("与下段同页或段前分页：{0}|", (Math.Abs(ParaRange.Paragraphs.KeepWithNext) == 1 || Math.Abs(ParaRange.Paragraphs.PageBreakBefore) == 1));
                }
                else
                {
                    if (prop.Contains("与下段同页"))
                    {
                        answerTemp += string.Format("与下段同页：{0}|", (ParaRange.Paragraphs.KeepWithNext * -1).ToString());
                    }
                    if (prop.Contains("段前分页"))
                    {
                        answerTemp += string.Format("段前分页：{0}|", (ParaRange.Paragraphs.PageBreakBefore * -1).ToString());
                    }
                }
            }
            if (prop.Contains("取消行号"))
            {
                // NoLineNumber is negated like the other Word flags, so suppressed line numbers
                // read "1".
                answerTemp += string.Format("取消行号：{0}|", (ParaRange.Paragraphs.NoLineNumber * -1).ToString());
            }
            return answerTemp.Trim(new char[] { '|' });
        }
        /// <summary>
        /// Lists the field codes ("域代码") and the field results ("域值") of the fields in the range's
        /// first paragraph, each followed by '|', with codes before results. Null code or result
        /// objects are skipped.
        /// </summary>
        private string FindParaContentAttr(Microsoft.Office.Interop.Word.Range ParaRange, string prop)
        {
            string answerTemp = "";
            if (prop.Contains("域代码"))
            {
                foreach (Microsoft.Office.Interop.Word.Field field in ParaRange.Paragraphs[1].Range.Fields)
                {
                    answerTemp += (field.Code != null && field.Code.Text != null ? field.Code.Text + "|" : "");
                }
            }
            if (prop.Contains("域值"))
            {
                foreach (Microsoft.Office.Interop.Word.Field field in ParaRange.Paragraphs[1].Range.Fields)
                {
                    answerTemp += (field.Result != null && field.Result.Text != null ? field.Result.Text + "|" : "");
                }
            }
            return answerTemp.Trim(new char[] { '|' });
        }
        /// <summary>
        /// 获取样式
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private Style GetStyle(Microsoft.Office.Interop.Word._Document doc)
        {
            // Returns the first style whose local name equals the member Find once spaces are
            // removed from both, compared case-sensitively, or null when none matches. Because it
            // reads the member Find rather than a parameter, any change to Find changes the style
            // that is looked up.
            Style style = null;
            foreach (Microsoft.Office.Interop.Word.Style item in doc.Styles)
            {
                string name = item.NameLocal;
                if (name.Replace(" ", "").Equals(Find.Replace(" ", "")))
                {
                    style = item;
                    break;
                }
            }
            return style;
        }
        /// <summary>
        /// 获取并判断样式的属性值
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        private string GetStyleProperties(Microsoft.Office.Interop.Word._Document doc, string prop)
        {
            // Uses the same keyword scheme as FindParaRangeCustomAttr, but reads the style found
            // by GetStyle; when no style matches, the result is an empty string.
            string answerTemp = "";
            Microsoft.Office.Interop.Word.Style style = GetStyle(doc);
            if (style != null)
            {
                // With "NameFarEast" in prop the East Asian font is reported; otherwise the Latin
                // name is reported, or the East Asian one when the Latin name is empty.
                if (prop.Contains("字体"))
                {
                    answerTemp += (
                            prop.Contains("NameFarEast") ? string.Format("字体：{0}|", style.Font.NameFarEast.ToString()) :
                            (string.IsNullOrEmpty(style.Font.Name) ? string.Format("字体：{0}|", style.Font.NameFarEast.ToString()) :
                            string.Format("字体：{0}|", style.Font.Name.ToString()))
                        );
                }
                if (prop.ToUpper().Contains("西文Ascii".ToUpper()))
                {
                    answerTemp += string.Format("西文字体：{0}|", style.Font.NameAscii.ToString());
                }
                if (prop.Contains("字号"))
                {
                    answerTemp += string.Format("字号：{0}|", style.Font.Size.ToString());
                }
                if (prop.Contains("加粗"))
                {
                    // Bold is reported as "true" only for Word's -1, matching the StyleBold branch
                    // of GetKsAnswer.
                    answerTemp += string.Format("加粗：{0}|", (style.Font.Bold == -1 ? "true" : "false"));
                }
                if (prop.Contains("颜色"))
                {
                    answerTemp += string.Format("颜色：{0}|", style.Font.TextColor.RGB.ToString());
                }
                if (prop.Contains("对齐"))
                {
                    answerTemp += string.Format("对齐：{0}|", style.ParagraphFormat.Alignment.ToString());
                }
                if (prop.Contains("缩进"))
                {
                    if (prop.Contains("首行缩进"))
                    {
                        answerTemp += string.Format("缩进：{0}|", style.ParagraphFormat.CharacterUnitFirstLineIndent.ToString());
                    }
                    if (prop.Contains("左缩进"))
                    {
                        answerTemp += string.Format("左缩进：{0}|", style.ParagraphFormat.CharacterUnitLeftIndent.ToString());
                    }
                    if (prop.Contains("右缩进"))
                    {
                        answerTemp += string.Format("右缩进：{0}|", style.ParagraphFormat.CharacterUnitRightIndent.ToString());
                    }
                }
                if (prop.Contains("行距"))
                {
                    switch (style.ParagraphFormat.LineSpacingRule)
                    {
                        case WdLineSpacing.wdLineSpaceSingle:
                            answerTemp += "单倍行距";
                            break;
                        case WdLineSpacing.wdLineSpace1pt5:
                            answerTemp += "1.5 倍行距";
                            break;
                        case WdLineSpacing.wdLineSpaceDouble:
                            answerTemp += "2 倍行距";
                            break;
                        case WdLineSpacing.wdLineSpaceMultiple:
                            answerTemp += string.Format("行距：{0}倍", (style.ParagraphFormat.LineSpacing / 12).ToString());
                            break;
                        case WdLineSpacing.wdLineSpaceAtLeast:
                        case WdLineSpacing.wdLineSpaceExactly:
                            answerTemp += string.Format("行距：{0}磅", style.ParagraphFormat.LineSpacing.ToString());
                            break;
                    }
                    answerTemp += "|";
                }
                if (prop.Contains("段前距"))
                {
                    if (prop.Contains("段前距(行)"))
                    {
                        float STYLE_SpaceBefore = style.ParagraphFormat.LineUnitBefore;
                        string STYLE_SpaceBeforeText = STYLE_SpaceBefore.ToString();
                        if (IsEqualFloat(STYLE_SpaceBefore, 0f))
                        {
                            STYLE_SpaceBeforeText = Math.Round(style.ParagraphFormat.LineUnitBefore / 12f, 1).ToString();
                        }
                        answerTemp += string.Format("段前距：{0}行|", STYLE_SpaceBeforeText);
                    }
                    if (prop.Contains("段前距(磅)"))
                    {
                        float STYLE_SpaceBefore = style.ParagraphFormat.SpaceBefore;
                        string STYLE_SpaceBeforeText = STYLE_SpaceBefore.ToString();
                        if (IsEqualFloat(STYLE_SpaceBefore, 0f))
                        {
                            STYLE_SpaceBeforeText = Math.Round(style.ParagraphFormat.SpaceBefore / 12f, 1).ToString();
                        }
                        answerTemp += string.Format("段前距：{0}磅|", STYLE_SpaceBeforeText);
                    }
                }
                if (prop.Contains("段后距"))
                {
                    if (prop.Contains("段后距(行)"))
                    {
                        float STYLE_SpaceAfter = style.ParagraphFormat.LineUnitAfter;
                        string STYLE_SpaceAfterText = STYLE_SpaceAfter.ToString();
                        if (IsEqualFloat(STYLE_SpaceAfter, 0f))
                        {
                            STYLE_SpaceAfterText = Math.Round(style.ParagraphFormat.LineUnitAfter / 12f, 1).ToString();
                        }
                        answerTemp += string.Format("段后距：{0}行|", STYLE_SpaceAfterText);
                    }
                    if (prop.Contains("段后距(磅)"))
                    {
                        float STYLE_SpaceAfter = style.ParagraphFormat.SpaceAfter;
                        string STYLE_SpaceAfterText = STYLE_SpaceAfter.ToString();
                        if (IsEqualFloat(STYLE_SpaceAfter, 0f))
                        {
                            STYLE_SpaceAfterText = Math.Round(style.ParagraphFormat.SpaceAfter / 12f, 1).ToString();
                        }
                        answerTemp += string.Format("段后距：{0}磅|", STYLE_SpaceAfterText);
                    }
                }
                if (prop.Contains("与下段同页") || prop.Contains("段前分页"))
                {
                    if (prop.Contains("与下段同页或段前分页"))
                    {
                        answerTemp += string.Format("与下段同页或段前分页：{0}|", (Math.Abs(style.ParagraphFormat.KeepWithNext) == 1 || Math.Abs(style.ParagraphFormat.PageBreakBefore) == 1));
                    }
                    else
                    {
                        if (prop.Contains("与下段同页"))
                        {
                            answerTemp += string.Format("与下段同页：{0}|", (style.ParagraphFormat.KeepWithNext * -1).ToString());
                        }
                        if (prop.Contains("段前分页"))
                        {
                            answerTemp += string.Format("段前分页：{0}|", (style.ParagraphFormat.PageBreakBefore * -1).ToString());
                        }
                    }
                }
                // Requested sides are collected in the order top, bottom, left, right. A visible
                // side reports its colour ("颜#色") and width ("线宽") only when these are asked for,
                // and an invisible side reports "未设置" plus its name. Example: prop "边框上边框颜#色" with
                // a visible top border gives "上边框颜色：<value>|".
                if (prop.Contains("边框"))
                {
                    List<Border> borders = new List<Border>();
                    Dictionary<string, Border> blist = new Dictionary<string, Border>();
                    if (prop.Contains("上边框"))
                    {
                        blist.Add("上边框", style.Borders[WdBorderType.wdBorderTop]);
                    }
                    if (prop.Contains("下边框"))
                    {
                        blist.Add("下边框", style.Borders[WdBorderType.wdBorderBottom]);
                    }
                    if (prop.Contains("左边框"))
                    {
                        blist.Add("左边框", style.Borders[WdBorderType.wdBorderLeft]);
                    }
                    if (prop.Contains("右边框"))
                    {
                        blist.Add("右边框", style.Borders[WdBorderType.wdBorderRight]);
                    }
                    foreach (string item in blist.Keys)
                    {
                        if (blist[item].Visible)
                        {
                            if (prop.Contains(item + "颜#色"))
                            {
                                answerTemp += string.Format("{0}颜色：{1}|", item, blist[item].Color.ToString());
                            }
                            if (prop.Contains(item + "线宽"))
                            {
                                answerTemp += string.Format("{0}线宽：{1}|", item, blist[item].LineWidth.ToString());
                            }
                        }
                        else
                        {
                            answerTemp += string.Format("未设置{0}|", item);
                        }
                    }
                    // Distances from the text are given in points, joined by '、' and wrapped in
                    // parentheses, for example "距正文边距：(上：1磅、下：1磅)".
                    if (prop.Contains("距正文"))
                    {
                        string ds = "";
                        if (prop.Contains("距正文上边距"))
                        {
                            ds += string.Format("上：{0}磅、", style.ParagraphFormat.Borders.DistanceFromTop.ToString());
                        }
                        if (prop.Contains("距正文下边距"))
                        {
                            ds += string.Format("下：{0}磅、", style.ParagraphFormat.Borders.DistanceFromBottom.ToString());
                        }
                        if (prop.Contains("距正文左边距"))
                        {
                            ds += string.Format("左：{0}磅、", style.ParagraphFormat.Borders.DistanceFromLeft.ToString());
                        }
                        if (prop.Contains("距正文右边距"))
                        {
                            ds += string.Format("右：{0}磅、", style.ParagraphFormat.Borders.DistanceFromRight.ToString());
                        }
                        answerTemp += string.Format("距正文边距：({0})|", ds.Trim('、'));
                    }
                }
                // Reads the list level that the style is linked to. Positions are converted from
                // points to centimetres through ScoringConst.PToCm, and the text position is
                // formatted to one decimal.
                if (prop.Contains("多级列表"))
                {
                    if (prop.Contains("编号之后"))
                    {
                        answerTemp += string.Format("编号之后：{0}|", style.ListTemplate.ListLevels[style.ListLevelNumber].TrailingCharacter.ToString());
                    }
                    if (prop.Contains("编号对#齐方式"))
                    {
                        answerTemp += string.Format("编号对齐方式：{0}|", style.ListTemplate.ListLevels[style.ListLevelNumber].Alignment.ToString());
                    }
                    if (prop.Contains("编号位置"))
                    {
                        answerTemp += string.Format("编号位置：{0}|", ScoringConst.PToCm(style.ListTemplate.ListLevels[style.ListLevelNumber].NumberPosition));
                    }
                    if (prop.Contains("编号文本缩#进位置"))
                    {
                        answerTemp += string.Format("文本缩进位置：{0}|", ScoringConst.PToCm(style.ListTemplate.ListLevels[style.ListLevelNumber].TextPosition).ToString("0.0"));
                    }
                }
                if (prop.Contains("制表位"))
                {
                    StringBuilder tabStopBuilder = new StringBuilder();
                    foreach (Microsoft.Office.Interop.Word.TabStop tabStop in style.ParagraphFormat.TabStops)
                    {
                        // Each tab stop is written as its position divided by 10.5, its alignment
                        // and its leader, joined by '_'; stops are separated by ','.
                        tabStopBuilder.Append((tabStop.Position / 10.5) + "_" + tabStop.Alignment.ToString() + "_" + tabStop.Leader.ToString() + ",");
                    }
                    answerTemp += string.Format("制表位：{0}|", tabStopBuilder.ToString().TrimEnd(','));
                }
                if (prop.Contains("底纹"))
                {
                    answerTemp += string.Format("底纹：{0}|", style.Shading.BackgroundPatternColor);
                }
            }
            return answerTemp.Trim(new char[] { '|' });
        }

        /// <summary>
        /// 获取段落属性的自定义属性
        /// </summary>
        /// <param name="ParaRange"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetCustomAttr(Microsoft.Office.Interop.Word.Range ParaRange, string condition)
        {
            // Builds a '|'-separated description of the text effects on the range, with one block
            // per keyword in condition: shadow, shadow colour, fill, outline, bevel and 3-D
            // settings, reflection, and glow. Keywords are tested with Contains on the whole
            // condition, so a general word such as "类型" or "宽度" switches on that field in every
            // bevel block present.
            string Result = "";
            bool istxtEffect = false;
            // The composite request appends the keywords of the shadow, outline, bevel and
            // reflection blocks to condition and sets istxtEffect. Those blocks all run, and the
            // summary at the end replaces the detailed text.
            if (condition.Contains("恰当的文本效果"))
            {
                condition += "阴影";
                condition += "文本轮廓";
                condition += "文本效果：顶部棱台类型|顶部棱台宽度|顶部棱台高度|底部棱台类型|底部棱台宽度|底部棱台高度|棱台深度|曲面图大小|材料";
                condition += "文本效果:映像|预设";
                condition += "阴影";
                istxtEffect = true;
            }
            if (condition.Contains("阴影"))
            {
                string txtShadow = "";
                txtShadow += "阴影-预设样式：" + ParaRange.Font.TextShadow.Style + " " + ParaRange.Font.TextShadow.Type.ToString() + "|";
                txtShadow += "阴影-X：" + ParaRange.Font.TextShadow.OffsetX + "|";
                txtShadow += "阴影-Y：" + ParaRange.Font.TextShadow.OffsetY + "|";
                txtShadow += "阴影-模糊：" + ParaRange.Font.TextShadow.Blur + "|";
                txtShadow += "阴影-透明度：" + ParaRange.Font.TextShadow.Transparency + "|";
                Result += txtShadow;
            }
            if (condition.Contains("阴*影颜色") || istxtEffect)
            {
                Result += "阴影颜色：" + ParaRange.Font.TextShadow.ForeColor.RGB + "|";
            }
            if (condition.Contains("文本填充"))
            {
                string txtFill = "";
                // A mixed fill type is reported as no fill. FillTextEffect passes exactly "文本填充",
                // and Equals then adds every standard gradient or solid detail; other requests add
                // only the parts they name.
                if (ParaRange.Font.Fill.Type == MsoFillType.msoFillMixed)
                {
                    txtFill = "文本填充 - 无";
                }
                else if (ParaRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                {
                    txtFill = "文本填充 - 渐变|";
                    if (condition.Contains("渐变填充-预设颜色") || condition.Equals("文本填充"))
                    {
                        txtFill += string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", ParaRange.Font.Fill.ForeColor.RGB.ToString(), ParaRange.Font.Fill.BackColor.RGB.ToString());
                    }
                    if (condition.ToUpper().Contains("渐变填充-类型") || condition.Equals("文本填充"))
                    {
                        txtFill += "类型：" + ParaRange.Font.Fill.Type + "|";
                    }
                    if (condition.ToUpper().Contains("渐变填充-样式") || condition.Equals("文本填充"))
                    {
                        txtFill += "Style：" + ParaRange.Font.Fill.GradientStyle.ToString() + "|";
                    }
                    if (condition.ToUpper().Contains("渐变填充-方向") || condition.Equals("文本填充"))
                    {
                        try
                        {
                            txtFill += "方向：" + ParaRange.Font.Fill.GradientAngle + "|";
                        }
                        catch { }
                    }
                    if (condition.ToUpper().Contains("渐变变体".ToUpper()))
                    {
                        try
                        {
                            txtFill += "GradientVariant：" + ParaRange.Font.Fill.GradientVariant + "|";
                        }
                        catch { }
                    }
                    if (condition.ToUpper().Contains("渐变深度"))
                    {
                        try
                        {
                            txtFill += "GradientDegree：" + ParaRange.Font.Fill.GradientDegree + "|";
                        }
                        catch { }
                    }
                    if (condition.Contains("渐变填充-渐变亮度"))
                    {
                        txtFill += string.Format("渐变填充-渐变亮度:{0})|", ParaRange.Font.Fill.ForeColor.TintAndShade.ToString());
                    }
                }
                else if (ParaRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                {
                    txtFill = string.Format("文本填充 - 纯色:{0}|", ParaRange.Font.Fill.ForeColor.RGB.ToString());
                    if (condition.Contains("文本填充-透明度") || condition.Equals("文本填充"))
                    {
                        txtFill += string.Format("透明度:{0}|", ParaRange.Font.Fill.Transparency.ToString());
                    }
                }
                Result += txtFill;
            }
            if (condition.Contains("文本轮廓"))
            {
                string txtOut = "";
                // When Word reports the outline as not visible, only "无线条" is given. Otherwise
                // each outline detail needs its own keyword, so a request that names none of them
                // yields just "文本边框：".
                if (ParaRange.Font.Line.Visible == MsoTriState.msoFalse)
                {
                    txtOut += "无线条|";
                }
                else
                {
                    if (condition.ToUpper().Contains("文本边框类型"))
                    {
                        txtOut += string.Format("类型:{0}|", ParaRange.Font.Line.Style.ToString());
                    }
                    if (condition.ToUpper().Contains("文本边框短划线类型"))
                    {
                        txtOut += string.Format("短划线类型:{0}|", ParaRange.Font.Line.DashStyle.ToString());
                    }
                    if (condition.ToUpper().Contains("文本边框宽度"))
                    {
                        txtOut += string.Format("宽度:{0}|", ParaRange.Font.Line.Weight.ToString());
                    }
                    if (condition.ToUpper().Contains("文本边框透明度"))
                    {
                        txtOut += string.Format("透明度:{0}|", ParaRange.Font.Line.Transparency.ToString());
                    }
                    if (condition.ToUpper().Contains("文本边框颜色"))
                    {
                        txtOut += string.Format("颜色:{0}|", ParaRange.Font.Line.ForeColor.RGB.ToString());
                    }
                }
                Result += string.Format("文本边框：{0}", txtOut);
            }
            if (condition.Contains("文本效果"))
            {
                if (condition.Contains("棱台"))
                {
                    if (condition.Contains("顶部棱台"))
                    {
                        if (condition.Contains("类型"))
                        {
                            Result += string.Format("顶部棱台类型:{0}|", ParaRange.Font.ThreeD.BevelTopType.ToString());
                        }
                        if (condition.Contains("宽度"))
                        {
                            Result += string.Format("顶部棱台宽度:{0}|", ParaRange.Font.ThreeD.BevelTopInset.ToString());
                        }
                        if (condition.Contains("高度"))
                        {
                            Result += string.Format("顶部棱台高度:{0}|", ParaRange.Font.ThreeD.BevelTopDepth.ToString());
                        }
                    }
                    if (condition.Contains("底部棱台"))
                    {
                        if (condition.Contains("类型"))
                        {
                            Result += string.Format("底部棱台类型:{0}|", ParaRange.Font.ThreeD.BevelBottomType.ToString());
                        }
                        if (condition.Contains("宽度"))
                        {
                            Result += string.Format("底部棱台宽度:{0}|", ParaRange.Font.ThreeD.BevelBottomInset.ToString());
                        }
                        if (condition.Contains("高度"))
                        {
                            Result += string.Format("底部棱台高度:{0}|", ParaRange.Font.ThreeD.BevelBottomDepth.ToString());
                        }
                    }
                    if (condition.Contains("深度"))
                    {
                        if (condition.Contains("棱台深度"))
                        {
                            Result += string.Format("深度:{0}|", ParaRange.Font.ThreeD.Depth.ToString());
                        }
                        if (condition.Contains("棱台#深度颜色"))
                        {
                            Result += string.Format("深度颜色:{0}|", ParaRange.Font.ThreeD.ExtrusionColor.RGB.ToString());
                        }
                    }
                    if (condition.Contains("曲面图"))
                    {
                        if (condition.Contains("曲面图大小"))
                        {
                            Result += string.Format("曲面图大小:{0}|", ParaRange.Font.ThreeD.ContourWidth.ToString());
                        }
                        if (condition.Contains("曲面图颜色"))
                        {
                            Result += string.Format("曲面图颜色:{0}|", ParaRange.Font.ThreeD.ContourColor.RGB.ToString());
                        }
                    }
                    if (condition.Contains("材料"))
                    {
                        Result += string.Format("材料:{0}|", ParaRange.Font.ThreeD.PresetMaterial.ToString());
                    }
                }
                if (condition.Contains("映像"))
                {
                    // The reflection block writes "映像" directly before "预设:", which is why the
                    // summary can look for "映像预设:" with no separator.
                    Result += "映像";
                    if (condition.Contains("预设"))
                    {
                        Result += string.Format("预设:{0}|", ParaRange.Font.Reflection.Type.ToString());
                    }
                    Result += string.Format("透明度:{0}|", ParaRange.Font.Reflection.Transparency.ToString("0.00"));
                    Result += string.Format("大小:{0}|", ParaRange.Font.Reflection.Size.ToString("0.00"));
                    Result += string.Format("模糊:{0}|", ParaRange.Font.Reflection.Blur.ToString("0.00"));
                    Result += string.Format("距离:{0}|", ParaRange.Font.Reflection.Offset.ToString("0.00"));
                }
            }
            if (condition.Contains("发光"))
            {
                // The glow is described as RGB colour, radius and theme colour, separated by
                // spaces.
                string strLight = ParaRange.Font.Glow.Color.RGB.ToString();
                strLight += " " + ParaRange.Font.Glow.Radius;
                strLight += " " + ParaRange.Font.Glow.Color.ObjectThemeColor;
                Result += string.Format("发光：{0}", strLight);
            }
            // Each summary item is "True" when Result lacks the exact text that its block writes
            // for an untouched effect, and "False" when Result contains that text. Example: a
            // range with no outline produces "文本边框：无线条|", so the item reads "边框：False".
            if (istxtEffect)
            {
                string strRValue = "";
                strRValue += string.Format("阴影：{0}|", !Result.Contains("阴影-预设样式：msoShadowStyleInnerShadow 0|阴影-X：0|阴影-Y：0|阴影-模糊：0|阴影-透明度：0"));
                strRValue += string.Format("边框：{0}|", !Result.Contains("文本边框：无线条"));
                strRValue += string.Format("棱台：{0}|", !Result.Contains("顶部棱台类型:msoBevelTypeMixed|顶部棱台宽度:0|顶部棱台高度:0|底部棱台类型:msoBevelTypeMixed|底部棱台宽度:0|底部棱台高度:0|深度:0|曲面图大小:0|材料:msoPresetMaterialMixed"));
                strRValue += string.Format("映像：{0}|", !Result.Contains("映像预设:msoReflectionTypeNone"));
                strRValue += string.Format("发光：{0}|", !Result.Contains("发光：0 0 wdNotThemeColor"));
                Result = strRValue.Trim('|');
            }
            return Result.Trim('|');
        }

        /// <summary>
        /// 段落查找取值：在第para段（para小于等于0时在全文）中找第Count个find，取所找文字（find为空时取整段）的属性wpfe。
        /// 找不到文字时，IsExists 答 "false"，PageNumber、SectionNumber、HorizontalPositionRelativeToPage 答 "0"，
        /// 其它属性给出错误信息。
        /// </summary>
        private string WordParaFind(Microsoft.Office.Interop.Word._Document doc, int para, string find, WordParaFindEnum wpfe, out string errMsg)
        {
            errMsg = string.Empty;
            Microsoft.Office.Interop.Word.Range range;
            // An empty find selects the whole paragraph Para, or the whole document when Para is
            // not positive, with no text search.
            if (string.IsNullOrEmpty(find))
            {
                int paraCount = doc.Paragraphs.Count;
                object start = para > 0 ? doc.Paragraphs[para].Range.Start : doc.Paragraphs[1].Range.Start;
                object end = para > 0 ? doc.Paragraphs[para].Range.End : doc.Paragraphs[paraCount].Range.End;
                range = doc.Range(ref start, ref end);
            }
            else
            {
                // GetDocRange reads the member Find; the find passed here may be Define1 or Define2.
                string memberFind = Find;
                Find = find;
                // The finally restores the member Find even when GetDocRange throws, so later work
                // in GetKsAnswer still sees the original search text.
                try
                {
                    range = GetDocRange(doc, para);
                }
                finally
                {
                    Find = memberFind;
                }
            }
            // A range with no text, which is what GetDocRange returns when there is no match,
            // counts as not found. IsExists is answered from that alone, before any property is
            // read.
            bool found = !string.IsNullOrEmpty(range.Text);
            if (wpfe == WordParaFindEnum.IsExists)
            {
                return found ? "true" : "false";
            }
            if (!found)
            {
                if (wpfe == WordParaFindEnum.PageNumber || wpfe == WordParaFindEnum.SectionNumber || wpfe == WordParaFindEnum.HorizontalPositionRelativeToPage)
                {
                    return "0";
                }
                errMsg = string.Format("未找到要查找的文字'{0}'", find);
                return string.Empty;
            }
            Microsoft.Office.Interop.Word.Font font = range.Font;
            ParagraphFormat pf = range.ParagraphFormat;
            // The section that holds the end of the range is clamped to at least 1 and decides
            // whose page setup the column and orientation cases read. It is computed for every
            // property, so this Information call runs even when no case needs it.
            int sectionNumber = Math.Max(1, Convert.ToInt32(range.get_Information(WdInformation.wdActiveEndSectionNumber)));
            switch (wpfe)
            {
                case WordParaFindEnum.Points:
                    return font.Size.ToString();
                case WordParaFindEnum.Font:
                    // The East Asian font, or the Latin one when none is set.
                    return string.IsNullOrEmpty(font.NameFarEast) ? font.Name : font.NameFarEast;
                case WordParaFindEnum.Font_Xw:
                    return font.NameAscii;
                case WordParaFindEnum.FontColor:
                    return font.TextColor.RGB.ToString();
                case WordParaFindEnum.ColorIndex:
                    return font.ColorIndex.ToString();
                case WordParaFindEnum.Bold:
                    // Word reports true as -1, so on and off read as "1" and "0".
                    return (font.Bold * -1).ToString();
                case WordParaFindEnum.Italic:
                    return (font.Italic * -1).ToString();
                case WordParaFindEnum.Underline:
                    return font.Underline.ToString();
                case WordParaFindEnum.UnderlineColor:
                    return font.UnderlineColor.ToString();
                case WordParaFindEnum.FindBeforeAfterCharacter:
                    {
                        // The character before and the character after the found text.
                        object beforeStart = Math.Max(0, range.Start - 1);
                        object beforeEnd = range.Start;
                        object afterStart = range.End;
                        object afterEnd = range.End + 1;
                        // When the range starts at position 0, the "before" range is empty, so the
                        // answer starts with '|'.
                        return doc.Range(ref beforeStart, ref beforeEnd).Text + "|" + doc.Range(ref afterStart, ref afterEnd).Text;
                    }
                case WordParaFindEnum.TwoLinesInOne:
                    return range.TwoLinesInOne.ToString();
                case WordParaFindEnum.HorizontalPositionRelativeToPage:
                    // Word reports the position in points, and 0.03527 is the number of
                    // centimetres in one point, so 72 points gives "2.54".
                    return (Convert.ToDouble(range.get_Information(WdInformation.wdHorizontalPositionRelativeToPage)) * 0.03527).ToString("0.00");
                case WordParaFindEnum.VerticalPositionRelativeToPage:
                    return (Convert.ToDouble(range.get_Information(WdInformation.wdVerticalPositionRelativeToPage)) * 0.03527).ToString("0.00");
                case WordParaFindEnum.LineUnitBefore:
                    // Without line-unit spacing the points are counted at 12 to a line.
                    return IsEqualFloat(pf.LineUnitBefore, 0f) ? Math.Round(pf.SpaceBefore / 12f, 1).ToString() : pf.LineUnitBefore.ToString();
                case WordParaFindEnum.LineUnitAfter:
                    return IsEqualFloat(pf.LineUnitAfter, 0f) ? Math.Round(pf.SpaceAfter / 12f, 1).ToString() : pf.LineUnitAfter.ToString();
                case WordParaFindEnum.SpaceBefore:
                    return pf.SpaceBefore.ToString();
                case WordParaFindEnum.SpaceAfter:
                    return pf.SpaceAfter.ToString();
                case WordParaFindEnum.SpaceBeforeAuto:
                    return (pf.SpaceBeforeAuto * -1).ToString();
                case WordParaFindEnum.SpaceAfterAuto:
                    return (pf.SpaceAfterAuto * -1).ToString();
                case WordParaFindEnum.Orientation:
                    return range.Orientation.ToString();
                case WordParaFindEnum.LineSpacingRule:
                    return pf.LineSpacingRule.ToString();
                case WordParaFindEnum.LineSpacingRule_1:
                    // The same labels as the "行距" item of FindParaRangeCustomAttr.
                    switch (pf.LineSpacingRule)
                    {
                        case WdLineSpacing.wdLineSpaceSingle:
                            return "单倍行距";
                        case WdLineSpacing.wdLineSpace1pt5:
                            return "1.5 倍行距";
                        case WdLineSpacing.wdLineSpaceDouble:
                            return "2 倍行距";
                        case WdLineSpacing.wdLineSpaceMultiple:
                            // With 12 points to a line, 24 points of multiple spacing gives
                            // "行距：2倍"; exact and at-least spacing fall into the default and are
                            // shown in points.
                            return string.Format("行距：{0}倍", (pf.LineSpacing / 12).ToString());
                        default:
                            return string.Format("行距：{0}磅", pf.LineSpacing.ToString());
                    }
                case WordParaFindEnum.LineSpacingRule_2:
                    return pf.LineSpacing.ToString();
                case WordParaFindEnum.Alignment:
                    return pf.Alignment.ToString();
                case WordParaFindEnum.KeepWithNext:
                    return (pf.KeepWithNext * -1).ToString();
                case WordParaFindEnum.KeepTogether:
                    return (pf.KeepTogether * -1).ToString();
                case WordParaFindEnum.HalfWidthPunctuationOnTopOfLine:
                    return (pf.HalfWidthPunctuationOnTopOfLine * -1).ToString();
                case WordParaFindEnum.AddSpaceBetweenFarEastAndAlpha:
                    return (pf.AddSpaceBetweenFarEastAndAlpha * -1).ToString();
                case WordParaFindEnum.AddSpaceBetweenFarEastAndDigit:
                    return (pf.AddSpaceBetweenFarEastAndDigit * -1).ToString();
                case WordParaFindEnum.CharacterFirstIndent:
                    return pf.CharacterUnitFirstLineIndent.ToString();
                case WordParaFindEnum.CharacterLeftIndent:
                    return pf.CharacterUnitLeftIndent.ToString();
                case WordParaFindEnum.CharacterRealLeftIndent:
                    // The left indent in centimetres.
                    return ScoringConst.PToCm(pf.LeftIndent).ToString("0.00");
                case WordParaFindEnum.CharacterRightIndent:
                    return pf.CharacterUnitRightIndent.ToString();
                case WordParaFindEnum.FootnoteNumberStyle:
                    return range.FootnoteOptions.NumberStyle.ToString();
                case WordParaFindEnum.SectionNumber:
                    return sectionNumber.ToString();
                case WordParaFindEnum.AdjustedPageNumber:
                    return range.get_Information(WdInformation.wdActiveEndAdjustedPageNumber).ToString();
                case WordParaFindEnum.PageNumber:
                    return range.get_Information(WdInformation.wdActiveEndPageNumber).ToString();
                case WordParaFindEnum.IsTextExistOfPage:
                    // Define1 is the page the text must be on.
                    return (range.get_Information(WdInformation.wdActiveEndPageNumber).ToString() == (Define1 ?? "").Trim()) ? "true" : "false";
                case WordParaFindEnum.FontColorFromScheme:
                    return font.TextColor.ObjectThemeColor.ToString();
                case WordParaFindEnum.FontRBGColorFromScheme:
                    // The font's Color value is cast to int and written as a number.
                    return ((int)font.Color).ToString();
                case WordParaFindEnum.IsBorderBottomVisible:
                    return pf.Borders[WdBorderType.wdBorderBottom].Visible ? "true" : "false";
                case WordParaFindEnum.BorderOutsideColor:
                    return pf.Borders.OutsideColor.ToString();
                case WordParaFindEnum.BorderLineWidth:
                    return pf.Borders.OutsideLineWidth.ToString();
                case WordParaFindEnum.BorderLineStyle:
                    return pf.Borders.OutsideLineStyle.ToString();
                case WordParaFindEnum.BorderShadowFlag:
                    return pf.Borders.Shadow ? "true" : "false";
                case WordParaFindEnum.ParaStyle:
                case WordParaFindEnum.ParaStyleDescription:
                    {
                        object paraStyle = range.ParagraphStyle;
                        Style style = paraStyle as Style;
                        if (wpfe == WordParaFindEnum.ParaStyle)
                        {
                            // When the paragraph style cannot be cast to a Style object, the name
                            // is taken from the raw value's string form; the description case
                            // reports an error instead.
                            return style != null ? style.NameLocal : Convert.ToString(paraStyle);
                        }
                        if (style == null)
                        {
                            errMsg = "在指定的段落中没有找到样式。";
                            return string.Empty;
                        }
                        return (style.Description ?? string.Empty).Replace("\r", "").Replace("\n", "");
                    }
                case WordParaFindEnum.ParaNumberStyle:
                case WordParaFindEnum.ParaNumberFontSize:
                case WordParaFindEnum.ParaNumber_TrailingCharacter:
                    {
                        if (range.ListFormat.ListTemplate == null)
                        {
                            errMsg = "没有设置自动编号";
                            return string.Empty;
                        }
                        // A ListLevelNumber of 0 is raised to 1, so the lookup starts at the first
                        // level of the 1-based ListLevels collection.
                        ListLevel level = range.ListFormat.ListTemplate.ListLevels[Math.Max(1, range.ListFormat.ListLevelNumber)];
                        if (wpfe == WordParaFindEnum.ParaNumberStyle)
                        {
                            return level.NumberStyle.ToString();
                        }
                        if (wpfe == WordParaFindEnum.ParaNumberFontSize)
                        {
                            return level.Font.Size.ToString();
                        }
                        return level.TrailingCharacter.ToString();
                    }
                case WordParaFindEnum.ParaNumberText:
                    return range.ListFormat.ListString;
                case WordParaFindEnum.ParaNumberToInt:
                    {
                        // The number in the list text, e.g. "第3章" gives "3".
                        Match number = Regex.Match(range.ListFormat.ListString ?? string.Empty, @"\d+");
                        // Leading zeros are dropped by the conversion, so "03" gives "3", and only
                        // the first run of digits counts, so "1.2" gives "1". List text with no
                        // digits is returned unchanged. A run of digits too long for an int
                        // throws.
                        return number.Success ? Convert.ToInt32(number.Value).ToString() : range.ListFormat.ListString;
                    }
                case WordParaFindEnum.ParaNumber_ListLevels:
                    return range.ListFormat.ListLevelNumber.ToString();
                case WordParaFindEnum.FormulaSuperscript:
                    return (font.Superscript * -1).ToString();
                case WordParaFindEnum.FormulaSubscript:
                    return (font.Subscript * -1).ToString();
                case WordParaFindEnum.FindColumns:
                    // Column settings are read from the page setup of the section found above, not
                    // from the range itself.
                    return doc.Sections[sectionNumber].PageSetup.TextColumns.Count.ToString();
                case WordParaFindEnum.FindColumnsEvenlySpaced:
                    return (doc.Sections[sectionNumber].PageSetup.TextColumns.EvenlySpaced * -1).ToString();
                case WordParaFindEnum.ColLine:
                    return (doc.Sections[sectionNumber].PageSetup.TextColumns.LineBetween * -1).ToString();
                case WordParaFindEnum.FindColumnsSpacing:
                    return Math.Round(ScoringConst.PToCm(doc.Sections[sectionNumber].PageSetup.TextColumns.Spacing), 2).ToString();
                case WordParaFindEnum.FindColumnWidth:
                    return Math.Round(ScoringConst.PToCm(doc.Sections[sectionNumber].PageSetup.TextColumns.Width), 2).ToString();
                case WordParaFindEnum.FindColumnWidthOrder:
                    {
                        // Each column's width in centimetres, in column order.
                        List<string> widths = new List<string>();
                        foreach (TextColumn column in doc.Sections[sectionNumber].PageSetup.TextColumns)
                        {
                            // Widths are in centimetres rounded to two decimals, so two columns
                            // produce two values joined by '|'.
                            widths.Add(Math.Round(ScoringConst.PToCm(column.Width), 2).ToString());
                        }
                        return string.Join("|", widths);
                    }
                case WordParaFindEnum.FindBreaksColumns:
                    // Word writes a column break as character 14.
                    return range.Text.Contains("\u000e") ? "true" : "false";
                case WordParaFindEnum.PaperOrientation:
                    return doc.Sections[sectionNumber].PageSetup.Orientation.ToString();
                case WordParaFindEnum.OutlineLevel:
                    return pf.OutlineLevel.ToString();
                case WordParaFindEnum.PageBreakBefore:
                    return (pf.PageBreakBefore * -1).ToString();
                case WordParaFindEnum.WidowControl:
                    return (pf.WidowControl * -1).ToString();
                case WordParaFindEnum.IsTextAndCanvasAtTheSamePage:
                    {
                        string page = range.get_Information(WdInformation.wdActiveEndPageNumber).ToString();
                        foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                        {
                            // Answers "true" if any drawing canvas is anchored on the page where
                            // the found text ends.
                            if (shape.Type == MsoShapeType.msoCanvas && shape.Anchor.get_Information(WdInformation.wdActiveEndPageNumber).ToString() == page)
                            {
                                return "true";
                            }
                        }
                        return "false";
                    }
                case WordParaFindEnum.FontScaling:
                    return font.Scaling.ToString();
                case WordParaFindEnum.FontSpacing:
                    return font.Spacing.ToString();
                case WordParaFindEnum.FontPosition:
                    return font.Position.ToString();
                case WordParaFindEnum.CharAccent:
                    return font.EmphasisMark.ToString();
                case WordParaFindEnum.Shading_Color:
                    return range.Shading.BackgroundPatternColor.ToString();
                case WordParaFindEnum.Shading_ColorIndex:
                    return range.Shading.BackgroundPatternColorIndex.ToString();
                case WordParaFindEnum.Shading_Texture:
                    return range.Shading.Texture.ToString();
                case WordParaFindEnum.ShadingForegroundPattern_Color:
                    return range.Shading.ForegroundPatternColor.ToString();
                case WordParaFindEnum.ShadingForegroundPattern_ColorIndex:
                    return range.Shading.ForegroundPatternColorIndex.ToString();
                case WordParaFindEnum.HighlightColor:
                    return range.HighlightColorIndex.ToString();
                case WordParaFindEnum.TextShadowStyle:
                    return font.TextShadow.Style.ToString();
                case WordParaFindEnum.TextShadowType:
                    return font.TextShadow.Type.ToString();
                case WordParaFindEnum.TextShadowForeColor:
                    return font.TextShadow.ForeColor.RGB.ToString();
                case WordParaFindEnum.TextShadowOffset:
                    return string.Format("{0}|{1}", font.TextShadow.OffsetX, font.TextShadow.OffsetY);
                case WordParaFindEnum.TextShadowInfo:
                    return GetCustomAttr(range, "阴影");
                case WordParaFindEnum.FillTextEffect:
                    return GetCustomAttr(range, "文本填充");
                case WordParaFindEnum.AllTextEffect:
                    return GetCustomAttr(range, "恰当的文本效果");
                case WordParaFindEnum.TextGlowStyle:
                    return GetCustomAttr(range, "发光");
                case WordParaFindEnum.FitTextWidth:
                    return range.FitTextWidth.ToString();
                case WordParaFindEnum.FitTextWidth_Character:
                    // The fitted width counted in characters of the font size.
                    return IsEqualFloat(font.Size, 0f) ? "0" : Math.Round(range.FitTextWidth / font.Size, 1).ToString();
                case WordParaFindEnum.TabStop_AllDescription:
                case WordParaFindEnum.CustomTab:
                    {
                        // Each tab stop as "位置(厘米),对齐,前导符", joined by '|'; CustomTab gives the
                        // Count-th one only.
                        List<string> tabs = new List<string>();
                        foreach (TabStop tab in pf.TabStops)
                        {
                            tabs.Add(string.Format("{0},{1},{2}", Math.Round(ScoringConst.PToCm(tab.Position), 2), tab.Alignment, tab.Leader));
                        }
                        if (wpfe == WordParaFindEnum.TabStop_AllDescription)
                        {
                            return string.Join("|", tabs);
                        }
                        // A Count of 0 or less is taken as 1, so the first tab stop is given;
                        // fewer tab stops than the requested one is an error.
                        if (tabs.Count < Math.Max(1, Count))
                        {
                            errMsg = string.Format("没有设置第{0}个制表位", Math.Max(1, Count));
                            return string.Empty;
                        }
                        return tabs[Math.Max(1, Count) - 1];
                    }
                case WordParaFindEnum.CustomTabIsSame:
                    {
                        // Every paragraph of the range has the same tab stops.
                        string first = null;
                        foreach (Paragraph p in range.Paragraphs)
                        {
                            // Tab stops are compared in raw points together with alignment and
                            // leader. The first paragraph sets the reference, so a range of a
                            // single paragraph always answers "true".
                            string tabs = string.Join("|", p.Format.TabStops.Cast<TabStop>().Select(t => t.Position + "," + t.Alignment + "," + t.Leader));
                            if (first != null && first != tabs)
                            {
                                return "false";
                            }
                            first = tabs;
                        }
                        return "true";
                    }
                case WordParaFindEnum.FindHyperlinkAddress:
                    if (range.Hyperlinks.Count == 0)
                    {
                        errMsg = string.Format("'{0}'没有设置超链接", find);
                        return string.Empty;
                    }
                    // Only the first hyperlink in the range is reported.
                    return range.Hyperlinks[1].Address;
                case WordParaFindEnum.FindCustomAttr:
                    {
                        // Define1 drives both helpers, and their outputs are joined with '|' only
                        // when both are non-empty.
                        string define = Define1 ?? string.Empty;
                        string attr = FindParaRangeCustomAttr(range, define);
                        string effect = GetCustomAttr(range, define);
                        return string.IsNullOrEmpty(effect) ? attr : (string.IsNullOrEmpty(attr) ? effect : attr + "|" + effect);
                    }
                case WordParaFindEnum.FindParaContent:
                    return FindParaContentAttr(range, Define1 ?? string.Empty);
            }
            // Any property with no case above falls through to this error and returns an empty
            // answer.
            errMsg = "不支持的属性类型！";
            return string.Empty;
        }
    }
}
