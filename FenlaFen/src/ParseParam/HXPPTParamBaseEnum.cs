/*
 * Declares two selector enums for PowerPoint parsing, each starting with NotSupport. The COM
 * transition parser matches PptTransitionEnum names case-insensitively and uses NotSupport as its
 * failure marker.
 */
namespace FenlaFen.ParseParam
{
    #region 评分参数
    /// <summary>
    /// PPT解析属性的参数
    /// </summary>
    enum PptParsePropsEnum
    {
        NotSupport,

        PptShapePropValsByTextOrType,
        PptShapePropValsByPlaceholderFormatType,
        PptShapePropValsByTextOrTypeOrPhType,
        //globals
        EffectPropValuesOfPpt,
        PresentationPropValuesOfPpt,
        PptSlidePropValuesOfPpt,
        //find
        PptFindNumsByType,
        ObjectAlignmentInSlide,

        PptPropValsByFindParam,

    }

    /// <summary>
    /// PPT转场解析的参数
    /// </summary>
    enum PptTransitionEnum
    {
        /// <summary>
        /// NotSupport has value 0, the enum default, and the other members count on from 1 in
        /// order, so renaming or reordering changes what a name or number selects.
        /// </summary>
        NotSupport,

        Layout,
        CustomLayout,
        TemplateName,
        FillType,
        BgFillAttr,
        FillTransparency,
        SlideDisplayMasterShapes,
        GradientColorType,
        Show_EntryEffect,
        PresetTexture,
        PresetGradientType,
        GradientPath,
        BackgroundStyle,
        SlideForeColor,
        SlideBackColor,
        Play_ShowWhenStopped
    }
    #endregion
}
