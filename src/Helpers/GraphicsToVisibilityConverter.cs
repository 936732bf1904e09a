using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ScoreboardRENNOBEXStats.Helpers
{
    /// <summary>
    /// Visible when the overlay named now (MainViewModel.Graphics) is the one named by the parameter.
    /// </summary>
    public class GraphicsToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Equals(value, parameter) ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
