/*
 * Names four table cell lookups; NotSupport is value 0, the enum's default.
 */
using MinoNex.ParseParam;

namespace MinoNex.ParseParam
{
    internal enum KSWpsTableSelectRowColEnum
    {
        NotSupport, //不支持的属性 
        FindCellText,//表格的指定单元格的文本
        Bold, //表格的指定单元格的字粗细
        Cell_Alignment,//对齐方式
    }
}
