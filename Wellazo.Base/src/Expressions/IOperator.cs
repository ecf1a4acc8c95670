/*
 * Describes an operator's symbol, fixed and computed priority, operand count and finished state.
 */
namespace Wellazo.Expressions
{
    public interface IOperator
    {
        bool RaisePriority { get; set; }

        int ComputePriority { get; set; }

        string Symbol { get; set; }

        int Priority { get; }

        int OperandCount { get; }

        bool IsFinished { get; }
    }
}
