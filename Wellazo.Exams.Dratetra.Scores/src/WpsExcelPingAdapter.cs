/*
 * Grades the same way as WordPingAdapter: QuestPing runs on the rule against ExamPath, the message
 * depends on debug mode, and negative scores become zero. Any exception instead shows a fixed text
 * in a message box, returns that text as the message and scores zero.
 */
using DraleLio;
using System;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WpsExcelPingAdapter:OfficePingAdapter,IScore
    {
        public override decimal ScoreImplement(string rule, decimal totalscore, out string message, bool showright = false, string answer = null)
        {
            try
            {
                QuestPing qPing = new QuestPing { GetTotalScore = (float)totalscore, TestPath = ExamPath, AnsCont = rule };
                var s = qPing.Ping();
                message = IsDebugMode ? qPing.ShowErr : qPing.GradingMessage;
                return s < 0 ? decimal.Zero : (decimal)s;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(message = "请安装WPS教育专版");
                return decimal.Zero;
            }
            finally
            {
               
            }
        }

    }
}
