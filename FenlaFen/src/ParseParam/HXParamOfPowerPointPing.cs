/*
 * Declares two more selector enums for the PowerPoint parsers: PptSlideFindEnum for slide text,
 * media, bullet, notes and font options, and PptSlideMasterEffectEnum for master, layout and
 * header-footer options. Neither assigns explicit values, so NotSupport is 0 in both and each
 * later member is one more than the one before it, in declaration order. Both are internal by
 * default, so only this assembly can name them. Wherever a selector string is turned into a member
 * with Enum.Parse, as the transition parser does for its own enum, both the spelling of a name and
 * its position matter.
 */
namespace FenlaFen.ParseParam
{
    /// <summary>
    /// PPT对象效果解析的参数
    /// </summary>
    enum PptSlideFindEnum
    {
        /// <summary>
        /// Being 0, NotSupport is also the value of any PptSlideFindEnum field that was never
        /// assigned.
        /// </summary>
        NotSupport,
        /// <summary>
        /// 是否找到包含文本内容的Slides.
        /// </summary>
        HasTextContent,
        /// <summary>
        /// 是否找到包含日期内容的Slides
        /// </summary>
        HasDateContent,
        /// <summary>
        /// 是否存在文本
        /// </summary>
        IsExistsText,
        /// <summary>
        /// 形状的自定义属性
        /// </summary>
        ShapeCustomAttr,
        /// <summary>
        /// 幻灯片的自定义属性
        /// </summary>
        SlideCustomAttr,
        /// <summary>
        /// 根据OLE来合成
        /// </summary>
        OLEFormat,
        /// <summary>
        /// 是否存在文本
        /// </summary>
        IsExistsTextInPpt,
        /// <summary>
        /// 行距
        /// </summary>
        ParaSpaceWithin,
        /// <summary>
        /// 段前
        /// </summary>
        ParaSpaceBefore,
        /// <summary>
        /// 段后
        /// </summary>
        ParaSpaceAfter,
        /// <summary>
        /// 超链接子地址
        /// </summary>
        TextHyperlinkSubAddress,
        /// <summary>
        /// Counting from NotSupport at 0, SlideFontSize has value 12, and the undocumented run that
        /// starts here continues from it: SlideFontName 13, SlideFontName_FarEast 14 and so on.
        /// </summary>
        SlideFontSize,
        SlideFontName,
        SlideFontName_FarEast,
        FontOrientation,
        SlidesFindTextCharactor,
        SlidePicNums,
        MediaTypeSoundAutoHideWhileNotPlayingNums,
        LoopUntilStopped,
        MediaRewindMovie,
        /// <summary>
        /// 幻灯片中是否插入了音频或视频
        /// </summary>
        IsExistMedia,
        /// <summary>
        /// 音频长度
        /// </summary>
        MediaLength,
        MediaEndPoint,
        MediaFormat_Volume,
        MediaFormat_Muted,
        StopAfterSlides,
        PlayOnEntry,
        ThreeD_BevelTopType,
        ThreeD_BevelBottomType,
        ThreeD_PresetMaterial,
        /// <summary>
        /// Members 31 to 38 share the SlidesFindTextCharactor prefix followed by a bullet part;
        /// Enum.Parse matches whole names only, so the prefix alone selects nothing.
        /// </summary>
        SlidesFindTextCharactorWithBullet,
        SlidesFindTextCharactorBulletFormatType,
        SlidesFindTextCharactorBulletFormatStyle,
        SlidesFindTextCharactorBulletFormatRelativeSize,
        SlidesFindTextCharactorBulletFormatNumber,
        SlidesFindTextCharactorBulletFormatRelativeFontColor,
        SlidesFindTextCharactorWithBulletIndentLevel,
        SlidesFindTextCharactorBulletCharacter,

        /// <summary>
        /// The blank lines around this pair do not affect numbering:
        /// SlidesFindTextCharactorWithBulletPic is 39 and the next member 40.
        /// </summary>
        SlidesFindTextCharactorWithBulletPic,
        SlideMasterFindTextCharactorWithBulletPic,

        HasSlideAutoShapeHyperlinkContent,
        HasNotesPageText,
        GetNotePageText,
        NotePageShpFillType,
        NotePageShpFileGradientColorType,
        NotePageShpFilePresetGradientType,
        NotePageShpType,
        SlideParaAlignment,
        SlideParaIndentLevel,
        SmartArtHyperlinkAddress,
        GetSlideNumOfTextCharactor,
        GetAllNotesPageTextByFind,
        TextIsExist,
        TextFrameBackground,
        TextFrameFillType,
        TextFrameFillTransparency,
        TextFrameShapeByFind,
        SlideFontBold,
        FontBlue,
        FontRed,
        FontGreen,
        SlideFontColor,
        SlidePartFontName,
        SlidePartFontName_FarEast,
        SlidePartFontBold,
        SlidePartFontUnderline,
        SlidePartFontShadow,
        /// <summary>
        /// The three IsEqualPropValue members are 68, 69 and 70, so a numeric selector "69" would
        /// pick IsEqualPropValue_FontSize.
        /// </summary>
        IsEqualPropValue_Font,
        IsEqualPropValue_FontSize,
        IsEqualPropValue_FontColor,
        SlidePartFontSize,
        SlidePartFontColor,
        Spacing,
        ParaFmt_LeftIndent,
        ParaFmt_FirstIndent,

        /// <summary>
        /// The blank line above adds no member; ParagraphFormatBulletStyle follows
        /// ParaFmt_FirstIndent at 75 as 76.
        /// </summary>
        ParagraphFormatBulletStyle,
        ParagraphFormatBulletType,
        SlideIsHidden,
        ParagraphColumnCount,
        HasSlideAutoShapeName,
        SlideAutoShapeText,
        SlideAutoShapeAction,
        OutLineSolidThemeColor,
        IsOutLineSolidOfMasterAndSlide,
        FillSolidColor,
        IsFillSolidOfMasterAndSlide,
        SlideAlignment,
        SlidePictureShapeProperties_BlackWhiteMode,
        SlidePictureNvDrawing_TitleDesc,
        SlideSmartArtNvDrawing_TitleDesc,
        /// <summary>
        /// ThemeColorSchemeRGB_FollowHyperLink is 91, and ThemeColorScheme further down is a
        /// separate member at 99.
        /// </summary>
        ThemeColorSchemeRGB_FollowHyperLink,
        /// <summary>
        /// 获取附注文本
        /// </summary>
        GetSlideComments,
        /// <summary>
        /// 页脚文本
        /// </summary>
        FooterText,
        /// <summary>
        /// 检索含有指定声音、并且首先位置在图片下方的幻灯片
        /// </summary>
        AudioImageLogo,
        /// <summary>
        /// 文本内容的列数
        /// </summary>
        ColumnNumber,
        /// <summary>
        /// 文本内容的列间距
        /// </summary>
        ColumnSpacing,
        /// <summary>
        /// 检索满足Shape的类型的多个参数值
        /// </summary>
        ShapeAttrOfType,

        SlideFontSuperscript,
        ThemeColorScheme,
        /// <summary>
        /// ObjectRelativeSlideAlignment is the last member, at 100; adding members after it keeps
        /// every existing number, while inserting one earlier shifts all later values.
        /// </summary>
        ObjectRelativeSlideAlignment
    }
    /// <summary>
    /// PPT幻灯片模板母版效果解析的参数
    /// </summary>
    enum PptSlideMasterEffectEnum
    {
        /// <summary>
        /// Values restart in each enum, so 1 here is EffectTextCharactor while 1 in
        /// PptSlideFindEnum is HasTextContent.
        /// </summary>
        NotSupport,
        /// <summary>
        /// EffectTextCharactor
        /// </summary>
        EffectTextCharactor,
        /// <summary>
        /// EffectRotation is 2; the header-footer members that follow run from
        /// FirstIsShowOfHeaderFooter at 5 to DateAndTimeTextOfHeaderFooter at 10.
        /// </summary>
        EffectRotation,
        MasterTextShapeAttri,
        MasterPictureExist,
        FirstIsShowOfHeaderFooter,
        SlideNumberIsShowOfHeaderFooter,
        DateAndTimeIsShowOfHeaderFooter,
        DateAndTimeUseFormatOfHeaderFooter,
        DateAndTimeFormatOfHeaderFooter,
        DateAndTimeTextOfHeaderFooter,
        MasterLayoutName,
        HeaderFooter_FooterText,
        /// <summary>
        /// PictureFormat.ColorType:=msoPictureMixed让图片颜色不变（默认是自动调色，会变色）
        /// </summary>
        PictureFormat_ColorType,
        /// <summary>
        /// SlideMasterCustomLayoutCountByDesignName
        /// </summary>
        SlideMasterCustomLayoutCountByDesignName,
        /// <summary>
        /// This member (15) and the next one (16) must be selected with exactly these letters; a
        /// case-insensitive parse ignores only letter case.
        /// </summary>
        SlideMasterCustmoLayoutIndexNameByDesignName,
        SlideMasterCustmoLayoutIndexPlaceHolderTypeByDesignName,
        SlideMasterCustomLayoutAllByDesignName,
        SlideMasterCustomLayoutIsExistsByDesignName,
        SlideMasterCustomLayoutBackPictureExistsByDesignName,
        SlideMasterPictureExists,
        SlideMasterCustomLayoutPictureExists,
        SlideMasterCustomLayoutShapeFillType,
        SlideMasterCustomLayoutIsHideBgGraphicsByDesignName,
        SlideMasterCustomLayoutAnimEffectByDesignName,
        SlideMasterCustomLayoutAnimDirectionByDesignName,
        SlideMasterCustomLayoutAnimDurationByDesignName,
        SlideMasterCustomLayoutAnimTriggerTypeByDesignName,

        /// <summary>
        /// 图片透明
        /// </summary>
        MasterPicTransparent,
        /// <summary>
        /// 版式图片透明
        /// </summary>
        SlideMasterCustomLayoutPicTransparent,
        /// <summary>
        /// 版式图片隐藏背景设计时对应(设计-->已设置背景格式复选框未选中)
        /// </summary>
        SlideMasterCustomLayoutPicTransparency,
        /// <summary>
        /// 版式属性
        /// </summary>
        SlideMasterCustomLayoutAttr,
        /// <summary>
        /// 版式形状属性
        /// </summary>
        SlideMasterCustomLayoutShapeAttri,

        /// <summary>
        /// PresMasterDesignNameByIndex is 33, after the five documented layout members at 28 to 32.
        /// </summary>
        PresMasterDesignNameByIndex,
        PresMasterDesignNames,
        PicIsBackInMaster,
        PicIsBackInMasterCustomLayout,
        SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex,
        SlideMasterThemeColorSchemeRGB_HyperLinkByIndex,
        SlideMasterTitleArtStyle,
        SlideMasterWordArtFormat,
        SlideMasterFontLineForeColor,
        SlideMasterFontLineForeWeight,
        SlideMasterFontLineForeDashStyle,
        SlideMasterTitleFontName,
        SlideMasterTitleFontNameFarEast,
        SlideMasterTitleFontBold,
        SlideMasterFontColor,
        SlideMasterShapeHoriCenterByType,
        SlideMasterShapeTextAlignByType,
        SlideMasterShapeAttr,
        SlideMasterShapeByFindAttr,
        SlideMasterShapeByTypeAttr,
        SlideMasterCustomLayoutIsPicBackGrd,
        SlideMasterCustomLayoutIsExistByName,
        FindAllSlideMasterCustomLayoutName,
        SlideMasterCustomLayoutIsExistPicture,
        SlideMasterCustomLayoutPictureLeft,
        /// <summary>
        /// SlideMasterCustomLayoutTitleWidth is 58; the two documented outline members after it are
        /// 59 and 60.
        /// </summary>
        SlideMasterCustomLayoutTitleWidth,
        /// <summary>
        /// 某个幻灯片模板指定Shape的外边框的属性（线条类型，是否实线，颜色等）
        /// </summary>
        OutLineSolidColor,
        /// <summary>
        /// 母版或模板的某些Shape外边框是否是实线
        /// 【不再使用上面的OutLineSolidColor属性，因为首先考慮到考生上交的ppt文件中有undefined这样的情况】
        /// </summary>
        OutLineFillSolidColor,
        /// <summary>
        /// 版式特定shape的宽度
        /// </summary>
        SlideMasterCustomLayoutShapeWidthByType,

        /// <summary>
        /// 版式特定shape的高度
        /// </summary> 
        SlideMasterCustomLayoutShapeHeightByType,
        /// <summary>
        /// With the width member at 61 and height at 62, the ByType run continues here at 63 for
        /// the left position and ends with the top-align member at 69.
        /// </summary>
        SlideMasterCustomLayoutShapeLeftByType,
        SlideMasterCustomLayoutShapeTopByType,
        SlideMasterCustomLayoutShapeFontColor,
        SlideMasterCustomLayoutShapeBulletType,
        SlideMasterCustomLayoutShapeBulletStyle,
        SlideMasterCustomLayoutShapeAlignLeftByType,
        SlideMasterCustomLayoutShapeAlignTopByType,
        /// <summary>
        /// 检查母版是否勾选了【首页不显示】
        /// </summary>
        MstChkDontShowOnTitleSlideByMstName,
        /// <summary>
        /// The documented check for the title slide is 70, so the rest of this ByMstName group runs
        /// from 71 to 77.
        /// </summary>
        MstChkSlideNumberByMstName,
        MstChkDateAndTimeVisibleByMstName,
        MstDateAndTimeFormatByMstName,
        MstDateAndTimeTextByMstName,
        MstChkDateAndTimeUseFormatByMstName,
        MstChkFooterByMstName,
        MstFooterTextByMstName,
        /// <summary>
        /// DeleteUnUsedMaster is the last member, at 78; adding new members after it keeps all
        /// existing numbers.
        /// </summary>
        DeleteUnUsedMaster
    }
}
