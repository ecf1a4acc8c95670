using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 优先级。数值越大结合越紧。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PriorityAttribute : Attribute
    {
        public PriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; }
    }
}
