/*
 * Saves and restores the main window's position, size, maximized state and device name inside the
 * ApplicationSettings model held by the ICymeTro instance. Reads return a cleaned-up copy or null.
 * Writes drop any layout whose size is not positive or whose values are not finite.
 */
using System;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Models;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Data.Services
{
    public class WindowLayoutService : IWindowLayoutService
    {
        private readonly ICymeTro _cymeTro;

        public WindowLayoutService(ICymeTro cymeTro)
        {
            _cymeTro = cymeTro;
        }

        public WindowLayout? GetCurrentWindowLayout()
        {
            // Null when there is no settings model or no saved layout.
            WindowLayout? windowLayout = _cymeTro.GetModel<ApplicationSettings>()?.WindowLayout;
            // A stored layout with an empty device name counts as absent, even though
            // SetCurrentWindowLayout does not check that field.
            if (windowLayout == null || string.IsNullOrEmpty(windowLayout.DeviceName) || !double.IsFinite(windowLayout.Top) || !double.IsFinite(windowLayout.Left)
                || !double.IsFinite(windowLayout.Width) || !double.IsFinite(windowLayout.Height))
            {
                return null;
            }

            // Negative stored sizes are flipped rather than rejected, so a width of -800 comes
            // back as 800. Returning a new object keeps callers from editing the stored settings
            // directly.
            var width = Math.Abs(windowLayout.Width);
            var height = Math.Abs(windowLayout.Height);

            return new WindowLayout
            {
                Top = windowLayout.Top,
                Left = windowLayout.Left,
                Width = width,
                Height = height,
                Maximized = windowLayout.Maximized,
                DeviceName = windowLayout.DeviceName
            };
        }

        public void SetCurrentWindowLayout(WindowLayout windowLayout)
        {
            // Ignore non-positive sizes and non-finite values
            if (windowLayout.Width <= 0 || windowLayout.Height <= 0 || !double.IsFinite(windowLayout.Top) || !double.IsFinite(windowLayout.Left)
                || !double.IsFinite(windowLayout.Width) || !double.IsFinite(windowLayout.Height))
            {
                // A NaN width passes the <= 0 test, so the IsFinite checks are still needed to
                // reject it.
                return;
            }

            _cymeTro.AddOrUpdate<ApplicationSettings>(settings =>
            {
                // Creates the layout on the first save, when the settings do not have one yet.
                settings.WindowLayout ??= new WindowLayout();
                settings.WindowLayout.Maximized = windowLayout.Maximized;
                settings.WindowLayout.Top = windowLayout.Top;
                settings.WindowLayout.Left = windowLayout.Left;
                settings.WindowLayout.Width = windowLayout.Width;
                settings.WindowLayout.Height = windowLayout.Height;
                settings.WindowLayout.DeviceName = windowLayout.DeviceName;
            });
        }
    }
}
