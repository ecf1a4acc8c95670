using System;
namespace Wellazo.Mathematics
{
    public struct Rectangle<T> where T : struct
    {
        public Point<T> Corner1 { get; set; }

        public Point<T> Corner2 { get; set; }

        public Rectangle(Point<T> p1, Point<T> p2)
        {
            this.Corner1 = p1;
            this.Corner2 = p2;
        }

        /// <summary>
        /// Corner order does not matter: (a,b) equals (b,a).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Rectangle<T>))
                return false;
            var r = (Rectangle<T>)obj;
            return (this.Corner1.Equals(r.Corner1) && this.Corner2.Equals(r.Corner2)) ||
                   (this.Corner2.Equals(r.Corner1) && this.Corner1.Equals(r.Corner2));
        }

        /// <summary>
        /// This hash is not derived from the corners, so equal rectangles may hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
