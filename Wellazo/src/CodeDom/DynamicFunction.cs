namespace Wellazo.CodeDom
{
	using System;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	public class DynamicFunction : DynamicFunctionBase,IDynamicCodeBuilder
    {
        string[] _sentencesField;

        public string CreateCode()
        {
            return this.TransformText();
        }
        public DynamicFunction (string []sentence)
        {
            _sentencesField = sentence;
        }
        public virtual string TransformText()
        {
            this.Write("\r\n\r\n\r\nnamespace __Wellazo_Dynamic__\r\n{\r\n    using System.Collections.Generic;\r\n   \r\n    static class __DynamicFunctionCreator_");
            this.Write(this.ToStringHelper.ToStringWithCulture(System.Guid.NewGuid().ToString().Replace("-","")));
            this.Write("__\r\n    {\r\n        ");
            foreach (var sen in sentences)
            {
                this.Write("             public static ");
                this.Write(this.ToStringHelper.ToStringWithCulture(sen));
                this.Write("\r\n        ");
            }
            this.Write("    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
        
        string[] sentences
        {
            get
            {
                return this._sentencesField;
            }
        }

        public virtual void Initialize()
        {
            if ((this.Errors.HasErrors == false))
            {
                bool getSessionFirst = false;
                if (this.Session.ContainsKey("sentences"))
                {
                    this._sentencesField = ((string[])(this.Session["sentences"]));
                    getSessionFirst = true;
                }
                if ((getSessionFirst == false))
                {
                    object paramValue;
                    paramValue = global::System.Runtime.Remoting.Messaging.CallContext.LogicalGetData("sentences");
                    if ((paramValue != null))
                    {
                        this._sentencesField = ((string[])(paramValue));
                    }
                }
            }
        }
    }
}
