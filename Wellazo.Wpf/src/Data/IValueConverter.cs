/*
 * Adds typed overloads beside WPF's untyped IValueConverter, with fixed source type S, target type
 * T and parameter type P.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Runtime.Remoting;
using System.Globalization;

namespace Wellazo.Wpf.Data {
    public interface IValueConverter<S, T, P> : IValueConverter {
        T Convert(S v, P paramter, CultureInfo c);
        S ConvertBack(T v, P paramter, CultureInfo c);
    }
}
