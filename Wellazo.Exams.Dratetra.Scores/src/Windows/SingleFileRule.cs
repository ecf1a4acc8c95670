/*
 * Base for single-target rules: Initliaze keeps the first argument as File, which GetPath later
 * resolves.
 */
namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public abstract class SingleFileRule : WindowRuleImplement
    {
        public string File { get; protected set; }

        public override bool Initliaze(params string[] p)
        {
            File = p[0];
            return true;
        }
    }
}
