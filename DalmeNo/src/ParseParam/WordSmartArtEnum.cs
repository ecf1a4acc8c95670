/*
 * Internal enum numbered upward from NotSupport at 0, where one explicit value breaks the
 * sequence.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordSmartArtEnum
	{
		NotSupport,
		IsExistsSmartArt,
		SmartArtLayout,
		SmartArtNodeText,
		SmartArtQuickStyle,
		SmartArtColor,
		SmartArtNodeCount,
		/// <summary>
		/// Set to 8, so no member has value 7. Every later member counts up from here, ending with
		/// WrapFormat at 20.
		/// </summary>
		SmartArtSubNodeCount = 8,
		SmartArtNodeFindSubTextColor,
		SmartArtNodeFontSize,
		SmartArtNodeFontBold,
		SmartArtSubNodeFontSize,
		SmartArtNodeFontName,
		SmartArtSubNodeFontName,
		SmartArtCustomAttr,
		SmartArtNodeCustomAttr,
		SmartArtNodeTextCustomAttr,
		SmartArtShapeCustomAttr,
		SmartArtTexture,
		WrapFormat
	}
}
