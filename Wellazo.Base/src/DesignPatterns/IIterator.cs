namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 迭代器。
    /// </summary>
    public interface IIterator<T>
    {
    }
}
