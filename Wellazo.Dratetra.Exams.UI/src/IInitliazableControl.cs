namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// A page of the main window that reloads its data each time Main switches to it.
    /// </summary>
    public interface IInitliazableControl
    {
        void Initliaze();
    }
}
