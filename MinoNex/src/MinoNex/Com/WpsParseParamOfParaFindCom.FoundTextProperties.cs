extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using System.Text;
using System.Text.RegularExpressions;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// 搜索指定段落指定文本：取所找文字的属性
    /// </summary>
    partial class WpsParseParamOfParaFindCom
    {
        /// <summary>
        /// 段落查找取值：在第para段（para小于等于0时按GetDocRange取全文）中找find，取所找文字（find为空时取整个范围）
        /// 的属性caseType。IsExists、IsExistsFindContent 答 "true"/"false"；找不到文字或属性无法读取时，message 给出原因。
        /// Word 的真值为 -1，开关类属性取反后答 "1"/"0"；位置、栏宽、栏间距、实际左缩进以厘米答。
        /// 域、索引、脚注文本按全文找，不查找段落文字。
        /// </summary>
        private string WordParaFind(WordApi.Word._Document doc, int para, string find, KSWpsPropKeyEnum caseType, out string message)
        {
            message = string.Empty;
            switch (caseType)
            {
                case KSWpsPropKeyEnum.IsFieldRefExist:
                    // A REF field whose result holds find, as written or with all spaces removed.
                    // Character 30 (a non-breaking hyphen) is read as '-'.
                    foreach (WordApi.Word.Field field in doc.Fields)
                    {
                        string result = field.Result.Text.Replace((char)30, '-');
                        if (field.Type == WordApi.Word.WdFieldType.wdFieldRef
                            && (result.Contains(find) || result.Replace(" ", "").Contains(find.Replace(" ", ""))))
                        {
                            return "true";
                        }
                    }
                    return "false";
                case KSWpsPropKeyEnum.IsFieldSequenceExist:
                    {
                        // A SEQ field whose code holds find and whose result is the number Count, in
                        // the body or else in a text box.
                        foreach (WordApi.Word.Field field in doc.Fields)
                        {
                            if (field.Type == WordApi.Word.WdFieldType.wdFieldSequence && field.Code.Text.Contains(find) && field.Result.Text.Equals(this.Count.ToString()))
                            {
                                return "true";
                            }
                        }
                        foreach (WordApi.Word.Shape shape in doc.Shapes)
                        {
                            if (shape.TextFrame == null)
                            {
                                continue;
                            }
                            foreach (WordApi.Word.Field field in shape.TextFrame.TextRange.Fields)
                            {
                                if (field.Type == WordApi.Word.WdFieldType.wdFieldSequence && field.Code.Text.Contains(find) && field.Result.Text.Equals(this.Count.ToString()))
                                {
                                    return "true";
                                }
                            }
                        }
                        return "false";
                    }
                case KSWpsPropKeyEnum.FieldIndexEntryCount:
                    {
                        // The XE fields whose quoted entry (followed by a space) is exactly find.
                        Regex regex = new Regex("XE \"(.+)\" ");
                        int count = 0;
                        foreach (WordApi.Word.Field field in doc.Fields)
                        {
                            Match match = field.Type == WordApi.Word.WdFieldType.wdFieldIndexEntry ? regex.Match(field.Code.Text) : Match.Empty;
                            if (match.Success && match.Groups[1].ToString().Equals(find))
                            {
                                count++;
                            }
                        }
                        return count.ToString();
                    }
                case KSWpsPropKeyEnum.IsTestExistInIndex:
                    foreach (WordApi.Word.Index index in doc.Indexes)
                    {
                        if (index.Range.Text.Contains(find))
                        {
                            return "true";
                        }
                    }
                    return "false";
                case KSWpsPropKeyEnum.FootnotesText:
                    {
                        // Each footnote whose body paragraph (spaces removed, any case) holds find,
                        // every footnote when find is blank; one line each.
                        StringBuilder footnotes = new StringBuilder();
                        foreach (WordApi.Word.Footnote footnote in doc.Footnotes)
                        {
                            if (string.IsNullOrWhiteSpace(find) || footnote.Reference.Paragraphs[1].Range.Text.Replace(" ", "").ToUpper().Contains(find.ToUpper()))
                            {
                                footnotes.AppendLine(footnote.Range.Text);
                            }
                        }
                        return footnotes.ToString();
                    }
            }
            WordApi.Word.Range range = GetDocRange(doc, para);
            bool found = true;
            if (!string.IsNullOrEmpty(find))
            {
                // A hit moves range onto the found text, so the properties below are those of the text.
                object missing = System.Reflection.Missing.Value;
                object fndWord = find;
                found = range.Find.Execute(
                    ref fndWord, ref missing, ref missing,
                    ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing);
            }
            if (caseType == KSWpsPropKeyEnum.IsExistsFindContent || caseType == KSWpsPropKeyEnum.IsExists)
            {
                return found ? "true" : "false";
            }
            if (!found)
            {
                message = string.Format("未找到要查找的文字'{0}'", find);
                return string.Empty;
            }
            WordApi.Word.Font font = range.Font;
            WordApi.Word.ParagraphFormat pf = range.ParagraphFormat;
            int sectionNumber = Math.Max(1, Convert.ToInt32(range.get_Information(WordApi.Word.WdInformation.wdActiveEndSectionNumber)));
            switch (caseType)
            {
                case KSWpsPropKeyEnum.Points:
                    {
                        string points = font.Size == 9999999.0f ? "混合型" : font.Size.ToString();
                        ScoringConst.Wps_FontNumb(ref points);
                        return points;
                    }
                case KSWpsPropKeyEnum.Font:
                    // The East Asian font, or the Latin one when none is set.
                    return string.IsNullOrEmpty(font.NameFarEast) ? font.Name : font.NameFarEast;
                case KSWpsPropKeyEnum.Color:
                    return font.Color.ToString();
                case KSWpsPropKeyEnum.ColorIndex:
                    return font.ColorIndex.ToString();
                case KSWpsPropKeyEnum.CharAccent:
                    return font.EmphasisMark.ToString();
                case KSWpsPropKeyEnum.Bold:
                    return (font.Bold * -1).ToString();
                case KSWpsPropKeyEnum.Italic:
                    return (font.Italic * -1).ToString();
                case KSWpsPropKeyEnum.Underline:
                    return font.Underline.ToString();
                case KSWpsPropKeyEnum.UnderlineColor:
                    return font.UnderlineColor.ToString();
                case KSWpsPropKeyEnum.FormulaSuperscript:
                    return (font.Superscript * -1).ToString();
                case KSWpsPropKeyEnum.FormulaSubscript:
                    return (font.Subscript * -1).ToString();
                case KSWpsPropKeyEnum.FontSpacing:
                    return font.Spacing.ToString();
                case KSWpsPropKeyEnum.Emboss:
                    return (font.Emboss * -1).ToString();
                case KSWpsPropKeyEnum.Shadow:
                    return (font.Shadow * -1).ToString();
                case KSWpsPropKeyEnum.HighlightColor:
                    return range.HighlightColorIndex.ToString();
                case KSWpsPropKeyEnum.Shading_Color:
                    return range.Shading.BackgroundPatternColor.ToString();
                case KSWpsPropKeyEnum.Shading_ColorIndex:
                    return range.Shading.BackgroundPatternColorIndex.ToString();
                case KSWpsPropKeyEnum.Shading_Texture:
                    return range.Shading.Texture.ToString();
                case KSWpsPropKeyEnum.ShadingForegroundPattern_Color:
                    return range.Shading.ForegroundPatternColor.ToString();
                case KSWpsPropKeyEnum.ShadingForegroundPattern_ColorIndex:
                    return range.Shading.ForegroundPatternColorIndex.ToString();
                case KSWpsPropKeyEnum.HorizontalPositionRelativeToPage:
                    // Points to centimetres.
                    return (Convert.ToDouble(range.get_Information(WordApi.Word.WdInformation.wdHorizontalPositionRelativeToPage)) * 0.03527).ToString("0.00");
                case KSWpsPropKeyEnum.SectionNumber:
                    return sectionNumber.ToString();
                case KSWpsPropKeyEnum.AdjustedPageNumber:
                    return range.get_Information(WordApi.Word.WdInformation.wdActiveEndAdjustedPageNumber).ToString();
                case KSWpsPropKeyEnum.PageNumber:
                    return range.get_Information(WordApi.Word.WdInformation.wdActiveEndPageNumber).ToString();
                case KSWpsPropKeyEnum.LineUnitBefore:
                    // Without line-unit spacing the points are counted at 12 to a line.
                    return IsEqualFloat(pf.LineUnitBefore, 0f) ? Math.Round(pf.SpaceBefore / 12f, 1).ToString() : pf.LineUnitBefore.ToString();
                case KSWpsPropKeyEnum.LineUnitAfter:
                    return IsEqualFloat(pf.LineUnitAfter, 0f) ? Math.Round(pf.SpaceAfter / 12f, 1).ToString() : pf.LineUnitAfter.ToString();
                case KSWpsPropKeyEnum.SpaceBefore:
                    return pf.SpaceBefore.ToString();
                case KSWpsPropKeyEnum.SpaceAfter:
                    return pf.SpaceAfter.ToString();
                case KSWpsPropKeyEnum.SpaceBeforeAuto:
                    return (pf.SpaceBeforeAuto * -1).ToString();
                case KSWpsPropKeyEnum.SpaceAfterAuto:
                    return (pf.SpaceAfterAuto * -1).ToString();
                case KSWpsPropKeyEnum.LineSpacingRule_Pound:
                    return pf.LineSpacing.ToString();
                case KSWpsPropKeyEnum.LineSpacingRule_Row:
                    // Line spacing counted in lines of 12 points.
                    return Math.Round(pf.LineSpacing / 12f, 2).ToString();
                case KSWpsPropKeyEnum.Alignment:
                    return pf.Alignment.ToString();
                case KSWpsPropKeyEnum.KeepWithNext:
                    return (pf.KeepWithNext * -1).ToString();
                case KSWpsPropKeyEnum.PageBreakBefore:
                    return (pf.PageBreakBefore * -1).ToString();
                case KSWpsPropKeyEnum.CharacterFirstIndent:
                    return pf.CharacterUnitFirstLineIndent.ToString();
                case KSWpsPropKeyEnum.CharacterLeftIndent:
                    return pf.CharacterUnitLeftIndent.ToString();
                case KSWpsPropKeyEnum.CharacterRightIndent:
                    return pf.CharacterUnitRightIndent.ToString();
                case KSWpsPropKeyEnum.CharacterRealLeftIndent:
                    return ScoringConst.PToCm(pf.LeftIndent).ToString("0.00");
                case KSWpsPropKeyEnum.OutlineLevel:
                    return pf.OutlineLevel.ToString();
                case KSWpsPropKeyEnum.IsBorderBottomVisible:
                    return pf.Borders[WordApi.Word.WdBorderType.wdBorderBottom].Visible ? "true" : "false";
                case KSWpsPropKeyEnum.BorderOutsideColor:
                    return pf.Borders.OutsideColor.ToString();
                case KSWpsPropKeyEnum.BorderLineWidth:
                    return pf.Borders.OutsideLineWidth.ToString();
                case KSWpsPropKeyEnum.BorderShadowFlag:
                    return pf.Borders.Shadow ? "true" : "false";
                case KSWpsPropKeyEnum.ParaStyle:
                    return Convert.ToString(range.ParagraphStyle);
                case KSWpsPropKeyEnum.ParaNumberText:
                    return range.ListFormat.ListString;
                case KSWpsPropKeyEnum.ParaNumberStyle:
                case KSWpsPropKeyEnum.ParaNumberFormat:
                    {
                        if (range.ListFormat.ListTemplate == null)
                        {
                            message = "没有设置自动编号";
                            return string.Empty;
                        }
                        WordApi.Word.ListLevel level = range.ListFormat.ListTemplate.ListLevels[Math.Max(1, range.ListFormat.ListLevelNumber)];
                        return caseType == KSWpsPropKeyEnum.ParaNumberStyle ? level.NumberStyle.ToString() : level.NumberFormat;
                    }
                case KSWpsPropKeyEnum.FootnoteNumberStyle:
                    return range.FootnoteOptions.NumberStyle.ToString();
                case KSWpsPropKeyEnum.FontColorFromScheme:
                    return font.TextColor.ObjectThemeColor.ToString();
                case KSWpsPropKeyEnum.TextShadowStyle:
                    return font.TextShadow.Style.ToString();
                case KSWpsPropKeyEnum.FillTextEffect:
                    {
                        // A mixed fill reads as none; a gradient gives its colours, type, style and
                        // angle (left out when unreadable); a solid fill its colour and transparency.
                        Microsoft.Office.Core.FillFormat fill = font.Fill;
                        string txtFill = "";
                        if (fill.Type == Microsoft.Office.Core.MsoFillType.msoFillMixed)
                        {
                            txtFill = "文本填充 - 无";
                        }
                        else if (fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            txtFill = "文本填充 - 渐变|";
                            txtFill += string.Format("渐变填充-预设颜色(ForeColor:{0}|BackColor:{1})|", fill.ForeColor.RGB, fill.BackColor.RGB);
                            txtFill += "类型：" + fill.Type + "|";
                            txtFill += "Style：" + fill.GradientStyle + "|";
                            try
                            {
                                txtFill += "方向：" + fill.GradientAngle + "|";
                            }
                            catch { }
                        }
                        else if (fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            txtFill = string.Format("文本填充 - 纯色:{0}|透明度:{1}|", fill.ForeColor.RGB, fill.Transparency);
                        }
                        return txtFill.Trim('|');
                    }
                case KSWpsPropKeyEnum.TextGlowStyle:
                    return string.Format("发光：{0} {1} {2}", font.Glow.Color.RGB, font.Glow.Radius, font.Glow.Color.ObjectThemeColor);
                case KSWpsPropKeyEnum.IsTextAndCanvasAtTheSamePage:
                    {
                        // A drawing canvas anchored on the page of the text.
                        string page = range.get_Information(WordApi.Word.WdInformation.wdActiveEndPageNumber).ToString();
                        foreach (WordApi.Word.Shape shape in doc.Shapes)
                        {
                            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoCanvas && shape.Anchor.get_Information(WordApi.Word.WdInformation.wdActiveEndPageNumber).ToString() == page)
                            {
                                return "true";
                            }
                        }
                        return "false";
                    }
                case KSWpsPropKeyEnum.FindColumns:
                    return doc.Sections[sectionNumber].PageSetup.TextColumns.Count.ToString();
                case KSWpsPropKeyEnum.ColumnWidth:
                    return ScoringConst.PToCm(doc.Sections[sectionNumber].PageSetup.TextColumns.Width).ToString();
                case KSWpsPropKeyEnum.FindColumnsEvenlySpaced:
                    return (doc.Sections[sectionNumber].PageSetup.TextColumns.EvenlySpaced * -1).ToString();
                case KSWpsPropKeyEnum.FindColumnsSpacing:
                    return ScoringConst.PToCm(doc.Sections[sectionNumber].PageSetup.TextColumns.Spacing).ToString();
                case KSWpsPropKeyEnum.ColLine:
                    return (doc.Sections[sectionNumber].PageSetup.TextColumns.LineBetween * -1).ToString();
            }
            message = "不支持的属性类型！";
            return string.Empty;
        }
    }
}
