/*
 * Maps a signal strength value to between 0 and 4 segments for a one-way WPF binding. ConvertBack
 * throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    public class SignalStrengthToSegmentsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes 0, while negative or non-numeric input throws. For example, 50 gives
            // two segments and 76 or above gives four.
            var converted = System.Convert.ToUInt32(value);

            if (converted == 0) return 0;
            if (converted < 26) return 1;
            if (converted < 51) return 2;
            if (converted < 76) return 3;
         
            return 4;
        }

        [ExcludeFromCodeCoverage]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
