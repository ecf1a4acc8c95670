extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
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
        /// </summary>
        private string WordParaFind(WordApi.Word._Document doc, int para, string find, KSWpsPropKeyEnum caseType, out string message)
        {
            message = string.Empty;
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
