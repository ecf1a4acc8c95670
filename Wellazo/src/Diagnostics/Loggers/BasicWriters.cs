/*
 * Turns one log entry into output through interchangeable writers. A base class supplies a default
 * single-line format, and one writer appends that line to a file placed by sectionalizers. Another
 * writes coloured pieces to the console, and a composite forwards each entry to several writers in
 * turn, all through the same WriteLine signature.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Wellazo.Attributes;
using Wellazo.DesignPatterns;

namespace Wellazo.Diagnostics.Loggers
{
    public abstract class GeneralWriter : ILogWriter, IImplement
    {
        public abstract void WriteLine(DateTime time, ISectionalizer sectioner, ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source = null);

        /// <summary>
        /// Default line layout, ending in a trailing space; the source argument is not part of it.
        /// For title "Start", message "ok" and level Info it gives "&lt;time&gt; | Start | ok |
        /// [Info] ", with time in the current culture's DateTime.ToString form.
        /// </summary>
        protected virtual string GetContent(DateTime time, string title, string msg, MessageLevel level)
        {
            return
                string.Format("{0} | {1} | {2} | [{3}] ",
                    new object[] { time.ToString(), title, msg, level.ToString() });
        }
    }

    public class FileWriter : GeneralWriter
    {
        public string ExtFileName { get; set; } = ".log";

        public override void WriteLine(DateTime time, ISectionalizer creator, ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source)
        {
            // Every exception, such as a null sectionalizer or a locked file, is caught and
            // dropped, so a failed write is silent and never reaches the caller.
            try
            {
                // The folder comes from the main sectionalizer alone and has to exist before the
                // file is opened; the file path also takes attachSectioner and ExtFileName into
                // account.
                string folder = creator.ToSectionalizerString();
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                var path = creator.ToSectionalizerString(attachSectioner) + ExtFileName;
                // Append mode creates the file when it is absent and writes at its end; disposing
                // the StreamWriter flushes the line before the stream closes.
                using (var sw = new FileStream(path, FileMode.Append))
                {
                    using (var tr = new StreamWriter(sw))
                    {

                        tr.WriteLine(GetContent(time, title, content, level));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception)
            {
            }
        }
    }

    public class ConsoleWriter : GeneralWriter
    {
        /// <summary>
        /// Colour of the message text per level; a level not listed here makes the lookup in
        /// WriteLine throw KeyNotFoundException.
        /// </summary>
        static IDictionary<MessageLevel, ConsoleColor> ConsoleColors =
            new Dictionary<MessageLevel, ConsoleColor>()
        {
            {MessageLevel.Error,ConsoleColor.Red },
            {MessageLevel.Warning,ConsoleColor.Yellow },
            {MessageLevel.Debug,ConsoleColor.Green },
            {MessageLevel.Info,ConsoleColor.White },
            {MessageLevel.Fail,ConsoleColor.DarkYellow }
        };

        protected override string GetContent(DateTime time, string title, string msg, MessageLevel level)
        {
            return time.ToString() + " " + title + "-" + msg;
        }

        /// <summary>
        /// Writes the pieces one by one so each takes its own colour: plain time, cyan title,
        /// message coloured by level, then a tab and the attach path in cyan, or only a tab when
        /// attachSectioner is null.
        /// </summary>
        public override void WriteLine(DateTime time, ISectionalizer sectioner, ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source)
        {
            Console.Write(string.Format("{0} ", time));
            ConsoleExtendsion.Write(title, ConsoleColor.Cyan);
            Console.Write("-");
            ConsoleExtendsion.Write(content, ConsoleColors[level]);
            string path = null;
            if (attachSectioner != null)
                path = attachSectioner.ToSectionalizerString();
            ConsoleExtendsion.WriteLine("\t" + path, ConsoleColor.Cyan);
        }

    }

    public class CompositeWritter : ILogWriter, IImplement
    {
        ILogWriter[] Writers { get; set; }

        /// <summary>
        /// Writers run in the array's order; an exception from one stops the rest, and an empty
        /// array writes nothing.
        /// </summary>
        public void WriteLine(DateTime time, ISectionalizer sectioner, ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source)
        {
            foreach (var writer in Writers)
            {
                writer.WriteLine(time, sectioner, attachSectioner, title, content, level,source);
            }
        }

        public CompositeWritter(params ILogWriter[] writers)
        {
            Writers = writers;
        }
    }

}
