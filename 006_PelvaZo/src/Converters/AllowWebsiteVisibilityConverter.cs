/*
 * Shows an element only for history items from a website-block report whose proposed exclusion is
 * a website or an IP address; every other value, null included, collapses it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Models;

namespace PelvaZo.Converters
{
	internal class AllowWebsiteVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null ParentReport fails the property pattern, so the element stays collapsed.
			if (value is HistoryItemDataModel { ParentReport.Type: _CCHistoryLogType.WEBSITE_BLOCK } model
			    && model?.PossibleExclusionType is CommonExclusionType.Website or CommonExclusionType.Ip)
			{
				return Visibility.Visible;
			}
			return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}
}
