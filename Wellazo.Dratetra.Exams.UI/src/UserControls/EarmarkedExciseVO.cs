/*
 * Grid row for EarmarkedExcise, one per question set, holding the values shown and the set's
 * questions used to start an exam.
 */
using Wellazo.Exams.DataAccess;
using System;
using System.Collections.Generic;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public class EarmarkedExciseVO
    {
        /// <summary>
        /// B_Checked sets No and SetNo to the same DefaultSetNo and leaves Time and GradeLavel
        /// unset.
        /// </summary>
        public int No { get; set; }
        public string Keywords { get; set; }
        public int Score { get; set; }
        public int TotalScore { get; set; }
        public bool IsNew { get; set; }
        public bool IsTryUse { get; set; }
        public bool IsNeedActivation { get; set; }
        public DateTime Time { get; set; }
        public int GradeLavel { get; set; }
        public List<Question> Question { get; set; }
        public int SetNo { get; set; }
        public int Times { get; set; }
    }
}
