namespace Wellazo
{
    /// <summary>
    /// 携带一个参数的事件参数。
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T argument)
        {
            Argument = argument;
        }

        public T Argument { get; set; }
    }

    /// <summary>
    /// 可取消的携带一个参数的事件参数。
    /// </summary>
    public class CancelEventArgs<T> : EventArgs<T>
    {
        public CancelEventArgs(T argument) : base(argument)
        {
        }

        public bool Cancel { get; set; }
    }
}
