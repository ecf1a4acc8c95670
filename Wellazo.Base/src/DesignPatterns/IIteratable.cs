/*
 * Marked obsolete with the error flag set, so any use of this interface fails to compile.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.DesignPatterns
{
    [Obsolete(".net直接支持迭代器模式，请改用IEnumerable<T>类",true)]
    /// <summary>
    /// 定义可迭代。
    /// </summary>
    public interface IIteratable<T>: IEnumerable<T>
    {
        IIterator<T> GetIterator();

    }
}
