/*
 * Compiles C# source from an IDynamicCodeBuilder into an in-memory assembly with Roslyn and loads
 * it. The public entry points each pick a template, compile it and find the generated type by
 * reflection. The anonymous-object and function templates put their class in the
 * __Wellazo_Dynamic__ namespace, with a fresh GUID in the class name. Each call therefore loads a
 * new assembly with distinct types.
 */
using Wellazo.Collections;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Wellazo.CodeDom
{
    // https://stackoverflow.com/questions/29505619/how-do-you-compile-c-sharp-code-from-textbox-to-exe-in-net/29506218
    // CodeDOMProvier 已经作废的命名空间，使用RoslynTemplate

    public static class DynamicAssemblyBuilder
    {
        static readonly CodeDomProvider CodeProvider = new Microsoft.CSharp.CSharpCodeProvider();

        /// <summary>
        /// Must match the namespace the templates emit; DynamicAnoymous and DynamicType pick the
        /// generated type by it, and FirstOrDefault yields null when nothing matches.
        /// </summary>
        private const string DynamicAssemblyNamespace = "__Wellazo_Dynamic__";
        private const string DllExtName = ".dll";

        /// <summary>
        /// References the core library, System.Linq and each given type's assembly (through
        /// TryAddOnce), compiles the source as a randomly named DLL, emits it into a memory stream
        /// and loads those bytes.
        /// </summary>
        public static System.Reflection.Assembly DynamicAssembly(IDynamicCodeBuilder builder, params Type[] types)
        {
            var code = builder.CreateCode();
            var references = new List<Microsoft.CodeAnalysis.MetadataReference>()
            {
                 Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(typeof(object).Assembly.Location),
                 Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(typeof(System.Linq.Enumerable).Assembly.Location),
            };
            foreach (var type in types)
                references.TryAddOnce(Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(type.Assembly.Location));
            var tree = Microsoft.CodeAnalysis.CSharp.CSharpSyntaxTree.ParseText(code);
            var compilation = Microsoft.CodeAnalysis.CSharp.CSharpCompilation.Create(
                System.IO.Path.GetRandomFileName(),
                new[] { tree },
                references,
                new Microsoft.CodeAnalysis.CSharp.CSharpCompilationOptions(Microsoft.CodeAnalysis.OutputKind.DynamicallyLinkedLibrary));
            using (var ms = new System.IO.MemoryStream())
            {
                var result = compilation.Emit(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return System.Reflection.Assembly.Load(ms.ToArray());
            }
        }

        /// <summary>
        /// Example: keys A and B give new { A=v["A"], B=v["B"] }. The indexer returns object, so
        /// both properties are typed object, and every value maps to typeof(Object). Keys must be
        /// valid C# identifiers. Create is then invoked with the same dictionary.
        /// </summary>
        public static object DynamicAnoymous(IDictionary<string, object> properties)
        {
            var template = new AnoymousTemplate(properties);
            var assemb = DynamicAssemblyBuilder.DynamicAssembly(template, properties.Values.Select(o => typeof(Object)).ToArray());
            var type = assemb.GetTypes().Where(o => o.Namespace == DynamicAssemblyNamespace).FirstOrDefault();
            return type.GetMethod("Create").Invoke(null, new object[] { properties });
        }

        /// <summary>
        /// Each property type's assembly is referenced so the generated code can name that type.
        /// </summary>
        public static Type DynamicType(IDictionary<string, Type> properties)
        {
            var template = new DynamicTypeTemplate(properties);
            var assemb = DynamicAssemblyBuilder.DynamicAssembly(template, properties.Values.ToArray());
            return assemb.GetTypes().Where(o => o.Namespace == DynamicAssemblyNamespace).FirstOrDefault();
        }

        /// <summary>
        /// Invokes the first type's static parameterless Calc and casts its result to T.
        /// </summary>
        public static T DynamicCalc<T>(string statement)
        {
            var template = new DynamicCalc(statement);
            var assemb = DynamicAssemblyBuilder.DynamicAssembly(template);
            var type = assemb.GetTypes().FirstOrDefault();
            var method = type.GetMethod("Calc");
            return (T)method.Invoke(null, new object[] { });
        }

        /// <summary>
        /// Each statement is written after "public static " inside one static class, so it must be
        /// the rest of a member, e.g. "int Twice(int x) =&gt; x * 2;".
        /// </summary>
        public static Type DynamicFunctions(params string[] statements)
        {
            var template = new DynamicFunction(statements);
            var assemb = DynamicAssemblyBuilder.DynamicAssembly(template);
            return assemb.GetTypes().FirstOrDefault();
        }

    }
}
