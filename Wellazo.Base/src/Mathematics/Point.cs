/*
 * A value-type point in two or three dimensions; the two-argument constructor sets Z to
 * default(T), such as 0.
 */
namespace Wellazo.Mathematics
{
    public struct Point<T> where T : struct
    {
        public T X { get; set; }

        public T Y { get; set; }

        public T Z { get; set; }

        public Point(T x, T y, T z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public Point(T x, T y) : this(x, y, default)
        {
        }
    }
}
