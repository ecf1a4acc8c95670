namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// Node side that only takes values in.
    /// </summary>
    public interface ITreeNodeIn<in T>
    {
    }

    /// <summary>
    /// Node side that only yields values.
    /// </summary>
    public interface ITreeNodeOut<out T>
    {
    }
}
