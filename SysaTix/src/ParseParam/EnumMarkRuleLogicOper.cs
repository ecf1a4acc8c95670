namespace SysaTix.ParseParam
{
    /// <summary>
    /// 评分规则组内各规则的逻辑关系（约定中 MarkRuleGroup 的 LogicOper）
    /// </summary>
    enum EnumMarkRuleLogicOper
    {
        /// <summary>
        /// 全部满足
        /// </summary>
        And = 0,
        /// <summary>
        /// 满足其中之一
        /// </summary>
        Or = 1
    }
}
