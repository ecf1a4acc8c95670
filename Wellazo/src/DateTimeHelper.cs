/*
 * Date helpers built around weeks: a week begins on a Start weekday, and a year's first week is
 * the one holding its first include weekday. FirstDayOfWeek finds the start of that week and
 * WeekOfSinceDay counts 7-day steps from it. WeekOfYear moves dates across the year boundary when
 * they fall in the next year's first week or before this year's first week. Parse reads a
 * fixed-width timestamp, and MaxLimit and MinLimit bound the day, hour or month around a time.
 */
using Wellazo.Operations.Comparisons;
using System;

namespace Wellazo
{
    public static class DateTimeHelper
    {
        public enum DateTimeFormatString
        {
            Format_yyyyMMddHHmmss,
        }
        /// <summary>
        /// Reads fixed-width fields, e.g. "19991231235959" gives 1999-12-31 23:59:59. A string
        /// shorter than 14 characters or with a non-numeric field falls to DateTime.Parse. Numeric
        /// but out-of-range fields such as month 13 make the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime Parse(string fmt, DateTimeFormatString format)
        {
            var year = DateTime.MinValue.Year;
            var month = 1;
            var day = 1;
            var h = 0;
            var m = 0;
            var s = 0;
            switch (format)
            {
                case DateTimeFormatString.Format_yyyyMMddHHmmss: // 20200214094200
                    if (
                        fmt.Length >= 4 && Int32.TryParse(fmt.Substring(0, 4), out year)
                        && fmt.Length >= 6 && Int32.TryParse(fmt.Substring(4, 2), out month)
                        && fmt.Length >= 8 && Int32.TryParse(fmt.Substring(6, 2), out day)
                        && fmt.Length >= 10 && Int32.TryParse(fmt.Substring(8, 2), out h)
                        && fmt.Length >= 12 && Int32.TryParse(fmt.Substring(10, 2), out m)
                        && fmt.Length >= 14 && Int32.TryParse(fmt.Substring(12, 2), out s)
                        )
                        return new DateTime(year, month, day, h, m, s);
                    break;
                default:
                    break;
            }
            return DateTime.Parse(fmt);
        }
        public const int DayCountOfWeek = 7;

        /// <summary>
        /// Only a threshold: dates with DayOfYear above 358 are checked against next year's first
        /// week.
        /// </summary>
        const int DayOfYear = 365;
        public static int WeekOfYear(this DateTime dt,DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var firstday = new DateTime(dt.Year, 1, 1);
           
            return WeekOfSinceDay(dt, firstday, include, Start);
            
        }

        /// <summary>
        /// Example with the defaults: 2024-12-31 (Tuesday) shares the Sunday-started week with
        /// 2025-01-01 (Wednesday). The recursion counts from Sunday 2024-12-29, so the result is
        /// week 1 and year is 2025.
        /// </summary>
        public static int WeekOfYear(this DateTime dt, out int year, DayOfWeek include = DayOfWeek.Wednesday,
            DayOfWeek Start = DayOfWeek.Sunday)
        {
            var firstday = new DateTime(dt.Year, 1, 1);
            if (dt.DayOfYear > DayOfYear - DayCountOfWeek && InSameWeek(dt, firstday.AddYears(1), Start))
            {
                return WeekOfYear(firstday.AddYears(1),out year,  include, Start);
            }
            
            var ret = WeekOfSinceDay(dt, firstday, include, Start);
            // WeekOfSinceDay returns -1 for a date before the year's first week, which then
            // belongs to the last week of the year before.
            if (ret < 1)
            {
                year = dt.Year - 1;
                return WeekOfSinceDay(dt,firstday.AddYears(-1), include, Start);
            }
            year = dt.Year;
            return ret;
        }
        /// <summary>
        /// Two dates are in one week when the weeks that begin on start and hold them begin on the
        /// same day.
        /// </summary>
        public static bool InSameWeek(this DateTime dt, DateTime other, DayOfWeek start = DayOfWeek.Sunday)
            => dt.Date.AddDays(-(((int)dt.DayOfWeek - (int)start + DayCountOfWeek) % DayCountOfWeek)) == other.Date.AddDays(-(((int)other.DayOfWeek - (int)start + DayCountOfWeek) % DayCountOfWeek));
        /// <summary>
        /// Example: since 2025-01-01 with include Wednesday gives wfirst Sunday 2024-12-29; for
        /// 2025-01-13 that is 15 days, 15 / 7 = 2, plus 1 is week 3.
        /// </summary>
        static int WeekOfSinceDay(this DateTime dt,DateTime since, DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var wfirst = since.FirstDayOfWeek(include, Start);
            if (dt < wfirst)
                return -1;
            return ((dt - wfirst).Days / DayCountOfWeek) + 1;
        }
        /// <summary>
        /// Finds the include weekday on or after date (date itself if it already is one),
        /// then steps back to the Start weekday.
        /// </summary>
        public static DateTime FirstDayOfWeek(this DateTime date,DayOfWeek include = DayOfWeek.Wednesday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            var dow = date.DayOfWeek;
            // Example: Friday date, include Wednesday: (3 + 7 - 5) % 7 = 5, giving the
            // next Wednesday.
            var first = date.AddDays(((int)include + DayCountOfWeek - (int)dow) % DayCountOfWeek);
            // Steps back (weekday - Start + 7) % 7 days to land on Start; from a Wednesday that is
            // 3 days with Start Sunday and 2 with Start Monday.
            return first.AddDays(-(((int)first.DayOfWeek - (int)Start + DayCountOfWeek) % DayCountOfWeek));
        }
        public static DateTime FirstDayOfWeek(int year, int week, DayOfWeek include = DayOfWeek.Monday, DayOfWeek Start = DayOfWeek.Sunday)
        {
            DateTime first = new DateTime(year, 1, 1);
            // (week << 3) - week is 7 * week, so week 0 returns the first week's start and week 2
            // adds 14 days.
            return first.FirstDayOfWeek(include, Start).AddDays((week << 3) - week);
        }

        public static int Season(this DateTime date)
        {
            // Integer division groups months in threes starting at March: January and February
            // give 1, March to May give 2.
            return date.Month / 3 + 1;
        }

        /// <summary>
        /// Exclusive upper bound of the period holding time, e.g. Month for 2024-03-15 gives
        /// 2024-04-01. Any other kind returns time unchanged.
        /// </summary>
        public static DateTime MaxLimit(this DateTime time, TimeSpanKind timeSpanKind = TimeSpanKind.Day)
        {
            switch (timeSpanKind)
            {
                case TimeSpanKind.Day:
                    return time.Date.AddDays(1);
                case TimeSpanKind.Hour:
                    return time.Date.AddHours(time.Hour + 1);
                case TimeSpanKind.Month:
                    return new DateTime(time.Year, 1, 1).AddMonths(time.Month);
                default:
                    return time;
            }

        }

        /// <summary>
        /// Start of the same period, so MinLimit and MaxLimit form a half-open range [min, max).
        /// </summary>
        public static DateTime MinLimit(this DateTime time, TimeSpanKind timeSpanKind = TimeSpanKind.Day)
        {
            switch (timeSpanKind)
            {
                case TimeSpanKind.Day:
                    return time.Date;
                case TimeSpanKind.Hour:
                    return time.Date.AddHours(time.Hour);
                case TimeSpanKind.Month:
                    return new DateTime(time.Year, 1, 1).AddMonths(time.Month - 1);
                default:
                    return time;
            }
        }

    }
}
