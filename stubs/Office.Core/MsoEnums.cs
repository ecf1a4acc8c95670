// Stand-in for the Office core (office.dll) enumerations the graders use; values as in the Office type library.
namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateToggle = -3,
		msoTriStateMixed = -2
	}

	public enum MsoFillType
	{
		msoFillMixed = -2,
		msoFillSolid = 1,
		msoFillPatterned = 2,
		msoFillGradient = 3,
		msoFillTextured = 4,
		msoFillBackground = 5,
		msoFillPicture = 6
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

	public enum MsoGradientStyle
	{
		msoGradientMixed = -2,
		msoGradientHorizontal = 1,
		msoGradientVertical = 2,
		msoGradientDiagonalUp = 3,
		msoGradientDiagonalDown = 4,
		msoGradientFromCorner = 5,
		msoGradientFromTitle = 6,
		msoGradientFromCenter = 7
	}

	public enum MsoLineDashStyle
	{
		msoLineDashStyleMixed = -2,
		msoLineSolid = 1,
		msoLineSquareDot = 2,
		msoLineRoundDot = 3,
		msoLineDash = 4,
		msoLineDashDot = 5,
		msoLineDashDotDot = 6,
		msoLineLongDash = 7,
		msoLineLongDashDot = 8,
		msoLineLongDashDotDot = 9,
		msoLineSysDash = 10,
		msoLineSysDot = 11,
		msoLineSysDashDot = 12
	}

	public enum MsoLineStyle
	{
		msoLineStyleMixed = -2,
		msoLineSingle = 1,
		msoLineThinThin = 2,
		msoLineThinThick = 3,
		msoLineThickThin = 4,
		msoLineThickBetweenThin = 5
	}

	public enum MsoArrowheadStyle
	{
		msoArrowheadStyleMixed = -2,
		msoArrowheadNone = 1,
		msoArrowheadTriangle = 2,
		msoArrowheadOpen = 3,
		msoArrowheadStealth = 4,
		msoArrowheadDiamond = 5,
		msoArrowheadOval = 6
	}

	public enum MsoPatternType
	{
		msoPatternMixed = -2
	}

	public enum MsoAutoShapeType
	{
		msoShapeMixed = -2,
		msoShapeNotPrimitive = 138,
		msoShapeRectangle = 1,
		msoShapeParallelogram = 2,
		msoShapeTrapezoid = 3,
		msoShapeDiamond = 4,
		msoShapeRoundedRectangle = 5,
		msoShapeOctagon = 6,
		msoShapeIsoscelesTriangle = 7,
		msoShapeRightTriangle = 8,
		msoShapeOval = 9,
		msoShapeHexagon = 10,
		msoShapeCross = 11,
		msoShapeRegularPentagon = 12,
		msoShapeCan = 13,
		msoShapeCube = 14,
		msoShapeBevel = 15,
		msoShapeFoldedCorner = 16,
		msoShapeSmileyFace = 17,
		msoShapeDonut = 18,
		msoShapeNoSymbol = 19,
		msoShapeBlockArc = 20,
		msoShapeHeart = 21,
		msoShapeLightningBolt = 22,
		msoShapeSun = 23,
		msoShapeMoon = 24,
		msoShapeArc = 25,
		msoShapeDoubleBracket = 26,
		msoShapeDoubleBrace = 27,
		msoShapePlaque = 28,
		msoShapeLeftBracket = 29,
		msoShapeRightBracket = 30,
		msoShapeLeftBrace = 31,
		msoShapeRightBrace = 32,
		msoShapeRightArrow = 33,
		msoShapeLeftArrow = 34,
		msoShapeUpArrow = 35,
		msoShapeDownArrow = 36
	}

	public enum MsoBevelType
	{
		msoBevelTypeMixed = -2,
		msoBevelNone = 1,
		msoBevelRelaxedInset = 2,
		msoBevelCircle = 3,
		msoBevelSlope = 4,
		msoBevelCross = 5,
		msoBevelAngle = 6,
		msoBevelSoftRound = 7,
		msoBevelConvex = 8,
		msoBevelCoolSlant = 9,
		msoBevelDivot = 10,
		msoBevelRiblet = 11,
		msoBevelHardEdge = 12,
		msoBevelArtDeco = 13
	}

	public enum MsoPresetMaterial
	{
		msoPresetMaterialMixed = -2,
		msoMaterialMatte = 1,
		msoMaterialPlastic = 2,
		msoMaterialMetal = 3,
		msoMaterialWireFrame = 4,
		msoMaterialMatte2 = 5,
		msoMaterialPlastic2 = 6,
		msoMaterialMetal2 = 7,
		msoMaterialWarmMatte = 8,
		msoMaterialTranslucentPowder = 9,
		msoMaterialPowder = 10,
		msoMaterialDarkEdge = 11,
		msoMaterialSoftEdge = 12,
		msoMaterialClear = 13,
		msoMaterialFlat = 14,
		msoMaterialSoftMetal = 15
	}

	public enum MsoReflectionType
	{
		msoReflectionTypeMixed = -2,
		msoReflectionTypeNone = 0,
		msoReflectionType1 = 1,
		msoReflectionType2 = 2,
		msoReflectionType3 = 3,
		msoReflectionType4 = 4,
		msoReflectionType5 = 5,
		msoReflectionType6 = 6,
		msoReflectionType7 = 7,
		msoReflectionType8 = 8,
		msoReflectionType9 = 9
	}

	public enum MsoShadowStyle
	{
		msoShadowStyleMixed = -2,
		msoShadowStyleInnerShadow = 1,
		msoShadowStyleOuterShadow = 2
	}

	public enum MsoShadowType
	{
		msoShadowMixed = -2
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

	public enum MsoPathFormat
	{
		msoPathTypeMixed = -2,
		msoPathTypeNone = 0,
		msoPathType1 = 1,
		msoPathType2 = 2,
		msoPathType3 = 3,
		msoPathType4 = 4
	}

	public enum MsoWarpFormat
	{
		msoWarpFormatMixed = -2,
		msoWarpFormat1 = 0
	}

	public enum PictureEffectType
	{
		msoEffectBackgroundRemoval = 1
	}
}

namespace Microsoft.Office.Core
{
	public enum MsoThemeColorIndex
	{
		msoThemeColorMixed = -2,
		msoNotThemeColor = 0,
		msoThemeColorDark1 = 1,
		msoThemeColorLight1 = 2,
		msoThemeColorDark2 = 3,
		msoThemeColorLight2 = 4,
		msoThemeColorAccent1 = 5,
		msoThemeColorAccent2 = 6,
		msoThemeColorAccent3 = 7,
		msoThemeColorAccent4 = 8,
		msoThemeColorAccent5 = 9,
		msoThemeColorAccent6 = 10,
		msoThemeColorHyperlink = 11,
		msoThemeColorFollowedHyperlink = 12,
		msoThemeColorText1 = 13,
		msoThemeColorBackground1 = 14,
		msoThemeColorText2 = 15,
		msoThemeColorBackground2 = 16
	}
}
