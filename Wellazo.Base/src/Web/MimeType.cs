using Wellazo.Attributes;

namespace Wellazo.Web
{
    /// <summary>
    /// 媒体类型。
    /// </summary>
    public enum MimeType
    {
        /// <summary>
        /// Html(text/html)
        /// </summary>
        [Description("text/html")]
        Html,

        /// <summary>
        /// Css(text/css)
        /// </summary>
        [Description("text/css")]
        Css,

        /// <summary>
        /// Jpeg(image/jpeg)
        /// </summary>
        [Description("image/jpeg")]
        Jpeg,

        /// <summary>
        /// Stream(application/octet-stream)
        /// </summary>
        [Description("application/octet-stream")]
        Stream,

        /// <summary>
        /// Json maps to "text/json", not "application/json".
        /// </summary>
        [Description("text/json")]
        Json,

        /// <summary>
        /// 请求表单(application/x-www-form-urlencoded)
        /// </summary>
        [Description("application/x-www-form-urlencoded")]
        FormUrlEncoded,
    }
}
