/*
 * Holds the table-test parameters shared by derived parse-param classes: table, row and column
 * numbers, the columns to compare as a string, and a cell-type selector, all plain get/set
 * properties over backing fields.
 */
namespace DalmeNo.ParseParam
{
    internal abstract class AbstractWordParseParamOfTableTest : IFindParseParam
    {

        public int TableNo
        {
            get { return _tableNo; }
            set { _tableNo = value; }
        }
        private int _tableNo;
        /// <summary>
        /// 行序号
        /// </summary>
        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }
        private int _Row;

        /// <summary>
        /// 列序号
        /// </summary>

        public int Col
        {
            get { return _Col; }
            set { _Col = value; }
        }
        private int _Col;


        /// <summary>
        /// 需要比较的列序号
        /// </summary>

        public string ColsToBeCompared
        {
            get { return _ColsToBeCompared; }
            set { _ColsToBeCompared = value; }
        }
        private string _ColsToBeCompared;

        /// <summary>
        /// 获得处理范围的单元格类型
        /// </summary>
        public string CellsType
        {
            get { return _CellsType; }
            set { _CellsType = value; }
        }
        private string _CellsType;
        /// <summary>
        /// A new instance starts with TableNo, Row and Col at 1 and CellsType at the string "-1";
        /// ColsToBeCompared is left null.
        /// </summary>
        public AbstractWordParseParamOfTableTest()
        {
            TableNo = 1;
            Row = 1;
            Col = 1;

            CellsType = "-1";

        }
    }
}
