using Wellazo.Attributes;

namespace Wellazo.Web.Https
{
    /// <summary>
    /// 指示请求模式
    /// </summary>
    [System.ComponentModel.Description("sec-fetch-mode")]
    public enum SecFetchMode
    {
        /// <summary>
        /// 请求来自一个 <img>链接预加载 或 script脚本 相同的域名。
        /// </summary>
        [EnumString("cors")]
        Cors,
        /// <summary>
        /// 请求来自一个 <img> 或 <script>的，不同域名下的请求。
        /// </summary>
        [EnumString("no-cors")]
        NoCors,

        /// <summary>
        /// 请求来自于一个HTML文档的导航，请求的结果应该就是一个HTML文档（应包括一个iframe）。
        /// </summary>
        [EnumString("navigate")]
        Navigate,
        /// <summary>
        /// 请求的应该是一个包含相同域名的资源，Fetch:Request()的哪种模式。
        /// </summary>
        [EnumString("same-origin")]
        SameOrigin
    }
}
