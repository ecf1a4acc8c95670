/*
 * Describes a table region from optional column and row bounds. A missing end bound takes its
 * start's value, and the constructor then chooses whole columns, whole rows or a rectangle of
 * cells, filling the matching closed Range<int> properties.
 */
using System;

namespace Wellazo.Collections
{
    /// <summary>
    /// 用于范围描述的类型
    /// 例如行从1编号到19，或者行从0编号到18
    ///     以坐标的形式标识从(1，1)到(15,3)
    /// 等，在条件语法中经常用到，并在后来用一个虚似的2DTable标识
    /// </summary> 
    public class TableRange
    {
        /// <summary>
        /// 范围描述的类型，用于标识范围是整行，整列或者短格的描述。
        /// </summary>
        public enum TableRangeWith
        {
            ///其范围是短行
            Row,
            ///其范围是这列，所有的列
            Col,
            ///其范围是矩形描述的区域
            Cell
        }
        /// <summary>
        /// 行描述
        /// </summary>
        public Range<int> Rows { get; set; }
        /// <summary>
        /// 列描述
        /// </summary>
        public Range<int> Cols { get; set; }
        /// <summary>
        /// 范围的特性。
        /// </summary>
        public TableRangeWith With { get; set; } = TableRangeWith.Cell;
        /// <summary>
        /// 产生或者构造一个范围的描述。
        /// 可能将部分的数据设置为null的或者从未设置的。表示范围的变化。
        /// </summary>
        public TableRange(int? startcol, int? endcol, int? startrow, int? endrow)
        {
            // A missing end copies its start, so (2, null, 5, null) becomes the single cell at
            // column 2 and row 5, with both ranges closed.
            endrow = endrow ?? startrow;
            endcol = endcol ?? startcol;
            // Without row bounds the region is whole columns, e.g. (1, 3, null, null) gives With =
            // Col and Cols = [1, 3]; when columns are missing too, nothing is set, With stays
            // Cell, and both ranges stay null.
            if (!startrow.HasValue || !endrow.HasValue)
            {
                if (startcol.HasValue && endcol.HasValue)
                {
                    With = TableRangeWith.Col;
                    Cols = new Range<int>(startcol.Value, endcol.Value, IntervalType.Closed);
                }
            }
            else if (startrow.HasValue && endrow.HasValue)
            {
                if (startcol.HasValue && endcol.HasValue)
                {
                    With = TableRangeWith.Cell;
                    Rows = new Range<int>(startrow.Value, endrow.Value, IntervalType.Closed);
                    Cols = new Range<int>(startcol.Value, endcol.Value, IntervalType.Closed);
                }
                else
                {
                    // Rows without columns mean whole rows, e.g. (null, null, 0, 18) gives With =
                    // Row and Rows = [0, 18], with Cols left null.
                    With = TableRangeWith.Row;
                    Rows = new Range<int>(startrow.Value, endrow.Value, IntervalType.Closed);
                }
            }
        }
    }
}
