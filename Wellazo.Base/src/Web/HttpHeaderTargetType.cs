/*
 * Flags marking whether a header applies to requests (1), responses (2), or both (3).
 */
using System;

namespace Wellazo.Web
{
    [Flags]
    public enum HttpHeaderTargetType : int
    {
        Request = 0x01,
        Respose = 0x02
    }
}
