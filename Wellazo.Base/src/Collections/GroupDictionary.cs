/*
 * Maps each key to a list of values, creating the list on first Add.
 */
using System.Collections.Generic;

namespace Wellazo.Collections {
  public class GroupDictionary<T,U>:Dictionary<T,ICollection<U>> {
    public void Add(T key, U value) {
      if (!this.ContainsKey(key)) {
        Add(key, new List<U>());
      }
      this[key].Add(value);
    }
  }
}
