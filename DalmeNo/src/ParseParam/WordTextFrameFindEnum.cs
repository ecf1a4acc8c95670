/*
 * Internal enum numbered upward from NotSupport at 0, reaching IsExists at 8 before an explicit
 * jump.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordTextFrameFindEnum
	{
		NotSupport,
		Points,
		Font,
		FontColor,
		ColorIndex,
		Bold,
		Italic,
		Underline,
		IsExists,
		/// <summary>
		/// Set to 11, so no member has value 9 or 10. Later members count up from here, so
		/// ParaStyle is 14 and PageNumber is 37.
		/// </summary>
		LineUnitBefore = 11,
		LineUnitAfter,
		DropCap_LinesToDrop,
		ParaStyle,
		CharacterFirstIndent,
		Alignment,
		LineSpacingRule_1,
		HorizontalPositionRelativeToPage,
		MarginAll,
		TextPositionRelativeToPage,
		TextOrientation,
		ShapeFillForeColor,
		AutoShapeType,
		PresetTextWrap,
		ParaNumberStyle,
		WrapFormat,
		LockAnchor,
		SectionNumber,
		Height,
		Content,
		GetCanvasText,
		Left,
		FindTextStyle,
		FindShapeStyle,
		ShapeCustomAttr,
		ParaNumber,
		PageNumber
	}
}
