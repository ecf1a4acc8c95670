using System;

namespace Wellazo.Web
{
    /// <summary>
    /// 指示首部指令适用于请求、响应或两者。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HttpHeaderAttribute : Attribute
    {
        public HttpHeaderAttribute(HttpHeaderTargetType target)
        {
            Target = target;
        }

        public HttpHeaderTargetType Target { get; }
    }
}
