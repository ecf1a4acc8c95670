/*
 * Declares OfficeType, naming Word, Excel and PowerPoint as 0, 1, 2.
 */
namespace GalleRio.Utils
{
    public enum OfficeType
    {
        Word,
        Excel,
        PowerPoint
    }
}
