namespace Wellazo.Exams
{
    /// <summary>
    /// 科目信息
    /// </summary>
    public class Subject
    {
        /// <summary>
        /// 科目名称
        /// </summary>
        public string Name { get; set; }
    }
}
