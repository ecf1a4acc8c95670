/*
 * Gives implementers one read-write property of type T.
 */
using System.Windows;

namespace Wellazo.Wpf {
    public interface IPersistentDependencyObject<T> {
        T PersistentObject { get; set; }
    }
}
