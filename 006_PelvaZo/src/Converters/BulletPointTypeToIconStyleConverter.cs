/*
 * Maps a bullet-point kind to an icon entry looked up by key in the application-wide resources, so
 * each bullet in a bound list gets the icon for its type.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using PelvaZo.Services.Iris.Models.ControlStatementChain;

namespace PelvaZo.Converters
{
    public class BulletPointTypeToIconStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BulletPointType type;
            // Any value that is not a BulletPointType, null included, gets the security icon
            // instead of an exception.
            if (value is BulletPointType bulletPointType)
            {
                type = bulletPointType;
            }
            else
            {
                return Application.Current.Resources["IconSecurity"];
            }

            // Unlisted enum members share the security icon with SecurityBullet; for example,
            // WebProtectionBullet resolves the key IconEyeCrossed.
            var resourceStyle = type switch
            {
                BulletPointType.RtpBullet => "IconRTP",
                BulletPointType.PrivacyBullet => "IconPrivacy",
                BulletPointType.IdentityBullet => "IconIdentity",
                BulletPointType.SecurityBullet => "IconSecurity",
                BulletPointType.WebProtectionBullet => "IconEyeCrossed",
                _ => "IconSecurity"
            };

            return Application.Current.Resources[resourceStyle];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
