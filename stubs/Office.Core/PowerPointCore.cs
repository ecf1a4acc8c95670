// Stand-in for the Office core (office.dll) objects and enumerations the PowerPoint graders use: plain
// classes with settable state, no COM; enumeration values as in the Office type library (MsoPresetCamera: its
// legacy and front presets only).
namespace Microsoft.Office.Core
{
	public class SoftEdgeFormat : _IMsoDispObj
	{
		public MsoSoftEdgeType Type { get; set; }
		public float Radius { get; set; }
	}

	public class OfficeTheme : _IMsoDispObj
	{
		public ThemeColorScheme ThemeColorScheme { get; set; } = new ThemeColorScheme();
	}

	public class ThemeColorScheme : _IMsoDispObj
	{
		/// <summary>Stand-in state: the scheme's colours, in MsoThemeColorSchemeIndex order (Dark 1 first).</summary>
		public System.Collections.Generic.List<ThemeColor> Items { get; } = new System.Collections.Generic.List<ThemeColor>();

		public ThemeColor Colors(MsoThemeColorSchemeIndex Index) { return Items[(int)Index - 1]; }
	}

	public class ThemeColor : _IMsoDispObj
	{
		public int RGB { get; set; }
	}

	public class TextColumn2 : _IMsoDispObj
	{
		public int Number { get; set; }
		public float Spacing { get; set; }
	}

	public class PictureEffects : OfficeCollection<PictureEffect>
	{
	}

	public enum MsoSoftEdgeType
	{
		msoSoftEdgeTypeMixed = -2,
		msoSoftEdgeTypeNone = 0,
		msoSoftEdgeType1 = 1,
		msoSoftEdgeType2 = 2,
		msoSoftEdgeType3 = 3,
		msoSoftEdgeType4 = 4,
		msoSoftEdgeType5 = 5,
		msoSoftEdgeType6 = 6
	}

	public enum MsoOrientation
	{
		msoOrientationMixed = -2,
		msoOrientationHorizontal = 1,
		msoOrientationVertical = 2
	}

	public enum MsoTextOrientation
	{
		msoTextOrientationMixed = -2,
		msoTextOrientationHorizontal = 1,
		msoTextOrientationUpward = 2,
		msoTextOrientationDownward = 3,
		msoTextOrientationVerticalFarEast = 4,
		msoTextOrientationVertical = 5,
		msoTextOrientationHorizontalRotatedFarEast = 6
	}

	public enum MsoThemeColorSchemeIndex
	{
		msoThemeDark1 = 1,
		msoThemeLight1 = 2,
		msoThemeDark2 = 3,
		msoThemeLight2 = 4,
		msoThemeAccent1 = 5,
		msoThemeAccent2 = 6,
		msoThemeAccent3 = 7,
		msoThemeAccent4 = 8,
		msoThemeAccent5 = 9,
		msoThemeAccent6 = 10,
		msoThemeHyperlink = 11,
		msoThemeFollowedHyperlink = 12
	}

	public enum MsoShapeStyleIndex
	{
		msoShapeStyleMixed = -2,
		msoShapeStyleNotAPreset = 0,
		msoShapeStylePreset1 = 1,
		msoShapeStylePreset2 = 2,
		msoShapeStylePreset3 = 3,
		msoShapeStylePreset4 = 4,
		msoShapeStylePreset5 = 5,
		msoShapeStylePreset6 = 6,
		msoShapeStylePreset7 = 7,
		msoShapeStylePreset8 = 8,
		msoShapeStylePreset9 = 9,
		msoShapeStylePreset10 = 10,
		msoShapeStylePreset11 = 11,
		msoShapeStylePreset12 = 12,
		msoShapeStylePreset13 = 13,
		msoShapeStylePreset14 = 14,
		msoShapeStylePreset15 = 15,
		msoShapeStylePreset16 = 16,
		msoShapeStylePreset17 = 17,
		msoShapeStylePreset18 = 18,
		msoShapeStylePreset19 = 19,
		msoShapeStylePreset20 = 20,
		msoShapeStylePreset21 = 21,
		msoShapeStylePreset22 = 22,
		msoShapeStylePreset23 = 23,
		msoShapeStylePreset24 = 24,
		msoShapeStylePreset25 = 25,
		msoShapeStylePreset26 = 26,
		msoShapeStylePreset27 = 27,
		msoShapeStylePreset28 = 28,
		msoShapeStylePreset29 = 29,
		msoShapeStylePreset30 = 30,
		msoShapeStylePreset31 = 31,
		msoShapeStylePreset32 = 32,
		msoShapeStylePreset33 = 33,
		msoShapeStylePreset34 = 34,
		msoShapeStylePreset35 = 35,
		msoShapeStylePreset36 = 36,
		msoShapeStylePreset37 = 37,
		msoShapeStylePreset38 = 38,
		msoShapeStylePreset39 = 39,
		msoShapeStylePreset40 = 40,
		msoShapeStylePreset41 = 41,
		msoShapeStylePreset42 = 42,
		msoShapeStylePreset43 = 43,
		msoShapeStylePreset44 = 44,
		msoShapeStylePreset45 = 45,
		msoShapeStylePreset46 = 46,
		msoShapeStylePreset47 = 47,
		msoShapeStylePreset48 = 48,
		msoShapeStylePreset49 = 49,
		msoShapeStylePreset50 = 50,
		msoShapeStylePreset51 = 51,
		msoShapeStylePreset52 = 52,
		msoShapeStylePreset53 = 53,
		msoShapeStylePreset54 = 54,
		msoShapeStylePreset55 = 55,
		msoShapeStylePreset56 = 56,
		msoShapeStylePreset57 = 57,
		msoShapeStylePreset58 = 58,
		msoShapeStylePreset59 = 59,
		msoShapeStylePreset60 = 60,
		msoShapeStylePreset61 = 61,
		msoShapeStylePreset62 = 62,
		msoShapeStylePreset63 = 63,
		msoShapeStylePreset64 = 64,
		msoShapeStylePreset65 = 65,
		msoShapeStylePreset66 = 66,
		msoShapeStylePreset67 = 67,
		msoShapeStylePreset68 = 68,
		msoShapeStylePreset69 = 69,
		msoShapeStylePreset70 = 70,
		msoShapeStylePreset71 = 71,
		msoShapeStylePreset72 = 72,
		msoShapeStylePreset73 = 73,
		msoShapeStylePreset74 = 74,
		msoShapeStylePreset75 = 75,
		msoShapeStylePreset76 = 76,
		msoShapeStylePreset77 = 77,
	}

	public enum MsoBackgroundStyleIndex
	{
		msoBackgroundStyleMixed = -2,
		msoBackgroundStyleNotAPreset = 0,
		msoBackgroundStylePreset1 = 1,
		msoBackgroundStylePreset2 = 2,
		msoBackgroundStylePreset3 = 3,
		msoBackgroundStylePreset4 = 4,
		msoBackgroundStylePreset5 = 5,
		msoBackgroundStylePreset6 = 6,
		msoBackgroundStylePreset7 = 7,
		msoBackgroundStylePreset8 = 8,
		msoBackgroundStylePreset9 = 9,
		msoBackgroundStylePreset10 = 10,
		msoBackgroundStylePreset11 = 11,
		msoBackgroundStylePreset12 = 12,
	}

	public enum MsoSegmentType
	{
		msoSegmentLine = 0,
		msoSegmentCurve = 1
	}

	public enum MsoBlackWhiteMode
	{
		msoBlackWhiteMixed = -2,
		msoBlackWhiteAutomatic = 1,
		msoBlackWhiteGrayScale = 2,
		msoBlackWhiteLightGrayScale = 3,
		msoBlackWhiteInverseGrayScale = 4,
		msoBlackWhiteGrayOutline = 5,
		msoBlackWhiteBlackTextAndLine = 6,
		msoBlackWhiteHighContrast = 7,
		msoBlackWhiteBlack = 8,
		msoBlackWhiteWhite = 9,
		msoBlackWhiteDontShow = 10
	}

	public enum MsoGradientColorType
	{
		msoGradientColorMixed = -2,
		msoGradientOneColor = 1,
		msoGradientTwoColors = 2,
		msoGradientPresetColors = 3,
		msoGradientMultiColor = 4
	}

	public enum MsoPresetGradientType
	{
		msoPresetGradientMixed = -2,
		msoGradientEarlySunset = 1,
		msoGradientLateSunset = 2,
		msoGradientNightfall = 3,
		msoGradientDaybreak = 4,
		msoGradientHorizon = 5,
		msoGradientDesert = 6,
		msoGradientOcean = 7,
		msoGradientCalmWater = 8,
		msoGradientFire = 9,
		msoGradientFog = 10,
		msoGradientMoss = 11,
		msoGradientPeacock = 12,
		msoGradientWheat = 13,
		msoGradientParchment = 14,
		msoGradientMahogany = 15,
		msoGradientRainbow = 16,
		msoGradientRainbowII = 17,
		msoGradientGold = 18,
		msoGradientGoldII = 19,
		msoGradientBrass = 20,
		msoGradientChrome = 21,
		msoGradientChromeII = 22,
		msoGradientSilver = 23,
		msoGradientSapphire = 24
	}

	public enum MsoPresetTexture
	{
		msoPresetTextureMixed = -2,
		msoTexturePapyrus = 1,
		msoTextureCanvas = 2,
		msoTextureDenim = 3,
		msoTextureWovenMat = 4,
		msoTextureWaterDroplets = 5,
		msoTexturePaperBag = 6,
		msoTextureFishFossil = 7,
		msoTextureSand = 8,
		msoTextureGreenMarble = 9,
		msoTextureWhiteMarble = 10,
		msoTextureBrownMarble = 11,
		msoTextureGranite = 12,
		msoTextureNewsprint = 13,
		msoTextureRecycledPaper = 14,
		msoTextureParchment = 15,
		msoTextureStationery = 16,
		msoTextureBlueTissuePaper = 17,
		msoTexturePinkTissuePaper = 18,
		msoTexturePurpleMesh = 19,
		msoTextureBouquet = 20,
		msoTextureCork = 21,
		msoTextureWalnut = 22,
		msoTextureOak = 23,
		msoTextureMediumWood = 24
	}

	public enum MsoTextureAlignment
	{
		msoTextureAlignmentMixed = -2,
		msoTextureTopLeft = 0,
		msoTextureTop = 1,
		msoTextureTopRight = 2,
		msoTextureLeft = 3,
		msoTextureCenter = 4,
		msoTextureRight = 5,
		msoTextureBottomLeft = 6,
		msoTextureBottom = 7,
		msoTextureBottomRight = 8
	}

	public enum MsoTextureType
	{
		msoTextureTypeMixed = -2,
		msoTexturePreset = 1,
		msoTextureUserDefined = 2
	}

	public enum MsoPresetThreeDFormat
	{
		msoPresetThreeDFormatMixed = -2,
		msoThreeD1 = 1,
		msoThreeD2 = 2,
		msoThreeD3 = 3,
		msoThreeD4 = 4,
		msoThreeD5 = 5,
		msoThreeD6 = 6,
		msoThreeD7 = 7,
		msoThreeD8 = 8,
		msoThreeD9 = 9,
		msoThreeD10 = 10,
		msoThreeD11 = 11,
		msoThreeD12 = 12,
		msoThreeD13 = 13,
		msoThreeD14 = 14,
		msoThreeD15 = 15,
		msoThreeD16 = 16,
		msoThreeD17 = 17,
		msoThreeD18 = 18,
		msoThreeD19 = 19,
		msoThreeD20 = 20
	}

	public enum MsoPresetCamera
	{
		msoPresetCameraMixed = -2,
		msoCameraLegacyObliqueTopLeft = 1,
		msoCameraLegacyObliqueTop = 2,
		msoCameraLegacyObliqueTopRight = 3,
		msoCameraLegacyObliqueLeft = 4,
		msoCameraLegacyObliqueFront = 5,
		msoCameraLegacyObliqueRight = 6,
		msoCameraLegacyObliqueBottomLeft = 7,
		msoCameraLegacyObliqueBottom = 8,
		msoCameraLegacyObliqueBottomRight = 9,
		msoCameraLegacyPerspectiveTopLeft = 10,
		msoCameraLegacyPerspectiveTop = 11,
		msoCameraLegacyPerspectiveTopRight = 12,
		msoCameraLegacyPerspectiveLeft = 13,
		msoCameraLegacyPerspectiveFront = 14,
		msoCameraLegacyPerspectiveRight = 15,
		msoCameraLegacyPerspectiveBottomLeft = 16,
		msoCameraLegacyPerspectiveBottom = 17,
		msoCameraLegacyPerspectiveBottomRight = 18,
		msoCameraOrthographicFront = 19
	}

	public enum MsoSmartArtNodeType
	{
		msoSmartArtNodeTypeDefault = 1,
		msoSmartArtNodeTypeAssistant = 2
	}

	public enum MsoPresetTextEffect
	{
		msoTextEffectMixed = -2,
		msoTextEffect1 = 0,
		msoTextEffect2 = 1,
		msoTextEffect3 = 2,
		msoTextEffect4 = 3,
		msoTextEffect5 = 4,
		msoTextEffect6 = 5,
		msoTextEffect7 = 6,
		msoTextEffect8 = 7,
		msoTextEffect9 = 8,
		msoTextEffect10 = 9,
		msoTextEffect11 = 10,
		msoTextEffect12 = 11,
		msoTextEffect13 = 12,
		msoTextEffect14 = 13,
		msoTextEffect15 = 14,
		msoTextEffect16 = 15,
		msoTextEffect17 = 16,
		msoTextEffect18 = 17,
		msoTextEffect19 = 18,
		msoTextEffect20 = 19,
		msoTextEffect21 = 20,
		msoTextEffect22 = 21,
		msoTextEffect23 = 22,
		msoTextEffect24 = 23,
		msoTextEffect25 = 24,
		msoTextEffect26 = 25,
		msoTextEffect27 = 26,
		msoTextEffect28 = 27,
		msoTextEffect29 = 28,
		msoTextEffect30 = 29,
		msoTextEffect31 = 30,
		msoTextEffect32 = 31,
		msoTextEffect33 = 32,
		msoTextEffect34 = 33,
		msoTextEffect35 = 34,
		msoTextEffect36 = 35,
		msoTextEffect37 = 36,
		msoTextEffect38 = 37,
		msoTextEffect39 = 38,
		msoTextEffect40 = 39,
		msoTextEffect41 = 40,
		msoTextEffect42 = 41,
		msoTextEffect43 = 42,
		msoTextEffect44 = 43,
		msoTextEffect45 = 44,
		msoTextEffect46 = 45,
		msoTextEffect47 = 46,
		msoTextEffect48 = 47,
		msoTextEffect49 = 48,
		msoTextEffect50 = 49
	}

	public enum MsoTextEffectAlignment
	{
		msoTextEffectAlignmentMixed = -2,
		msoTextEffectAlignmentLeft = 1,
		msoTextEffectAlignmentCentered = 2,
		msoTextEffectAlignmentRight = 3,
		msoTextEffectAlignmentLetterJustify = 4,
		msoTextEffectAlignmentWordJustify = 5,
		msoTextEffectAlignmentStretchJustify = 6
	}

	public enum MsoPresetTextEffectShape
	{
		msoTextEffectShapeMixed = -2,
		msoTextEffectShapePlainText = 1,
		msoTextEffectShapeStop = 2,
		msoTextEffectShapeTriangleUp = 3,
		msoTextEffectShapeTriangleDown = 4,
		msoTextEffectShapeChevronUp = 5,
		msoTextEffectShapeChevronDown = 6,
		msoTextEffectShapeRingInside = 7,
		msoTextEffectShapeRingOutside = 8,
		msoTextEffectShapeArchUpCurve = 9,
		msoTextEffectShapeArchDownCurve = 10,
		msoTextEffectShapeCircleCurve = 11,
		msoTextEffectShapeButtonCurve = 12,
		msoTextEffectShapeArchUpPour = 13,
		msoTextEffectShapeArchDownPour = 14,
		msoTextEffectShapeCirclePour = 15,
		msoTextEffectShapeButtonPour = 16,
		msoTextEffectShapeCurveUp = 17,
		msoTextEffectShapeCurveDown = 18,
		msoTextEffectShapeCanUp = 19,
		msoTextEffectShapeCanDown = 20,
		msoTextEffectShapeWave1 = 21,
		msoTextEffectShapeWave2 = 22,
		msoTextEffectShapeDoubleWave1 = 23,
		msoTextEffectShapeDoubleWave2 = 24,
		msoTextEffectShapeInflate = 25,
		msoTextEffectShapeDeflate = 26,
		msoTextEffectShapeInflateBottom = 27,
		msoTextEffectShapeDeflateBottom = 28,
		msoTextEffectShapeInflateTop = 29,
		msoTextEffectShapeDeflateTop = 30,
		msoTextEffectShapeDeflateInflate = 31,
		msoTextEffectShapeDeflateInflateDeflate = 32,
		msoTextEffectShapeFadeRight = 33,
		msoTextEffectShapeFadeLeft = 34,
		msoTextEffectShapeFadeUp = 35,
		msoTextEffectShapeFadeDown = 36,
		msoTextEffectShapeSlantUp = 37,
		msoTextEffectShapeSlantDown = 38,
		msoTextEffectShapeCascadeUp = 39,
		msoTextEffectShapeCascadeDown = 40
	}
}
