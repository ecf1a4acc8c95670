/*
 * Marks an enum field with a name code and the type its value parses as;
 * ContentPropertyAppointerParamter reads ValueType and ConvertIntToEnum from it for each field.
 */
using Wellazo.Attributes;
using System;

namespace Wellazo.Dratetra.Exams.Scores.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PropertyNameAttribute : EnumStringAttribute
    {
        public String Name { get; private set; }
        public Type ValueType { get; private set; }

        public PropertyNameAttribute(string name, Type vType) : base(name)
        {
            Name = name;
            ValueType = vType;
        }

        public bool ConvertIntToEnum { get; set; }
    }
}
