namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 显式接口用于访问者模式。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IVisitor<T>
    {
        /// <summary>
        /// Returns a T, so a visit can replace the visited object.
        /// </summary>
        T Visit(T o);
    }
}
