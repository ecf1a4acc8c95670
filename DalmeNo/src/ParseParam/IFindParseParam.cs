namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 评分查找参数的基类：每种检查（段落查找、页面设置、表格……）继承它，
    /// 从约定中读入标准答案键（OpvbKey）与自定义参数（Define1..Define8），
    /// 再由 GetKsAnswer 从考生文档中取出考生答案。
    /// </summary>
    public abstract class IFindParseParam
    {
        /// <summary>
        /// 标准答案属性键（约定中的 PropKey 等）
        /// </summary>
        public OfficePropValueBase OpvbKey { get; set; }

        public string Define1 { get; set; }
        public string Define2 { get; set; }
        public string Define3 { get; set; }
        public string Define4 { get; set; }
        public string Define5 { get; set; }
        public string Define6 { get; set; }
        public string Define7 { get; set; }
        public string Define8 { get; set; }

        /// <summary>
        /// 从评分对象（Com 文档或 OpenXML 文档部件）中取考生答案
        /// </summary>
        /// <param name="obj">GetOperObjectByType 返回的文档对象</param>
        /// <param name="scoringResourcePath">待评分文件路径</param>
        public abstract KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath);
    }
}
