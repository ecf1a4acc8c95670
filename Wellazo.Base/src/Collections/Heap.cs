/*
 * A ring buffer of bytes read in first-in, first-out order: tail is the slot of the oldest byte
 * and front the slot of the newest, with front -1 meaning empty. Pushes write after front, while
 * Pop and Peek advance tail; both wrap through the Tail and Front setters, which subtract the
 * buffer length once. Bulk pushes that do not fit either fail or, with AutoResize, copy the live
 * bytes to the front of a buffer doubled until they fit.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Wellazo.Collections {
  public class Heap:IHeap<byte> {
    byte[] buffer;
    int tail;
    public byte this[int idx] {
      get {
        if (idx >= Count)
          throw new OverflowException();
        return buffer[(idx + tail >= buffer.Length) ? idx + tail - buffer.Length : idx + tail];
      }
      set {
        if (idx >= Count)
          throw new OverflowException();
        buffer[(idx + tail >= buffer.Length) ? idx + tail - buffer.Length : idx + tail] = value;
      }
    }
    public bool AutoResize { get; private set; }
    public bool Pop(out byte e) {
      var v = Pop();
      // An empty buffer gives e = 0 and false.
      e = v.GetValueOrDefault();
      return v != null;

    }


    public int Tail { get { return tail; } private set { tail = (value >= buffer.Length) ? value - buffer.Length : value; } }
    int front = -1;
    public int Front { get { return front; } private set { front = (value >= buffer.Length) ? value - buffer.Length : value; } }
    public Heap(int size= 1024, bool autoResize =true) {
      buffer = new byte[size];
      this.AutoResize = autoResize;
    }

    public int Count {
      get {
        if (-1 == front)
          return 0;
        if (front < tail)
          return front + buffer.Length - tail + 1;

        return front - tail + 1;
      }
    }
    public byte? Pop() {
      if (-1 == front)
        return null;
      if (front == tail) {
        var last = buffer[tail];
        // Taking the last byte resets front to -1 and tail to 0 rather than advancing tail.
        Clear();
        return last;
      }
      return buffer[Tail++];
    }

    public bool IsReadOnly => false;

    public bool Push(byte item) {
      // Single-byte pushes never grow the buffer; a full buffer returns false.
      if (Count == buffer.Length)
        return false;
        buffer[++Front] = item;
      return true;
    }

    public void Clear() {
      front = -1;
      tail = 0;
    }

    public bool Push(byte[] items, int offset = 0, int len =-1) {
      if (len == -1)
        len = items.Length - offset;
      var size = buffer.Length;
      var cnt = Count;
      // True when len exceeds the free bytes, the buffer length minus Count.
      var needAdjust = len > buffer.Length - cnt;
      if (!AutoResize) {
        if (needAdjust)  
          return false;
      }


      int l;
      int s;
      do {
        l = len;
        s = size;
        size = s << 1;
      } while (l >= size - cnt);
      if (needAdjust) {
        Resize(size);
        Array.Copy(items, offset, buffer, cnt, len);
        Tail = 0;
        Front = cnt+len-1;
      }
      else {
        var size2 = buffer.Length -Front - 1;
        // When the data wraps, the free gap before tail is contiguous and one copy is enough;
        // otherwise bytes past the end go to slot 0. With 16 bytes, tail 5, front 12 and len 6,
        // three bytes go to 13..15 and three to 0..2, and Front becomes 18 - 16 = 2.
        if (size2 >= len || Front < Tail) {
          Buffer.BlockCopy(items, offset, buffer, Front + 1, len);
        }
        else {
          Buffer.BlockCopy(items, offset, buffer, Front + 1, size2);
          Buffer.BlockCopy(items, offset+size2, buffer, 0, len - size2);
        }
        Front += len;
      }

      return true;
    }

    protected bool Resize(int size) {
      var tmp = new byte[size];
      if (Front >= Tail) {
        Array.Copy(buffer, Tail, tmp, 0, Front - Tail + 1);
      }
      else {
        if (Front < Tail) {
          Buffer.BlockCopy(buffer, Tail, tmp, 0, buffer.Length - Tail);
          Buffer.BlockCopy(buffer, 0, tmp, buffer.Length - Tail, Front + 1);
        }
      }
      buffer = tmp;
      return true;
    }

    public byte[] Pop(int len) {
      
      var dt = Top(len);
      // Taking every byte clears the buffer rather than moving tail.
      if (dt.Length == Count)
        Clear();
      else
        Tail += dt.Length;
      return dt;

    }

    public void Peek(int len) {
      if (len >= Count) {
        Clear();
        return;
      }
      Tail += len;
    }

    public byte[] Top(int len) {
      if (len ==0)
        return new byte[0];
      var result = new byte[(len > Count) ? Count : len];
      var size2 = buffer.Length - Tail;
      if (Front < Tail) {
        if (result.Length > size2) {
          Array.Copy(buffer, Tail, result, 0, size2);
          Array.Copy(buffer, 0, result,size2, result.Length-size2);
        }
        else {
          Array.Copy(buffer, Tail, result, 0, result.Length);
        }
      }
      else {
        Array.Copy(buffer, Tail, result, 0, result.Length);
      }
      return result;
    }

    public IEnumerator<byte> GetEnumerator() {
      // Enumerates a copy made by Top, so later pushes or pops do not change it.
      return ((IEnumerable<byte>)Top(Count)).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
