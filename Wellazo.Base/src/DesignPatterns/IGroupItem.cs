namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 组合中的一个集合。
    /// </summary>
    public interface IGroup
    {
    }

    /// <summary>
    /// 属于U类型集合的项。
    /// </summary>
    public interface IGroupItem<U> where U : IGroup
    {
    }
}
