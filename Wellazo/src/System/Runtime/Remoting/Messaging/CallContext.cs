/*
 * Provides LogicalGetData, which returns null for any key, so the templates' Initialize fallbacks
 * find nothing.
 */
namespace System.Runtime.Remoting.Messaging
{
    static class CallContext
    {
        public static object LogicalGetData(string key) => null;
    }
}
