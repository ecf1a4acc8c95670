using System.Collections.Generic;

namespace Wellazo.Expressions
{
    /// <summary>
    /// Evaluates an infix expression fed item by item: values and operators in reading order,
    /// brackets included. Operators of higher Priority bind tighter; ~ is a prefix operator.
    /// </summary>
    public class Interpreter<T>
    {
        private readonly Stack<T> values = new Stack<T>();

        private readonly Stack<IOperator<T>> operators = new Stack<IOperator<T>>();

        /// <summary>
        /// Set when an operator lacked operands or a bracket was unbalanced.
        /// </summary>
        private bool failed;

        public void Interpret(T value)
        {
            values.Push(value);
        }

        public void Interpret(IOperator<T> op)
        {
            if (op == null) { failed = true; return; }
            if (op.OperandCount == 0)
            {
                // A left bracket waits on the stack; a right bracket computes back to it.
                if (op.Symbol != ")") { operators.Push(op); return; }
                while (operators.Count > 0 && operators.Peek().OperandCount != 0) { Apply(operators.Pop()); }
                if (operators.Count == 0) { failed = true; } else { operators.Pop(); }
                return;
            }
            // Prefix operators wait for their operand; binary ones first compute what binds at
            // least as tight on their left.
            if (op.OperandCount == 2)
            {
                while (operators.Count > 0 && operators.Peek().OperandCount != 0 && operators.Peek().ComputePriority >= op.ComputePriority) { Apply(operators.Pop()); }
            }
            operators.Push(op);
        }

        private void Apply(IOperator<T> op)
        {
            if (values.Count < op.OperandCount) { failed = true; values.Clear(); return; }
            var args = new object[op.OperandCount];
            for (int i = op.OperandCount - 1; i >= 0; i--) { args[i] = values.Pop(); }
            values.Push(op.Execute(args));
        }

        /// <summary>
        /// Computes what is left; false when no single value results.
        /// </summary>
        public bool TryGetValue(out T value)
        {
            while (operators.Count > 0)
            {
                var op = operators.Pop();
                if (op.OperandCount == 0) { failed = true; continue; }
                Apply(op);
            }
            value = values.Count == 1 && !failed ? values.Peek() : default(T);
            return values.Count == 1 && !failed;
        }
    }
}
