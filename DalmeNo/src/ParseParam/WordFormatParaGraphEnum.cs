/*
 * Internal enum numbered 0 to 12, in which LineSpacingRule_1 (9) and LineSpacingRule (12) are
 * distinct members.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordFormatParaGraphEnum
	{
		NotSupport,
		LineUnitBefore,
		LineUnitAfter,
		DropCap_LinesToDrop,
		ParaStyle,
		CharacterFirstIndent,
		CharacterLeftIndent,
		CharacterRightIndent,
		Alignment,
		LineSpacingRule_1,
		LineSpacing,
		DropCap_DistanceFromText,
		LineSpacingRule
	}
}
