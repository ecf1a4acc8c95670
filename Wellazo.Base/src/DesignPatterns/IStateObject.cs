namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 拥有状态的对象。
    /// </summary>
    public interface IStateObject
    {
    }
}
