/*
 * Holds the parameters for choosing a table cell: the text used to find the table, a fallback
 * table number, a row and column, the columns to compare and a cell type. The constructor sets
 * TableNo, Row and Col to 1 and CellsType to "-1". Find and ColsToBeCompared stay null until they
 * are set. None of the setters validate their input.
 */
namespace DalmeNo.ParseParam
{
    internal abstract class AbstractWordParseParamOfTableSelectRowCol : IFindParseParam
    {
        /// <summary>
        /// 查找表格文本属性值，用于计算参数文件中获取
        /// </summary>
        string find;
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        /// <summary>
        /// 模糊查找的表格序号，从1开始
        /// </summary>
        private int tableNo;

        /// <summary>
        /// The setter does no range check, so 0 or a negative number is stored as given, even
        /// though counting starts at 1.
        /// </summary>
        public int TableNo
        {
            get { return tableNo; }
            set { tableNo = value; }
        }

        private int row;
        /// <summary>
        /// 行（行号不能小于1）
        /// </summary>
        public int Row
        {
            get { return row; }
            set { row = value; }
        }
        private int col;
        /// <summary>
        /// 列（列号不能小于1）
        /// </summary>
        public int Col
        {
            get { return col; }
            set { col = value; }
        }

        
        /// <summary>
        /// 要比较的列
        /// </summary>
        string colsToBeCompared;
        /// <summary>
        /// Kept as one raw string; this class does no parsing or splitting of it.
        /// </summary>
        public string ColsToBeCompared
        {
            get { return colsToBeCompared; }
            set { colsToBeCompared = value; }
        }
        
        /// <summary>
        /// 单元格类型
        /// </summary>
        string cellsType;
        /// <summary>
        /// 单元格类型
        /// </summary>
        public string CellsType
        {
            get { return cellsType; }
            set { cellsType = value; }
        }
        public AbstractWordParseParamOfTableSelectRowCol()
        {
            TableNo = 1;
            Row = 1;
            Col = 1;
            CellsType = "-1";
        }
    }
}
