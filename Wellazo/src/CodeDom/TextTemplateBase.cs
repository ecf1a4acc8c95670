using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Wellazo.CodeDom
{
    /// <summary>
    /// Base of the preprocessed text templates: collects the written text, the errors and the
    /// session values a template reads in Initialize.
    /// </summary>
    public class TextTemplateBase
    {
        private StringBuilder generationEnvironment;

        protected StringBuilder GenerationEnvironment
        {
            get => generationEnvironment ?? (generationEnvironment = new StringBuilder());
            set => generationEnvironment = value;
        }

        public CompilerErrorCollection Errors { get; } = new CompilerErrorCollection();

        public virtual IDictionary<string, object> Session { get; set; } = new Dictionary<string, object>();

        public ToStringInstanceHelper ToStringHelper { get; } = new ToStringInstanceHelper();

        public void Write(string textToAppend)
        {
            if (!string.IsNullOrEmpty(textToAppend))
                GenerationEnvironment.Append(textToAppend);
        }

        /// <summary>
        /// Turns template values into text with the invariant culture.
        /// </summary>
        public class ToStringInstanceHelper
        {
            public IFormatProvider FormatProvider { get; set; } = CultureInfo.InvariantCulture;

            public string ToStringWithCulture(object objectToConvert)
            {
                if (objectToConvert == null)
                    throw new ArgumentNullException(nameof(objectToConvert));
                var method = objectToConvert.GetType().GetMethod("ToString", new[] { typeof(IFormatProvider) });
                return method == null ? objectToConvert.ToString() : (string)method.Invoke(objectToConvert, new object[] { FormatProvider });
            }
        }
    }

    public class AnoymousTemplateBase : TextTemplateBase { }

    public class DynamicCalcBase : TextTemplateBase { }

    public class DynamicFunctionBase : TextTemplateBase { }

    public class DynamicTypeTemplateBase : TextTemplateBase { }
}
