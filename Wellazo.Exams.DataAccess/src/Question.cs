using Wellazo.Data.Entity.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// Table is named explicitly; the context removes the pluralizing convention, so this attribute
    /// alone fixes the SQLite table name.
    /// </summary>
    [Table("Questions")]
    public class Question : BaseObject<Guid>
    {
        /// <summary>
        /// 题干
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public QuestionType QuestionType { get; set; }

        /// <summary>
        /// 知识点
        /// </summary>
        public Knowledge Knowledge { get; set; }

        /// <summary>
        /// 原题号
        /// </summary>
        public string SourceNo { get; set; }

        /// <summary>
        /// 答案
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// 源题目附件
        /// </summary>
        public byte[] SourceAttach { get; set; }

        /// <summary>
        /// 注释
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 答案解析，或录题结果
        /// </summary>
        public byte[] AnswerAttach { get; set; }

        /// <summary>
        /// 上一个题目
        /// </summary>
        public Question PrevQuestion { get; set; }

        /// <summary>
        /// 抽取次数
        /// </summary>
        public int ExtractionTimes { get; set; }

        /// <summary>
        /// 出错次数
        /// </summary>
        public int ErrorTimes { get; set; }

        /// <summary>
        /// Stored per question, separately from the Difficulty default on QuestionType; nothing
        /// here ties the two together.
        /// </summary>
        public int Difficulty { get; set; }

        /// <summary>
        /// 学科
        /// </summary>
        public Subject Subject { get; set; }

        /// <summary>
        /// 是否被加入到收藏夹
        /// </summary>
        public bool Collected { get; set; }

        /// <summary>
        /// 正确运行的演示
        /// </summary>
        public string Demo { get; set; }

        /// <summary>
        /// 最近使用时间
        /// </summary>
        public DateTime LastDateTime { get; set; }

        /// <summary>
        /// 解析
        /// </summary>
        public string Analyse { get; set; }

        /// <summary>
        /// 是否使用Html代码
        /// </summary>
        public bool UseHtml { get; set; }

        /// <summary>
        /// 总成绩
        /// </summary>
        public int QuestionScore { get; set; }

        /// <summary>
        /// 运行时序列号
        /// </summary>
        [NotMapped]
        public int QuestionNo { get; set; }

        /// <summary>
        /// 成绩
        /// </summary>
        [NotMapped]
        public int ExamScore { get; set; }

        /// <summary>
        /// Decimal, unlike the float Score on SolutionQuestionType, so values copied between them
        /// can round.
        /// </summary>
        public decimal Score { get; set; }

        /// <summary>
        /// Persisted set number, kept apart from the unmapped SetNo below that is only set at run
        /// time.
        /// </summary>
        public int DefaultSetNo { get; set; }

        public decimal GradeScore { get; set; }

        /// <summary>
        /// Defaults to NoSet (0); since QuestionFlag is a Flags enum, New and TryUse may both be
        /// set at once.
        /// </summary>
        public QuestionFlag Flag { get; set; } = QuestionFlag.NoSet;

        /// <summary>
        /// 错误信息
        /// </summary>
        [NotMapped]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 学员答案
        /// </summary>
        public string StudentAnswer { get; set; }

        /// <summary>
        /// 是否做完
        /// </summary>
        [NotMapped]
        public bool IsDone { get; set; }

        /// <summary>
        /// 是否已阅
        /// </summary>
        [NotMapped]
        public bool IsMarked { get; set; }

        /// <summary>
        /// 附件名称列表
        /// </summary>
        [NotMapped]
        public string[] FileNames { get; set; }

        /// <summary>
        /// 套题序列
        /// </summary>
        [NotMapped]
        public int SetNo { get; set; }

        /// <summary>
        /// 备用的临时序号
        /// </summary>
        [NotMapped]
        public int TempOrder { get; set; }

        /// <summary>
        /// Not stored; exists only in memory, like the other NotMapped members, and is lost on
        /// reload.
        /// </summary>
        [NotMapped]
        public int SetQuestioNo { get; set; }

        /// <summary>
        /// 备用注释
        /// </summary>
        public Note Note { get; set; } = new Note();
    }
}
