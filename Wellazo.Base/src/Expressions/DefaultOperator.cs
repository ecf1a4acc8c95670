using System;
using Wellazo.Attributes;

namespace Wellazo.Expressions
{
    /// <summary>
    /// The operators of GeneralOperator over values of T: bool values use the logical meaning of
    /// &amp;, |, ^ and ~, other values are computed as numbers.
    /// </summary>
    public class DefaultOperator
    {
        public static IOperator GetOperator<T>(GeneralOperator op)
        {
            return new DefaultOperator<T>(op);
        }
    }

    public class DefaultOperator<T> : DefaultOperator, IOperator<T>
    {
        public GeneralOperator Operator { get; private set; }

        public DefaultOperator(GeneralOperator op)
        {
            Operator = op;
            Symbol = op.Attribute<EnumStringAttribute>()?.Text;
            Priority = op.Attribute<PriorityAttribute>()?.Priority ?? 0;
            ComputePriority = Priority;
        }

        public bool RaisePriority { get; set; }

        public int ComputePriority { get; set; }

        public string Symbol { get; set; }

        public int Priority { get; private set; }

        /// <summary>
        /// Brackets take no operands, Not takes one, the others two.
        /// </summary>
        public int OperandCount => Operator == GeneralOperator.LeftBracket || Operator == GeneralOperator.RightBracket ? 0 : Operator == GeneralOperator.Not ? 1 : 2;

        public bool IsFinished { get; private set; }

        public T Execute(params object[] values)
        {
            IsFinished = true;
            if (typeof(T) == typeof(bool))
            {
                bool x = Convert.ToBoolean(values[0]);
                switch (Operator)
                {
                    case GeneralOperator.Not: return (T)(object)!x;
                    case GeneralOperator.And: return (T)(object)(x & Convert.ToBoolean(values[1]));
                    case GeneralOperator.Or: return (T)(object)(x | Convert.ToBoolean(values[1]));
                    case GeneralOperator.Xor: return (T)(object)(x ^ Convert.ToBoolean(values[1]));
                    case GeneralOperator.Equal: return (T)(object)(x == Convert.ToBoolean(values[1]));
                }
                throw new InvalidOperationException(Symbol);
            }
            double a = Convert.ToDouble(values[0]);
            double b = OperandCount > 1 ? Convert.ToDouble(values[1]) : 0;
            double r;
            switch (Operator)
            {
                case GeneralOperator.Add: r = a + b; break;
                case GeneralOperator.Sub: r = a - b; break;
                case GeneralOperator.Mulity: r = a * b; break;
                case GeneralOperator.Divide: r = a / b; break;
                case GeneralOperator.And: r = (long)a & (long)b; break;
                case GeneralOperator.Or: r = (long)a | (long)b; break;
                case GeneralOperator.Xor: r = (long)a ^ (long)b; break;
                case GeneralOperator.Not: r = ~(long)a; break;
                case GeneralOperator.Equal: r = a == b ? 1 : 0; break;
                default: throw new InvalidOperationException(Symbol);
            }
            return (T)Convert.ChangeType(r, typeof(T));
        }
    }
}
