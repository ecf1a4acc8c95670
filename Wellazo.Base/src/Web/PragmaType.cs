using Wellazo.Attributes;

namespace Wellazo.Web
{
    public enum PragmaType
    {
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        [Description("no-cache")]
        NoCache,
    }
}
