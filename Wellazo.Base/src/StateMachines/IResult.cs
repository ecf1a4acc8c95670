namespace Wellazo.StateMachines
{
    /// <summary>
    /// 引起状态转换的结果。
    /// </summary>
    public interface IResult
    {
    }
}
