using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfPivotTableCom : GalleRio.ParseParam.AbstractExcelParamOfPivotTable
    {
        /// <summary>
        /// Looks the table up by Range first when one is set, and falls back to the 1-based index
        /// only if that finds nothing; an index above the sheet's pivot table count yields null.
        /// </summary>
        private PivotTable GetPivotTable(Worksheet sheet, int index)
        {
            PivotTable p = null;
            if (!string.IsNullOrWhiteSpace(this.Range))
            {
                p = this.GetPivotTable(sheet);
            }

            if (p == null && ((PivotTables)sheet.PivotTables()).Count >= index)
            {
                p = sheet.PivotTables(index);
            }

            return p;
        }

        /// <summary>
        /// Returns one list per field kind named in filedType, so a type string naming both "值" and
        /// "行" gives two keys; a null table gives an empty dictionary.
        /// </summary>
        private Dictionary<string, List<PivotField>> GetDataRange(PivotTable p, string filedType)
        {
            Dictionary<string, List<PivotField>> result = new Dictionary<string, List<PivotField>>();
            string nameStr = this.SourceName;
            if (p != null)
            {
                // Matching uses Contains, so a single filedType string can request several kinds
                // at once.
                if (filedType.Contains("值"))
                {
                    result.Add("值", new List<PivotField>());
                    PivotFields fields = (PivotFields)p.get_DataFields(Type.Missing);
                    for (int i = 1; i <= fields.Count; i++)
                    {
                        PivotField field = fields.Item(i) as PivotField;
                        if (IsConDataSource(field.SourceName, nameStr))
                        {
                            result["值"].Add(field);
                        }
                    }
                }

                // Reads the same data fields as the "值" branch; only the result key differs.
                if (filedType.Contains("汇总方式"))
                {
                    result.Add("汇总方式", new List<PivotField>());
                    PivotFields fields = (PivotFields)p.get_DataFields(Type.Missing);
                    for (int i = 1; i <= fields.Count; i++)
                    {
                        PivotField field = fields.Item(i) as PivotField;
                        if (IsConDataSource(field.SourceName, nameStr))
                        {
                            result["汇总方式"].Add(field);
                        }
                    }
                }

                if (filedType.Contains("行"))
                {
                    result.Add("行", new List<PivotField>());
                    PivotFields fields = (PivotFields)p.get_RowFields(Type.Missing);
                    for (int i = 1; i <= fields.Count; i++)
                    {
                        PivotField field = fields.Item(i) as PivotField;
                        if (IsConDataSource(field.SourceName, nameStr))
                        {
                            result["行"].Add(field);
                        }
                    }
                }

                if (filedType.Contains("列"))
                {
                    result.Add("列", new List<PivotField>());
                    PivotFields fields = (PivotFields)p.get_ColumnFields(Type.Missing);
                    for (int i = 1; i <= fields.Count; i++)
                    {
                        PivotField field = fields.Item(i) as PivotField;
                        if (IsConDataSource(field.SourceName, nameStr))
                        {
                            result["列"].Add(field);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ignores spaces and case, and matches when either name contains the other, so "Sum of 销量"
        /// and "销量" both match "销量".
        /// </summary>
        private bool IsConDataSource(string str1, string str2)
        {
            str1 = str1.Replace(" ", "").ToUpper();
            str2 = str2.Replace(" ", "").ToUpper();
            // An empty name on either side is contained in every string, so it matches every
            // field.
            return (str1.Contains(str2) || str2.Contains(str1));
        }

        /// <summary>
        /// The COM reading of this check comes with the Excel stand-in's runnable object model (next
        /// issue); until then the rule fails with this message instead of reading the workbook.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = "[ExcelParseParamOfPivotTableCom]COM解析方式暂未接入" };
        }

        /// <summary>
        /// The table found by Range comes with the next issue; until then none is found this way and
        /// GetPivotTable(sheet, index) takes the table by its index.
        /// </summary>
        private PivotTable GetPivotTable(Worksheet sheet)
        {
            return null;
        }
    }
}
