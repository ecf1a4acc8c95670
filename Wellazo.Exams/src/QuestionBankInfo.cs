namespace Wellazo.Exams
{
    /// <summary>
    /// 试题库信息
    /// </summary>
    public class QuestionBankInfo
    {
        /// <summary>
        /// BankId 试题库ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 试题库名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 试题库文件夹 XT-2223334444
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 试题库密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 使用演示文件夹, 正式考试无sample文件夹使用demo.
        /// </summary>
        public bool DemoFileBasePath { get; set; }

        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamId { get; set; }

        /// <summary>
        /// 批次号码
        /// </summary>
        public string BatchNo { get; set; }
    }
}
