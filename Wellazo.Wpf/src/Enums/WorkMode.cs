namespace Wellazo.Enums
{
    /// <summary>
    /// How the exam client runs: PC is the full desktop practice client, Net the network edition
    /// with the practice pages only.
    /// </summary>
    public enum WorkMode
    {
        PC,
        Net
    }
}
