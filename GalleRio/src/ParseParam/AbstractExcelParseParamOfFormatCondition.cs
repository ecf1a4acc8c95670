namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：条件格式（FormatCondition），PropKey 取自 FormatConditionEnu
    /// </summary>
    abstract class AbstractExcelParseParamOfFormatCondition : IFindParseParam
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
        /// 条件格式序号（从1起；0 表示区域上的第一个）
        /// </summary>
        public int Find_FormatConditionsIndex { get; set; }

        /// <summary>
        /// 边框位置
        /// </summary>
        public BorderEnu BorderType { get; set; }
    }
}
