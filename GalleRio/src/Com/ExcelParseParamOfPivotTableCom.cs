/*
 * Reads one property of a pivot table in an open Excel workbook over COM and returns it as text in
 * KsAnswerTxt or as a list in LstResult. GetKsAnswer turns PropKey into an ExcelPivoTableEnu
 * value, finds the sheet, then finds the pivot table through GetPivotTable: the table whose area
 * holds the corner cell of Range comes first, and the numbered table is the fallback. A switch
 * then reads the requested property. The existence and summary-function checks go through
 * GetDataRange, which keeps only fields whose source name matches SourceName by way of
 * IsConDataSource. Attrs and FieldNames format multi-value answers, and every failure is written
 * to ErrInfo.
 */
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
            // Starts as null so that an unset Range, or a Range that hits no table, falls through
            // to the index lookup below.
            PivotTable p = null;
            if (!string.IsNullOrWhiteSpace(this.Range))
            {
                p = this.GetPivotTable(sheet);
            }

            // The index is 1-based and checked against the count first. With two tables on the
            // sheet and index 3, p stays null and the caller reports that no pivot table was
            // found.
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
            // Every collected field is compared with SourceName, so only fields built on that
            // source column reach the result lists.
            string nameStr = this.SourceName;
            if (p != null)
            {
                // Matching uses Contains, so a single filedType string can request several kinds
                // at once.
                if (filedType.Contains("值"))
                {
                    result.Add("值", new List<PivotField>());
                    // The collection is walked from 1 to Count because COM collections are
                    // 1-based.
                    PivotFields fields = (PivotFields)p.get_DataFields(Type.Missing);
                    for (int i = 1; i <= fields.Count; i++)
                    {
                        // The as-cast yields null for an item that is not a PivotField.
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
                    // Row fields are filtered by SourceName just like the data fields, so a table
                    // whose row fields come from other columns gives an empty "行" list.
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
                    // Column fields follow the same filtering rule as the row fields.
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
            // Only ordinary spaces are removed, and ToUpper makes the comparison case-insensitive
            // for Latin letters.
            str1 = str1.Replace(" ", "").ToUpper();
            str2 = str2.Replace(" ", "").ToUpper();
            // An empty name on either side is contained in every string, so it matches every
            // field.
            return (str1.Contains(str2) || str2.Contains(str1));
        }

        /// <summary>
        /// Reads the property PropKey names (ExcelPivoTableEnu) of a pivot table on the sheet named
        /// SheetName (else the SheetNameAlias-th sheet): the one at Range when Range is set, else the
        /// PivotTablesNum-th. ExcelFieldName names a field, SourceName a source column, Row (Cell) the
        /// cells read. Failures come back in ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Every return path hands back this object, with either an answer or ErrInfo filled
            // in.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            _Workbook workbook = obj as _Workbook;
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfPivotTableCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            GalleRio.ParseParam.ExcelPivoTableEnu pivotEnum = GalleRio.ParseParam.ExcelPivoTableEnu.NotSupport;
            try
            {
                // The parse is case-insensitive. A name that is not an enum member throws here and
                // is mapped to NotSupport.
                pivotEnum = (GalleRio.ParseParam.ExcelPivoTableEnu)Enum.Parse(typeof(GalleRio.ParseParam.ExcelPivoTableEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pivotEnum = GalleRio.ParseParam.ExcelPivoTableEnu.NotSupport;
            }
            if (pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                Worksheet sheet = ExcelComSheets.Find(workbook, SheetName, SheetNameAlias);
                if (sheet == null)
                {
                    ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return ksAnswer;
                }

                // This check uses only the Range lookup, with no index fallback, so an empty Range
                // answers "False".
                if (pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.IsExistPivotOfRange)
                {
                    ksAnswer.KsAnswerTxt = (GetPivotTable(sheet) != null).ToString();
                    return ksAnswer;
                }
                // A PivotTablesNum of zero or less means the first table. When Range is set and
                // matches a table, that table wins over the number.
                PivotTable p = GetPivotTable(sheet, PivotTablesNum <= 0 ? 1 : PivotTablesNum);
                // Answered before the null check below, so a sheet without the table gives "False"
                // rather than an error.
                if (pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.HasPivotTable)
                {
                    ksAnswer.KsAnswerTxt = (p != null).ToString();
                    return ksAnswer;
                }
                if (p == null)
                {
                    ksAnswer.ErrInfo = "没有找到数据透视表";
                    return ksAnswer;
                }

                // A null ExcelFieldName becomes an empty string for the field lookup in the sort
                // and filter cases.
                string fieldName = ExcelFieldName ?? "";
                switch (pivotEnum)
                {
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivoTableRow:
                        // Gives the field names joined by commas, for example "地区,产品".
                        ksAnswer.KsAnswerTxt = FieldNames((PivotFields)p.get_RowFields(Type.Missing));
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivoTableCol:
                        ksAnswer.KsAnswerTxt = FieldNames((PivotFields)p.get_ColumnFields(Type.Missing));
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivoTableData:
                        ksAnswer.KsAnswerTxt = FieldNames((PivotFields)p.get_DataFields(Type.Missing));
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivoTablePage:
                        ksAnswer.KsAnswerTxt = FieldNames((PivotFields)p.get_PageFields(Type.Missing));
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.IsExistRowField:
                        // The "行" key is always present here because p is non-null and the type
                        // string asks for it. The answer is True when at least one row field
                        // matches SourceName.
                        ksAnswer.KsAnswerTxt = (GetDataRange(p, "行")["行"].Count > 0).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.IsExistColField:
                        ksAnswer.KsAnswerTxt = (GetDataRange(p, "列")["列"].Count > 0).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.IsExistDataField:
                        ksAnswer.KsAnswerTxt = (GetDataRange(p, "值")["值"].Count > 0).ToString();
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.DataFieldFunction:
                        {
                            // The summary function of each data field built on SourceName.
                            List<PivotField> fields = GetDataRange(p, "汇总方式")["汇总方式"];
                            // An empty list means no data field is built on SourceName, and this
                            // is reported as an error instead of an empty answer.
                            if (fields.Count == 0)
                            {
                                ksAnswer.ErrInfo = "没有找到源字段'" + SourceName + "'的值字段";
                                return ksAnswer;
                            }
                            // With several matching data fields, their functions are joined by
                            // commas in data-field order.
                            ksAnswer.KsAnswerTxt = string.Join(",", fields.Select(f => Convert.ToString((object)f.Function)));
                        }
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.DataItems:
                        {
                            // The data fields as shown ("求和项:销量").
                            PivotFields dataFields = (PivotFields)p.get_DataFields(Type.Missing);
                            // Unlike PivoTableData, this fills LstResult and applies no SourceName
                            // filter.
                            ksAnswer.LstResult = new List<string>();
                            for (int i = 1; i <= dataFields.Count; i++)
                            {
                                ksAnswer.LstResult.Add(((PivotField)dataFields.Item(i)).Name);
                            }
                        }
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotSortOrder:
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotSortField:
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotFiltersDataField:
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotFiltersValue:
                        {
                            // The field is looked up by its name in the whole table, not only
                            // among the row or column fields.
                            PivotField field = p.PivotFields(fieldName) as PivotField;
                            if (field == null)
                            {
                                ksAnswer.ErrInfo = "数据透视表中没有字段'" + fieldName + "'";
                                return ksAnswer;
                            }
                            if (pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.PivotSortOrder)
                            {
                                ksAnswer.KsAnswerTxt = Convert.ToString((object)field.AutoSortOrder);
                                // This break leaves the switch, so the filter code below runs only
                                // for the two filter cases.
                                break;
                            }
                            if (pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.PivotSortField)
                            {
                                ksAnswer.KsAnswerTxt = field.AutoSortField;
                                break;
                            }
                            // The FilterIndexNum-th (from 1) filter on the field.
                            int index = FilterIndexNum <= 0 ? 1 : FilterIndexNum;
                            // For example, a field with one filter and FilterIndexNum 2 gives the
                            // error "没有第2个筛选".
                            if (field.PivotFilters.Count < index)
                            {
                                ksAnswer.ErrInfo = "字段'" + fieldName + "'没有第" + index + "个筛选";
                                return ksAnswer;
                            }
                            PivotFilter filter = field.PivotFilters[index];
                            // A filter with no DataField gives an empty string. Otherwise the
                            // value-field name is returned, or Value1 as text.
                            ksAnswer.KsAnswerTxt = pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.PivotFiltersDataField
                                ? (filter.DataField == null ? "" : filter.DataField.Name) : Convert.ToString((object)filter.Value1);
                        }
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotTableStyle:
                        // The style object is read late-bound through dynamic to get its Name.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)((dynamic)p.TableStyle2).Name);
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.LabelRange:
                        // Removing "$" turns an absolute address such as "$A$3:$C$10" into
                        // "A3:C10".
                        ksAnswer.KsAnswerTxt = p.DataLabelRange.Address.Replace("$", "");
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.DataRange:
                        ksAnswer.KsAnswerTxt = p.DataBodyRange.Address.Replace("$", "");
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotRange:
                        // TableRange2 includes the page-field area above the table, which is the
                        // same area GetPivotTable tests against.
                        ksAnswer.KsAnswerTxt = p.TableRange2.Address.Replace("$", "");
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.DataRangeAlignment:
                        // Convert.ToString turns a null value into an empty string.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)p.DataBodyRange.HorizontalAlignment);
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.LabelRangeAlignment:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)p.DataLabelRange.HorizontalAlignment);
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.DataRangeNumberFormat:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)p.DataBodyRange.NumberFormat);
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.ShowDrillIndicators:
                        ksAnswer.KsAnswerTxt = p.ShowDrillIndicators.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivoTableDataSource:
                        // The source as R1C1 text, e.g. "数据!R1C1:R7C2".
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)p.SourceData);
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.GetPivotCellValueLst:
                    case GalleRio.ParseParam.ExcelPivoTableEnu.GetPivotCellTextLst:
                        {
                            // Row (Cell) lists the cells read, separated by ",".
                            List<string> values = new List<string>();
                            // For example, Cell "a1, B2,,c3" gives "A1", "B2" and "C3", because
                            // empty entries are dropped and each address is trimmed and
                            // uppercased.
                            foreach (string address in (Cell ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                // The addresses are read on the whole sheet, so they need not lie
                                // inside the pivot table.
                                Range cell = sheet.get_Range(address.Trim().ToUpper(), Type.Missing);
                                // Value2 gives the raw stored value, while Text gives the string
                                // as displayed.
                                object v = pivotEnum == GalleRio.ParseParam.ExcelPivoTableEnu.GetPivotCellValueLst ? (object)cell.Value2 : (object)cell.Text;
                                // An empty cell adds an empty string, so LstResult keeps one entry
                                // per listed address.
                                values.Add(v == null ? "" : v.ToString());
                            }
                            ksAnswer.LstResult = values;
                        }
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotCustomAttr:
                        // Define1 names the settings read: 行总计, 列总计, 合并标签.
                        ksAnswer.KsAnswerTxt = Attrs(new[] { "行总计", "列总计", "合并标签" },
                            new object[] { p.RowGrand, p.ColumnGrand, p.MergeLabels });
                        break;
                    case GalleRio.ParseParam.ExcelPivoTableEnu.PivotStyleAttr:
                        // Define1 names the style options read: 行标题, 列标题, 镶边行, 镶边列.
                        ksAnswer.KsAnswerTxt = Attrs(new[] { "行标题", "列标题", "镶边行", "镶边列" },
                            new object[] { p.ShowTableStyleRowHeaders, p.ShowTableStyleColumnHeaders, p.ShowTableStyleRowStripes, p.ShowTableStyleColumnStripes });
                        break;
                    default:
                        ksAnswer.ErrInfo = "不支持的属性类型！";
                        break;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>"name:value|..." for each of the names Define1 holds, in the given order.</summary>
        private string Attrs(string[] names, object[] values)
        {
            // For example, Define1 "合并标签,行总计" with RowGrand true and MergeLabels false gives
            // "行总计:True|合并标签:False". The order follows names, not Define1.
            string result = "";
            for (int i = 0; i < names.Length; i++)
            {
                // The match is a substring test, so Define1 can list names with any separator. A
                // null or empty Define1 yields an empty string.
                if ((Define1 ?? "").Contains(names[i]))
                {
                    result += names[i] + ":" + values[i] + "|";
                }
            }
            // Removes the trailing separator that the loop leaves after the last pair.
            return result.Trim('|');
        }

        /// <summary>The fields' names, joined by ",".</summary>
        private static string FieldNames(PivotFields fields)
        {
            List<string> names = new List<string>();
            // An empty collection yields an empty string.
            for (int i = 1; i <= fields.Count; i++)
            {
                names.Add(((PivotField)fields.Item(i)).Name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// The pivot table whose area (TableRange2, page fields included) holds the top-left cell of
        /// Range; null when none does.
        /// </summary>
        private PivotTable GetPivotTable(Worksheet sheet)
        {
            if (string.IsNullOrWhiteSpace(this.Range))
            {
                return null;
            }
            // Only the first cell of Range counts, so "$B$5:$D$9" becomes "B5".
            string corner = this.Range.Split(':')[0].Replace("$", "").ToUpper();
            int col = 0;
            foreach (char ch in ExcelParseParamOfParaFindCom.ReadCol(corner))
            {
                // Builds the column number in base 26 from the characters ReadCol returns, so "AB"
                // gives 1 and then 1*26+2 = 28.
                col = col * 26 + (ch - 'A' + 1);
            }
            int row = Convert.ToInt32(ExcelParseParamOfParaFindCom.ReadRow(corner));
            PivotTables tables = (PivotTables)sheet.PivotTables();
            // Tables are checked in collection order, and the first whose area holds the cell is
            // returned.
            for (int i = 1; i <= tables.Count; i++)
            {
                PivotTable p = tables.Item(i);
                Range area = p.TableRange2;
                // The bounds include the start and exclude the end, so an area at row 3 with 8
                // rows covers rows 3 to 10.
                if (area != null && row >= area.Row && row < area.Row + area.Rows.Count
                    && col >= area.Column && col < area.Column + area.Columns.Count)
                {
                    return p;
                }
            }
            return null;
        }
    }
}
