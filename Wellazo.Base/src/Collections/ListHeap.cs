/*
 * A List used as a queue: Push appends at the end, while Pop and Peek remove from index 0, so
 * elements leave in arrival order. Each of these methods locks on the instance itself; the
 * inherited List members take no lock.
 */
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections
{
    /// <summary>
    /// 堆结构常用于存储一类的强类型相同，数量可变的异步计算任务，通过异步计算和下载体现。
    /// </summary>
    public class ListHeap<T> : List<T>, IHeap<T>
    {
        // 在这个结构中，List支持的索引功能是不需要的。
        // 所有元素都是通过插入，移除和构造实现的。
        // 可以理解为双端表。
        public int Tail
        {
            get
            {
                // Tail reports 0, the index that Pop and Peek read from, and Front reports Count,
                // the index at which Push appends.
                return 0;
            }
        }

        public int Front
        {
            get
            {
                return Count;
            }
        }

        /// <summary>
        /// Discards len elements from the front without returning them; RemoveRange throws when len
        /// exceeds Count.
        /// </summary>
        public void Peek(int len)
        {
            lock (this)
            {
                RemoveRange(0, len);
            }
        }

        public bool Pop(out T e)
        {
            lock (this)
            {
                if (Count > 0)
                {
                    e = this[0];
                    RemoveAt(0);
                    return true;
                }
                else
                {
                    e = default(T);
                    return false;
                }
            }
        }

        public T[] Pop(int len)
        {
            lock (this)
            {
                // Take stops at Count, but RemoveRange throws ArgumentException for a larger len,
                // so len must not exceed Count.
                var s = this.Take(len).ToArray();
                RemoveRange(0, len);
                return s;
            }

        }

        public bool Push(T elem)
        {
            lock (this)
            {
                Add(elem);
            }
            return true;
        }

        public bool Push(T[] items, int offset = 0, int len = -1)
        {
            lock (this)
            {
                // A negative len means everything from offset on; e.g. items {a, b, c, d} with
                // offset 1 and len 2 append b and c, and Skip and Take do not throw for
                // out-of-range values.
                AddRange(len < 0 ? items.Skip(offset) : items.Skip(offset).Take(len));
            }
            return true;
        }
    }
}
