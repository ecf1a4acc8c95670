// Stand-in for Microsoft.Office.Core._IMsoDispObj (Office core, office.dll): the common base of Office objects.
namespace Microsoft.Office.Core
{
	public class _IMsoDispObj
	{
	}
}
