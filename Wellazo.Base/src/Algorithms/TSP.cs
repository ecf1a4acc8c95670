/*
 * Builds a route greedily from a weight matrix. From the start vertex it keeps moving to the
 * cheapest unvisited vertex reachable by a non-negative weight, and adds that weight to value.
 * Traval takes the vertex count from the matrix's first dimension and returns the visit order as
 * an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Algorithms
{
    /// <summary>
    /// 带权的优化实现
    /// </summary>
    public class TSP
    {
        /// <summary>
        /// 用于测试的权数据,注意这个数据映射要是非负的，-1映射-1表示为不可通行而非双向。
        /// </summary>
        public double[,] Weight { get; set; }
        /// <summary>
        /// 查找一个结果
        /// </summary>
        public int[] Traval(int no, out double value)
        {
            int all = Weight.GetLength(0);

            var result = BranchBound(no, all,out value);
            return result.ToArray();
        }

        /// <summary>
        /// 分支界限，这是算法的原型
        /// </summary>
        /// <param name="no">路径开始的顶点,对这个顶点进行了缺省输出和显式输出</param>
        /// <param name="count">待测路径的节点数量</param>
        private List<int> BranchBound(int no, int count, out double value)
        {
            value = 0;
            List<int> result = new List<int>();
            bool[] visited = new bool[count];
            result.Add(no);
            visited[no] = true;
            while (result.Count < count)
            {
                //选择一条最短可通路径
                int nerber = -1;
                //获得这个路径开始的下一个点，作为新点的输入开始
                for (int i = 0; i < count; i++)
                {
                    // Negative weights are impassable, and only a strictly smaller weight replaces
                    // the candidate, so ties keep the lower index; e.g. from vertex 0 with row {0,
                    // 5, -1, 2}, vertex 3 is picked at cost 2, since vertex 0 is already visited.
                    if (!visited[i] && Weight[no, i] >= 0 && (nerber < 0 || Weight[no, i] < Weight[no, nerber]))
                        nerber = i;
                }
                // If no unvisited vertex is reachable, the route stops early and holds fewer than
                // count vertices.
                if (nerber < 0)
                    break;
                result.Add(nerber);
                visited[nerber] = true;
                value += Weight[no, nerber];
                // The next search starts from the vertex just reached, so each step reads only
                // that vertex's row.
                no = nerber;
            }
       
            return result;
        }
    }
}
