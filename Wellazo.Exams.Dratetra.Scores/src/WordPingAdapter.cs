/*
 * Grades by running QuestPing on the rule against ExamPath. The message is ShowErr in debug mode
 * and GradingMessage otherwise, and a negative score counts as zero.
 */
using DraleLio;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WordPingAdapter:OfficePingAdapter,IScore
    {
        public override decimal ScoreImplement(string rule, decimal totalscore, out string message, bool showright = false, string answer = null)
        {
            QuestPing qPing=new QuestPing {GetTotalScore = (float) totalscore,TestPath = ExamPath,AnsCont = rule};
            var s=qPing.Ping();
            message = IsDebugMode ? qPing.ShowErr : qPing.GradingMessage;
            return s<0?decimal.Zero:(decimal) s;
        }
    }
}
