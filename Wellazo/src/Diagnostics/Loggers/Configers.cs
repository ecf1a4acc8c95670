/*
 * Holds logging settings as plain items. ConfigItem bundles the sectionalizers, level, writer and
 * source that Logger reads. DefaultConfiger builds one default item on demand: it writes through a
 * FileWriter at every level, under a date-based path rooted at BasePath, with "app" as the
 * attached section.
 */
using System.Linq;
using Wellazo.Attributes;

namespace Wellazo.Diagnostics.Loggers
{
    public class ConfigItem : IConfigItem
    {
        public ISectionalizer Sectionalizer { get; set; }

        public MessageLevel Level { get; set; }

        public ISectionalizer AttachSectionalizer { get; set; }

        public ILogWriter Writer { get; set; }

        public string Source { get; set; }
    }

    public class DefaultConfiger : ILogConfiger
    {
        public DefaultConfiger(string basePath = null)
        {
            BasePath = basePath;
        }

        public string BasePath { get; set; }

        /// <summary>
        /// Stays null until Default is first read.
        /// </summary>
        IConfigItem _default { get; set; }

        /// <summary>
        /// Built lazily once per configer, so a BasePath set later is ignored after the first
        /// access.
        /// </summary>
        public IConfigItem Default =>
            _default ?? (_default = new ConfigItem
            {

                Sectionalizer = new PathSectionalizer(new DateSectionalizer()) { BasePath = BasePath },
                AttachSectionalizer = new NameSectionalizer(),
                Level = MessageLevel.All,
                Writer = new FileWriter()
            });
    }
}
