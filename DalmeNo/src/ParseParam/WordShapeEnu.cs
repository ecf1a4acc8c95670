/*
 * Internal enum numbered consecutively from NotSupport at 0 to ShapeAttr at 16.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordShapeEnu
	{
		NotSupport,
		FillForeColor,
		ShapeWidth_CM,
		ShapeAndPageEqualsWidth,
		ShapeHeight_CM,
		AutoShapeType_LineDashStyle,
		AutoShapeType_FillForeColor,
		ShapeType,
		EndArrowheadStyle_LineForeColor,
		IsCanvasContainsItems,
		GetAllCanvasItemsName,
		IsCanvasItemsContainText,
		/// <summary>
		/// Value 12 here, although WordDocumentEnum's member of the same name is 55.
		/// </summary>
		IsDocContainShapeOfMsoLine,
		CanvasShapeWidth_CM,
		CanvasShapeHeight_CM,
		ShapeAlign,
		ShapeAttr
	}
}
