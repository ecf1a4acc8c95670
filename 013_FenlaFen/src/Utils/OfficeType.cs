namespace FenlaFen.Utils
{
    /// <summary>
    /// The Office application a document belongs to.
    /// </summary>
    public enum OfficeType
    {
        Word,
        Excel,
        PowerPoint,
    }
}
