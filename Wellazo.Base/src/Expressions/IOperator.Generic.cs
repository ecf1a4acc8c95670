/*
 * Operator that computes a T from a variable list of operand objects.
 */
namespace Wellazo.Expressions
{
    public interface IOperator<T> : IOperator
    {
        T Execute(params object[] values);
    }
}
