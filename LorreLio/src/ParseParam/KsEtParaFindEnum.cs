namespace LorreLio.ParseParam
{
    /// <summary>
    /// 单元格查找（ParaFind）的属性键：PropKey 按名称（不区分大小写）解析，未知名称即 NotSupport
    /// </summary>
    internal enum KsEtParaFindEnum
    {
        NotSupport,
        /// <summary>
        /// 工作表命名：按位置取工作表，名称须为 SheetName
        /// </summary>
        SheetName,
        /// <summary>
        /// 单元格内容是否为 Find（数值按数值比较）
        /// </summary>
        Font_Tag,
        Formula,
        Font,
        Points,
        Color,
        BackgroundColor,
        MergeCells,
        Alignment,
        V_Alignment,
        RowHeight,
        ColWidth,
        NumberFormat,
        FindContent,
        GetCellValue
    }
}
