/*
 * Converts a string to C# literal form through a CodeDom provider, by default a new C# provider.
 * It also turns the two-character sequences \t, \r and \n back into tab, carriage return and
 * newline.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Text.RegularExpressions;

namespace Wellazo.Text
{
    public static class LiteralStringHelper
    {
        public static string ToLiteral(this string input, CodeDomProvider provider = null)
        {
            CodeDomProvider p = provider ?? CodeDomProvider.CreateProvider("CSharp");
            try
            {
                using (var writer = new StringWriter())
                {
                    p.GenerateCodeFromExpression(new CodePrimitiveExpression(input), writer, null);
                    return writer.ToString();
                }
            }
            finally
            {
                // Only a provider created here is disposed. One passed in stays with the caller
                // and is still usable after the call.
                if(provider == null)
                {
                    p.Dispose();
                }
            }
        }

        public static string FromLiteral(this string input, CodeDomProvider provider = null)
        {
            // Only these three sequences are converted. Any other backslash sequence, such as an
            // escaped quote, is left as written.
            return Regex.Replace(input, @"\\t|\\r|\\n", m =>
            {
                switch (m.ToString())
                {
                    case @"\t":
                        return "\t"; 
                    case @"\r":
                        return "\r";
                    case @"\n":
                        return "\n";
                    default:
                        return m.ToString();
                }
            });

        }
    }
}
