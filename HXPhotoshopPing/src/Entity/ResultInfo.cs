/*
 * Tree node for one parsed grading-result entry: key, text, the key it relates to, its children
 * and a back link to its parent.
 */
using System.Collections.Generic;

namespace HXPhotoshopPing.Entity
{
    class ResultInfo
    {
        public string ERelative { get; set; }
        public string EKey { get; set; }
        public string EText { get; set; }
        public List<ResultInfo> Sub
        {
            get { return _Sub; }
            set { _Sub = value; }
        }
        /// <summary>
        /// Set together with Sub by AnalysisResult, so any attached node can be walked upward
        /// toward the root.
        /// </summary>
        public ResultInfo Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private List<ResultInfo> _Sub = new List<ResultInfo>();
        private ResultInfo _Parent = null;
    }
}
