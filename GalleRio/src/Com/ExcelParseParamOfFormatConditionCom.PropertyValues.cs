/*
 * Turns one property of an Excel conditional-format object, reached late-bound through dynamic,
 * into display text, with the property chosen by a FormatConditionEnu value. A single method
 * switches on that value, reads the matching COM members, and builds a string that is often made
 * of Chinese labels joined by "|". Two cases also use instance state of this partial class: the
 * border case reads BorderType and passes it to GetBorderStyle, and the attribute case reads
 * Define1. Every path that reaches the end of the method has leading and trailing "|" trimmed from
 * its result.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfFormatConditionCom : AbstractExcelParseParamOfFormatCondition
    {
        /// <summary>
        /// Returns the text for one property of fc. Because fc is dynamic, a member that the chosen
        /// case reads but fc lacks fails only at run time. Only the formula case catches errors,
        /// and only in part, so other cases let a failing read throw to the caller. An enum value
        /// with no case returns an empty string.
        /// </summary>
        public string GetFcPropValue(dynamic fc, FormatConditionEnu excelEnum)
        {
            string returnString = string.Empty;
            switch (excelEnum)
            {
                // The formula case first switches on the numeric fc.Type, because each kind of
                // condition keeps its rule in different members. The text is built in formula and
                // copied to returnString after the switch.
                case FormatConditionEnu.FormatConditionsFormula:
                    string formula = "";
                    int fcType = fc.Type;
                    switch (fcType)
                    {
                        case 8:
                            // A DupeUnique of 0 picks one label and any other value picks the
                            // other. If reading it throws, both labels are returned, joined by
                            // "|".
                            try
                            {
                                if (fc.DupeUnique == 0)
                                {
                                    formula = "唯一值";
                                }
                                else
                                {
                                    formula = "重复值";
                                }
                            }
                            catch
                            {
                                formula = "唯一值|重复值";
                            }
                            break;
                        case 3:
                            // The label and colors depend on the number of color scale criteria.
                            // With 2, both FormatColor.Color values follow the label, joined by
                            // "|". With 3, all three follow it. Any other count leaves formula
                            // empty.
                            switch ((int)fc.ColorScaleCriteria.Count)
                            {
                                case 2:
                                    formula = "双色刻度-";
                                    formula += fc.ColorScaleCriteria(1).FormatColor.Color + "|";
                                    formula += fc.ColorScaleCriteria(2).FormatColor.Color;
                                    break;
                                case 3:
                                    formula = "三色刻度-";
                                    formula += fc.ColorScaleCriteria(1).FormatColor.Color + "|";
                                    formula += fc.ColorScaleCriteria(2).FormatColor.Color + "|";
                                    formula += fc.ColorScaleCriteria(3).FormatColor.Color;
                                    break;
                            }
                            break;
                        case 5:
                            // TopBottom becomes a label by replacing its digit. For TopBottom 1,
                            // Rank 10 and Percent true, the "1" becomes its label and "10%"
                            // follows it. Replace acts on every digit, so this relies on TopBottom
                            // printing as a single 0 or 1.
                            formula = fc.TopBottom.ToString().Replace("0", "后").Replace("1", "前") + fc.Rank.ToString() + (Convert.ToBoolean(fc.Percent) ? "%" : "");
                            break;
                        case 12:
                            // Uses the same digit replacement: an AboveBelow that prints as "0" or
                            // "1" becomes one of two labels.
                            formula = fc.AboveBelow.ToString().Replace("0", "高于平均值").Replace("1", "低于平均值");
                            break;
                        default:
                            // Other types start from Formula1 with any leading "=" removed, then
                            // are worded by type and Operator. Any exception in this block returns
                            // a fixed error text in place of the formula.
                            try
                            {
                                if (fc.Type != 8)
                                {
                                    formula = fc.Formula1.ToString();
                                }
                                // The IsNullOrEmpty check keeps Substring(0, 1) from throwing on
                                // an empty formula. For example, "=A1>5" becomes "A1>5".
                                if (!string.IsNullOrEmpty(formula) && formula.Substring(0, 1) == "=")
                                {
                                    formula = formula.Substring(1);
                                }
                                switch (fcType)
                                {
                                    // Type 9 keeps the bare Formula1 text. Type 2 returns it at
                                    // once, so it skips the "|" trim at the end of the method.
                                    case 9:
                                        break;
                                    case 2:
                                        return formula;
                                    default:
                                        // Operator decides the wording. Values 1 and 2 also need
                                        // Formula2 as the second bound. Values outside 1 to 8
                                        // leave the bare formula.
                                        switch ((int)fc.Operator)
                                        {
                                            case 1:
                                                {
                                                    string strOperator = fc.Formula2;
                                                    // Formula2 loses its leading "=" just as Formula1
                                                    // did. For example, Formula1 "=1" and Formula2 "=10"
                                                    // give the label wrapped around "1" and "10". If
                                                    // either part is empty, formula stays as the bare
                                                    // first value.
                                                    if (!string.IsNullOrEmpty(formula) && strOperator.Length >= 1)
                                                    {
                                                        if (strOperator.Substring(0, 1) == "=")
                                                        {
                                                            strOperator = strOperator.Substring(1);
                                                        }
                                                        formula = "介于" + formula + "与" + strOperator + "之间";
                                                    }
                                                }
                                                break;
                                            case 2:
                                                {
                                                    string strOperator = fc.Formula2;
                                                    // Works the same as operator 1 but uses the negated
                                                    // label.
                                                    if (!string.IsNullOrEmpty(formula) && strOperator.Length >= 1)
                                                    {
                                                        if (strOperator.Substring(0, 1) == "=")
                                                        {
                                                            strOperator = strOperator.Substring(1);
                                                        }
                                                        formula = "未介于" + formula + "与" + strOperator + "之间";
                                                    }
                                                }
                                                break;
                                            case 3:
                                                formula = "等于" + formula;
                                                break;
                                            case 4:
                                                formula = "不等于" + formula;
                                                break;
                                            case 5:
                                                formula = "大于" + formula;
                                                break;
                                            case 6:
                                                formula = "小于" + formula;
                                                break;
                                            case 7:
                                                formula = "大于或等于" + formula;
                                                break;
                                            case 8:
                                                formula = "小于或等于" + formula;
                                                break;
                                        }
                                        break;
                                }
                            }
                            catch (Exception)
                            {
                                return "获取FormatConditionsFormula出错";
                            }
                            break;
                    }
                    returnString = formula;
                    break;
                case FormatConditionEnu.FormatConditionsInteriorColor:
                    // Colors are returned as whatever the COM property holds, converted with
                    // ToString, with no further formatting.
                    returnString = fc.Interior.Color.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsInteriorTintAndShade:
                    returnString = fc.Interior.TintAndShade.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsBorderColor:
                    string bc;
                    // A BorderType of 0 reads the combined Borders.Color. Any other value reads
                    // one border, which GetBorderStyle picks. When the borders differ, Color comes
                    // back as DBNull, and a fixed label is returned in place of a number.
                    if ((int)(this.BorderType) == 0)
                    {
                        bc = (string)(returnString + (DBNull.Value.Equals(fc.Borders.Color) ? "混合型" : fc.Borders.Color.ToString()));
                    }
                    else
                    {
                        bc = (string)(returnString + (DBNull.Value.Equals(fc.Borders[GetBorderStyle(this.BorderType)].Color) ? "混合型" : fc.Borders[GetBorderStyle(this.BorderType)].Color.ToString()));
                    }
                    returnString = bc;
                    break;
                case FormatConditionEnu.FormatConditionsColor:
                    returnString = fc.Font.Color.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsBarColor:
                    returnString = fc.BarColor.Color.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsBold:
                    returnString = fc.Font.Bold.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsRank:
                    Top10 top = fc as Top10;
                    string fontColor = top?.Font.Color?.ToString();
                    string fontColorText = top?.Font.Color?.ToString();
                    returnString = fc.Rank.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsRange:
                    // AddressLocal(false, false) gives a relative address in the local reference
                    // style, so a range appears as A1:B5 rather than $A$1:$B$5.
                    returnString = fc.AppliesTo.AddressLocal(false, false);
                    break;
                case FormatConditionEnu.FormatConditionsBarFillType:
                    returnString = fc.BarFillType.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsColorScaleType:
                    string cs;
                    // Only type 3 is read through ColorScaleCriteria here. Every other type gets a
                    // fixed label in place of the count.
                    if (fc.Type == 3)
                    {
                        cs = (string)fc.ColorScaleCriteria.Count.ToString();
                    }
                    else
                    {
                        cs = "未设置过色阶的条件格式";
                    }
                    returnString = cs;
                    break;
                case FormatConditionEnu.FormatConditionsIconSetType:
                    returnString = fc.Type.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsIconSetIcon:
                    // Only type 6 is read through IconCriteria. Its icon values are joined by
                    // spaces, so icons 1, 2 and 3 give "1 2 3" once the trailing space is trimmed.
                    // Other types get a fixed label.
                    if (fc.Type == 6)
                    {
                        int intCount = fc.IconCriteria.Count;
                        string strIcons = "";
                        // COM collections are indexed from 1, so the loop runs from 1 to Count
                        // inclusive.
                        for (int i = 1; i <= intCount; i++)
                        {
                            strIcons += fc.IconCriteria(i).Icon + " ";
                        }
                        strIcons = strIcons.Trim();
                        returnString = strIcons;
                    }
                    else
                    {
                        returnString = "未设置过图标集的条件格式";
                    }
                    break;
                case FormatConditionEnu.FormatConditionsIconSetValue:
                    if (fc.Type == 6)
                    {
                        int intCount = fc.IconCriteria.Count;
                        string strCondition = "";
                        for (int i = 1; i <= intCount; i++)
                        {
                            // Each criterion's Operator is mapped to a label. An operator not
                            // listed leaves the label empty, but the criterion is still written
                            // with its value and icon.
                            XlFormatConditionOperator xlOperator = (XlFormatConditionOperator)fc.IconCriteria(i).Operator;
                            string strOperator = "";
                            switch (xlOperator)
                            {
                                case XlFormatConditionOperator.xlBetween:
                                    strOperator = "介于";
                                    break;
                                case XlFormatConditionOperator.xlEqual:
                                    strOperator = "等于";
                                    break;
                                case XlFormatConditionOperator.xlGreater:
                                    strOperator = "大于";
                                    break;
                                case XlFormatConditionOperator.xlGreaterEqual:
                                    strOperator = "大于等于";
                                    break;
                                case XlFormatConditionOperator.xlLess:
                                    strOperator = "小于";
                                    break;
                                case XlFormatConditionOperator.xlLessEqual:
                                    strOperator = "小于等于";
                                    break;
                                case XlFormatConditionOperator.xlNotBetween:
                                    strOperator = "不介于";
                                    break;
                                case XlFormatConditionOperator.xlNotEqual:
                                    strOperator = "不等于";
                                    break;
                            }
                            // Each entry ends with "、", and the Trim after the loop removes the
                            // last one. Two criteria therefore give two entries with one "、"
                            // between them.
                            strCondition += string.Format("{0} {1} 显示图标{2}、", strOperator, fc.IconCriteria(i).Value, fc.IconCriteria(i).Icon);
                        }
                        strCondition = strCondition.Trim(new char[] { '、' });
                        returnString = strCondition;
                    }
                    else
                    {
                        returnString = "未设置过图标集的条件格式";
                    }
                    break;
                case FormatConditionEnu.FormatConditionsShowValue:
                    returnString = fc.ShowValue.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsAttr:
                    // Define1 selects which shading details to include. If it lacks the shading
                    // label, the result stays empty. Otherwise the shading label comes first, then
                    // the pattern color and pattern style, each added with a trailing "|" only
                    // when Define1 mentions it.
                    string attr = this.Define1;
                    if (attr.Contains("底纹"))
                    {
                        returnString += "底纹";
                        if (this.Define1.Contains("图案颜色"))
                        {
                            returnString += string.Format("图案颜色：{0}|", fc.Interior.PatternColor.ToString());
                        }
                        if (this.Define1.Contains("图案样式"))
                        {
                            returnString += string.Format("图案样式：{0}|", fc.Interior.Pattern.ToString());
                        }
                    }
                    break;
            }
            // The trim drops separators left at either end, so "…：5|" loses its final "|", while
            // separators between entries stay.
            return returnString.Trim(new char[] { '|' });
        }
    }
}
