/*
 * Finds the types in an assembly that carry this attribute by filtering every type the assembly
 * defines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 发现类型特性
    /// </summary>
    public class DiscoveryClassAttribute : Attribute
    {
        /// <summary>
        /// 发现该程序集中集中所有包含该特性的类型列表
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="inherit"></param>
        /// <returns></returns>
        static public IEnumerable<Type> Discovery(Assembly assembly,bool inherit = false)
        {
            
            // GetTypes runs at once, but the filter runs only when the result is enumerated. A
            // type matches only when exactly one such attribute is found, and subclasses of this
            // attribute also count.
            return assembly.GetTypes().Where(v =>v.GetCustomAttributes(typeof(DiscoveryClassAttribute), inherit).Length == 1);
        }
    }
}
