using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using Wellazo.Attributes;
using Wellazo.Linq;

namespace Wellazo.Reflection
{
    public class AssemblyInfo
    {
        public static Assembly MainAssembly { get; set; }

        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        public Assembly Assembly { get; private set; }

        protected T AttributeValue<U, T>(Assembly assembly, Func<U, T> func) where U : Attribute
        {
            var vs = assembly.GetCustomAttributes(typeof(U), false);
            if (vs.Length > 0 && vs[0] is U)
            {
                return func(vs[0] as U);
            }

            return default(T);
        }
        public AssemblyInfo(Assembly assembly = null)
        {
            Assembly = assembly ?? MainAssembly ?? GetType().Assembly;
            AssemblyVersion = Assembly.GetName().Version;
        }
        public Version AssemblyVersion { get; protected set; }

        public Version FileVersion
        {
            get
            {
                return AttributeValue<AssemblyFileVersionAttribute, Version>(Assembly, o => Version.Parse(o.Version));
            }
        }

        public string Title
        {
            get
            {
                return AttributeValue<AssemblyTitleAttribute, string>(Assembly, o => o.Title);
            }
        }

        public string Copyright
        {
            get
            {
                return AttributeValue<AssemblyCopyrightAttribute, string>(Assembly, o => o.Copyright);
            }
        }

        public string Company
        {
            get
            {
                return AttributeValue<AssemblyCompanyAttribute, string>(Assembly, o => o.Company);
            }
        }

        public DateTime ModifyTime
        {
            get
            {
                return new FileInfo(Assembly.Location).LastWriteTimeUtc;
            }
        }

        public Uri SupportUri
        {
            get
            {
                return AttributeValue<AssemblySupportUriAttribute, Uri>(Assembly, o => o.Uri);
            }
        }
    }
}
