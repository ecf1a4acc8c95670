namespace Wellazo.Dratetra.Exams.Scores.Offices.Paramters
{
    /// <summary>
    /// No check items: every line after the first is content.
    /// </summary>
    public enum EmptyItem
    {
    }
}
