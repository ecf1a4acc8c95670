using System;

namespace DalmeNo.Utils
{
    /// <summary>
    /// Exception type for scoring errors. It carries only a message.
    /// </summary>
    class PingException : Exception
    {
        public PingException(string message)
            : base(message)
        { }
    }
}
