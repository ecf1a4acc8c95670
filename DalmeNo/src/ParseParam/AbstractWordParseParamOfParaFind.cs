using System;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 继承 IFindParseParam 的段落查找接口
    /// </summary>
    internal abstract class AbstractWordParseParamOfParaFind : IFindParseParam
    {
        /// <summary>
        /// 查找的内容
        /// </summary>
        String find;
        /// <summary>
        /// 查找段落号
        /// </summary>
        int para;
        /// <summary>
        /// 与段落号匹配数量
        /// </summary>
        int count;
        /// <summary>
        /// 根据节序号取对应页码范围所属段落
        /// </summary>
        int sectionsNum;
        /// <summary>
        /// These properties only store and return their fields, so no range or null check is
        /// applied here.
        /// </summary>
        public string Find { get { return find; } set { find = value; } }
        public int Para { get { return para; } set { para = value; } }
        public int Count { get { return count; } set { count = value; } }
        public int SectionsNum { get { return sectionsNum; } set { sectionsNum = value; } }

        /// <summary>
        /// Para starts at 1 and Count at 1, so a parameter left unset targets the first paragraph
        /// and takes one match. Find stays null and SectionsNum stays 0 until a caller sets them.
        /// </summary>
        public AbstractWordParseParamOfParaFind()
        {
            Para = 1;   //默认段号为第一个
            Count = 1;  //默认段号匹配数量为1个
        }
    }
}
