/*
 * Entity stored in QuestionTypes that describes one kind of question: its number, name, list order
 * and difficulty, and whether it differs by subject, involves operations or carries attachments.
 * Properties marked NotMapped, such as the grading and initializer types, the counts, the button
 * list and the check state, live only in memory and are never saved, so they take their defaults
 * whenever a row is loaded.
 */
using Wellazo.Data.Entity.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("QuestionTypes")]
    public class QuestionType : BaseObject<Guid>, IQuestionType
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 按学科进行区分的
        /// </summary>
        public bool DifferentBySubjet { get; set; } = true;

        /// <summary>
        /// 成绩计算代码
        /// </summary>
        [NotMapped]
        public Type Grade { get; set; }

        /// <summary>
        /// 构造析
        /// </summary>
        [NotMapped]
        public Type Initliazer { get; set; }

        /// <summary>
        /// 于op有关
        /// </summary>
        public bool IsOperationType { get; set; }

        /// <summary>
        /// 难度
        /// </summary>
        public int Difficulty { get; set; } = 1;

        /// <summary>
        /// 在题型列表中的顺序
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 旧编号
        /// </summary>
        public string OldCode { get; set; }

        /// <summary>
        /// 相关附件
        /// </summary>
        public bool WithAttachment { get; set; }

        [NotMapped]
        public string TableName { get; set; }

        /// <summary>
        /// In-memory count that is not persisted, so a loaded row starts at zero until something
        /// sets it.
        /// </summary>
        [NotMapped]
        public int QuestionCount { get; set; }

        [NotMapped]
        public string DataCode { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add buttons without a null check; the list is
        /// not saved to the database.
        /// </summary>
        [NotMapped]
        public IList<NamedValuePair<string>> ExecuteButtons { get; set; } = new List<NamedValuePair<string>>();

        public string ExamStartButtomText { get; set; }

        public string ExeFileName { get; set; }

        /// <summary>
        /// 得分类型
        /// </summary>
        public string ScoreType { get; set; }

        /// <summary>
        /// Defaults to true, so each new or freshly loaded type counts as checked until it is
        /// cleared.
        /// </summary>
        [NotMapped]
        public bool IsChecked { get; set; } = true;

        /// <summary>
        /// 通用型
        /// </summary>
        public bool WrapperType { get; set; }
    }
}
