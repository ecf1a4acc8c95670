/*
 * Exception type whose two constructors pass a message, and optionally a causing exception,
 * straight to System.Exception.
 */
using System;

namespace AccessPing.ParseParam
{
    public class AccessResultException : Exception
    {
        public AccessResultException(string message)
            : base(message)
        {
        }

        public AccessResultException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
