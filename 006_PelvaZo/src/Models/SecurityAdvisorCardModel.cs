/*
 * Holds one security advisor card: the items monitored under it, a translated title, and a
 * completion status the UI binds to. Items come in through AddOrUpdateItem, which inserts in sort
 * order and skips a type already present, and leave through RemoveItem. Both then recompute
 * Complete, Visible and Status from the same counts. Those counts depend on the category given to
 * the constructor, because a Privacy card counts ignored items where other cards count non-ignored
 * ones.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services;
using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class SecurityAdvisorCardModel : BindableBase
    {
        private readonly MonitoredCategory _category;
        private bool _complete;
        private bool _visible;

        public SecurityAdvisorCardModel(MonitoredCategory category, MonitoredCard card)
        {
            _category = category;
            Card = card;
            Visible = false;
            Complete = false;
            MonitoredItems = new ObservableCollection<SecurityAdvisorItem>();
        }

        public ObservableCollection<SecurityAdvisorItem> MonitoredItems { get; set; }

        public MonitoredCard Card { get; }

        public string Name
        {
            get
            {
                switch (Card)
                {
                    case MonitoredCard.Scanner: return TranslationService.GetValue("ActiveProtection");
                    case MonitoredCard.Tray: return TranslationService.GetValue("GeneralSettings");
                    case MonitoredCard.Update: return TranslationService.GetValue("SoftwareUpdates");
                    case MonitoredCard.Scan: return TranslationService.GetValue("DeviceScans");
                    case MonitoredCard.Privacy: return TranslationService.GetValue("Onlineprivacy");
                    case MonitoredCard.Security: return TranslationService.GetValue("DeviceHealth");
                    // Any card value not listed above makes reading Name throw.
                    default: throw new System.NotImplementedException();
                }
            }
        }

        public string AutomationIdName => $"label{Card}";

        public string Status
        {
            get
            {
                var (complete, total) = this.GetCardCompletionValues();
                // The translated format string receives the completed count as {0} and the counted
                // total as {1}.
                return string.Format(TranslationService.GetValue("CompleteCardStatus"), complete, total);
            }
        }

        public string AutomationIdStatus => $"text{Card}Status";

        public string AutomationIdListItem => $"item{Card}";

        public bool Complete
        {
            get => _complete;
            set => SetProperty(ref _complete, value);
        }

        public bool Visible
        {
            get => _visible;
            set => SetProperty(ref _visible, value);
        }

        public void RemoveItem(SecurityAdvisorItem item)
        {
            MonitoredItems.Remove(item);

            UpdateStatus();
        }

        /// <summary>
        /// When an item of the same Type is already present, that item stays and the new one is
        /// dropped. The status is still recomputed, so any state changes on the existing object are
        /// reflected.
        /// </summary>
        public void AddOrUpdateItem(SecurityAdvisorItem item)
        {
            // Add the item only if one of its type is not already there
            if (MonitoredItems.All(monitoredItem => monitoredItem.Type != item.Type))
            {
                var comparer = Comparer<SecurityAdvisorItem>.Default;
                var i = 0;
                // Stops at the first item that does not compare lower than the new one, so the new
                // item goes before equal ones. Example: ranks [1, 3, 5] and new 4 give i = 2,
                // which makes [1, 3, 4, 5].
                while (i < MonitoredItems.Count && comparer.Compare(MonitoredItems[i], item) < 0)
                {
                    i += 1;
                }

                MonitoredItems.Insert(i, item);
            }

            UpdateStatus();
        }

        private void UpdateStatus()
        {
            var (complete, total) = this.GetCardCompletionValues();
            // A card with total 0, either empty or all unattended, reads as complete but is
            // hidden. With 2 of 3 done, Complete is false and Visible is true.
            Complete = complete == total;
            Visible = total > 0;
            // Status is computed when read, so its change has to be announced by hand.
            RaisePropertyChanged("Status");
        }

        private (int complete, int total) GetCardCompletionValues()
        {
            // Unattended items never count toward the total, and only NoErrors or Complete items
            // count as done. Example: in a non-Privacy card with one NoErrors item, one Unattended
            // item and one item in another state, none ignored, the result is (1, 2).
            var itemIgnored = _category == MonitoredCategory.Privacy;
            var complete = MonitoredItems.Count(
                item => (item.State == ItemState.NoErrors || item.State == ItemState.Complete)
                    && (itemIgnored ? item.Ignored : !item.Ignored)
            );
            var total = MonitoredItems.Count(
                item =>
                    (item.State != ItemState.Unattended)
                    && (itemIgnored ? item.Ignored : !item.Ignored)
            );
            return (complete, total);
        }
    }
}
