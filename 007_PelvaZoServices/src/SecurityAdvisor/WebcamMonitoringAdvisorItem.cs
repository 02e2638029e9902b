/*
 * Produces the webcam-monitoring advisor item's translated description from its ignored flag, its
 * state and a count, and raises a Description change whenever Count is set.
 */
namespace PelvaZo.Services.SecurityAdvisor
{
    internal class WebcamMonitoringAdvisorItem : SecurityAdvisorItem
    {
        private int _count;

        public WebcamMonitoringAdvisorItem(Action<SecurityAdvisorItem> updateItem, Action resolveItemAction)
            : base(Core.SecurityAdvisorEnums.MonitoredItem.WebcamMon, updateItem, resolveItemAction) { }

        public override string Description
        {
            get
            {
                if (Ignored)
                {
                    return string.Format(TranslationService.GetValue("WebcamMonitoringIgnored"));
                }

                // Any state other than On, not only Off, gets the not-ok text, with Count inserted
                // as its first format argument.
                if (State == Core.SecurityAdvisorEnums.ItemState.On)
                {
                    return TranslationService.GetValue("WebcamMonitoringOk");
                }

                return string.Format(TranslationService.GetValue("WebcamMonitoringNotOk"), Count);
            }
        }

        public int Count
        {
            get => _count;
            set
            {
                // Stored before notifying, so listeners that read Description see the new count.
                _count = value;
                RaisePropertyChanged(nameof(Description));
            }
        }
    }
}
