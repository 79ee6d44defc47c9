/*
 * Gives a WPF binding a Boolean that is false only for a MediaFile whose FileType is Folder. Null
 * and non-MediaFile values give true. ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    public class MediaFileTypeToAnimationBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = value as MediaFile;
            if (converted == null) return true;
            return (converted.FileType == FileTypes.Folder) ? false : true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
