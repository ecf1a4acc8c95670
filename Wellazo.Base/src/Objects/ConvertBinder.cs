namespace Wellazo.Objects;

using System;
using System.Linq.Expressions;

/// <summary>
/// Binds a member of R to the value an expression computes on a T.
/// </summary>
public class ConvertBinder<T, R>
{
    public ConvertBinder(Expression<Func<R, object>> member, Expression<Func<T, object>> expression)
    {
        Member = member;
        Expression = expression;
    }

    public Expression<Func<R, object>> Member { get; }

    public Expression<Func<T, object>> Expression { get; }
}
