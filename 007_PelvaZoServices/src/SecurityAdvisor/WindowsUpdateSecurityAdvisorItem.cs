/*
 * Translates the Windows Updates advisor item's ignored flag, state and error reason into a
 * description text. When State is Off, a private helper picks the resource key from Error. Setting
 * Error raises change notifications for the description and information texts.
 */
namespace PelvaZo.Services.SecurityAdvisor
{
    internal class WindowsUpdateSecurityAdvisorItem : SecurityAdvisorItem
    {
        /// <summary>
        /// Read only by the key helper, so it changes the description only when State is Off.
        /// </summary>
        private WindowsUpdatesAdvisorItemError _error;

        public WindowsUpdateSecurityAdvisorItem(Action<SecurityAdvisorItem> updateItem, Action resolveItemAction)
            : base(Core.SecurityAdvisorEnums.MonitoredItem.WindowsUpdates, updateItem, resolveItemAction) { }

        public override string Description
        {
            get
            {
                if (Ignored)
                {
                    return TranslationService.GetValue("WindowsUpdatesIgnored");
                }

                // States that are not listed share the ignored text; Error matters only in the Off
                // branch.
                switch (State)
                {
                    case Core.SecurityAdvisorEnums.ItemState.On:
                        return TranslationService.GetValue("WindowsUpdatesOn");
                    case Core.SecurityAdvisorEnums.ItemState.Off:
                        return TranslationService.GetValue(GetErrorProblemKey());
                    default:
                        return TranslationService.GetValue("WindowsUpdatesIgnored");
                }
            }
        }

        public WindowsUpdatesAdvisorItemError Error
        {
            get => _error;
            set
            {
                _error = value;
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(Information));
            }
        }

        /// <summary>
        /// Maps each of the three listed errors to its own key; any other value falls back to the
        /// generic off text.
        /// </summary>
        private string GetErrorProblemKey()
        {
            switch (Error)
            {
                case WindowsUpdatesAdvisorItemError.RebootRequired:
                    return "WindowsUpdatesRebootRequired";
                case WindowsUpdatesAdvisorItemError.NoUpdateInLast30Days:
                    return "WindowsUpdatesNoUpdates";
                case WindowsUpdatesAdvisorItemError.UpdatesServiceProblem:
                    return "WindowsUpdatesServiceProblem";
                default:
                    return "WindowsUpdatesOff";
            }
        }
    }
}
