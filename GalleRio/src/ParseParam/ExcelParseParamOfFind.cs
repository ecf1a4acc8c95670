/*
 * Declares six enums naming requestable properties: cell and range lookups, range and filter
 * settings, subtotals, tables, title searches and pivot tables. Each one starts with NotSupport,
 * so value 0 and the default of every one of them is NotSupport. Values are implicit and
 * consecutive, and comment lines between members do not shift them.
 */
#pragma warning disable CS0649

namespace GalleRio.ParseParam
{
    /// <summary>
    /// The largest enum here. Adding a member anywhere but the end renumbers all members after it.
    /// </summary>
    enum ExcelParaFindEnum
    {
        NotSupport,
        SheetDynamic,
        NumberFormat,
        RowHeight,
        ColWidth,
        FormulaRange,
        Formula,  //公式，静态的，但有动态参数
        FindSheetName,  //这个，仅用于Sheet工作表
        FindContent,
        AutoFillValue,//自动填下……
        Alignment,
        V_Alignment,
        Orientation,
        NotFont,
        NotFontColor,
        Points,
        Bold,
        ShapeName,
        FindTextOfRangeExists,
        FindTextFormulaOfRangeExists,
        HasFormula,
        ExcelStyleDesc,
        ExcelCellStyle,
        IsExistTable,
        TableAddress,
        ExcelTableStyle,
        ExcelTableName,
        ExcelCellFontColor,
        ExcelCellFillColor,
        IsWrapText,
        IsColAutoFilter,
        ShowAutoFilterDropDown,
        ShowTableStyleRowStripes,
        ShowTableStyleColumnStripes,
        ShowTableStyleFirstColumn,
        ShowTableStyleLastColumn,
        ShowHeaders,
        ShowTotals,
        BorderSize,
        DisplayBorderSize,
        DisplayBorderColor,
        GetCellValue,
        DisplayFontColor,

        GetSparklineGroupSourceData,
        GetSparklineGroupSourceData_All,
        GetSparklineGroupType,
        GetSparklineGroup_HighpointColor,
        GetSparklineGroupAttr,

        InteriorThemeColor,

        InteriorTintAndShade,

        GetCellTextAndRemoveAllComma,//取得单元格的值,并转换成数值
        MergeCells, //表格合并
        IsLocked,
        FormulaHidden,
        ExcelProtect,
        GetValueOccurrenceNumber,//求某值在区域中的出现次数
        IsShowComment,//是否含有批注
        CommentText, //批注对的文本内容
        FreezePanesPosition,
        IsFreezePanes,
        FormulaNames,
        FormulaNamesReferValue,
        IsFormulaNames,
        IsFormulaNameAndRef,
        IsScenariosNames,
        ScenariosValue,
        FormulaNameCount,
        IsBackgroundPic,
        IsFormatConditionsFormula,
        FormatConditionsFormula,
        //比较字符串
        NumberFormatLst,
        FindNumberFormatLst,
        GetCellValueLst,
        GetCellDynamicValue,
        FindCellValueRange,
        IsCellValueNullRange,
        GetCellTextLst,
        FindCellTextLst,
        FindCellTextRange,
        ExcelCellFontColorLst,
        CellDisplayFormat_ColorLst,
        ExcelCellFillColorLst,
        IsEqualsTwoFillDisplayFormat,
        CellDisplayFormat_FillColorLst,
        CellAlignLst,
        HasFormulaLst,
        FindFormulaLst,
        CellDisplayFormat,
        RowHeight_Compare,
        PivotShowDrillIndicators,
        PivotMergeLabels,
        PivotNullString,
        PivotGrand,
        PivotItemsVisible,
        IsExistMacro,
        MacroCode,
        Hyperlinks,
        IsExistShape,
        ShapeProperties,
        WorkBookConnections,//工作表和PowerPivot的连接（注意1，2003版做不了该检查，2007待定，2010版才可以完成目前项目要求的检查）。2013:使用PP添加数据模型后除了连接工作表区域外，还要存在工作簿级的连接，用以支持稍后数据模型的连接
        RangeConnection,
        WorkBookModel,
        ModelRelationships,
        IsSmartArtOfRange,
        SmartArtAttr,
        SmartArtNodeAttr,
        SlicerCaches,//支持2010
        PrintSetting
    }

    /// <summary>
    /// Names shared with ExcelParaFindEnum do not share values: HasFormula is 3 here but 20 there,
    /// and Alignment is 4 here but 10 there. A number parsed for one enum can't be read as the
    /// other.
    /// </summary>
    enum ExcelParaFontEnu
    {
        NotSupport,
        FindFormula,  //公式，静态的，但有动态参数
        FindNumberFormat,
        HasFormula,
        Alignment,
        V_Alignment,
        SortFieldKey,
        SortFieldOrder,
        SummaryAttr,
        LabelRange,
        DataRange,
        DataItems,
        AdvancedFiltCriteria,
        AdvancedFiltCriteriaAll,
        IsAdvancedFilt,
        FiltCriteria,
        RangeFiltCriteria,
        IsFiltCriteria,
        CellRowHeightOfRange,
        CellColWidthOfRange,
        CellColWidths,
        FilterDatabaseRange,
        CriteriaRange,
        DataValidationType,
        DataValidationFormula,
        DataValidationShowDropDown,
        DataValidationContent,
        DataValidationDesc,
        GetCellValueLst
    }

    /// <summary>
    /// Holds five members, NotSupport at 0 through SubTotalDataShowPosition at 4.
    /// </summary>
    internal enum ExcelSubtotalEnu   //分类汇总枚举类型
    {
        NotSupport,
        SummaryItem,
        SummaryWay,
        CategoryField,
        SubTotalDataShowPosition
    }

    /// <summary>
    /// 表格中要找的参数
    /// </summary>
    internal enum ExcelTableEnu
    {
        /// <summary>
        /// ExcelTableStyle is 2 here but 25 in ExcelParaFindEnum, and ExcelTableName likewise
        /// differs; the types are separate.
        /// </summary>
        NotSupport,
        FndTable,
        ExcelTableStyle,
        ColAutoFilter,
        ExcelTableName,
        ExcelTableRange,
        ExcelTableShowHeaders
    }

    /// <summary>
    /// Its three members are NotSupport 0, FindHasTitleFormula 1 and Find_Value 2.
    /// </summary>
    internal enum ExcelParaTitleFindEnu
    { NotSupport, FindHasTitleFormula, Find_Value }

    /// <summary>
    /// 数据透视表PivoTable，只要修改配置文件分数
    /// </summary>
    internal enum ExcelPivoTableEnu  //数据透视表
    {
        /// <summary>
        /// LabelRange, DataRange and DataItems also appear in ExcelParaFontEnu, but with other
        /// values. For example, LabelRange is 6 here and 9 there.
        /// </summary>
        NotSupport,
        HasPivotTable,
        PivoTableRow,
        PivoTableCol,
        PivoTableData,
        PivoTablePage,
        LabelRange,
        DataRange,
        DataItems,
        PivotFiltersDataField,
        PivotFiltersValue,
        PivotSortOrder,
        PivotSortField,
        IsExistRowField,
        IsExistColField,
        IsExistDataField,
        DataFieldFunction,
        PivotTableStyle,//数据透视表的格式
        DataRangeAlignment,//数据透视表DataRangeAlignment
        LabelRangeAlignment,
        DataRangeNumberFormat,
        ShowDrillIndicators,
        IsExistPivotOfRange,
        GetPivotCellValueLst,
        GetPivotCellTextLst,
        PivotRange,
        PivotCustomAttr,
        PivotStyleAttr,
        PivoTableDataSource
    }
}
