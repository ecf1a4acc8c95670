/*
 * Builds a log path by joining the strings of several sectionalizers, then an optional extra
 * sectionalizer, under an optional base directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 路径日志分类器
    /// </summary>
    public class PathSectionalizer : ISectionalizer
    {
        /// <summary>
        /// 初始化<see cref="Wellazo.Diagnostics.Loggers.PathSectionalizer"/>的新实例
        /// </summary>
        /// <param name="sectionalizers">要用作路径日志分类器的日志分类器数组</param>
        public PathSectionalizer(params ISectionalizer[] sectionalizers)
        {
            Sectionalizers = sectionalizers;
        }

        /// <summary>
        /// 获取或者设置日志的基分类器
        /// </summary>
        private IList<ISectionalizer> Sectionalizers { get; set; }

        /// <summary>
        /// 获取或者设置基路径
        /// </summary>
        public string BasePath { get; set; }

        public string ToSectionalizerString(ISectionalizer attachSectionalizer = null)
        {
            // Each sectionalizer adds one segment, in array order; with no sectionalizers the
            // joined path is empty.
            var path = Path.Combine(Sectionalizers.Select(o => o.ToSectionalizerString()).ToArray());
            var appenddir = Path.Combine(path, attachSectionalizer?.ToSectionalizerString() ?? string.Empty);
            // Example: sectionalizers giving "app" and "error", an attached one giving "worker"
            // and BasePath "logs" produce logs\app\error\worker on Windows; a null attach leaves
            // app\error.
            return BasePath == null ? appenddir : Path.Combine(BasePath, appenddir);
        }
    }
}
