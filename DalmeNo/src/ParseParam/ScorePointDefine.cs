/*
 * Describes one scoring point: its name, type and description strings, a flag for whether it holds
 * a single rule, and the MarkRule that carries the scanning and scoring settings.
 */
namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 1个评分对象的1个评分点下的1条扫描评分规则
    /// </summary>
    public class ScorePointDefine
    {

        /// <summary>
        /// Defaults to 1, the single-rule case.
        /// </summary>
        private int intIsSingleMarkRule = 1;
        /// <summary>
        /// 是否单一评分规则 0：否 1：是
        /// </summary>
        public int IsSingleMarkRule
        {
            get { return intIsSingleMarkRule; }
            set { intIsSingleMarkRule = value; }
        }

        private string strWepName = "";

        public string WepName
        {
            get { return strWepName; }
            set { strWepName = value; }
        }

        private string strWepType = "";

        public string WepType
        {
            get { return strWepType; }
            set { strWepType = value; }
        }

        private string strScorePointDesc = "";

        public string ScorePointDesc
        {
            get { return strScorePointDesc; }
            set { strScorePointDesc = value; }
        }
        

        /// <summary>
        /// A MarkRule is created with each ScorePointDefine, so MarkRule is not null unless the
        /// setter assigns null.
        /// </summary>
        private MarkRule markRule = new MarkRule();
        /// <summary>
        /// 1条扫描评分规则
        /// </summary>
        public MarkRule MarkRule
        {
            get { return markRule; }
            set { markRule = value; }
        }

    }
}
