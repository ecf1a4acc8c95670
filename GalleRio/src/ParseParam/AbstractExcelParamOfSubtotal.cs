namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：分类汇总（Subtotal），PropKey 取自 ExcelSubtotalEnu
    /// </summary>
    abstract class AbstractExcelParamOfSubtotal : IFindParseParam
    {
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 工作表名称不存在时按位置（从1起）取工作表
        /// </summary>
        public int SheetNameAlias { get; set; }
    }
}
