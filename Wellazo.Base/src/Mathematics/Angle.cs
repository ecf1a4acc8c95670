/*
 * Holds an angle as degrees, minutes and seconds and converts to and from decimal degrees.
 */
using System;

namespace Wellazo.Mathematics
{
    public struct Angle
    {
        public int Degree { get; set; }

        public sbyte Minute { get; set; }

        public double Second { get; set; }

        public double ToDegree()
        {
            return this.Degree + this.Minute / 60d + this.Second / 3600d;
        }

        /// <summary>
        /// Floor keeps minutes and seconds non-negative even for negative input. Example: 12.5125
        /// shows as 12°30′45.00″, and -1.5 gives -2° 30′, which ToDegree turns back into -1.5.
        /// </summary>
        public static Angle FromDegree(double degree)
        {
            var d = (int)Math.Floor(degree);
            var minutes = (degree - d) * 60;
            var s = (minutes - Math.Floor(minutes)) * 60;
            var m = (sbyte)Math.Floor(minutes);
            return new Angle { Degree = d, Minute = m, Second = s };
        }

        public override string ToString()
        {
            return $"{this.Degree}°{this.Minute}′{this.Second.ToString("0.00")}″";
        }
    }
}
