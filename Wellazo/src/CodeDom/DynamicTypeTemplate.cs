using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;

namespace Wellazo.CodeDom
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class DynamicTypeTemplate : DynamicTypeTemplateBase, Wellazo.CodeDom.IDynamicCodeBuilder
    {
        
        
        private global::System.Collections.Generic.IDictionary<string, Type> _dictionaryField;
        
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            
            #line 9 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"

Write("\r\n\r\nnamespace __Wellazo_Dynamic__\r\n{\r\n    using System.Collections.Generic;\r\n    using " +
        "System;\r\n    public  class __DynamicType_");

            
            #line 14 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(dictionary.GetHashCode()));

            
            #line default
            #line hidden
            this.Write("__\r\n    {\r\n");

            
            #line 17 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
foreach(var item in dictionary){

            
            #line 19 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
           var type=item.Value;
            if (type.IsGenericType)
            {
                    var typeDefine = type.GetGenericTypeDefinition();
                    var sb = new StringBuilder(typeDefine.FullName.Substring(0, typeDefine.FullName.IndexOf('`')));
                    sb.Append("<");
                    foreach (var p in type.GetGenericArguments())
                    {
                        sb.Append(GetCSharpName(p));
                        sb.Append(',');
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append('>');

            
            #line default
            #line hidden
            this.Write("            public ");
            this.Write(ToStringHelper.ToStringWithCulture(sb));
            this.Write(" ");

            
            #line 35 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(item.Key));

            
            #line default
            #line hidden
            this.Write("{get;set;}\r\n");

            
            #line 36 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
    }else{

            
            #line default
            #line hidden
            this.Write("        \r\n            public ");
            this.Write(ToStringHelper.ToStringWithCulture(item.Value.FullName));
            this.Write("  ");
            this.Write(ToStringHelper.ToStringWithCulture(item.Key));
            this.Write(" {get;set;}\r\n        \r\n");

            
            #line 39 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
}
}

            
            #line default
            #line hidden
            this.Write("     \r\n    }\r\n}");

            
            #line default
            #line hidden
            return this.GenerationEnvironment.ToString();
        }
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"
private global::System.Collections.Generic.IDictionary<string, Type> dictionary
{
            get
            {
                return this._dictionaryField;
            }
        }

        
        #line default
        #line hidden
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"

        /// <summary>
        /// Initialize the template
        /// </summary>
        public virtual void Initialize()
        {
            if ((this.Errors.HasErrors == false))
            {
                bool paramValueAssigned = false;
                if (this.Session.ContainsKey("dictionary"))
                {
                    this._dictionaryField = ((global::System.Collections.Generic.IDictionary<string, Type>)(this.Session["dictionary"]));
                    paramValueAssigned = true;
                }
                if ((paramValueAssigned == false))
                {
                    object data = System.Runtime.Remoting.Messaging.CallContext.LogicalGetData("dictionary");
                    if ((data != null))
                    {
                        this._dictionaryField = ((global::System.Collections.Generic.IDictionary<string, Type>)(data));
                    }
                }
            }
        }

        
        #line default
        #line hidden

public string CreateCode() { return TransformText();}

        private static string GetCSharpName(Type t)
        {
            if (t.IsArray)
                return GetCSharpName(t.GetElementType()) + "[" + new string(',', t.GetArrayRank() - 1) + "]";
            if (!t.IsGenericType)
                return t.FullName.Replace('+', '.');
            var name = t.GetGenericTypeDefinition().FullName;
            name = name.Substring(0, name.IndexOf('`'));
            return name.Replace('+', '.') + "<" + string.Join(",", t.GetGenericArguments().Select(GetCSharpName)) + ">";
        }
        
        #line default
        #line hidden
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicTypeTemplate.tt"

        public DynamicTypeTemplate( IDictionary<string,Type> properties)
        {

            this._dictionaryField = properties;
        }

        
        #line default
        #line hidden
    }
}
