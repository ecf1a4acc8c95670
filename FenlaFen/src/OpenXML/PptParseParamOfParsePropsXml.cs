/*
 * Parser for presentation properties whose GetKsAnswer ignores both its file path and its resource
 * path and returns a freshly constructed KsAnswerOfString.
 */
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using A = DocumentFormat.OpenXml.Drawing;
namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 评分点解析器：Ppt属性
    /// </summary>
    internal class PptParseParamOfParsePropsXml : AbstractPptParseParamOfParseProps
    {
        /// <summary>
        /// 获取解析属性
        /// </summary>
        /// <param name="obj">要解析的文件</param>
        /// <param name="scoringResourcePath">评分资源路径，如果参照文件（比如参照ppt），可通过此路径查找到资源，以便与考生ppt进行对比</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // No file is opened; callers get whatever defaults the KsAnswerOfString constructor
            // sets.
            return new KsAnswerOfString();
        }
    }


}
