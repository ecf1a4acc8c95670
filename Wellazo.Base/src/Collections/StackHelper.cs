using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// StackHelper是用于扩展 <see cref="Stack"/>的静态类型。
    /// 这个类提供了扩展方法： <see cref="Pop<T>(Stack<T>, int)"/>
    /// </summary>
    public static class StackHelper
    {
 
        /// <summary>
        /// 从栈顶依次弹出元素，并返回带有相同个数的顶元素的拷贝
        /// </summary>
        /// <typeparam name="T">拷贝的类型</typeparam>
        /// <param name="stack">操作栈</param>
        /// <param name="count">弹出的数量</param>
        /// <returns>带有顶端元素的数组</returns>
        public static T[] Pop<T>(this Stack<T> stack, int count)
        {
            // Clamps count to the stack size, so asking for more than is present returns only what
            // the stack holds.
            var temp = count > stack.Count ? stack.Count : count;
            var elems = new T[temp];
            // Fills the array from the end, so index 0 holds the deepest popped element and the
            // last slot holds the former top.
            while (temp > 0)
                elems[--temp] = stack.Pop();
            return elems;
        }
    }
}
