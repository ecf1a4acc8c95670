/*
 * Reads one formatting or content property from a cell range of a spreadsheet workbook and returns
 * it as text for grading. GetKsAnswer parses the property key from base.OpvbKey.PropKey, finds the
 * target worksheet by name or by the 1-based SheetNameAlias position, builds a range from Row and
 * Range, and then switches on the property kind. SheetName, SheetNameAlias, Find, Row and Range
 * must be set before the call. A wrong input type throws, while an unsupported key or a missing
 * sheet comes back in ErrInfo.
 */
namespace LorreLio.Com
{
    using Excel;
    using LorreLio.ParseParam;
    using DalmeNo.Utils;
    using System;
    using System.Linq;
    using System.Reflection;

    internal class EtParseParamOfParaFindCom : IFindParseParam
    {
        /// <summary>
        /// Row defaults to "A1" so a range can still be built when no cell is configured.
        /// </summary>
        public EtParseParamOfParaFindCom()
        {
            this.Row = "A1";
        }

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Workbook workbook = obj as _Workbook;
            if (workbook == null)
            {
                throw new Exception("[EtParseParamOfParaFindCom]不是要求的ET._Workbook类型！");
            }
            KsEtParaFindEnum findKind = KsEtParaFindEnum.NotSupport;
            // The key is parsed case-insensitively, and any key that fails to parse, including
            // null, falls back to NotSupport, which returns early with an error.
            try
            {
                findKind = (KsEtParaFindEnum) Enum.Parse(typeof(KsEtParaFindEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                findKind = KsEtParaFindEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            bool sheetFound = false;
            if (findKind == KsEtParaFindEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            // This kind checks only the sheet at position SheetNameAlias and compares its name
            // with SheetName, ignoring case.
            if (findKind == KsEtParaFindEnum.SheetName)
            {
                if (workbook.Worksheets.Count >= this.SheetNameAlias)
                {
                    answer.KsAnswerTxt = ((Worksheet) workbook.Worksheets[this.SheetNameAlias]).Name;
                }
                if (!answer.KsAnswerTxt.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    answer.ErrInfo = "没有按照题目要求将工作表命名为'" + this.SheetName + "',考生作答为：" + answer.KsAnswerTxt;
                }
                return answer;
            }
            // The search is case-insensitive, and its result only decides which of the two lookups
            // below is used.
            foreach (Worksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheetFound = true;
                    break;
                }
            }
            Worksheet targetSheet = null;
            if (!sheetFound)
            {
                // When the name is absent, the position is used instead: with three sheets,
                // SheetNameAlias 2 selects the second sheet, while 0 or 4 reports the sheet as
                // missing.
                if ((this.SheetNameAlias <= 0) || (workbook.Worksheets.Count < this.SheetNameAlias))
                {
                    answer.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                    return answer;
                }
                targetSheet = (Worksheet) workbook.Worksheets[this.SheetNameAlias];
            }
            else
            {
                targetSheet = (Worksheet) workbook.Worksheets[this.SheetName];
            }
            Range range = null;
            // If Row or Range is empty, Row alone is the reference, for example "b2" becomes "B2".
            // Otherwise the two are corners, so "a1" and "c3" give A1:C3.
            range = (string.IsNullOrEmpty(this.Row) || string.IsNullOrEmpty(this.Range)) ? ((_Worksheet) targetSheet).get_Range(this.Row.ToUpper(), Missing.Value) : ((_Worksheet) targetSheet).get_Range(this.Row.ToUpper(), this.Range.ToUpper());
            switch (findKind)
            {
                case KsEtParaFindEnum.Font_Tag:
                {
                    // Trimmed cell text must equal Find exactly. If it does not and the text is
                    // numeric, StringUtils decides numeric equality. The answer is "True" or
                    // "False".
                    string cellText = (range.Value2 == null) ? string.Empty : range.Value2.ToString();
                    bool isMatch = cellText.Trim().Equals(this.Find.Trim());
                    if (!isMatch && StringUtils.IsNumberic(cellText))
                    {
                        isMatch = StringUtils.IsEqualOfNumberic(cellText, this.Find);
                    }
                    answer.KsAnswerTxt = isMatch.ToString();
                    return answer;
                }
                case KsEtParaFindEnum.Formula:
                    // The formula is read in local-language syntax, and "没有设置" marks a range
                    // without a formula.
                    answer.KsAnswerTxt = range.HasFormula ? range.FormulaLocal.ToString() : "没有设置";
                    return answer;

                case KsEtParaFindEnum.Font:
                    answer.KsAnswerTxt = range.Font.Name;
                    return answer;

                case KsEtParaFindEnum.Points:
                    answer.KsAnswerTxt = range.Font.Size.ToString();
                    return answer;

                case KsEtParaFindEnum.Color:
                    answer.KsAnswerTxt = range.Font.Color.ToString();
                    return answer;

                case KsEtParaFindEnum.BackgroundColor:
                    // A null interior color is reported as "混合型" rather than as a value.
                    answer.KsAnswerTxt = (range.Interior.Color == null) ? "混合型" : range.Interior.Color.ToString();
                    return answer;

                case KsEtParaFindEnum.MergeCells:
                    answer.KsAnswerTxt = range.MergeCells.ToString();
                    return answer;

                case KsEtParaFindEnum.Alignment:
                    answer.KsAnswerTxt = range.HorizontalAlignment.ToString();
                    return answer;

                case KsEtParaFindEnum.V_Alignment:
                    // A DBNull vertical alignment is reported as an error instead of as answer
                    // text.
                    if (Convert.IsDBNull(range.VerticalAlignment))
                    {
                        answer.ErrInfo = "未设置垂直对齐方式.";
                        return answer;
                    }
                    answer.KsAnswerTxt = range.VerticalAlignment.ToString();
                    return answer;

                case KsEtParaFindEnum.RowHeight:
                    answer.KsAnswerTxt = range.RowHeight.ToString();
                    return answer;

                case KsEtParaFindEnum.ColWidth:
                    answer.KsAnswerTxt = range.ColumnWidth.ToString();
                    return answer;

                case KsEtParaFindEnum.NumberFormat:
                    answer.KsAnswerTxt = (range.NumberFormat == null) ? "混合型" : range.NumberFormat.ToString();
                    return answer;

                case KsEtParaFindEnum.FindContent:
                    // A DBNull Text is reported as "空".
                    answer.KsAnswerTxt = Convert.IsDBNull(range.Text) ? "空" : range.Text;
                    return answer;

                case KsEtParaFindEnum.GetCellValue:
                    // Value2 is the raw value, and an empty cell gives an empty string.
                    answer.KsAnswerTxt = (range.Value2 == null) ? string.Empty : range.Value2.ToString();
                    return answer;
            }
            // Reached for enum values the switch does not handle, leaving both the text and the
            // error unset by this method.
            return answer;
        }

        public string SheetName { get; set; }

        /// <summary>
        /// This is the 1-based sheet position, used as a fallback when SheetName is not found and
        /// as the target for the SheetName check.
        /// </summary>
        public int SheetNameAlias { get; set; }

        /// <summary>
        /// Find is the expected cell text, used only by Font_Tag.
        /// </summary>
        public string Find { get; set; }

        public string Row { get; set; }

        /// <summary>
        /// Range is the optional second corner of the range that starts at Row.
        /// </summary>
        public string Range { get; set; }
    }
}
