/*
 * Converts between DataTables and other shapes. It pivots rows into columns, turns rows into typed
 * or dynamic sequences, builds tables from object collections by reflection, and fills tables from
 * row/column/value tuples. It also splits wide tables by column count and attaches side data to
 * rows, columns and cells through ExtensionDataTable. Several results are lazy iterators, so their
 * work, and any exception, happens only when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq;

using System.Collections;
using System.Data;
using Wellazo.Collections;
using Wellazo.CodeDom;
using System.Reflection;
using Wellazo.Numberics;

namespace Wellazo.Data
{
    /// <summary>
    /// <see cref="DataTable"/>扩展功能
    /// </summary>
    public static class DataTableHelper
    {
        /// <summary>
        /// 将<see cref="System.Data.DataTable"/>的行转换为列
        /// </summary>
        /// <param name="datatable">要转换的<see cref="System.Data.DataTable"/></param>
        /// <param name="columnNameField">输出表作为字段名的<see cref="System.Data.DataTable"/>的字段</param>
        /// <param name="rowValueField">输出表作为行的<see cref="System.Data.DataTable"/>的字段</param>
        /// <param name="valueField">输入表作为值的<see cref="System.Data.DataTable"/>的字段</param>
        /// <returns>输出表</returns>
        public static DataTable RowsToCols(this DataTable datatable, string columnNameField, string rowValueField, string valueField)
        {
            // Maps each distinct row-key value to the output row created for it; keys are compared
            // with Equals on the boxed cell values.
            IDictionary<object, DataRow> dicdr = new Dictionary<object, DataRow>();
            DataTable ndatatable = new DataTable();
            DataColumn sourceDc = datatable.Columns[rowValueField];
            // The key column keeps its source data type. Pivoted columns are added later without a
            // type, so they hold strings.
            ndatatable.Columns.Add(new DataColumn(sourceDc.ColumnName, sourceDc.DataType));
            foreach (DataRow dr in datatable.Rows)
            {
                DataRow ndr = null;
                // Example: source rows (A, Jan, 5), (A, Feb, 3) and (B, Jan, 7), read as
                // (rowValueField, columnNameField, valueField), give columns key, Jan and Feb,
                // with row A holding "5", "3" and row B holding "7", DBNull.
                if (!ndatatable.Columns.Contains(dr[columnNameField].ToString()))
                {
                    ndatatable.Columns.Add(new DataColumn(dr[columnNameField].ToString()));
                }
                if (!dicdr.ContainsKey(dr[rowValueField]))
                {
                    ndr = ndatatable.NewRow();
                    dicdr.Add(dr[rowValueField], ndr);
                    ndatatable.Rows.Add(ndr);
                    ndr[sourceDc.ColumnName] = dr[rowValueField];
                }
                else
                {
                    ndr = dicdr[dr[rowValueField]];
                }
                // A repeated row/column pair overwrites the earlier value.
                ndr[dr[columnNameField].ToString()] = dr[valueField];
            }
            return ndatatable;
        }
        /// <summary>
        /// 将<see cref="System.Data.DataTable"/>的行转换为泛型枚举
        /// </summary>
        /// <typeparam name="T">返回泛型枚举</typeparam>
        /// <param name="dt">要转换的<see cref="System.Data.DataTable"/></param>
        /// <param name="func">转换每一行的函数</param>
        /// <returns>泛型枚举</returns>
        public static IEnumerable<T> ConvertToEnumerable<T>(this DataTable dt, Func<DataRow, T> func)
        {
            // Lazy: func runs once per row, only as the sequence is enumerated.
            foreach (DataRow r in dt.Rows)
                yield return func(r);
        }
        /// <summary>
        /// 将<see cref="System.Data.DataTable"/>的行转换为动态匿名类型的枚举
        /// </summary>
        /// <param name="dt">要转换的<see cref="System.Data.DataTable"/></param>
        /// <returns>动态匿名类型的枚举</returns>
        public static IEnumerable<dynamic> ConvertToEnumerable(this DataTable dt)
        {
            foreach (DataRow r in dt.Rows)
            {
                // A fresh dictionary per row, keyed by column name in column order, feeds
                // DynamicAssemblyBuilder.DynamicAnoymous to produce that row's object.
                IDictionary<string, object> values = new Dictionary<string, object>();
                foreach (DataColumn c in dt.Columns)
                {
                    values.Add(c.ColumnName, r[c]);
                }
                yield return DynamicAssemblyBuilder.DynamicAnoymous(values);
            }
        }
        /// <summary>
        /// 将类型集合转换为 <see cref="System.Data.DataTable"/>
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="collection">数据项集合</param>
        /// <param name="columnsMapping">列映射，Key表示新建表的列名，Value表示类型的属性名</param>
        /// <returns>转换后的表格</returns>
        public static DataTable ToDataTable<T>(this IEnumerable<T> collection, IDictionary<string, string> columnsMapping = null)
        {
            // Uses the static type T, so properties that exist only on the items' derived runtime
            // types are not exported.
            return ToDataTable(collection, typeof(T), columnsMapping);
        }

        internal static void FillDataTable(DataTable dt, IEnumerable collection, Type type, IDictionary<string, string> columnsMapping = null)
        {
            // Only readable properties are considered. Nullable<X> is unwrapped to X because a
            // DataColumn takes the underlying type and null values are stored as DBNull.
            var propertyDataTypes = type.GetProperties().Where(o => o.GetGetMethod() != null).ToDictionary(o => o.Name, o => o.PropertyType.IsGenericType && o.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ?
                Nullable.GetUnderlyingType(o.PropertyType) : o.PropertyType);
            // Without a mapping, every readable property becomes a column of the same name.
            columnsMapping = columnsMapping ?? propertyDataTypes.ToDictionary(o => o.Key, o => o.Key);
            // A mapping that names a property which does not exist or has no getter is dropped
            // silently rather than throwing.
            foreach (var map in columnsMapping)
                if (propertyDataTypes.ContainsKey(map.Value))
                    dt.Columns.Add(new DataColumn(map.Key, propertyDataTypes[map.Value]));
            foreach (var item in collection)
            {
                var dr = dt.NewRow();
                foreach (DataColumn col in dt.Columns)
                {
                    // Looks the property up by name for every cell. Every column of dt must be a
                    // key in columnsMapping, or the lookup throws KeyNotFoundException;
                    // ToDataTable meets this by passing a new empty table.
                    var value = type.GetProperty(columnsMapping[col.ColumnName]).GetGetMethod().Invoke(item, null);
                    // Null property values are stored as DBNull, because a DataRow needs it.
                    dr[col] = value == null ? DBNull.Value : value;
                }
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 将类型集合转换为 <see cref="System.Data.DataTable"/>
        /// </summary>
        /// <param name="collection">数据项集合</param>
        /// <param name="type">数据项集合中的数据类型</param>
        /// <param name="columnsMapping">列映射，Key表示新建表的列名，Value表示类型的属性名</param>
        /// <returns>转换后的表格</returns>
        public static DataTable ToDataTable(this IEnumerable collection, Type type, IDictionary<string, string> columnsMapping = null)
        {
            var dt = new DataTable();
            FillDataTable(dt, collection, type, columnsMapping);

            return dt;
        }

        private static void FillData<U, V, W, R>(this DataTable dt, string idColumn, TableCellTuple<U, V, W, R>[] datas, Func<V, string> columnFunc)
        {
            // Builds one output row per distinct row identifier. The first tuple for an identifier
            // creates the row and writes the identifier column; later tuples only set their own
            // cell.
            IDictionary<U, DataRow> dict = new Dictionary<U, DataRow>();
            foreach (var item in datas)
            {
                if (dict.ContainsKey(item.Row))
                    dict[item.Row][columnFunc == null ? item.Column.ToString() : columnFunc(item.Column)] = item.CellValue;
                else
                {
                    var dr = dt.NewRow();
                    dict.Add(item.Row, dr);
                    dt.Rows.Add(dr);
                    dr[idColumn] = item.Row;
                    dr[columnFunc == null ? item.Column.ToString() : columnFunc(item.Column)] = item.CellValue;
                }
            }
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="dr"><see cref="System.Data.DataRow"/></param>
        /// <param name="colIndex">列索引</param>
        /// <returns>数值</returns>
        public static long? AsLong(this DataRow dr, int colIndex)
        {
            // A DBNull cell gives null; any other value goes through NumberHelper.AsLong.
            return dr.IsNull(colIndex) ? (long?)null : NumberHelper.AsLong(dr[colIndex]);
        }
        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="dr"><see cref="System.Data.DataRow"/></param>
        /// <param name="colIndex">列索引</param>
        /// <returns>数值</returns>
        public static double? AsDouble(this DataRow dr, int colIndex)
        {
            // A DBNull cell gives null; any other value goes through NumberHelper.AsDouble.
            return dr.IsNull(colIndex) ? (double?)null : NumberHelper.AsDouble(dr[colIndex]);
        }

        /// <summary>
        /// 用数据元组省略号对象填充<see cref="System.Data.DataTable"/>
        /// </summary>
        /// <typeparam name="U">省略号行唯一标识类型</typeparam>
        /// <typeparam name="V">省略号列唯一标识类型</typeparam>
        /// <typeparam name="W">数据类型</typeparam>
        /// <typeparam name="R">来源类型</typeparam>
        /// <param name="dataTable"><see cref="System.Data.DataTable"/></param>
        /// <param name="columnValues">列标识数组</param>
        /// <param name="rowIdentityColumn">行表示列</param>
        /// <param name="tuples">需填充<see cref="System.Data.DataTable"/>的数据</param>
        /// <param name="columnNameFunc">列名转换<see cref="System.Data.DataTable"/>的转换函数</param>
        /// <returns><see cref="System.Data.DataTable"/></returns>
        public static DataTable FillData<U, V, W, R>(this DataTable dataTable, IList<V> columnValues,
            string rowIdentityColumn, TableCellTuple<U, V, W, R>[] tuples, Func<V, DataColumn> columnNameFunc)
        {
            var resultDataTable = dataTable;
            // The identity column is created without a type, so row identifiers are stored as
            // strings.
            resultDataTable.Columns.Add(new DataColumn(rowIdentityColumn) { Caption = rowIdentityColumn });
            foreach (var value in columnValues)
            {
                // columnNameFunc is called here once per column value and again for every tuple in
                // the private FillData, so it must return the same ColumnName for the same value.
                // A tuple whose column value is not in columnValues names a missing column, and
                // the DataRow indexer throws.
                var col = columnNameFunc(value);
                resultDataTable.Columns.Add(col);
            }
            // Changes the table passed in and returns that same table.
            resultDataTable.FillData(rowIdentityColumn, tuples, o => columnNameFunc(o).ColumnName);
            return resultDataTable;
        }

        /// <summary>
        /// 拆分`IDataTable`保证拆分后的`IDataTable`列数不大于`maxColumns`
        /// </summary>
        /// <param name="dt">要拆分的`IDataTable`</param>
        /// <param name="fixColumns">不需要拆分的列名</param>
        /// <param name="maxColumns">每个`IDataTable`最大的列数</param>
        /// <returns>拆分后的`IDataTable`枚举</returns>
        public static IEnumerable<DataTable> SplitDataTableByColumn(this DataTable dt, IList<string> fixColumns, int maxColumns)
        {
            // Fixed column names that are not present in dt are ignored.
            string[] fixcols = fixColumns.Where(o => dt.Columns.Contains(o)).ToArray();
            // Each output table gets every fixed column plus at most maxColumns minus the fixed
            // count of the other columns.
            var maxcolus = maxColumns - fixcols.Length;
            var columns = dt.Columns.Count - fixcols.Length;
            // colsNumbers[i] is used as the number of non-fixed columns in the i-th output table.
            // Example: 2 fixed and 10 other columns with maxColumns 5 give a budget of 3; counts
            // 3, 3, 3, 1 would produce four tables holding other columns 0–2, 3–5, 6–8 and 9.
            int[] colsNumbers = NumberHelper.SplitInt(columns, maxcolus);
            var noFixColums = dt.Columns.Cast<DataColumn>().Where(o => !fixcols.Contains(o.ColumnName));
            for (int i = 0; i < colsNumbers.Length; i++)
            {
                DataTable dtResult = new DataTable();
                foreach (var dc in fixcols)
                    dtResult.Columns.Add(new DataColumn(dc, dt.Columns[dc].DataType));
                // Skips the columns used by earlier tables (the sum of the earlier counts) and
                // takes this table's share, keeping the source column order.
                foreach (var dc in noFixColums.Skip(colsNumbers.Take(i).Sum()).Take(colsNumbers[i]))
                    dtResult.Columns.Add(new DataColumn(dc.ColumnName, dt.Columns[dc.ColumnName].DataType));
                // Every source row is copied into every output table, so row positions line up
                // across the split tables.
                foreach (DataRow dr in dt.Rows)
                {
                    var newDr = dtResult.NewRow();
                    dtResult.Rows.Add(newDr);
                    foreach (DataColumn col in dtResult.Columns)
                        newDr[col.ColumnName] = dr[col.ColumnName];
                }
                // Lazy: each table is built only when the caller advances the iterator.
                yield return dtResult;
            }
        }

        /// <summary>
        /// 扩展<see cref="System.Data.DataTable"/>功能函数，加入行属性，列属性，单元格属性功能
        /// </summary>
        /// <typeparam name="U">列类型</typeparam>
        /// <typeparam name="V">单元格类型</typeparam>
        /// <typeparam name="W">行类型</typeparam>
        /// <param name="table"><see cref="System.Data.DataTable"/></param>
        /// <returns>扩展<see cref="System.Data.DataTable"/></returns>
        public static ExtensionDataTable<U, V, W> ToExtensionTable<U, V, W>(this DataTable table)
        {
            // Wraps the table without copying it; the wrapper starts with no row, column or cell
            // attributes.
            return new ExtensionDataTable<U, V, W>(table);
        }
    }

    /// <summary>
    /// <see cref="System.Data.DataTable"/>扩展类
    /// </summary>
    /// <typeparam name="CT">列类型</typeparam>
    /// <typeparam name="U">单元格类型</typeparam>
    /// <typeparam name="RT">行类型</typeparam>
    public class ExtensionDataTable<CT, U, RT>
    {
        /// <summary>
        /// Side data is kept outside the DataTable, keyed by the DataRow, DataColumn or row-column
        /// pair objects themselves. Removing a row or column from the table does not remove its
        /// entry here.
        /// </summary>
        private IDictionary<DataRow, RT> RowAttributes { get; set; } = new Dictionary<DataRow, RT>();
        private IDictionary<DataColumn, CT> ColumnAttributes { get; set; } = new Dictionary<DataColumn, CT>();
        private Dictionary<DataRow, DataColumn, U> CelllAtrributes { get; set; } = new Dictionary<DataRow, DataColumn, U>();

        /// <summary>
        /// 初始化<see cref="ExtensionDataTable{CT, U, RT}"/>的新实例
        /// </summary>
        /// <param name="dt"><see cref="System.Data.DataTable"/></param>
        public ExtensionDataTable(DataTable dt)
        {
            this.DataTable = dt;
        }

        /// <summary>
        /// 获取或者设置<see cref="System.Data.DataTable"/>
        /// </summary>
        public System.Data.DataTable DataTable { get; set; }
        /// <summary>
        /// 添加列属性
        /// </summary>
        /// <param name="column"><see cref="System.Data.DataColumn"/></param>
        /// <returns>列属性</returns>
        public CT this[DataColumn column]
        {
            get
            {
                // A missing entry reads as default(CT) instead of throwing, so an unset attribute
                // and a default one look the same.
                return ColumnAttributes.ContainsKey(column) ? ColumnAttributes[column] : default(CT);
            }
            set
            {
                ColumnAttributes.AddOrSet(column, value);
            }
        }
        /// <summary>
        /// 添加或更新单元格属性
        /// </summary>
        /// <param name="dr"><see cref="System.Data.DataRow"/></param>
        /// <param name="column"><see cref="System.Data.DataColumn"/></param>
        /// <returns>单元格属性</returns>
        public U this[DataRow dr, DataColumn column]
        {
            get
            {
                // A missing cell entry reads as default(U) in the same way.
                return CelllAtrributes.ContainsKey(dr, column) ? CelllAtrributes[dr, column] : default(U);
            }
            set
            {
                CelllAtrributes.AddOrSet(dr, column, value);
            }
        }
        /// <summary>
        /// 添加或更新行属性
        /// </summary>
        /// <param name="row"><see cref="System.Data.DataRow"/></param>
        /// <returns>行属性</returns>
        public RT this[DataRow row]
        {
            get
            {
                return RowAttributes.ContainsKey(row) ? RowAttributes[row] : default(RT);
            }
            set
            {
                // Assigning through the dictionary indexer adds the row's entry or replaces it.
                RowAttributes[row] = value;
            }
        }
    }
}
