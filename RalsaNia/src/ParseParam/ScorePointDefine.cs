namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 1个评分对象的1个评分点及其评分规则组
    /// </summary>
    internal class ScorePointDefine
    {
        /// <summary>
        /// 是否单一评分规则 0：否 1：是
        /// </summary>
        public int IsSingleMarkRule { get; set; }

        public string WepName { get; set; }

        /// <summary>
        /// QueryRecord、BlankFilling 或 ProgText
        /// </summary>
        public string WepType { get; set; }

        public string ScorePointDesc { get; set; } = "";

        public MarkRule MarkRule { get; set; }
    }
}
