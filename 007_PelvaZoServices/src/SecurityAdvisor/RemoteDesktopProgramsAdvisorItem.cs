/*
 * Builds the remote-desktop advisor item's translated description from its ignored flag, its state
 * and a program count. The ignored and not-ok texts are format strings filled with Count, while
 * the On text takes no argument. Setting Count raises a Description change so the text is read
 * again.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.SecurityAdvisor
{
    internal class RemoteDesktopProgramsAdvisorItem : SecurityAdvisorItem
    {
        private int _count;

        public RemoteDesktopProgramsAdvisorItem(Action<SecurityAdvisorItem> updateItem, Action resolveItemAction)
            : base(Core.SecurityAdvisorEnums.MonitoredItem.RemoteDesktop, updateItem, resolveItemAction) { }

        public override string Description
        {
            get
            {
                if (Ignored)
                {
                    return string.Format(TranslationService.GetValue("RemoteDesktopProgramsIgnored"), Count);
                }

                // Only On counts as fine; Off or any other state falls through to the not-ok text.
                if (State == Core.SecurityAdvisorEnums.ItemState.On)
                {
                    return TranslationService.GetValue("RemoteDesktopProgramsOk");
                }

                return string.Format(TranslationService.GetValue("RemoteDesktopProgramsNotOk"), Count);
            }
        }

        public int Count
        {
            get => _count;
            set
            {
                _count = value;
                RaisePropertyChanged(nameof(Description));
            }
        }
    }
}
