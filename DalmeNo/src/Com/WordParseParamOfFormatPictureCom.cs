/*
 * Adds one static int-to-int delegate field to this partial class, which derives from
 * AbstractWordParseParamOfFormatPicture.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DalmeNo.ParseParam;
using System;

namespace DalmeNo.Com
{
    partial class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {
        /// <summary>
        /// Static, so every instance shares one delegate, and it is null until assigned; invoking
        /// it before then throws.
        /// </summary>
        private static Func<int, int> dg;
    }
}
