/*
 * Exception type carrying only a message passed to the base Exception.
 */
using System;

namespace HXPhotoshopPing.Utils
{
    class PingException : Exception
    {
        public PingException(string message) : base(message) { }
    }
}
