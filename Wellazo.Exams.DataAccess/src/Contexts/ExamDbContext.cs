/*
 * Entity Framework context for the question bank, with sets for questions, subjects, paper
 * solutions, set-number mappings and exam history. When the model is built, it drops table-name
 * pluralization and registers the entity configurations found in this assembly. While
 * UpdateDatabase is true, it also installs a SQLite initializer that creates the database if it
 * does not exist. MaxSetNo reads the stored question types of paper solutions to derive a set
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Wellazo.Data.Entity;
using SQLite.CodeFirst;

namespace Wellazo.Exams.DataAccess.Contexts
{
    /// <summary>
    /// 智慧题库上下文
    /// </summary>
    public class ExamDbContext : ExtensionDbContext
    {
        /// <summary>
        /// 是否自动创建数据库表
        /// </summary>
        public bool UpdateDatabase { get; set; } = true;
        /// <summary>
        /// Reads the connection string named ExamDbContext from the application configuration.
        /// </summary>
        public ExamDbContext() : base("name=ExamDbContext") { }
        public ExamDbContext(string connectString) : base(connectString) { }

        public ExamDbContext(DbConnection connection) : base(connection, true) { }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Configurations.AddFromAssembly(typeof(ExamDbContext).Assembly);
            //如果需要，则在SQLite数据库不存在时自动创建
            if (UpdateDatabase) Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<ExamDbContext>(modelBuilder));
            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// 题目表
        /// </summary>
        public virtual DbSet<Question> Questions => Set<Question>();
        /// <summary>
        /// 学科表
        /// </summary>
        public virtual DbSet<Subject> Subjects => Set<Subject>();

        public virtual DbSet<PaperSolution> Solutions => Set<PaperSolution>();

        /// <summary>
        /// 试卷中题目序号与题目的对应表
        /// </summary>
        public virtual DbSet<SetNoInfo> SetInfos => Set<SetNoInfo>();

        public virtual DbSet<ExamHistory> ExamHistory => Set<ExamHistory>();

        /// <summary>
        /// Loads every SolutionQuestionType with its QuestionType and returns the largest
        /// TotalCount among operation types. If there are none, it returns the largest over all
        /// rows. With TotalCounts 5 (operation) and 8 (other), it returns 5. Max throws on an empty
        /// table.
        /// </summary>
        public int MaxSetNo
        {
            get
            {
                var q = Set<SolutionQuestionType>().Include(x=>x.QuestionType).ToDictionary(o=>o, o=>o.TotalCount);
                var r = q.Where(v => v.Key.QuestionType.IsOperationType).Select(v => v.Value);
                if (r.Count() != 0) return r.Max();
                return q.Max(o => o.Value);
            }
        }
    }
}
