/*
 * One row of practice statistics with derived counts and percentages. For 10 total, 8 done and 3
 * wrong, CorrectCount is 5, CorrectRate 62.5, ExciseRate 80 and Consolidation 50.
 */
using System;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public class UserExciseGridItem
    {
        public string Name { get; set; }

        public int TotalCount { get; set; }

        public int TotalExcisedCount { get; set; }

        public int TotalErrorCount { get; set; }

        public int CorrectCount
        {
            get
            {
                return TotalExcisedCount - TotalErrorCount;
            }
        }

        public double CorrectRate
        {
            get
            {
                // When nothing has been done this gives 0 instead of dividing by zero; the ratio
                // is computed in float and then rounded to two places.
                var rate = TotalExcisedCount == 0 ? 0 : (float)(TotalExcisedCount - TotalErrorCount) / (float)TotalExcisedCount;
                return Math.Round(rate * 100, 2);
            }
        }

        public double ExciseRate
        {
            get
            {
                return Math.Round((double)TotalExcisedCount / TotalCount * 100, 1);
            }
        }

        public double Consolidation
        {
            get
            {
                // Correct answers as a share of all questions, not only of the done ones, rounded
                // to one place.
                return Math.Round((double)((float)(TotalExcisedCount - TotalErrorCount) / (float)TotalCount * 100f), 1);
            }
        }

    }
}
