/*
 * Escapes and unescapes a sequence of E, configured by an escape element and a two-way element
 * mapping.
 */
using System.Collections.Generic;
using Wellazo.Collections;

namespace Wellazo.IO
{
    /// <summary>
    /// 转义者。
    /// </summary>
    public interface IEscaper<T, E> where T : IEnumerable<E>
    {
        BidirectionalDictionary<E, E> EscapeBytesMapping { get; set; }
        E EscapeChar { get; set; }

        T Escape(T escape);

        T UnEscape(T collection);
    }
}
