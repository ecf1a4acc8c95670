/*
 * Evaluates a list of operators and reference ids by feeding them, in order, to an
 * Interpreter<bool>, with each id replaced by its recorded result.
 */
using System.Collections.Generic;
using Wellazo.Expressions;

namespace Wellazo.Exams.Scores
{
    /// <summary>
    /// 条件表达式
    /// </summary>
    public class BooleanExpression
    {
        /// <summary>
        /// 获得结果值
        /// </summary>
        /// <param name="va">替换变量</param>
        /// <returns></returns>
        public bool Execute(IDictionary<int, bool> va)
        {
            Interpreter<bool> interpreter = new Interpreter<bool>();
            foreach (object o in this.Items)
            {
                if (o is GeneralOperator)
                {
                    var op = (GeneralOperator)o;
                    interpreter.Interpret(DefaultOperator.GetOperator<bool>(op) as IOperator<bool>);
                }
                else if (o is int)
                {
                    int j = (int)o;
                    // An id that was never recorded is skipped entirely rather than read as false.
                    if (va.ContainsKey(j))
                    {
                        interpreter.Interpret(va[j]);
                    }
                }
            }
            // The result is false when the interpreter produces no value.
            return interpreter.TryGetValue(out bool b1) && b1;
        }
        /// <summary>
        /// 项
        /// </summary>
        public IList<object> Items { get; private set; } = new List<object>();
        /// <summary>
        /// 操作符
        /// </summary>
        public IList<IOperator> Operators { get; private set; } = new List<IOperator>();

    }
}
