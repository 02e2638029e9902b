/*
 * Maps each exclusion kind to its localized name through TranslationService, so exclusion entries
 * can show what kind of item they exclude.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Services;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class CommonExclusionTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast with no check, so it must be a CommonExclusionType. Translation
            // keys do not always match member names: Ip reads IPAddress. Kinds outside this list
            // render as an empty string.
            string exclusionType = ((CommonExclusionType)value) switch
            {
                CommonExclusionType.Application => TranslationService.GetValue("Application"),
                CommonExclusionType.Ip => TranslationService.GetValue("IPAddress"),
                CommonExclusionType.Website => TranslationService.GetValue("Website"),
                CommonExclusionType.Folder => TranslationService.GetValue("Folder"),
                CommonExclusionType.File => TranslationService.GetValue("File"),
                CommonExclusionType.Exploit => TranslationService.GetValue("Exploit"),
                CommonExclusionType.Hash => TranslationService.GetValue("Hash"),
                CommonExclusionType.ApplicationWebProcess => TranslationService.GetValue("ApplicationWebProcess"),
                _ => "",
            };

            return exclusionType;
        }

        /// <summary>
        /// Going back passes the value through unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
