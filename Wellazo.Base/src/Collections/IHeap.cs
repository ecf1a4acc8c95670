/*
 * Enumerable container contract with Front, Tail and Count, pushing one item or an array slice and
 * popping one or several.
 */
using System.Collections.Generic;

namespace Wellazo.Collections
{
    public interface IHeap<E>: IEnumerable<E>
    {
        int Tail { get; }
        int Front { get; }
        int Count { get; }

        bool Pop(out E e);

        bool Push(E elem);

        bool Push(E[] items,int offset=0,int len=-1);
        
        void Peek(int len);

        E[] Pop(int len);
    }
}
