namespace Wellazo.Operations.Comparisons;

using System;
using System.Collections.Generic;

public sealed class FloatApproximateComparer : IComparer<double>, IComparer<float>
{
    public double Scale { get; private set; }
    public FloatApproximateComparer(double scale) => Scale = scale;

    /// <summary>
    /// Both operands are rounded after scaling, so with scale 10, x = 1.04 gives 10 and y =
    /// 1.0 gives 10, which compares equal, and y = 1.04 also gives 10 and is equal.
    /// </summary>
    public int Compare(double x, double y) => Math.Round(x * Scale).CompareTo(Math.Round(y * Scale));
    public int Compare(float x, float y) => Math.Round(x * Scale).CompareTo(Math.Round(y * Scale));
}
