using Wellazo.Dratetra.Exams.Scores.Offices.Attributes;

namespace Wellazo.Dratetra.Exams.Scores.Offices.Paramters
{
    /// <summary>
    /// No check items; the cell range is read from the content lines.
    /// </summary>
    [RangePostion]
    public enum ConentEnmptyItem
    {
    }
}
