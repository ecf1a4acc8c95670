namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 要进行查询的参数
    /// </summary>
    interface IFindParseParam
    {
        /// <summary>
        /// 获取标准答案  所有具体解析参数类实现此方法
        /// </summary>
        /// <param name="pingAnswerFullName">解析对象完整文件名，如C:\data\HEP.accdb，磁盘自动查找顶级目录就是它</param>
        KsAnswerOfString GetKsAnswer(string pingAnswerFullName);

        /// <summary>
        /// 属性键  解析的属性
        /// </summary>
        string PropKey { get; set; }
        /// <summary>
        /// 属性键描述 属性的说明
        /// </summary>
        string PropKeyDesc { get; set; }
        /// <summary>
        /// 属性键参数 如果PropKey是表字段属性或分组属性，则是字段名或序号
        /// </summary>
        string PropKeyParam { get; set; }
        /// <summary>
        /// 返回数据类型 b 布尔模式 s 字符串 i 整型 ls 列表类型
        /// </summary>
        string ReturnDataType { get; set; }
    }

    #region 定义文件类型接口
    /// <summary>
    /// 文本文件
    /// </summary>
    interface ITextPing
    {
        /// <summary>
        /// 文本文件属性键
        /// </summary>
        string PropKey { get; set; }

        /// <summary>
        /// 属性参数定义
        /// </summary>
        string ParamDef
        {
            get;
        }
    }

    /// <summary>
    /// UML建模
    /// </summary>
    interface IUmlPing
    { }

    /// <summary>
    /// Excel Book
    /// </summary>
    interface IXlsBook
    { }

    /// <summary>
    /// Excel Sheet
    /// </summary>
    interface IXlsSheet
    { }

    /// <summary>
    /// Excel Cell
    /// </summary>
    interface IXlsCell
    { }

    /// <summary>
    /// PPT
    /// </summary>
    interface IPptPing
    { }

    /// <summary>
    /// 图形图像
    /// </summary>
    interface IImagePing
    { }

    /// <summary>
    /// AutoCAD
    /// </summary>
    interface IAutoCad
    { }

    /// <summary>
    /// CorelDraw
    /// </summary>
    interface ICorelDrawPing
    { }
    #endregion
}
