using System;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 对应对象Scoring::Words::WordTable属性
    /// </summary>
    abstract class AbstractWordParseParamOfTable : IFindParseParam
    {

        /// <summary>
        /// 对应属性 Scoring::Words::WordTable::Index
        /// </summary>
        public int TableNo { get; set; }

        /// <summary>
        /// 目标表格行序号
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 目标列序号
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 整列比较时需要比较的列序号
        /// </summary>
        public string ColsToBeCompared { get; set; }

        /// <summary>
        /// Row, column and table numbers default to 1, so they count from one. CellsType "-1" means
        /// every cell, including empty ones.
        /// </summary>
        public AbstractWordParseParamOfTable()
        {
            this.TableNo = 1;
            this.Row = 1;
            this.Col = 1;
            this.CellsType = "-1";
        }

        /// <summary>
        /// 所属类型 
        /// 运算符有：
        /// 全部，不检测非有效内容 -2
        /// 全部单元格，含空的  -1
        /// 非空且非空白的单元格（必须含1个字符及以上）0
        /// 含至少1个阿拉伯数字 1
        /// 含至少1个中文字符 2
        /// 含至少1个英文字符 3
        /// 含至少1个英文大写字母 4
        /// 含至少1个英文小写字母 5
        /// 含至少1个非字母、数字或汉字的其它字符（例如标点符号等） 6 
        /// </summary>
        public string CellsType { get; set; }

    }
}
