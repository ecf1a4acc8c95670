/*
 * Placed on an item enum type, names the check item whose value holds the cell range; null means
 * Content holds it.
 */
using System;

namespace Wellazo.Dratetra.Exams.Scores.Offices.Attributes
{
    public class RangePostionAttribute : Attribute
    {
        public object PositionKey { get; private set; }

        public RangePostionAttribute(object v = null)
        {
                PositionKey = v;
        }
    }
}
