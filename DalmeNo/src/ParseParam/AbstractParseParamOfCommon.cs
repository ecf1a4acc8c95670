namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 通用查找（WepType="Common"）的参数：按 OpvbKey.PropKey 找到对象，
    /// 再按 Define1/Define2 的属性路径取值。
    /// </summary>
    public abstract class AbstractParseParamOfCommon : IFindParseParam
    {
        /// <summary>
        /// 段落号
        /// </summary>
        public int Para { get; set; }
        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// 域结果查找值
        /// </summary>
        public string FindResult { get; set; }
        /// <summary>
        /// shape类型
        /// </summary>
        public string ShapeType { get; set; }
        /// <summary>
        /// Field域类型
        /// </summary>
        public string FieldType { get; set; }
        /// <summary>
        /// 匹配数量（第几个）
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 节序号
        /// </summary>
        public int SectionsNum { get; set; }

        /// <summary>
        /// 与段落查找相同：未订制时取第一段、第一个匹配
        /// </summary>
        public AbstractParseParamOfCommon()
        {
            Para = 1;
            Count = 1;
        }
    }
}
