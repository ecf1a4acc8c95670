/*
 * A rectangle given by two opposite corners, whose equality ignores which corner is which.
 */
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
        /// Example: corners (0,0) and (2,3) equal corners (2,3) and (0,0); each comparison uses
        /// Point's default field-by-field Equals.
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
        /// This hash is derived from both corners regardless of order, so equal rectangles hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // When both corners are equal, XOR cancels and the hash is 0.
            return this.Corner1.GetHashCode() ^ this.Corner2.GetHashCode();
        }
    }
}
