// Stand-in for the WPS Writer (Kingsoft WPS, "Word" namespace) enumerations the WPS Writer grader uses; values as
// in the Word-compatible type library WPS exposes.
namespace Word
{
    public enum WdSaveOptions
    {
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1,
        wdDoNotSaveChanges = 0
    }

    public enum WdHeaderFooterIndex
    {
        /// <summary>Primary header or footer. </summary>
        wdHeaderFooterPrimary = 1,

        /// <summary>First page header or footer. </summary>
        wdHeaderFooterFirstPage = 2,

        /// <summary>Even pages header or footer. </summary>
        wdHeaderFooterEvenPages = 3,
    }

    public enum WdInlineShapeType
    {
        wdInlineShapeEmbeddedOLEObject = 1,
        wdInlineShapeLinkedOLEObject = 2,
        wdInlineShapePicture = 3,
        wdInlineShapeLinkedPicture = 4,
        wdInlineShapeOLEControlObject = 5,
        wdInlineShapeHorizontalLine = 6,
        wdInlineShapePictureHorizontalLine = 7,
        wdInlineShapeLinkedPictureHorizontalLine = 8,
        wdInlineShapePictureBullet = 9,
        wdInlineShapeScriptAnchor = 10,
        wdInlineShapeOWSAnchor = 11,
        wdInlineShapeChart = 12,
        wdInlineShapeDiagram = 13,
        wdInlineShapeLockedCanvas = 14,
        wdInlineShapeSmartArt = 15,
        wdInlineShapeWebVideo = 16,
        wdInlineShapeGraphic = 17,
        wdInlineShapeLinkedGraphic = 18
    }

    public enum WdWrapType
    {
        wdWrapSquare = 0,
        wdWrapTight = 1,
        wdWrapThrough = 2,
        wdWrapFront = 3,
        wdWrapNone = 3,
        wdWrapTopBottom = 4,
        wdWrapBehind = 5,
        wdWrapInline = 7
    }

    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft = 0,
        wdAlignParagraphCenter = 1,
        wdAlignParagraphRight = 2,
        wdAlignParagraphJustify = 3,
        wdAlignParagraphDistribute = 4,
        wdAlignParagraphJustifyMed = 5,
        wdAlignParagraphJustifyHi = 7,
        wdAlignParagraphJustifyLow = 8,
        wdAlignParagraphThaiJustify = 9
    }

    public enum WdLineSpacing
    {
        wdLineSpaceSingle = 0,
        wdLineSpace1pt5 = 1,
        wdLineSpaceDouble = 2,
        wdLineSpaceAtLeast = 3,
        wdLineSpaceExactly = 4,
        wdLineSpaceMultiple = 5
    }

    public enum WdDropPosition
    {
        /// <summary>The selection cannot be dropped at the current location.</summary>
        wdDropNone = 0,

        /// <summary>The selection can be dropped at the current location. The dragged text is inserted at this location.</summary>
        wdDropNormal = 1,

        /// <summary>The selection can be dropped in the margin adjacent to the selected text. When the mouse button is released, the beginning of the selected text aligns itself with the current position of the dragged text.</summary>
        wdDropMargin = 2,
    }

    public enum WdLineStyle
    {
        wdLineStyleNone = 0,
        wdLineStyleSingle = 1,
        wdLineStyleDot = 2,
        wdLineStyleDashSmallGap = 3,
        wdLineStyleDashLargeGap = 4,
        wdLineStyleDashDot = 5,
        wdLineStyleDashDotDot = 6,
        wdLineStyleDouble = 7,
        wdLineStyleTriple = 8,
        wdLineStyleThinThickSmallGap = 9,
        wdLineStyleThickThinSmallGap = 10,
        wdLineStyleThinThickThinSmallGap = 11,
        wdLineStyleThinThickMedGap = 12,
        wdLineStyleThickThinMedGap = 13,
        wdLineStyleThinThickThinMedGap = 14,
        wdLineStyleThinThickLargeGap = 15,
        wdLineStyleThickThinLargeGap = 16,
        wdLineStyleThinThickThinLargeGap = 17,
        wdLineStyleSingleWavy = 18,
        wdLineStyleDoubleWavy = 19,
        wdLineStyleDashDotStroked = 20,
        wdLineStyleEmboss3D = 21,
        wdLineStyleEngrave3D = 22,
        wdLineStyleOutset = 23,
        wdLineStyleInset = 24
    }

    public enum WdLineWidth
    {
        wdLineWidth025pt = 2,
        wdLineWidth050pt = 4,
        wdLineWidth075pt = 6,
        wdLineWidth100pt = 8,
        wdLineWidth150pt = 12,
        wdLineWidth225pt = 18,
        wdLineWidth300pt = 24,
        wdLineWidth450pt = 36,
        wdLineWidth600pt = 48
    }

    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
        wdColorRed = 255,
        wdColorGreen = 32768,
        wdColorBrightGreen = 65280,
        wdColorYellow = 65535,
        wdColorBlue = 16711680,
        wdColorWhite = 16777215
    }

    public enum WdRowAlignment
    {
        wdAlignRowLeft = 0,
        wdAlignRowCenter = 1,
        wdAlignRowRight = 2
    }

    public enum WdRowHeightRule
    {
        wdRowHeightAuto = 0,
        wdRowHeightAtLeast = 1,
        wdRowHeightExactly = 2
    }

    public enum WdCellVerticalAlignment
    {
        /// <summary>Align text with top of cell. </summary>
        wdCellAlignVerticalTop = 0,

        /// <summary>Align text with center of cell. </summary>
        wdCellAlignVerticalCenter = 1,

        /// <summary>Align text with bottom of cell. </summary>
        wdCellAlignVerticalBottom = 3,
    }

    public enum WdColorIndex
    {
        /// <summary>Automatic highlight color (usually black). </summary>
        wdAuto = 0,

        /// <summary>Black highlight color. </summary>
        wdBlack = 1,

        /// <summary>Blue highlight color. </summary>
        wdBlue = 2,

        /// <summary>Bright green highlight color. </summary>
        wdBrightGreen = 4,

        /// <summary>Turquoise highlight color. </summary>
        wdTurquoise = 3,

        /// <summary>Dark blue highlight color. </summary>
        wdDarkBlue = 9,

        /// <summary>Green highlight color. </summary>
        wdGreen = 11,

        /// <summary>Dark red highlight color. </summary>
        wdDarkRed = 13,

        /// <summary>Dark yellow highlight color. </summary>
        wdDarkYellow = 14,

        /// <summary>Gray-25 highlight color. </summary>
        wdGray25 = 16,

        /// <summary>Gray-50 highlight color. </summary>
        wdGray50 = 15,

        /// <summary>Pink highlight color. </summary>
        wdPink = 5,

        /// <summary>No highlight. </summary>
        wdNoHighlight = 0,

        /// <summary>Red highlight color. </summary>
        wdRed = 6,

        /// <summary>Teal highlight color. </summary>
        wdTeal = 10,

        /// <summary>Violet highlight color. </summary>
        wdViolet = 12,

        /// <summary>White highlight color. </summary>
        wdWhite = 8,

        /// <summary>Yellow highlight color. </summary>
        wdYellow = 7,

        /// <summary>Highlighted by author. </summary>
        wdByAuthor = -1,
    }

    public enum WdUnderline
    {
        wdUnderlineNone = 0,
        wdUnderlineSingle = 1,
        wdUnderlineWords = 2,
        wdUnderlineDouble = 3,
        wdUnderlineDotted = 4,
        wdUnderlineThick = 6,
        wdUnderlineDash = 7,
        wdUnderlineDotDash = 9,
        wdUnderlineDotDotDash = 10,
        wdUnderlineWavy = 11,
        wdUnderlineDottedHeavy = 20,
        wdUnderlineDashHeavy = 23,
        wdUnderlineDotDashHeavy = 25,
        wdUnderlineDotDotDashHeavy = 26,
        wdUnderlineWavyHeavy = 27,
        wdUnderlineDashLong = 39,
        wdUnderlineWavyDouble = 43,
        wdUnderlineDashLongHeavy = 55
    }

    public enum WdInformation
    {
        wdActiveEndAdjustedPageNumber = 1,
        wdActiveEndSectionNumber = 2,
        wdActiveEndPageNumber = 3,
        wdNumberOfPagesInDocument = 4,
        wdHorizontalPositionRelativeToPage = 5,
        wdVerticalPositionRelativeToPage = 6,
        wdHorizontalPositionRelativeToTextBoundary = 7,
        wdVerticalPositionRelativeToTextBoundary = 8,
        wdFirstCharacterColumnNumber = 9,
        wdFirstCharacterLineNumber = 10,
        wdFrameIsSelected = 11,
        wdWithInTable = 12,
        wdStartOfRangeRowNumber = 13,
        wdEndOfRangeRowNumber = 14,
        wdMaximumNumberOfRows = 15,
        wdStartOfRangeColumnNumber = 16,
        wdEndOfRangeColumnNumber = 17,
        wdMaximumNumberOfColumns = 18
    }

    public enum WdEmphasisMark
    {
        wdEmphasisMarkNone = 0,
        wdEmphasisMarkOverSolidCircle = 1,
        wdEmphasisMarkOverComma = 2,
        wdEmphasisMarkOverWhiteCircle = 3,
        wdEmphasisMarkUnderSolidCircle = 4
    }

    public enum WdTextureIndex
    {
        wdTextureNone = 0,
        wdTexture5Percent = 50,
        wdTexture10Percent = 100,
        wdTexture20Percent = 200,
        wdTexture25Percent = 250,
        wdTexture30Percent = 300,
        wdTexture50Percent = 500,
        wdTextureSolid = 1000
    }

    public enum WdOutlineLevel
    {
        wdOutlineLevel1 = 1,
        wdOutlineLevel2 = 2,
        wdOutlineLevel3 = 3,
        wdOutlineLevel4 = 4,
        wdOutlineLevel5 = 5,
        wdOutlineLevel6 = 6,
        wdOutlineLevel7 = 7,
        wdOutlineLevel8 = 8,
        wdOutlineLevel9 = 9,
        wdOutlineLevelBodyText = 10
    }

    public enum WdBorderType
    {
        wdBorderDiagonalUp = -8,
        wdBorderDiagonalDown = -7,
        wdBorderVertical = -6,
        wdBorderHorizontal = -5,
        wdBorderRight = -4,
        wdBorderBottom = -3,
        wdBorderLeft = -2,
        wdBorderTop = -1
    }

    public enum WdThemeColorIndex
    {
        wdNotThemeColor = -1,
        wdThemeColorMainDark1 = 0,
        wdThemeColorMainLight1 = 1,
        wdThemeColorMainDark2 = 2,
        wdThemeColorMainLight2 = 3,
        wdThemeColorAccent1 = 4,
        wdThemeColorAccent2 = 5,
        wdThemeColorAccent3 = 6,
        wdThemeColorAccent4 = 7,
        wdThemeColorAccent5 = 8,
        wdThemeColorAccent6 = 9,
        wdThemeColorHyperlink = 10,
        wdThemeColorHyperlinkFollowed = 11,
        wdThemeColorBackground1 = 12,
        wdThemeColorText1 = 13,
        wdThemeColorBackground2 = 14,
        wdThemeColorText2 = 15
    }

    public enum WdListNumberStyle
    {
        wdListNumberStyleArabic = 0,
        wdListNumberStyleUppercaseRoman = 1,
        wdListNumberStyleLowercaseRoman = 2,
        wdListNumberStyleUppercaseLetter = 3,
        wdListNumberStyleLowercaseLetter = 4,
        wdListNumberStyleOrdinal = 5,
        wdListNumberStyleBullet = 23,
        wdListNumberStyleNone = 255
    }

    public enum WdNoteNumberStyle
    {
        wdNoteNumberStyleArabic = 0,
        wdNoteNumberStyleUppercaseRoman = 1,
        wdNoteNumberStyleLowercaseRoman = 2,
        wdNoteNumberStyleUppercaseLetter = 3,
        wdNoteNumberStyleLowercaseLetter = 4,
        wdNoteNumberStyleSymbol = 9,
        wdNoteNumberStyleArabicFullWidth = 14
    }

    public enum WdFieldType
    {
        wdFieldEmpty = -1,
        wdFieldRef = 3,
        wdFieldIndexEntry = 4,
        wdFieldSequence = 12,
        wdFieldTOC = 13,
        wdFieldPage = 33,
        wdFieldLink = 56,
        wdFieldEmbed = 58,
        wdFieldMergeField = 59,
        wdFieldHyperlink = 88
    }
}
