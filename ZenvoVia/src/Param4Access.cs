namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// KS文本Access类型
    /// </summary>
    enum AccessTextEnum
    {
        //不支持属性
        NotSupport,
        //以TextFileName 指定的文件每行内容与指定字段值比较 返回"是/否"  属性 Textfile Fieldname 
        LinesEqual
    }

    /// <summary>
    /// KsAccess表结构枚举类
    /// </summary>
    enum AccessTableSchemaEnum
    {
        //不支持属性
        NotSupport,

        #region 字段属性
        //主键 数据类型 主键
        PrimaryKey,
        //主键c+j+k表+字段名
        PrimaryKeyOne,
        //唯一性 数据类型 唯一性
        IsUniqueKey,
        //字段的验证规则:
        ValidationRule,
        //字段顺序: 属性 字段名     
        FieldPosition,
        //验证文本: 属性 表名    字段名 
        ValidationText,
        //索引关系:  属性 表名    
        BeforeField,
        //字段小数位: 属性 小数位 表名 字段名
        FieldDecimalPlaces,
        //计算表达式: 参数 表达式 表名 字段名
        FieldExpression,
        //考核字段宽度：属性 宽(单位厘米) 表名 字段名
        FieldColumnWidth,
        //查阅字段类型:属性 查阅字段类型  表名  字段名
        RowSourceType,
        //考核字段位置: 属性 X  Y 表名 字段名（按显示顺序）
        ColumnOrder,
        //考核字段说明: 属性  表名 字段名
        FieldDescription,
        #endregion

        #region 表及数据库属性
        //查询记录数: 属性 SQL语句
        QryCount,
        //图像大小: 属性 SQL语句
        ImageSize,
        //字段存在性: 属性 表名 字段名
        IsExistColumnName,
        //字段数据类型: 属性 表名 字段名
        FieldType,
        //字段大小: 属性 表名 字段名
        FieldSize,
        //查阅字段行来源: 属性 表名 字段名
        RowSource,
        //输入掩码: 属性 表名 字段名
        InputMask,
        //表说明: 属性 表名
        TableDescription,
        //字段默认值: 属性 表名 字段名
        FieldDefaultValue,
        //链接表: 属性 表名
        LinkTable,
        //链接Excel: 属性 表名
        ConnectXls,
        //隐藏列: 属性 表名 字段名
        ColumnHidden,
        //字段标题: 属性 表名 字段名
        FieldCaption,
        //数据表背景色: 属性 表名
        DatasheetBackColor,
        //数据表前景色: 属性 表名
        DatasheetForeColor,
        //数据表字号: 属性 表名
        DatasheetFontHeight,
        //数据表字体: 属性 表名
        DatasheetFontName,
        //数据表单元格效果: 属性 表名
        DatasheetCellsEffect,
        //数据库选项: 启用布局视图
        DBOptions_EnableLayoutView,
        //数据库选项: 文档窗口
        DBOptions_DocumentWindow,
        //必需: 属性 表名 字段名
        Required,
        //数据表网格线颜色: 属性 表名
        DatasheetGridlinesColor,
        //表的验证规则: 属性 表名
        TableValidationRule,
        //表的验证文本: 属性 表名
        TableValidationText,
        //行高: 属性 表名
        RowHeight,
        //字段个数: 属性 表名
        FieldNumber,
        //计算字段结果类型: 属性 表名 字段名
        ResultType,
        //冻结字段: 属性 表名 字段名
        FieldFrozenColumns,
        //字段格式: 属性 表名 字段名
        FieldFormat,
        //自定义字段属性: 属性 表名 字段名 属性名
        CustomFeildAttr
        #endregion
    }

    /// <summary>
    /// KsAccess查询枚举类
    /// </summary>
    enum AccessSqlQryEnum
    {
        //不支持属性
        NotSupport,
        //判断是否已经保存
        NotSaved,
        //未被锁
        IsLocked,
        //主键
        PrimaryKey,
        //判断SQL语句是否书写为 使用通配符?和*的查询示例形式
        QryOfWildCard,
        //判断是否为交叉表查询
        QryOfCrossTab,
        //判断是否为单值查询
        QryOfScalar,
        //判断是否为生成表查询  
        QryOfMakeTable,
        //判断是否为追加查询 
        QryOfAppend,
        //判断是否为更新查询
        QryOfUpdate,
        //判断是否为删除查询 
        QryOfDelete,
        //判断是否为数据定义查询
        QryOfDefine,
        //已创建查询语句: 是否创建了表，创建记录数
        QryCount,
        //判断图像大小: 创建OLE图像的大小
        ImageSize,
        //防止过滤出来的数据为空 其他条件同  CreateDateTable[] 看作用
        FileNotEmpty,
        //查询认为正确  PromptOff = false;
        PromptOff,
        //精简视图: 先转化为双 视图然后再比较
        RecordEqualOfQueryReplace,
        //返回记录数: 记录比较
        RecordEqualOfDao,
        //走ODBC方式比较 DataTable 效果差
        RecordEqual,
        //作废
        PrimaryKeyExist,
        //以FORM_NAME CONTROL_NAME PROPERTY 默认PropertyDefault 表达式在Form存在  考虑中  从未完成
        ControlPropExist,
        //判断某个表是否存在于某个数据库中, ADO方式
        AccIsTableExist,
        //判断某个表某个字段是否存在于某个数据库中, ADO方式
        AccIsColumnExist,
        //判断S标准语句的查询结果与SQL保存的查询语句结果是否相同(有可能全部为空), ADO方式,
        RecordSetEqual,
        //查询语句属性
        sqlProperty1,
        //查询语句属性
        sqlProperty2,
        /// <summary>
        /// These keys are not parsed specially by the query parser; any value besides the handled
        /// ones returns an empty answer with no error.
        /// </summary>
        sqlProperty3,
        sqlProperty4,
        sqlProperty5,
        //判断某查询语句用DAO执行的结果是否相同
        SqlByDao,
        //判断某查询语句走SQL结果是否相同
        Sql1998
    }

    /// <summary>
    ///KS 定义查询语句枚举类
    /// </summary>
    enum AccessDDLQryEnum
    {
        //不支持属性
        NotSupport,
        //DDL语句创建的表和字段存在性
        CreatedTableExist,
        //DDL语句创建的字段类型
        CreatedColumnType,
    }
}
