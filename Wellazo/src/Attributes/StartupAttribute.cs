/*
 * Runs an assembly's startup code. Start reads the assembly-level attribute and creates an
 * instance of StartType, so the work happens in that type's parameterless constructor.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 程序集开始执行特性,启动类型须有无参构造函数.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class StartupAttribute: Attribute
    {
        /// <summary>
        /// 启动类型
        /// </summary>
        public Type StartType { get; set; }

        /// <summary>
        /// 启动程序集
        /// </summary>
        /// <param name="assembly"></param>
        static public void Start(Assembly assembly)
        {
            // Only the first such attribute is used, and an assembly without one is skipped
            // silently.
            var startup = assembly.GetCustomAttributes(typeof(StartupAttribute), false).FirstOrDefault() as StartupAttribute;
            if (startup != null)
                 startup.StartType.GetConstructor(Type.EmptyTypes).Invoke(null);
        }
    }
    
}
