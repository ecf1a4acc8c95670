/*
 * Stores items in a growable ring buffer: tail is the slot of the first item, head the slot of the
 * last, and head -1 marks an empty list. Add and Append write after head and wrap to slot 0. When
 * the items would not fit, they move the live items to the front of a larger array and reset tail
 * to 0. Count, the indexer, Contains and enumeration all read the tail-to-head span, taking it in
 * two pieces when it wraps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections {
  public class ArrayList<T>:IList<T>
  {
    /// <summary>
    /// Starts with 16 slots; Add doubles the array when every slot is in use.
    /// </summary>
    private T[] _array =new T[16];
    public T this[int index] {
      get {
        if (index >= Count) {
          throw new ArgumentOutOfRangeException();
        }
        // The logical index is offset by tail and folded back by one array length once it runs
        // past the end.
        var i = tail + index;
        return _array[ i>_array.Length ?  i-_array.Length : i];
      }

      set {
        if (index >= Count) {
          throw new ArgumentOutOfRangeException();
        }
        var i = tail + index;
       _array[i> _array.Length ? i - _array.Length : i] = value;
      }
    }
    private int head = -1;
    private int tail = 0;
    bool headBefore { get { return head < tail; } }
    public int Count {
      get {
        if(head != -1) {
          if (headBefore) {
            // Wrapped span: with 16 slots, tail 14 and head 1 this gives 1 + 16 - 14 + 1 = 4
            // items, in slots 14, 15, 0 and 1.
            return (head + _array.Length - tail +1 ); 
          }
          return (head - tail)+1  ;
        }
        return 0;
      }
    }


    public bool IsReadOnly => false;

    public void Add(T item) {
      var next = (head + 1)==_array.Length ? 0 : head + 1;
      // The next slot reaching tail means every slot is in use.
      if (head != -1 && next == tail)
      {
        var a2 = new T[_array.Length << 1];
        // The two copies unroll the ring into a2 in logical order, tail segment first, so the new
        // item lands at the old length, right after the last moved item.
        Array.Copy(_array, tail, a2, 0, _array.Length-tail);
        Array.Copy(_array, 0, a2, _array.Length - tail, tail);
        // copy new to new array
        a2[_array.Length] = item;
        head = _array.Length;
        tail = 0;
        _array = a2;
      }
      else {
        head = next;
        _array[head] = item;
      }
    }
    
   public void Clear() {
      head = -1;
    }

    public bool Contains(T item) {

      if (head == -1) {
        return false;
      }
      if (headBefore) {
        return _array.Skip(tail).Contains(item) || _array.Take(head + 1).Contains(item);
      }
      return _array.Skip(tail).Take(head - tail +1).Contains(item);
    }

    public void CopyTo(T[] array, int arrayIndex) {
      if (head == -1) {
        return;
      }
      if (headBefore) {
        Array.Copy(_array, 0, array, arrayIndex, head+1);
        Array.Copy(_array, tail, array, arrayIndex+head+1, _array.Length-tail+1);
      }
      else {
        Array.Copy(_array, tail, array, arrayIndex, head - tail +1);
      }
    }


    public IEnumerator<T> GetEnumerator() {
      if (head == -1) {
        return new List<T>().GetEnumerator();
      }
      if (headBefore) {
        return _array.Skip(tail).Union(_array.Take(head + 1)).GetEnumerator();
      }
      return _array.Skip(tail).Take(head - tail +1 ).GetEnumerator();
    }

    public int IndexOf(T item) {
      var e = this.GetEnumerator();
      var i = 0;
      while (e.MoveNext()) {
        if (e.Current.Equals(item) ) {
          return i;
        }
        i++;
      }
      return -1;
    }

    public void Insert(int index, T item) {
      var cnt = Count;
      var size = _array.Length;
    }

    public bool Remove(T item) {
      return true;
    }

    public bool Append(T[] datas, int offset, int len) {
      // Capacity starts at the current array length and doubles until it holds Count+len. For
      // example, length 16, Count 10 and len 10 give 16, 32.
      var newLen = len + Count;
      var size = _array.Length;
      if (size < newLen) {
        while (size < newLen) {
          size <<= 1;
        }

        var a2 = new T[size];
        CopyTo(a2, 0);
        Array.Copy(datas, offset, a2, Count, len);
        _array = a2;
        tail = 0;
        head = newLen - 1;
      }
      else {
        // When the span wraps, the free slots form one run from head + 1 up to tail, so a single
        // copy is enough.
        if (headBefore) {
          Array.Copy(datas, offset, _array, head+1, len);
        }
        else {
          // Room runs from head + 1 to the array end, and the rest wraps to slot 0. With 16 slots,
          // tail 4, head 13 and len 5, two items go to slots 14 and 15 and three to slots 0
          // through 2, and head becomes 18 % 16 = 2.
          var size2 = Math.Min(_array.Length - head-1, len);
          var ll = len - size2;
          if (size2 > 0) {
            Array.Copy(datas, offset, _array, head + 1, size2);
          }

          if (ll > 0) {
            Array.Copy(datas, offset + size2, _array, 0, ll);
          }

        }
        head = (head + len) % _array.Length;
      }

      return true;
    }

    public void RemoveAt(int index) {
      throw new NotSupportedException();
    }

    public void Remove(int start, int len) {
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
