/*
 * Exception type that carries only a message, passed to the base Exception.
 */
using System;

namespace DalmeNo.Utils
{
    public class PingException : Exception
    {
        public PingException(string message)
            : base(message)
        { }
    }
}
