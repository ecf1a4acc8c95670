using Wellazo;
using Wellazo.Reflection;
using Wellazo.Objects;
using System;

namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 通过<see cref="System.Type"/>获取的类型创建工厂
    /// </summary>
    /// <typeparam name="B">基类类型</typeparam>
    public class ReflectionlTypeFactory<B> : IFactory<B, string>
    {
        /// <summary>
        /// 通过<see cref="System.Type"/>获取的类型创建工厂
        /// </summary>
        /// <typeparam name="U">返货的类型</typeparam>
        /// <param name="s">类型的表示形式</param>
        /// <returns></returns>
        public U Create<U>(string s) where U : B
        {
            // TypeHelper.LoadType resolves the name. When nothing is created, the method returns
            // default(U).
            var type = TypeHelper.LoadType(s);
            var obj = type?.CreateObjectFrom();
            // An object that is not a U also gives default(U) and does not throw
            // InvalidCastException.
            return obj is U ? (U)obj : default(U);
        }
    }
}
