using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;

namespace Wellazo.ComponentModel
{
    public static class ComInvoker
    {
        /// <summary>
        /// Shared by all callers, so every read and add happens under a lock on this dictionary.
        /// </summary>
        private static IDictionary<string, object> cachedMehtod = new Dictionary<string, object>();

        public static U InvokeDynamic<T,U>(this T o,Expression<Func<T,U>> fun)
        {
            // The key joins the runtime type name with the body text, so one expression used on
            // different runtime types compiles separately.
            var key = o.GetType().FullName + fun.Body.ToString();
            Func<object, U> func;
            // Lookup and compile-then-add stay in one lock, so a key is never added twice.
            lock (cachedMehtod)
            {
                object value;
                if (cachedMehtod.TryGetValue(key, out value))
                {
                    func = value as Func<object, U>;
                }
                else
                {
                    // The rewritten lambda takes the runtime type, so it is wrapped in a lambda
                    // taking object that converts the argument before invoking it.
                    var m = (LambdaExpression)new ConvertParamterVistor(o).Visit(fun);
                    var p = Expression.Parameter(typeof(object));
                    func = Expression.Lambda<Func<object, U>>(Expression.Invoke(m, Expression.Convert(p, o.GetType())), p).Compile();
                    // The body text shows captured locals only as their closure, not their values,
                    // so a lambda that reads them is compiled again on each call instead of kept.
                    if (!key.Contains("value("))
                        cachedMehtod.Add(key,func);
                }
            }
            return func.Invoke(o);
        }
    }

    class ConvertParamterVistor : ExpressionVisitor
    {
        private ParameterExpression paramter
        {
            get;
            set; 
        }

        internal ConvertParamterVistor(object o)
        {
            paramter = Expression.Parameter(o.GetType());
        }


        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            // Rebinds the call by name to the runtime type, using the called method's
            // parameter types.
            var m = paramter.Type.GetMethod(node.Method.Name, Array.ConvertAll(node.Method.GetParameters(), pi => pi.ParameterType));
            return Expression.Call(paramter, m, node.Arguments);
        }

        protected override Expression VisitLambda<T>(Expression<T> node)
        {
            return Expression.Lambda(Visit(node.Body), paramter);
        }
    }
}
