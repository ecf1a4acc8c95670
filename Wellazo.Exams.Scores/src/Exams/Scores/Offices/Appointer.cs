using System.Collections.Generic;
using System.Linq;
namespace Wellazo.Exams.Scores.Offices
{
    /// <summary>
    /// 评分器
    /// </summary>
    public class Appointer
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Res;

        /// <summary>
        /// 不计分的引用ID
        /// </summary>
        public int? RefrenceIdWithNotScore { get; set; } = null;

        /// <summary>
        /// 比较布尔表达式
        /// </summary>
        public BooleanExpression Expression { get; set; } = null;

        /// <summary>
        /// 复杂表达式的引用ID 
        /// </summary>
        public string RefrenceIdUsed { get; set; }
        /// <summary>
        /// 该评分器的文本
        /// </summary>
        public string Text => string.Concat(this.Lines);
        /// <summary>
        /// 规则名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 对象名称
        /// </summary>
        public string ObjectName { get; set; }
        /// <summary>
        /// 规则权重
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorInfo { get; set; } = string.Empty;
        /// <summary>
        /// 对应的位置
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 上级评分器
        /// </summary>
        public Appointer Parent { get; set; }
        /// <summary>
        /// 子评分器
        /// </summary>
        public List<Appointer> SubAppointers { get; set; } = new List<Appointer>();
        /// <summary>
        /// 规则体
        /// </summary>
        public List<string> Lines { get; set; } = new List<string>();
        /// <summary>
        /// 属性
        /// </summary>
        public List<string> Attributes { get; set; } = new List<string>();
    }
}
