namespace SysaTix.ParseParam
{
    /// <summary>
    /// 解析规则类型－WPP-幻灯片
    /// </summary>
    enum KsWppSlideFindEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：文档中含有的文本信息</summary>
        IsExistsText,
        /// <summary>描  述：文档第i页中含有的文本信息，i为参数1指定的数字</summary>
        SlideExist,
        /// <summary>描  述：文档第i页中含有的图片信息，i为参数1指定的数字</summary>
        PicFrameExist,
        /// <summary>描  述：属性设置中的“字体”</summary>
        Font,
        /// <summary>描  述：属性设置中的“亚洲语言” 改为旋转</summary>
        FontFarEast,
        /// <summary>描  述：属性设置中的“字号”</summary>
        Points,
        /// <summary>描  述：属性设置中的“加粗”</summary>
        Bold,
        /// <summary>描  述：属性设置中的“高度”</summary>
        ShapeHeight,
        /// <summary>描  述：属性设置中的“水平位置(左侧)”</summary>
        ShapeLeft,
        /// <summary>描  述：属性设置中的“水平位置(顶端)”</summary>
        ShapeTop,
        /// <summary>描  述：属性设置中的“锁定纵横比”</summary>
        ShapeLockAspectRatio,
        /// <summary>描  述：属性设置中的“颜色”</summary>
        Color,
        /// <summary>描  述：发布的文字大纲中的“字体” 也即Level5段落格式中的字体</summary>
        SlidePartFontName,
        /// <summary>描  述：发布的文字大纲中的“亚洲语言”</summary>
        SlidePartFontFarEast,
        /// <summary>描  述：发布的文字大纲中的“加粗”</summary>
        SlidePartFontBold,
        /// <summary>描  述：发布的文字大纲中的“降低列表级别”/“提升列表级别”共计3次</summary>
        SlideParaIndentLevel,
        /// <summary>描  述：获取指定的段落的是否使用了自动编号‘项目符号和编号’</summary>
        NumberStyle,
        /// <summary>描述：指定的段落的段前对齐方式</summary>
        Alignment,
    }
    /// <summary>
    /// 解析规则类型－WPP-表格对象
    /// </summary>
    enum KsWppTableEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：文档中有表格</summary>
        HasTable,
        /// <summary>描  述：文档指定表格中指定单元格的内容</summary>
        Cell,
        /// <summary>描  述：指定单元格边框线的可见性</summary>
        Cell_LineStyleVisible,
        /// <summary>是否存在链接OLE的Excel表格</summary>
        IsExistsLinkedOleExcelTable,
        /// <summary>获取链接ole的对象名</summary>
        GetLinkedOLEObjectName,
        /// <summary>获取单元格的水平对齐方式</summary>
        TableCellHorizontalAlign,
        /// <summary>获取单元格的垂直对齐方式</summary>
        TableCellVerticalAlign,
        /// <summary>表格样式 兼容性差：2013不支持获取方法</summary>
        TableStyle,
    }
    /// <summary>
    /// 解析规则类型－WPP-艺术字
    /// </summary>
    enum KsWppTextEffectEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：属性设置中的“文本内容”</summary>
        TextEffectContent,
        /// <summary>描  述：属性设置中的“艺术字类型”</summary>
        TextEffectFont,
        /// <summary>描  述：属性设置中的“字号”</summary>
        TextEffectPoints,
    }
    /// <summary>
    /// 解析规则类型－WPP-动画
    /// </summary>
    enum KsWppAnimationSetEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：属性设置中的“动画效果”</summary>
        AnimEffect
    }
    /// <summary>
    /// 解析规则类型－WPP-界面主体
    /// </summary>
    enum KsWppBodyEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：属性设置中的“带有超链接的内容的超链接地址”</summary>
        HyperlinkContent
    }
    /// <summary>
    /// 解析规则类型－WPP-幻灯片文件转换方式(播放动画方式/页面大小/模板名称）
    /// </summary>
    enum KsWppTransitioneEnum
    {
        /// <summary>不支持的属性</summary>
        NotSupport,
        /// <summary>描  述：属性设置中的“幻灯片版式”</summary>
        Layout,
        /// <summary>描  述：属性设置中的“列举出幻灯片中的进入效果”</summary>
        Show_EntryEffect,
        /// <summary>描  述：属性设置中的“幻灯片模板名称”</summary>
        TemplateName,
        /// <summary>描  述：属性设置中的“页面大小”</summary>
        SlideSize
    }
}
