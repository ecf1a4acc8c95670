namespace Wellazo.CodeDom
{
	using System;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	public class AnoymousTemplate : AnoymousTemplateBase,IDynamicCodeBuilder
    {
        System.Collections.Generic.IDictionary<string, object> _dictionaryField;

        public string CreateCode()
        {
            return this.TransformText();
        }

        public AnoymousTemplate(System.Collections.Generic.IDictionary<string, object> properties)
        {
            _dictionaryField =properties;
        }

        public virtual string TransformText()
        {
            this.Write("\r\n\r\n\r\nnamespace __Wellazo_Dynamic__\r\n{\r\n    using System.Collections.Generic;\r\n   \r\n    static class __AnoymouseCreator_");
            this.Write(this.ToStringHelper.ToStringWithCulture(System.Guid.NewGuid().ToString().Replace("-","")));
            this.Write("__\r\n    {\r\n        public static object Create(IDictionary<string,object> v)\r\n        {\r\n            return new {\r\n        ");
            string pre = "";
            foreach (var pair in dictionary)
            {
                var item = pre + $"{pair.Key}=v[\"{pair.Key}\"]";
                pre = ",";
                this.Write(this.ToStringHelper.ToStringWithCulture(item));
            }
            this.Write("            };\r\n        }\r\n    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
        
        System.Collections.Generic.IDictionary<string, object> dictionary
        {
            get
            {
                return this._dictionaryField;
            }
        }
        
        public virtual void Initialize()
        {
            if ((this.Errors.HasErrors == false))
            {
                bool getSessionFirst = false;
                if (this.Session.ContainsKey("dictionary"))
                {
                    this._dictionaryField = ((System.Collections.Generic.IDictionary<string, object>)(this.Session["dictionary"]));
                    getSessionFirst = true;
                }
                if ((getSessionFirst == false))
                {
                    object paramValue;
                    paramValue = global::System.Runtime.Remoting.Messaging.CallContext.LogicalGetData("dictionary");
                    if ((paramValue != null))
                    {
                        this._dictionaryField = ((System.Collections.Generic.IDictionary<string, object>)(paramValue));
                    }
                }
            }
        }
    }

}
