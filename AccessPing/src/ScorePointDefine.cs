/*
 * Describes one scoring item: a command name and type, a description, a flag for whether it is a
 * judging rule, and the MarkRule object that holds its score settings. The strings start empty and
 * the flag starts at 1, so a new instance is marked as a judging rule until the flag is set to 0.
 */
namespace AccessPing
{
    internal class ScorePointDefine
    {
        /// <summary>
        /// Defaults to 1, and nothing restricts the setter to 0 or 1.
        /// </summary>
        private int intIsSingleMarkRule = 1;
        private string strWepName = "";
        private string strWepType = "";
        private string strScorePointDesc = "";

        /// <summary>
        /// 分值规则对象
        /// </summary>
        private MarkRule markRule = new MarkRule();

        /// <summary>
        /// WEP文件评分项是否是判断评分规则：0--不是，1--是
        /// </summary>
        public int IsSingleMarkRule
        {
            get
            {
                return intIsSingleMarkRule;
            }
            set
            {
                intIsSingleMarkRule = value;
            }
        }

        /// <summary>
        /// WEP文件评分项的命令名
        /// </summary>
        public string WepName
        {
            get
            {
                return strWepName;
            }
            set
            {
                strWepName = value;
            }
        }

        /// <summary>
        /// WEP文件评分项的命令类型
        /// </summary>
        public string WepType
        {
            get
            {
                return strWepType;
            }
            set
            {
                strWepType = value;
            }
        }

        /// <summary>
        /// 评分点描述
        /// </summary>
        public string ScorePointDesc
        {
            get
            {
                return strScorePointDesc;
            }
            set
            {
                strScorePointDesc = value;
            }
        }

        /// <summary>
        /// 获取分值规则
        /// </summary>
        public MarkRule MarkRule
        {
            get
            {
                return markRule;
            }
            // Replaces the MarkRule created by the field initializer with whatever object the
            // caller supplies.
            set
            {
                markRule = value;
            }
        }
    }
}
