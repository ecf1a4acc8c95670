/*
 * Plain data node for one parsed grading-agreement clause, holding a key, value, score and nested
 * child clauses.
 */
using System.Collections.Generic;

namespace HXPhotoshopPing.Entity
{
    class PingInfo
    {
        public string PingKey { get; set; }
        public string PingValue { get; set; }
        public float PingScore { get; set; }
        public List<PingInfo> Sub
        {
            get { return _Sub; }
            set { _Sub = value; }
        }

        private List<PingInfo> _Sub = new List<PingInfo>();
    }
}
