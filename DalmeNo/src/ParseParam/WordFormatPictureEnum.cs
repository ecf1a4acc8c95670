/*
 * Internal enum numbered from NotSupport at 0 to LockAspectRatioCount at 17, with ParaStyle at 4
 * as in WordFormatParaGraphEnum.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordFormatPictureEnum
	{
		NotSupport,
		WrapFormat,
		ReflectionType,
		PicVisible,
		ParaStyle,
		ShapeCountBySize,
		PicWidth_CM,
		PicHeight_CM,
		PicSize_CM,
		PicAlignment,
		PicKeepWithNext,
		PicNextText,
		GroupItemType,
		ShapeCount,
		PicStyle,
		MultipleShapeAlign,
		ShapeLockAnchorCount,
		LockAspectRatioCount
	}
}
