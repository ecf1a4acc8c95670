using System;

using Word = Microsoft.Office.Interop.Word;
using DalmeNo.ParseParam;

namespace DalmeNo.Com
{
    partial class ParseParamOfCommonCom : AbstractParseParamOfCommon
    {
        //过滤属性索引 
        private string[] arrFilter = new String[] { "WordOpenXML", "Creator", "Application", "Parent", "Content"
            , "_NewEnum", "ActiveWindow", "Anchor"};

    }
}
