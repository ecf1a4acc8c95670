/*
 * Holds a candidate's details. ExamNo and Passport each default to the configured default
 * student's number, or to DefaultNo when that section or value is absent.
 */
using Wellazo.Dratetra.Exam.Configuration;

namespace Wellazo.Exams
{
    /// <summary>
    /// 考生基本信息
    /// </summary>
    public class Student
    {
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
        /// <summary>
        /// 当前考试ID
        /// </summary>
        public string CurrentExamId { get; set; }

        public static string DefaultName { get; set; }

        /// <summary>
        /// 考试序号
        /// </summary>
        public string ExamNo { get; set; } = Configuration.ConfigurationManager.GetSection<CustomInfoConfiguration>()?.DefaultStudent?.No ?? DefaultNo;

        /// <summary>
        /// Static initializers run before any instance is built, so this value is ready when the
        /// instance defaults fall back to it; changing it later affects only students created
        /// afterwards.
        /// </summary>
        public static string DefaultNo { get; set; } = "000000000000";

        public string Name { get; set; } = "考生1";

        /// <summary>
        /// 考生证件号
        /// </summary>
        public string Passport { get; set; } = Configuration.ConfigurationManager.GetSection<CustomInfoConfiguration>()?.DefaultStudent?.No ?? DefaultNo;


    }
}
