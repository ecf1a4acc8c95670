/*
 * Sectionalizers turn a setting into a piece of text for log paths. NameSectionalizer yields a
 * fixed name, while DateSectionalizer formats the current local time at a chosen granularity and
 * then appends whatever an attached sectionalizer yields. The date pattern is the explicit format
 * string when one is given, and otherwise the FormatString attribute on the chosen enum member.
 */
using System;
using System.Linq;
using System.Reflection;
using Wellazo.Attributes;

namespace Wellazo.Diagnostics.Loggers
{
    public class NameSectionalizer : ISectionalizer
    {
        string Name { get; set; }
        public ISectionalizer AttachSectionalizer { get; set; } = null;

        public NameSectionalizer(string name = "app")
        {
            Name = name;
        }

        public string ToSectionalizerString(ISectionalizer attachSectionalizer = null)
        {
            // Ignores the attached sectionalizer and always returns the fixed name.
            return Name.ToString();
        }
    }

    public class DateSectionalizer : ISectionalizer
    {
        #region DateKind
        public enum DateSectionKind
        {
            [FormatString("yyyy-MM-dd HH:mm:ss")]
            Second,
            [FormatString("yyyy-MM-dd HH:mm")]
            Minute,
            [FormatString("yyyy-MM-dd HH")]
            Hour,
            [FormatString("yyyy-MM-dd")]
            Day,
            [FormatString("yyyy-MM")]
            Month,
            [FormatString("yyyy")]
            Year
        }

        static string GetFormatString(DateSectionKind kind)
        {
            // Reads the FormatString attribute from the enum member.
            var field = kind.GetType().GetField(kind.ToString());
            // Matches the exact attribute type; a member without the attribute gives null, and
            // DateTime.ToString(null) then falls back to the general format.
            var formatString = field.GetCustomAttributes(false).Where(o => o.GetType() == typeof(FormatStringAttribute)).FirstOrDefault() as FormatStringAttribute;
            return formatString?.FormatString;
        }
        #endregion

        protected DateSectionKind SectionKind { get; set; }

        protected string FormatString { get; set; }

        public DateSectionalizer(DateSectionKind kind = DateSectionKind.Day, string fmt = null)
        {
            SectionKind = kind;
            FormatString = fmt;
        }

        public string ToSectionalizerString(ISectionalizer attachSectionalizer = null)
        {
            // With Day and an attached NameSectionalizer, the text is the date followed directly
            // by "app", with no separator between them; a null attachment adds nothing.
            return
                $"{DateTime.Now.ToString(FormatString ?? GetFormatString(SectionKind)) + attachSectionalizer?.ToSectionalizerString()}";
        }
    }
}
