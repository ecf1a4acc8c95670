/*
 * Public enum in which Word is 0, so an unset OfficeType reads as Word.
 */
namespace DalmeNo.Utils
{
	public enum OfficeType
	{
		Word,
		Excel,
		PowerPoint
	}
}
