namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 文本文件属性类型
    /// </summary>
    enum TextPropEnum
    {
        //文件存在性:   属性 文件名
        IsExist,
        //文件修改时间 属性 修改日期 文件名
        UpdateTime,
        //文件大小  属性 文件大小 文件名
        FileSize,
        //文本框内容比较 属性 比较行号 比较列号 文本框文件名
        CellEqual,
    }
}
