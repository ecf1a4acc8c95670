/*
 * Logger looks up its configuration on every write and passes the entry to that configuration's
 * writer. LoggerFactory wraps DefaultConfiger instances in loggers, and LogWriterType turns a
 * writer kind into a new writer. The shorter WriteLine overloads fall through to the four-argument
 * one with no title, Info level and no sectionalizer.
 */
using System;
using System.Diagnostics;
using System.IO;
using Wellazo.Attributes;
using System.Xml;

namespace Wellazo.Diagnostics.Loggers
{
    #region Log

    public class Logger : ILogger
    {
        public IConfigGetter ConfigGetter { get; set; }

        public ILogConfiger Configer { get; set; }

        public void WriteLine<T>(T msg)
        {
            WriteLine(msg, null);
        }

        public void WriteLine<T>(T msg, string title)
        {
            WriteLine(msg, title, MessageLevel.Info);
        }

        public void WriteLine<T>(T msg, string title, MessageLevel level)
        {
            WriteLine(msg, title, level, null);
        }

        /// <summary>
        /// Configer must be set, and the assert runs only in debug builds. A set ConfigGetter
        /// chooses the config from Configer; otherwise Configer.Default is used. A given sectioner
        /// replaces the config's attach sectionalizer, and msg is turned into text with ToString,
        /// so a null msg throws.
        /// </summary>
        public void WriteLine<T>(T msg, string title, MessageLevel level, ISectionalizer sectioner)
        {
            Debug.Assert(Configer != null);
            var config = ConfigGetter == null ? Configer.Default : ConfigGetter.Get(Configer);
            config.Writer.WriteLine(DateTime.Now, config.Sectionalizer, sectioner ?? config.AttachSectionalizer, title, msg.ToString(), level,config.Source);
        }
    }
    #endregion


    public class LogWriterType
    {
        public enum WriterType
        {
            File,
            Console,
            Debug,
            Trace,
            Response,
            Event,
            Xml,
            Database
        };

        public static readonly ILogWriter FileWriter = LogWriterType.Create(WriterType.File);

        public static readonly ILogWriter ConsoleWriter = LogWriterType.Create(WriterType.Console);

        readonly WriterType type;

        protected LogWriterType(WriterType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Only File and Console give a writer; every other kind returns null.
        /// </summary>
        public static ILogWriter Create(WriterType type)
        {
            switch (type)
            {
                case WriterType.File:
                    return new FileWriter();
                case WriterType.Console:
                    return new ConsoleWriter();
                default:
                    return null;
            }
        }
    }


    #region 日志工厂类LoggerFactory
    public class LoggerFactory
    {
        public static ILogConfiger DefaultConfiger = new DefaultConfiger();

        public ILogger Create(ILogConfiger configer = null, string basePath = null)
        {

            ILogConfiger configerTmp;
            // An explicit configer wins and basePath is then ignored; with neither argument, every
            // logger made this way shares the static DefaultConfiger.
            configerTmp = configer ?? (basePath == null ? DefaultConfiger : new DefaultConfiger(basePath));

            return new Logger() { Configer = configerTmp };
        }

        public ILogger Create(ISectionalizer sectioner, ILogWriter writer)
        {
            // The nested initializer sets Writer on the Default object that DefaultConfiger
            // already holds rather than creating a new one; a null sectioner leaves its default
            // Sectionalizer in place.
            var configer = new DefaultConfiger
            {
                Default =
                {
                    Writer = writer
                }

            };
            if (sectioner != null)
                configer.Default.Sectionalizer = sectioner;
            return new Logger { Configer = configer };
        }
    }
    #endregion
}
