/*
 * Migration settings for ExamDbContext: automatic migrations are off, so schema changes need
 * explicit migrations, and Seed adds no data.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;
using Wellazo.Data.Entity.Core;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.DataAccess.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<ExamDbContext>
    {
        public Configuration()
        {
            this.AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(ExamDbContext context)
        {

        }
    }
}
