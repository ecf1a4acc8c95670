/*
 * Writes a value to the console in a given foreground color and then restores the previous color.
 */
using System;

namespace Wellazo
{
    public static class ConsoleExtendsion
    {
        /// <summary>
        /// Shared by both methods, so one colored write finishes and restores the color before
        /// another can change it.
        /// </summary>
        static object LockObject = new object();

        public static void Write(object o,ConsoleColor color)
        {
            lock (LockObject)
            {
                // Saved so the caller's color comes back after the write.
                var oldColor = Console.ForegroundColor;
                Console.ForegroundColor = color;
                Console.Write(o);
                Console.ForegroundColor = oldColor;
            }
        }

        public static void WriteLine(object o, ConsoleColor color)
        {
            lock (LockObject)
            {
                var oldColor = Console.ForegroundColor;
                Console.ForegroundColor = color;
                Console.WriteLine(o);
                Console.ForegroundColor = oldColor;
            }
        }
    }
}
