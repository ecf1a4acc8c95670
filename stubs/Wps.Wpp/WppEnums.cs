// Stand-in for the enumerations of WPS Presentation's `PowerPoint` interop namespace that the WPS grader uses
// (WPS keeps the Office core ones in the same namespace); values as in PowerPoint's and Office's type libraries.
namespace PowerPoint
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2
    }

    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoCallout = 2,
        msoChart = 3,
        msoComment = 4,
        msoFreeform = 5,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoFormControl = 8,
        msoLine = 9,
        msoLinkedOLEObject = 10,
        msoLinkedPicture = 11,
        msoOLEControlObject = 12,
        msoPicture = 13,
        msoPlaceholder = 14,
        msoTextEffect = 15,
        msoMedia = 16,
        msoTextBox = 17,
        msoScriptAnchor = 18,
        msoTable = 19,
        msoCanvas = 20,
        msoDiagram = 21,
        msoInk = 22,
        msoInkComment = 23,
        msoSmartArt = 24,
        msoSlicer = 25,
        msoWebVideo = 26,
        msoContentApp = 27,
        msoGraphic = 28,
        msoLinkedGraphic = 29,
        mso3DModel = 30,
        msoLinked3DModel = 31
    }

    public enum MsoVerticalAnchor
    {
        msoVerticalAnchorMixed = -2,
        msoAnchorTop = 1,
        msoAnchorTopBaseline = 2,
        msoAnchorMiddle = 3,
        msoAnchorBottom = 4,
        msoAnchorBottomBaseLine = 5
    }

    public enum PpSlideLayout
    {
        ppLayoutMixed = -2,
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutTwoColumnText = 3,
        ppLayoutTable = 4,
        ppLayoutTextAndChart = 5,
        ppLayoutChartAndText = 6,
        ppLayoutOrgchart = 7,
        ppLayoutChart = 8,
        ppLayoutTextAndClipart = 9,
        ppLayoutClipartAndText = 10,
        ppLayoutTitleOnly = 11,
        ppLayoutBlank = 12,
        ppLayoutTextAndObject = 13,
        ppLayoutObjectAndText = 14,
        ppLayoutLargeObject = 15,
        ppLayoutObject = 16,
        ppLayoutTextAndMediaClip = 17,
        ppLayoutMediaClipAndText = 18,
        ppLayoutObjectOverText = 19,
        ppLayoutTextOverObject = 20,
        ppLayoutTextAndTwoObjects = 21,
        ppLayoutTwoObjectsAndText = 22,
        ppLayoutTwoObjectsOverText = 23,
        ppLayoutFourObjects = 24,
        ppLayoutVerticalText = 25,
        ppLayoutClipArtAndVerticalText = 26,
        ppLayoutVerticalTitleAndText = 27,
        ppLayoutVerticalTitleAndTextOverChart = 28,
        ppLayoutTwoObjects = 29,
        ppLayoutObjectAndTwoObjects = 30,
        ppLayoutTwoObjectsAndObject = 31,
        ppLayoutCustom = 32,
        ppLayoutSectionHeader = 33,
        ppLayoutComparison = 34,
        ppLayoutContentWithCaption = 35,
        ppLayoutPictureWithCaption = 36
    }

    public enum PpEntryEffect
    {
        ppEffectMixed = -2,
        ppEffectNone = 0,
        ppEffectCut = 257,
        ppEffectCutThroughBlack = 258,
        ppEffectRandom = 513,
        ppEffectBlindsHorizontal = 769,
        ppEffectBlindsVertical = 770,
        ppEffectCheckerboardAcross = 1025,
        ppEffectCheckerboardDown = 1026,
        ppEffectDissolve = 1537,
        ppEffectFade = 1793,
        ppEffectWipeLeft = 2817,
        ppEffectWipeUp = 2818,
        ppEffectWipeRight = 2819,
        ppEffectWipeDown = 2820,
        ppEffectBoxOut = 3073,
        ppEffectBoxIn = 3074,
        ppEffectAppear = 3844,
        ppEffectFadeSmoothly = 3849
    }

    public enum PpSlideSizeType
    {
        ppSlideSizeOnScreen = 1,
        ppSlideSizeLetterPaper = 2,
        ppSlideSizeA4Paper = 3,
        ppSlideSize35MM = 4,
        ppSlideSizeOverhead = 5,
        ppSlideSizeBanner = 6,
        ppSlideSizeCustom = 7,
        ppSlideSizeLedgerPaper = 8,
        ppSlideSizeA3Paper = 9,
        ppSlideSizeB4ISOPaper = 10,
        ppSlideSizeB5ISOPaper = 11,
        ppSlideSizeB4JISPaper = 12,
        ppSlideSizeB5JISPaper = 13,
        ppSlideSizeHagakiCard = 14,
        ppSlideSizeOnScreen16x9 = 15,
        ppSlideSizeOnScreen16x10 = 16
    }

    public enum PpParagraphAlignment
    {
        ppAlignmentMixed = -2,
        ppAlignLeft = 1,
        ppAlignCenter = 2,
        ppAlignRight = 3,
        ppAlignJustify = 4,
        ppAlignDistribute = 5,
        ppAlignThaiDistribute = 6,
        ppAlignJustifyLow = 7
    }

    public enum PpBulletType
    {
        ppBulletMixed = -2,
        ppBulletNone = 0,
        ppBulletUnnumbered = 1,
        ppBulletNumbered = 2,
        ppBulletPicture = 3
    }

    public enum MsoAnimEffect
    {
        msoAnimEffectCustom = 0,
        msoAnimEffectAppear = 1,
        msoAnimEffectFly = 2,
        msoAnimEffectBlinds = 3,
        msoAnimEffectBox = 4,
        msoAnimEffectCheckerboard = 5,
        msoAnimEffectCircle = 6,
        msoAnimEffectCrawl = 7,
        msoAnimEffectDiamond = 8,
        msoAnimEffectDissolve = 9,
        msoAnimEffectFade = 10,
        msoAnimEffectFlashOnce = 11,
        msoAnimEffectPeek = 12,
        msoAnimEffectPlus = 13,
        msoAnimEffectRandomBars = 14,
        msoAnimEffectSpiral = 15,
        msoAnimEffectSplit = 16,
        msoAnimEffectStretch = 17,
        msoAnimEffectStrips = 18,
        msoAnimEffectSwivel = 19,
        msoAnimEffectWedge = 20,
        msoAnimEffectWheel = 21,
        msoAnimEffectWipe = 22,
        msoAnimEffectZoom = 23,
        msoAnimEffectRandomEffects = 24,
        msoAnimEffectGrowShrink = 59,
        msoAnimEffectSpin = 61,
        msoAnimEffectTransparency = 62
    }

    public enum PpNumberedBulletStyle
    {
        ppBulletStyleMixed = -2,
        ppBulletAlphaLCPeriod = 0,
        ppBulletAlphaUCPeriod = 1,
        ppBulletArabicParenRight = 2,
        ppBulletArabicPeriod = 3,
        ppBulletRomanLCParenBoth = 4,
        ppBulletRomanLCParenRight = 5,
        ppBulletRomanLCPeriod = 6,
        ppBulletRomanUCPeriod = 7,
        ppBulletAlphaLCParenBoth = 8,
        ppBulletAlphaLCParenRight = 9,
        ppBulletAlphaUCParenBoth = 10,
        ppBulletAlphaUCParenRight = 11,
        ppBulletArabicParenBoth = 12,
        ppBulletArabicPlain = 13,
        ppBulletRomanUCParenBoth = 14,
        ppBulletRomanUCParenRight = 15
    }
}
