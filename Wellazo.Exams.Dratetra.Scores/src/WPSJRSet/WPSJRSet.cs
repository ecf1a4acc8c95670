/*
 * Declares a callback type that receives a Process to act on.
 */
using System.Diagnostics;


namespace WPSJRSet
{
    internal delegate void SetProcessProperty(Process process);

}
