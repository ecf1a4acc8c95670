namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：标题行查找（ParaTitleFind），PropKey 取自 ExcelParaTitleFindEnu
    /// </summary>
    abstract class AbstractExcelParamOfParaTitleFind : IFindParseParam
    {
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 工作表名称不存在时按位置（从1起）取工作表
        /// </summary>
        public int SheetNameAlias { get; set; }

        /// <summary>
        /// 起始单元格
        /// </summary>
        public string Row { get; set; }

        /// <summary>
        /// 结束单元格
        /// </summary>
        public string Range { get; set; }

        /// <summary>
        /// 查找的标题
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 查找序号
        /// </summary>
        public int FindNum { get; set; }

        /// <summary>
        /// 查找结果
        /// </summary>
        public string FindResult { get; set; }
    }
}
