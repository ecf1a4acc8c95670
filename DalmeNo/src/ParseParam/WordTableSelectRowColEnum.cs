/*
 * Internal enum whose only member is NotSupport, with value 0.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordTableSelectRowColEnum
	{
		NotSupport
	}
}
