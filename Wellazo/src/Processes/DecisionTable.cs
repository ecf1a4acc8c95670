/*
 * Stores which condition–operation pairs are allowed in a boolean grid whose rows and columns are
 * each key's first-seen position, and answers whether a given pair is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Processes
{
    public class DecisionTable<C, O>
    {
        bool[,] _DecisionTable { get; set; }

        IDictionary<C, int> Conditions { get; set; } = new Dictionary<C, int>();
        IDictionary<O, int> Operations { get; set; } = new Dictionary<O, int>();

        /// <summary>
        /// Two passes are needed because the grid size is known only after every key is numbered.
        /// For (a,x),(b,x),(a,y): a=0, b=1, x=0, y=1, so a 2×2 grid marks [0,0], [1,0] and [0,1],
        /// while (b,y) stays false.
        /// </summary>
        public DecisionTable(params (C, O)[] status)
        {
            foreach (var i in status)
            {
                if (!Conditions.ContainsKey(i.Item1))
                    Conditions.Add(i.Item1, Conditions.Count);
                if (!Operations.ContainsKey(i.Item2))
                    Operations.Add(i.Item2, Operations.Count);
            }

            _DecisionTable = new bool[Conditions.Count, Operations.Count];
            foreach (var i in status)
            {
                _DecisionTable[Conditions[i.Item1], Operations[i.Item2]] = true;
            }
        }

        public bool Convertable(C t1,O t2)
        {
            // Unknown keys answer false instead of throwing.
            if (!Conditions.ContainsKey(t1) || !Operations.ContainsKey(t2))
                return false;
            return _DecisionTable[Conditions[t1], Operations[t2]];
        }
    }
}
