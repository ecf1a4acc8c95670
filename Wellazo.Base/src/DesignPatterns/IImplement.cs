namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 桥接模式的实现部分。
    /// </summary>
    public interface IImplement
    {
    }
}
