/*
 * Internal enum of consecutive members, from NotSupport at 0 through InsideLineWidth at 8.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordTableTestEnum
	{
		NotSupport,
		TableStyle,
		Cell_Shading_ThemeColor,
		OutsideLine_ThemeColor,
		OutsideLineStyle,
		OutsideLineWidth,
		InsideLine_ThemeColor,
		InsideLineStyle,
		InsideLineWidth
	}
}
