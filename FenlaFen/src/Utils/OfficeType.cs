namespace FenlaFen.Utils
{
    /// <summary>
    /// The Office application a document belongs to, numbered as in a rule group's OfficeType
    /// attribute and in 017's dispatcher (MSOptionUtils): PowerPoint is 3, WPS presentation is 6.
    /// </summary>
    public enum OfficeType
    {
        Word = 1,
        Excel = 2,
        PowerPoint = 3,
        Wps = 6,
    }
}
