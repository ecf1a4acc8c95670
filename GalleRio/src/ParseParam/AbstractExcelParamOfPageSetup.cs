namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：页面设置（PageSetup），PropKey 取自 ExcelPageSetupEnum；Define1 为居中方式（H、V）或序号，Define2 为页眉页脚要求
    /// </summary>
    abstract class AbstractExcelParamOfPageSetup : IFindParseParam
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
