using Wellazo.Globalization;
using Wellazo.Text;
using System;
using System.Text;

namespace Wellazo.Web
{
    public interface IHttpHeader
    {
        /// <summary>
        /// Accept-Charset is held as an Encoding rather than text.
        /// </summary>
        Encoding AcceptCharset { get; set; }
        string AcceptEncoding { get; set; }
        /// <summary>
        /// Typed over the Language enum, whose members carry codes such as zh-cn and en-us.
        /// </summary>
        String<Language> AcceptLanguage { get; set; }
        string AcceptRanges { get; set; }
        string Age { get; set; }
        string Allow { get; set; }
        /// <summary>
        /// 相应认证首部缓存回传认证信息
        /// </summary>
        string Authorization { get; set; }
        /// <summary>
        /// Cache-Control is added one directive at a time rather than set; value is optional, null
        /// for no-cache or a number for max-age.
        /// </summary>
        void AddCachControl(String<CachControlType> cachControlType, string value = null);
        string Connection { get; set; }
        string ContentBase { get; set; }
        string ContentEncoding { get; set; }
        string ContentLanguage { get; set; }
        string ContentLength { get; set; }
        string ContentLocation { get; set; }
        string ContentMd5 { get; set; }
        string ContentRange { get; set; }
        string ContentType { get; set; }
        /// <summary>
        /// Date is a DateTime, unlike the other date-bearing headers here, which are strings.
        /// </summary>
        DateTime Date { get; set; }
        string Etag { get; set; }
        string Expires { get; set; }
        string Host { get; set; }
        string IfMatch { get; set; }
        string IfModifiedSince { get; set; }
        string IfNoneMatch { get; set; }
        string IfRange { get; set; }
        string IfUnmodifiedSince { get; set; }
        string LastModified { get; set; }
        string Location { get; set; }
        String<PragmaType> Pragma { get; set; }
        string ProxyAuthenticate { get; set; }
        string ProxyAuthorization { get; set; }

        string Range { get; set; }
        string Referer { get; set; }
        string Server { get; set; }
        string ToString();
        string TransferEncoding { get; set; }
        string Upgrade { get; set; }
        string UseAgent { get; set; }
        string Vary { get; set; }
        string Via { get; set; }
    }
}
