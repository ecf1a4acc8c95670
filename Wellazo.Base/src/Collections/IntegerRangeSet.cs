/*
 * In is true only when every range, cast to IntegerRange, accepts v and len; null Ranges gives
 * false.
 */
using System;

namespace Wellazo.Collections {
  public class IntegerRangeSet:RangeSet<Int32> {

    public bool In(int v, int len) {
      if (Ranges == null) {
        return false;
      }
      foreach (var r in Ranges) {
        if (!((IntegerRange)r).In(v,len)) {
          return false;
        }
      }
      return true;
    }
  }
}
