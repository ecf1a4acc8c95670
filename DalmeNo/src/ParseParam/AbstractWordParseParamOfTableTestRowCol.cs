/*
 * Holds the parameters for testing a table's rows and columns. It has the same lookup fields as
 * the selection parameters, Find, TableNo, Row, Col, ColsToBeCompared and CellsType. It adds
 * LinkedExcelName, a row Count, ShapeName and ShapeType. The constructor gives the same defaults,
 * TableNo, Row and Col of 1 and CellsType "-1". Every other field keeps its CLR default, null for
 * strings and 0 for Count. The properties only store values and never check them.
 */
namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 抽象类
    /// </summary>
    internal abstract class AbstractWordParseParamOfTableTestRowCol : IFindParseParam
    {
        /// <summary>
        /// Null until set; the constructor does not assign it.
        /// </summary>
        private string linkedExcelName;
        /// <summary>
        /// Excel链接
        /// </summary>
        public string LinkedExcelName
        {
            get { return linkedExcelName; }
            set { linkedExcelName = value; }
        }

        /// <summary>
        /// 查找表格文本属性值，用于计算参数文件中获取
        /// </summary>
        private string find;
        /// <summary>
        /// 查找表格文本属性值，用于计算。表格一般以某个单元格为特征值
        /// </summary>
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        /// <summary>
        /// 测试表格行数（表格总数行）
        /// </summary>
        private int count;
        /// <summary>
        /// 测试表格行数（表格总数行）
        /// </summary>
        public int Count
        {
            // Not set by the constructor, so it reads 0 unless it is assigned.
            get { return count; }
            set { count = value; }
        }

        private int tableNo;
        /// <summary>
        /// 模糊查找的表格序号，从1开始
        /// </summary>
        /// 模糊查找的时候，表格中可能没有指定的查找字符，表格会被整体移动到前后面，在此情况下，可以选择用表格序号当做模糊查找
        public int TableNo
        {
            // A stored value only; nothing here checks it against how many tables there are, and 0
            // or a negative number is accepted.
            get { return tableNo; }
            set { tableNo = value;  }
        }

        private int row;
        /// <summary>
        /// 行（行号不能小于1）
        /// </summary>
        public int Row
        {
            // No check below 1 is enforced; only the constructor default keeps it at 1.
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
        /// 要比较的列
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
        /// Defaults to "-1" from the constructor, unlike the other string fields, which start as
        /// null.
        /// </summary>
        public string CellsType
        {
            get { return cellsType; }
            set { cellsType = value; }
        }
        /// <summary>
        /// 形状名字
        /// </summary>
        private string shapeName;
        /// <summary>
        /// 形状名字
        /// </summary>
        public string ShapeName
        {
            get { return shapeName; }
            set { shapeName = value; }
        }
        /// <summary>
        /// 形状类型
        /// </summary>
        private string shapeType;

        /// <summary>
        /// Not set by the constructor, so it stays null unless assigned, as does ShapeName.
        /// </summary>
        public string ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }
        /// <summary>
        /// Only four properties get defaults here; LinkedExcelName, Find, Count, ColsToBeCompared,
        /// ShapeName and ShapeType stay at null or 0 until set.
        /// </summary>
        public AbstractWordParseParamOfTableTestRowCol()
        {
            TableNo = 1;
            Row = 1;
            Col = 1;
            CellsType = "-1";
        }
        
    }
}
