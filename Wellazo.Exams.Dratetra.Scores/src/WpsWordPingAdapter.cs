/*
 * Grades the same way as WordPingAdapter, but calls WpsOfficeUtils.TryUpdateMSOMisc before grading
 * and TryUpdateKSOMisc in finally. The second call therefore runs even when grading throws, and
 * such exceptions still reach the caller.
 */
using DraleLio;
using DraleLio.WPSSet;
using WPSJRSet;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WpsWordPingAdapter:OfficePingAdapter,IScore
    {
        public override decimal ScoreImplement(string rule, decimal totalscore, out string message, bool showright = false, string answer = null)
        {
            try
            {
                WpsOfficeUtils.TryUpdateMSOMisc(WpsOfficeUtils.KSOfficeVersion.WPS2019);
                QuestPing qPing = new QuestPing { GetTotalScore = (float)totalscore, TestPath = ExamPath, AnsCont = rule };
                var s = qPing.Ping();
                message = IsDebugMode ? qPing.ShowErr : qPing.GradingMessage;
                return s < 0 ? decimal.Zero : (decimal)s;
            }
            finally { WpsOfficeUtils.TryUpdateKSOMisc(WpsOfficeUtils.KSOfficeVersion.WPS2019); }
        }

    }
}
