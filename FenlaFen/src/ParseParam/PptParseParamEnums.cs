/*
 * Declares nine more selector enums for PowerPoint parsing, covering tables, document-wide
 * settings, charts, SmartArt, custom slide shows, shapes, animation, pictures and text effects.
 * None assigns explicit values, so each begins with NotSupport at 0 and numbers the rest
 * consecutively in declaration order, with blank lines and comments not counting. Values restart
 * in every enum, and some names recur across them with different numbers. All of them are
 * internal, being top-level with no modifier. When a selector string is parsed into one of them
 * the way the COM transition parser parses PptTransitionEnum, names match regardless of case but
 * otherwise exactly, and numeric strings resolve by position.
 */
namespace FenlaFen.ParseParam
{
    #region add
    /// <summary>
    /// PPT表格解析的参数
    /// </summary>
    enum PptTableEnum
    {
        /// <summary>
        /// NotSupport at 0 is also the value of a PptTableEnum field that was never set, so an
        /// unset selector reads as unsupported wherever NotSupport is checked.
        /// </summary>
        NotSupport,
        /// <summary>
        /// PPT中是否存在表格
        /// </summary>
        HasTable,
        TableWidth,
        TableHeight,
        /// <summary>
        /// Cell is 4; Cell_LineStyleVisible, Cell_LineProps, CellSize, CellFontProps and Cell_Props
        /// are separate members at 5, 6, 18, 19 and 29, and parsing "cell" selects only this one.
        /// </summary>
        Cell,
        Cell_LineStyleVisible,
        Cell_LineProps,
        IsExistsLinkedOleExcelTable,
        IsExistsLinkedOleObject,
        GetPptOleObjectSildeSize,
        IsExistsPptOleObjectPics,
        PptOleObjectShapeProps,
        PptOleObjectBgFillType,
        PptOleObjectBgFillForeColor,
        GetLinkedOLEObjectName,
        TableCellHorizontalAlign,
        TableCellVerticalAlign,
        /// <summary>
        /// TableStyle is 17; the TableStyleOptions_ members at 22 to 24 are separate names that
        /// "TableStyle" does not reach.
        /// </summary>
        TableStyle,
        CellSize,
        CellFontProps,
        RowHeight,
        TblColumnWidth,
        TableStyleOptions_BandedRows,
        TableStyleOptions_BandedColumns,
        TableStyleOptions_HeaderRow,
        TableBackgroundFillType,
        TableCellBevelTopStyle,
        TableCellBevelBottomStyle,
        IsSameOfCellStyle_Bevel,
        Cell_Props,
        /// <summary>
        /// MergeCells closes the enum at 30; the blank line after it adds no member.
        /// </summary>
        MergeCells

    }
    /// <summary>
    /// 文档属性
    /// </summary>
    enum PptBodyEnum
    {
        /// <summary>
        /// Document-wide selectors run from NotSupport at 0 to SlideThemeFontSchemeName at 50.
        /// </summary>
        NotSupport,
        /// <summary>
        /// 幻灯片个数
        /// </summary>
        SlideCountNums,
        /// <summary>
        /// 自定义动画播放次数
        /// </summary>
        TimeLineNums,
        /// <summary>
        /// 自定义动画播放次数
        /// </summary>
        TimeLineNotRepeatNums,
        /// <summary>
        /// EntryEffectNums is 4 and EntryEffectNotRepeatNums 5, directly after the two TimeLine
        /// counters at 2 and 3.
        /// </summary>
        EntryEffectNums,
        EntryEffectNotRepeatNums,
        /// <summary>
        /// 设置了幻灯片超链接的总次数
        /// </summary>
        SlidesHyperlinkNums,
        SlideByIndexHyperlinkNums,
        LayoutNums,
        TextSchemeColorNums,
        MediaTypeSoundAutoLoopPlayNums,
        PicNums,
        GradientNumRange,
        HyperlinkContent,
        FindSlidesTitle,
        DisplayOnTitleSlide,
        ThemeNotRepeatNums,
        /// <summary>
        /// ThemeNotRepeatNums (16) and ThemeNottRepeatNames (17) are distinct members; only case is
        /// ignored when matching, so each must be selected with its own spelling.
        /// </summary>
        ThemeNottRepeatNames,
        /// <summary>
        /// 确定是否存在指定文件
        /// </summary>
        IsExistFile,
        /// <summary>
        /// 根据节名检索其包含的幻灯片
        /// </summary>
        FindSectionName,
        /// <summary>
        /// 节包含的幻灯片的个数
        /// </summary>
        SectionSlidesCount,
        /// <summary>
        /// 幻灯片中的页脚占位符要能看见
        /// </summary>
        SlideNumberVisible,
        /// <summary>
        /// 幻灯片放映时自动翻页
        /// </summary>
        AutoTransitionTime,
        /// <summary>
        /// 自动翻页
        /// </summary>
        IsAdvanceOnTime,
        /// <summary>
        /// 自动翻页的时间
        /// </summary>
        AutoTransitionDuration,
        /// <summary>
        /// 自动翻页触发所播放的声音
        /// </summary>
        AutoTransitionSoundName,
        /// <summary>
        /// 获取ppt文档的所有多媒体文件
        /// </summary>
        GetAllMediaFile,
        /// <summary>
        /// 获取ppt文档Shape的名称
        /// </summary>
        GetObjectNameByType,
        /// <summary>
        /// 获取ppt文档的OLE的值
        /// </summary>
        GetObjectOleValueByType,
        /// <summary>
        /// 存在音频类型
        /// </summary>
        IsExistsMediaTypeSound,
        /// <summary>
        /// 视频名称
        /// </summary>
        MediaVideoName,
        /// <summary>
        /// MediaVideoProps is 31, right after MediaVideoName at 30.
        /// </summary>
        MediaVideoProps,
        /// <summary>
        /// 声音设置为未播放时隐藏
        /// </summary>
        HideWhileNotPlaying,
        DateAndTimeVisible,
        /// <summary>
        /// 节个数
        /// </summary>
        SectionCount,
        /// <summary>
        /// 节包含的幻灯片序号
        /// </summary>
        SectionFirstSlideIndex,
        /// <summary>
        /// ThemeRepeatNums is 36, well away from ThemeNotRepeatNums at 16; names that look related
        /// are not grouped by value.
        /// </summary>
        ThemeRepeatNums,
        /// <summary>
        /// 图、文动画次序
        /// </summary>
        PicTxtTimeLinesOrder,
        PicTimeLinesOrderShapeLeft,
        /// <summary>
        /// 检索是否设置了幻灯片进入动画效果
        /// </summary>
        HasSlideAnimEffect_In,
        /// <summary>
        /// 检索是否设置了幻灯片退出动画效果
        /// </summary>
        HasSlideAnimEffect_Out,
        /// <summary>
        /// 设置该动画播放方式
        /// </summary>
        SlideAnimEffect_Out_In_Order,
        /// <summary>
        /// IsEqualBackground is 42 and HasBackgroundPr 43, ahead of FirstSlideNumber at 44.
        /// </summary>
        IsEqualBackground,
        HasBackgroundPr,
        /// <summary>
        /// 老师指定幻灯片编号起始值
        /// </summary>
        FirstSlideNumber,
        /// <summary>
        /// SlideSize through SlideOrientation are 45 to 48, NotesOrientation is 49 and the final
        /// member is 50.
        /// </summary>
        SlideSize,
        SlideWidth,
        SlideHeight,
        SlideOrientation,
        NotesOrientation,
        SlideThemeFontSchemeName
    }
    /// <summary>
    /// PPT图表效果解析的参数
    /// </summary>
    enum PptChartEnum
    {
        /// <summary>
        /// Chart selectors run from NotSupport at 0 to ChartPlotProps at 41.
        /// </summary>
        NotSupport,
        HasChart,
        ChartCount,
        IsSeriesXValuesContainText,
        ChartAnimationEffect,
        TextLevelEffect,
        ChartType,
        /// <summary>
        /// ChartType is 6 and SeriesChartType 7; the documented display members begin with
        /// ChartStyle at 8.
        /// </summary>
        SeriesChartType,
        /// <summary>
        /// 图表样式
        /// </summary>
        ChartStyle,
        /// <summary>
        /// 显示数据表
        /// </summary>
        HasDataTable,
        /// <summary>
        /// 显示图例
        /// </summary>
        HasLegend,
        /// <summary>
        /// 优先是否指显示标题
        /// </summary>
        HasTitle,
        /// <summary>
        /// 标题值
        /// </summary>
        ChartTitle,
        /// <summary>
        /// 标题是否叠加到图表上
        /// </summary>
        ChartTitleOverlay,
        /// <summary>
        /// 数据透视表
        /// </summary>
        HasPivotFields,
        /// <summary>
        /// 图表自身的高度占图表高度的百分比
        /// </summary>
        HeightPercent,
        /// <summary>
        /// GapDepth is 16, right after HeightPercent at 15.
        /// </summary>
        GapDepth,
        SeriesValue,
        SeriesXValues,
        /// <summary>
        /// 设置数据标记为圆形样式
        /// </summary>
        MarkerStyle,
        /// <summary>
        /// 数据标记为圆形样式的大小
        /// </summary>
        MarkerSize,
        /// <summary>
        /// 圆形颜色
        /// </summary>
        MarkerBackgroundColor,
        ChartShapeText,
        ChartShapeAttr,
        ChartAreaLineColor,
        /// <summary>
        /// 网格线属性
        /// </summary>
        ChartGridlines,
        /// <summary>
        /// ChartAxis is 26; ChartAxisTitles (27), ChartAxisTickMarkSpacing (28) and
        /// ChartAxisMinScale through ChartAxisHasMajorGridlines (34 to 37) are each separate
        /// selectors.
        /// </summary>
        ChartAxis,
        /// <summary>
        /// 图表轴标题
        /// </summary>
        ChartAxisTitles,
        /// <summary>
        /// 图表轴层级显示
        /// </summary>
        ChartAxisTickMarkSpacing,
        /// <summary>
        /// 图表数据标签中显示值
        /// </summary>
        ChartDataLabelValue,
        ChartSeriesPointsDataLabelStyle,
        ChartSeriesName,
        /// <summary>
        /// 图例的位置
        /// </summary>
        ChartLegendPosition,
        /// <summary>
        /// ChartAnimationEffectOptions_Sequence is 33, a member separate from ChartAnimationEffect
        /// at 4.
        /// </summary>
        ChartAnimationEffectOptions_Sequence,
        ChartAxisMinScale,
        ChartAxisMaxScale,
        ChartAxisMajorUnit,
        ChartAxisHasMajorGridlines,
        ChartBackWall,
        FormatAxis,
        FormatDataSeries,
        /// <summary>
        /// The comma after this last member is allowed in C# and adds no value; ChartPlotProps
        /// stays at 41.
        /// </summary>
        ChartPlotProps,
    }
    /// <summary>
    /// PowerPoint SmartArt
    /// </summary>
    enum PptSmartArtEnum
    {
        /// <summary>
        /// SmartArt selectors run from NotSupport at 0 to SmartArtAnimateCustom at 35.
        /// </summary>
        NotSupport,
        HasSmartArt,
        /// <summary>
        /// Smart Art的Shape数目
        /// </summary>
        SmartArtNum,
        SmartArtLayout,
        SmartArtFillType,
        SmartArtNodeText,
        SmartArtSubNodeText,
        /// <summary>
        /// IsExistSmartArtNodeText is 7 and HasSmartArtNodeText further down is 20; they are
        /// different members with different numbers.
        /// </summary>
        IsExistSmartArtNodeText,
        GetSaSubNodeCount,
        SmartArtNodeShapeStyle,
        SmartArtNodePresetTextEffect,
        SmartArtNode,
        SmartArtAnimationEffect,
        SmartArtAnimateStart,
        SmartArtQuickStyle,
        SmartArtEffectOptions_VanishingPoint,
        /// <summary>
        /// SmartArtEffectOptions_Sequence is 16, and SmartArtEffectOptions_Sequence_Xml below is a
        /// separate member at 29.
        /// </summary>
        SmartArtEffectOptions_Sequence,
        SmartArtEffectType,
        SmartArtNodeTextFontName,
        SmartArtNodeTextFontPropVals,
        HasSmartArtNodeText,
        /// <summary>
        /// 变换颜色
        /// </summary>
        SmartArtColorName,
        /// <summary>
        /// 超链接
        /// </summary>
        SmartArtNodeHyperlink,
        SmartArthlinkClick,
        SmartArthlinkClickUri,
        SmartArtNodeIsAssistantByText,
        SmartArtNodeLayoutByText,
        SmartArtNodeAnimateDuration,
        SmartArtSoundEffect,
        SmartArtEffectOptions_Sequence_Xml,
        SmartArtTexture,
        SmartArtPicNum,
        SmartArtBgTexture,
        /// <summary>
        /// 老师设置的Smart Art的Graphics属性
        /// </summary>
        SmartArtNodeShapeAttr,
        /// <summary>
        /// SmartArtShapeGroup is 34, between the documented SmartArtNodeShapeAttr at 33 and
        /// SmartArtAnimateCustom at 35.
        /// </summary>
        SmartArtShapeGroup,
        /// <summary>
        /// 是否能够pingSmart Art动画
        /// </summary>
        SmartArtAnimateCustom
    }
    /// <summary>
    /// PPT Show显示方式
    /// </summary>
    enum PptCustShowEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport,
        /// <summary>
        /// 是否存在自定义放映
        /// </summary>
        IsExists,
        /// <summary>
        /// 自定义放映幻灯片的张数
        /// </summary>
        CustShowSlideNum,
        /// <summary>
        /// 自定义放映幻灯片id
        /// </summary>
        CustShowSlideIDsLst,
        /// <summary>
        /// 自定义放映幻灯片顺序
        /// </summary>
        CustShowSlideOrderLst,
        /// <summary>
        /// 演示文稿名称
        /// </summary>
        SlideShowName,
        /// <summary>
        /// 若未按【ESC】键，则会一直反复播放
        /// </summary>
        ShowOptions_LoopContinueUntilEsc,
        /// <summary>
        /// 放映时不加载旁白
        /// </summary>
        ShowOptions_ShowWithoutNarr,
        /// <summary>
        /// 放映时不加载动画
        /// </summary>
        ShowOptions_ShowWithoutAnima,
        /// <summary>
        /// UsingTimingIfPresent is 9, the first undocumented member after the three ShowOptions_
        /// members at 6 to 8.
        /// </summary>
        UsingTimingIfPresent,
        /// <summary>
        /// 演示文稿类型
        /// </summary>
        SlideShowType,
        /// <summary>
        /// 确保放映时手动换片
        /// </summary>
        SlideShowManualAdvance,
        /// <summary>
        /// SlideShowRangeType is 12, and PointerColor, the last member, is 13.
        /// </summary>
        SlideShowRangeType,
        PointerColor
    }
    /// <summary>
    /// PPT文本框形状效果解析的参数
    /// </summary>
    enum PptShapeEnum
    {
        /// <summary>
        /// Shape selectors run from NotSupport at 0 to ShapePropValsByText at 36. ShapeLeft,
        /// ShapeTop, ShapeWidth and ShapeHeight are 1 to 4 here but 14, 15, 12 and 13 in
        /// PptTextEffectEnum, so a number from one enum cannot be reused for the other.
        /// </summary>
        NotSupport,
        ShapeLeft,
        ShapeTop,
        ShapeWidth,
        ShapeHeight,
        ShapeStyle,
        AutoShapeType,
        GrpItemShapeType,
        /// <summary>
        /// Line_Weight is 8 and Shape_LineWeight is a separate member at 32.
        /// </summary>
        Line_Weight,
        Shape_Fill_TextureType,
        Shape_Fill_PresetTextured,
        Shape_Text,
        Shape_Text_All,
        /// <summary>
        /// 返回渐变方式的类型
        /// </summary>
        ShapeGradientTypeByFind,
        ShapeFill_BackColorByFind,
        AutoShapeTypeByFind,
        Shape_Fill_PresetTexturedByFind,
        /// <summary>
        /// Shape_FillType (17) and ShapeFillType (25) differ only by the underscore;
        /// case-insensitive matching still keeps them apart, so each string selects exactly one.
        /// </summary>
        Shape_FillType,
        ShapeVertCenter,
        ShapeHoriCenter,
        /// <summary>
        /// 搜索文本对象
        /// </summary>
        ShapeLeftByFindTxt,
        ShapeTopByFindTxt,
        ShapeWidthByFindTxt,
        ShapeHeightByFindTxt,
        ShapeFillBackColorByFindTxt,
        /// <summary>
        /// 形状的填充类型
        /// </summary>
        ShapeFillType,
        ShapeStyleByFindTxt,
        Shape_Reflection,
        Shape_Rotation,
        Shape_LineStyle,
        Shape_DashStyle,
        Shape_LineForeColor,
        Shape_LineWeight,
        /// <summary>
        /// Shape_AutoShapeType is 33, distinct from AutoShapeType at 6 and AutoShapeTypeByFind at
        /// 15.
        /// </summary>
        Shape_AutoShapeType,
        ShapeHyperlinkSoundEffectName,
        GetShapePropValsByShpType,
        ShapePropValsByText
    }
    /// <summary>
    /// PowerPoint动画效果解析的参数
    /// </summary>
    enum PptAnimationSettingEnum
    {
        /// <summary>
        /// Animation selectors run from NotSupport at 0 to AnimEffect_FadeDelayTimePerc at 49.
        /// </summary>
        NotSupport,
        /// <summary>
        /// 幻灯片中是否包含指定类型的动画
        /// </summary>
        HasAnimEffect,
        AnimBuildByLevelEffect,
        IsExistAnimOfTextFrame,
        //主序列效果
        MainSequence_Direction,
        MainSequence_DisplayName,
        /// <summary>
        /// 设置幻灯片形状中包含文本的层级效果
        /// </summary>
        MainSequence_EffectType,
        /// <summary>
        /// 设置幻灯片形状中包含文本的层级效果数量
        /// </summary>
        MainSequence_RepeatCount,
        MainSequence_SoundEffect,
        MainSequence_BuildByLevelEffect,
        MainSequence_AfterEffect,
        MainSequence_TextUnitEffect,
        MainSequence_Amount,
        MainSequence_AnimateTextInReverse,
        MainSequence_TriggerType,
        MainSequence_ShapeText,
        //主序列效果-->end

        /// <summary>
        /// 幻灯片动画效果数
        /// </summary>
        AnimEffectNum,
        AnimationOrder,
        AnimationDisplayNameOrder,
        /// <summary>
        /// 设置动画效果类型
        /// </summary>
        AnimEffect,
        /// <summary>
        /// 设置动画效果类型的方向
        /// </summary>
        AnimDirection,
        /// <summary>
        /// 设置动画效果播放持续时间
        /// </summary>
        AnimDuration,
        /// <summary>
        /// 设置动画播放开始的属性
        /// </summary>
        AnimTriggerType,
        AnimSpeed,
        /// <summary>
        /// 设置动画播放开始的属性的延迟时间
        /// </summary>
        AnimTriggerDelayTime,
        AnimRotation,
        /// <summary>
        /// 设置动画播放方式的筛选条件
        /// </summary>
        AnimEffectFilter,
        /// <summary>
        /// 找类型为指定的动画特性
        /// </summary>
        HasAnimEffectOfFind,
        IsQuitAnimEffectOfFind,
        /// <summary>
        /// AnimEffect2 through AnimDirection2 are 29 to 33, each distinct from its unsuffixed
        /// counterpart, for example AnimEffect at 19 and AnimDuration at 21.
        /// </summary>
        AnimEffect2,
        AnimDuration2,
        AnimTriggerDelayTime2,
        AnimTriggerType2,
        AnimDirection2,
        /// <summary>
        /// 动画效果的属性列
        /// </summary>
        AnimEffectProps,
        AnimEffectBehaviorsProps,
        /// <summary>
        /// 动画效果选项
        /// </summary>
        AnimEffectOptions2_BehaviorType,
        /// <summary>
        /// The rotation options are 37 to 40 and the scale options after them 41 to 47; the blank
        /// line between the groups adds no member.
        /// </summary>
        AnimEffectOptions2_RotationEffect_By,
        AnimEffectOptions2_RotationEffect_From,
        AnimEffectOptions2_RotationEffect_To,
        AnimEffectOptions2_RotationEffect_All,

        AnimEffectOptions2_ScaleEffect_ByX,
        AnimEffectOptions2_ScaleEffect_ByY,
        AnimEffectOptions2_ScaleEffect_FromX,
        AnimEffectOptions2_ScaleEffect_FromY,
        AnimEffectOptions2_ScaleEffect_ToX,
        AnimEffectOptions2_ScaleEffect_ToY,
        AnimEffectOptions2_ScaleEffect_All,
        AnimEffect_FadeTextType,

        /// <summary>
        /// AnimEffect_FadeDelayTimePerc is 49; the blank line before it does not skip a value.
        /// </summary>
        AnimEffect_FadeDelayTimePerc
    }
    /// <summary>
    /// PPT图片效果解析的参数
    /// </summary>
    enum PptShapePicExistEnum
    {
        /// <summary>
        /// Picture selectors run from NotSupport at 0 to IsPicBackgroundRemoval at 43.
        /// </summary>
        NotSupport,
        PicSize,
        IsLockAspectRatio,
        PicWidth,
        PicHeight,
        PicTop,
        PicLeft,
        PicFmtBrightness,
        PicFmtContrast,
        PicBorderColor,
        PicBorderWeight,
        /// <summary>
        /// 设置Shape图片动画效果类型
        /// </summary>
        PicAnimationEffect,
        PicAnimationEffectType,
        PicStyle,
        /// <summary>
        /// 是否存在图片类型
        /// </summary>
        PicIsExist,
        PicName,
        /// <summary>
        /// 检查图片动画播放方式是否以单击开始播放
        /// 检查Shape图片播放动画方式的属性（从上一项开始、与上一项同时、在上一项之后）
        /// </summary>
        PicAnimateStart,
        PicAnimateProps,
        PicZOrderPosition,
        PicAngleOfRotation,
        /// <summary>
        /// The PicEffects_ members from Reflection at 20 to ArtisticEffect at 36 are contiguous;
        /// PicEffects_Custom further down is separate at 40.
        /// </summary>
        PicEffects_Reflection,
        PicEffects_Bevel_BevelTopType,
        PicEffects_Bevel_BevelBottomType,
        PicEffects_3D_ExtRgb,
        PicEffects_PresetThreeDFormat,
        PicEffects_3D_PresetMaterial,
        PicEffects_Glow_ThemeColor,
        PicEffects_3DRotation_PresetCamera,
        PicEffects_Shadow_Style,
        PicEffects_Shadow_Type,
        PicEffects_Shadow_ForeColor,
        PicEffects_ShapeStyle,
        PicEffects_Shadow_Blur,
        PicEffects_Shadow_Transparency,
        PicEffects_SoftEdge_Type,//'XML方法获取
        PicEffects_SoftEdge_Radius,//'XML方法获取
        PicEffects_ArtisticEffect,//'XML方法获取
        PicAlignment_Top,
        /// <summary>
        /// 图片间距
        /// </summary>
        MaxEqualDistancePicCount,
        /// <summary>
        /// 图片是否在同一水平线
        /// </summary>
        IsExistTwoPicHaveThaSameDidFromLeftRigth,
        PicEffects_Custom,
        MasterPicStyle,
        MasterPicRecolor,
        /// <summary>
        /// IsPicBackgroundRemoval closes the enum at 43, after MasterPicStyle at 41 and
        /// MasterPicRecolor at 42.
        /// </summary>
        IsPicBackgroundRemoval
    }
    /// <summary>
    /// PPT解析艺术字的参数
    /// </summary>
    enum PptTextEffectEnum
    {
        /// <summary>
        /// Text-effect selectors run from NotSupport at 0 to ShapeByName_LineColor at 36. IsExists
        /// is 1 here and also 1 in PptCustShowEnum, so a bare number does not show which enum it
        /// belongs to.
        /// </summary>
        NotSupport,
        IsExists,
        ShapeName,
        ShapeTextEffectText,
        ShapeIsExistAnimateByShapeName,
        ShapeAnimateStartByShapeName,
        PresetShape,
        PresetTextEffect,
        FindWordArtStyle,
        FindShapeStyle,
        ShapeTextShadowStyle,
        ShapeTextShadowType,
        ShapeWidth,
        ShapeHeight,
        ShapeLeft,
        ShapeTop,
        ShapeGlowColorObjTheme,
        ShapeGlowRadius,
        ShapeThreeD_Preset3DFmt,
        ShapeThreeD_RotationX,
        ShapeThreeD_RotationZ,
        ShapeAnimDuration,
        ShapeAnimDelay,
        ShapeAnimTriggerType,
        ShapeAnimEffect,
        ShapeAnimEffect_Options,
        ShapeAutoType,
        ShapeHyperlink,
        ShapeAllHyperlinks,
        ShapeAnimTimingRepeatCount,
        ShapeAnimTimingRepeatDuration,
        ShapeNumbers,
        /// <summary>
        /// ShapeByName_Width, Height, Top and Left are 32 to 35, distinct from ShapeWidth,
        /// ShapeHeight, ShapeLeft and ShapeTop at 12 to 15.
        /// </summary>
        ShapeByName_Width,
        ShapeByName_Height,
        ShapeByName_Top,
        ShapeByName_Left,
        ShapeByName_LineColor
    }
    #endregion

}
