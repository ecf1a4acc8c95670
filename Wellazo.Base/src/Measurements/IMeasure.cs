using System;

namespace Wellazo.Measurements
{
    /// <summary>
    /// 度量，指示一个量。
    /// </summary>
    /// <typeparam name="E">单位类型。</typeparam>
    public interface IMeasure<E>: IMeasure where E : Enum
    {
        new E Unit { get; set; }
    }
}
