using DalmeNo.ParseParam;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using HXW = Microsoft.Office.Interop.Word;

namespace DalmeNo.Com
{
    /// <summary>
    /// 进行  图片  格式化  的  参数
    /// </summary>
    internal partial class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {

    }
}
