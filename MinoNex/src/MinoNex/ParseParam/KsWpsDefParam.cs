namespace MinoNex.ParseParam
{
    /// <summary>
    /// Keys from the XML PropKey are matched to these names ignoring case. Numeric keys match by
    /// position, so inserting or reordering members changes what an existing number means.
    /// </summary>
    internal enum KSWpsTableTestEnum
    {
        /// <summary>
        /// NotSupport must stay the zero value. It is both default(KSWpsTableTestEnum) and the
        /// marker for a key that failed to parse.
        /// </summary>
        NotSupport, //不支持的属性 
        IsExistsTable,//表格是否存在
        IsExistsTableWithRowsColumnsCount, //指定行列数的表格是否存在
        Table_InsideLineStyle,//内边线样式
        Table_InsideLineWidth,//内边线粗细
        Table_InsideColor,//内边线颜色
        CellWidth, // 单元格宽度    
        RowHeight, // 行高        
        ColumnWidth,//列宽
        CellHeight,//单元格高度
        Table_OutsideLineStyle,//外边线样式
        Table_OutsideLineWidth,//外边线粗细
        Table_OutsideColor,//外边线颜色
        Cell_Shading_BackColor,//底纹背颜色
        Cell_Alignment,//对齐方式
        Table_Alignment,//表格的对齐方式
        Cell_VAlignment,//垂直对齐方式
        CellNotExistMayBeCellIsMerge,//查找表格指定单元格是否不存在
        Bold, //表格的指定单元格的字粗细
        Points,//表格的指定单元格的字的大小
        Font,//表格的指定单元格的字体
        FindCellText,//表格的指定单元格的文本
        Color,//表格的指定单元格的字的颜色

    }


    /// <summary>
    /// As in the other enums here, NotSupport is first, so the default value of the type means
    /// unsupported.
    /// </summary>
    internal enum KSWpsFormatParaGraphEnum
    {
        NotSupport, //不支持的属性 
        Alignment, //段落类型   
        CharacterFirstIndent, //首行缩进  
        LineUnitBefore, //段前 与 英文单词
        LineSpacingRule, //行间距
        CharacterLeftIndent, //左缩进
        CharacterRightIndent, //右缩进
        LineUnitAfter, //段后
        DropCap_Position, //首字下沉 位置	
        DropCap_FontName, //首字下沉 字体	
        DropCap_LinesToDrop, //首字下沉 下沉行数	
        DropCap_DistanceFromText, //首字下沉 距正文		
    }


    /// <summary>
    /// ColumnWidth here is a separate member from the table enum's ColumnWidth; the two types share
    /// neither type nor value.
    /// </summary>
    internal enum KSWpsFormatColumnsEnum
    {
        NotSupport,
        Columns, //分栏数
        ColumnWidth, //栏宽度
        ColLine, //分隔线
    }

    internal enum KSWpsPictureEnu
    {
        NotSupport, //不支持的属性 
        PictureName, //图片名称
        WrapFormat,//环绕方式
        ReflectionType, //倒影样式
        PictureCount, //图片数量
    }

    internal enum KSWpsPageSetupEnum
    {
        NotSupport,       //不支持的属性 
        HeaderTextPoints,//页眉指定字的大小
        HeaderTextFontName,//页眉指定字的字体
        HeaderTextAlignment,//页眉指定字的对齐方式
        PageHeight,//纸张高度
        PageWidth,//纸张宽度
        Page_TopMargin,//上边距
        Page_BottomMargin,//下边距
        Page_LeftMargin,//左边距
        Page_RightMargin,//右边距
        BackgroundForeColor,//水印颜色
        Page_BorderOutsideLineStyle,//边线样式
        Page_BorderOutsideLineWidth,//边线粗细
        Page_BorderOutsideColor,//边线颜色

    }
    

    /// <summary>
    /// Names are the matching keys, so renaming a member breaks every XML definition that uses the
    /// old name.
    /// </summary>
    internal enum KSWpsPropKeyEnum
    {
        NotSupport,//不支持的属性 
        IsExistsFindContent, // 查找的指定内容是否存在
        Points,//字号
        Color, //颜色
        Font,//字体
        CharAccent,  // 着重号
        TextAlignment, // 对齐方式
        Italic,//斜体
        HighlightColor, // 底纹色
        ColorIndex, // 底纹色索引
        Bold, // 加粗
        Underline, // 下划线类型
        UnderlineColor, // 下划线颜色  
        IsExists, // 图形或文本框或表格或图片是否存在
        HorizontalPositionRelativeToPage,//指定相对于页面的图形或文本框或图片对象的水平定位方式
        LineUnitBefore,//段前行数
        LineUnitAfter, //段后行数
        SpaceBefore,//段前
        SpaceAfter,//段后
        LineSpacingRule_Pound,//行间距 磅值
        LineSpacingRule_Row,//行间距行数
        Alignment,  //对齐方式
        KeepWithNext,  //与下段同页
        CharacterFirstIndent,  // 首行缩进
        FootnoteNumberStyle, // 脚注编号格式
        SectionNumber, //插入点所在节数
        AdjustedPageNumber, //插入点所在页码
        IsFieldRefExist, // 指定的关联文档中的域引用内容是否存在
        FontColorFromScheme, // 文本颜色是否来自主题设置
        IsBorderBottomVisible, // 段落是否含有下边框
        CharacterLeftIndent, // 段落是否含有左缩进
        CharacterRealLeftIndent,   // 段落实际左缩进
        CharacterRightIndent, // 段落是否含有右缩进
        ParaStyle,            //段落样式
        SpaceBeforeAuto,//自动段距
        SpaceAfterAuto,//自动段距
        ParaNumberStyle, //段落序号类型          
        ParaNumberFormat,  //段落序号格式        
        ParaNumberText,    //段落序号文本
        FormulaSuperscript,// 公式上标
        FormulaSubscript,  // 公式下标
        FindColumns, // 指定选择区域是否有分栏
        ColumnWidth, // 栏宽
        FindColumnsEvenlySpaced, // 栏宽相等
        OutlineLevel,	// 段落大纲级别
        IsFieldSequenceExist, // 关键词中域结果序号是否存在
        FieldIndexEntryCount, // 指定索引区域的关键词个数
        IsTestExistInIndex, // 判断某段文字是否包括去关键词设置情况里面
        PageBreakBefore,//分页
        PageNumber, //插入点所在页码
        IsTextAndCanvasAtTheSamePage, // 判断文本和画布对象是否排在一页上
        BorderOutsideColor, // 段落边线样式 颜色索引
        BorderShadowFlag, // 段落边线样式 阴影
        BorderLineWidth, // 段落边线样式 线宽
        FindColumnsSpacing, //栏间距
        FontSpacing,  // 字符间距
        Shading_Color, // 底纹颜色
        Shading_ColorIndex, // 段落底纹色索引
        Shading_Texture, // 段落底纹百分比
        ShadingForegroundPattern_Color, // 段落底纹前景色
        ShadingForegroundPattern_ColorIndex, // 段落底纹前景索引色
        ColLine,  // 分隔线
        FootnotesText,  // 脚注或尾注文本
        TextShadowStyle,  //阴影
        FillTextEffect,  //文字填充
        TextGlowStyle,  //发光和柔化边缘
        Emboss,  //浮雕
        Shadow,  //阴影

    }
}
