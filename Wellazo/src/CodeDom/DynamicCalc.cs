using System;
using System.CodeDom.Compiler;

namespace Wellazo.CodeDom
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class DynamicCalc : DynamicCalcBase, Wellazo.CodeDom.IDynamicCodeBuilder
    {
        
        
        private global::System.String _sentenceField;
        
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            
            #line 9 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"

Write("\r\n\r\n\r\nnamespace __Wellazo_Dynamic__\r\n{\r\n    using System.Collections.Generic;\r\n   \r\n    static" +
        " class __DynamicCalcCreator_");

            
            #line 16 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"
Write(ToStringHelper.ToStringWithCulture(System.Guid.NewGuid().ToString().Replace("-","")));

            
            #line default
            #line hidden
            this.Write("__\r\n    {\r\n        public static object Calc()\r\n        {\r\n          \r\n\t\t\treturn " +
                    " ");

            
            #line 23 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"
Write(ToStringHelper.ToStringWithCulture(sentence));

            
            #line default
            #line hidden
            this.Write(";   \r\n        }\r\n\t\t\r\n    }\r\n}");

            
            #line default
            #line hidden
            return this.GenerationEnvironment.ToString();
        }
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"

        /// <summary>
        /// 计算的表达式
        /// </summary>
        private string sentence { get { return _sentenceField; } }

        
        #line default
        #line hidden
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"

/// <summary>
/// Initialize the template
/// </summary>
public virtual void Initialize()
{
    if ((this.Errors.HasErrors == false))
    {
        bool paramValueAssigned = false;
        if (this.Session.ContainsKey("sentence"))
        {
            this._sentenceField = ((string)(this.Session["sentence"]));
            paramValueAssigned = true;
        }
        if ((paramValueAssigned == false))
        {
            object data = System.Runtime.Remoting.Messaging.CallContext.LogicalGetData("sentence");
            if ((data != null))
            {
                this._sentenceField = ((string)(data));
            }
        }
    }
}

        
        #line default
        #line hidden

public string CreateCode() { return TransformText();}
        
        #line default
        #line hidden
        
        #line 1 "D:\BiServer\Wellazo.OB\Core\CodeDom\DynamicCalc.tt"

        public DynamicCalc(string sentence)
        {

            this._sentenceField = sentence;
        }

        
        #line default
        #line hidden
    }
}
