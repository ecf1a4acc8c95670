/*
 * Cache-Control directives; each carries its header text in Description and an HttpHeader
 * attribute saying whether it belongs in requests, responses or both.
 */
using Wellazo.Attributes;

namespace Wellazo.Web
{
    public enum CachControlType
    {
        /// <summary>
        /// The two targets are ORed, giving 0x03 under HttpHeaderTargetType, so this directive is
        /// valid in both directions.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        [Description("no-cache")]
        NoCach,

        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        [Description("no-store")]
        NoStore,

        /// <summary>
        /// Under HTTP caching rules max-age needs a seconds value, which IHttpHeader.AddCachControl
        /// accepts through its optional value argument.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        [Description("max-age")]
        MaxAge,

        /// <summary>
        /// Description holds "max-stale" with a hyphen, and that exact text is what gets
        /// emitted.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("max-stale")]
        MaxStale,

        /// <summary>
        /// Request-only, and like max-age it takes a seconds value.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("min-fresh")]
        MinFresh,

        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("only-if-cached")]
        OnlyIfCached,

        //no-transform 中间系统不要改变原始的报文和主体
        //only-if-cached 仅仅返回输入缓存中的数据，无论成功还是失败
        //public 表示，响应可以被任何对象（包括：发送请求的客户端，代理服务器，等等）缓存，即使是通常不可缓存的内容。（例如：1.该响应没有max-age指令或Expires消息头；2. 该响应对应的HTTP状态码被表明是不可缓存的，
        //例：302 Found）。注意，大多数情况其实并不需要明确的设置public指令，因为如果没有Cache-Control消息头字段存在设置了其他可缓存指令的话，响应默认已经是可缓存的了（如果要禁止这个行为的话需要设置no - store指令）。
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        [Description("public")]
        Public,

        /// <summary>
        /// Response-only, as are the directives after it.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        [Description("private")]
        Private,

        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        [Description("no-transform")]
        NoTransform,

        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        [Description("must-revalidate")]
        MustRevalidate,

        /// <summary>
        /// Applies to shared caches such as proxies, unlike must-revalidate which applies to every
        /// cache.
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        [Description("proxy-revalidate")]
        ProxyRevalidate,
    }
}
