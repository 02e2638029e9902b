/*
 * Turns the theft-protection item's ignored flag, state and activation outcome into translated
 * Description and Information texts. Both getters check Ignored first and then State. Only the On
 * state looks at Success, which two private helpers map to resource keys. Setting Success raises
 * change notifications for both texts so that bound views read them again.
 */
namespace PelvaZo.Services.SecurityAdvisor
{
    internal class IDTPActivationTrustedAdvisorItem : SecurityAdvisorItem
    {
        /// <summary>
        /// Only read when State is On; any value other than Activated gives the pending texts.
        /// </summary>
        private IDTPActivationAdvisorItemSuccess _success;

        public IDTPActivationTrustedAdvisorItem(Action<SecurityAdvisorItem> updateItem, Action resolveItemAction)
            : base(Core.SecurityAdvisorEnums.MonitoredItem.TheftProtection, updateItem, resolveItemAction) { }

        public override string Description
        {
            get
            {
                if (Ignored)
                {
                    return TranslationService.GetValue("IDTPActivationIgnored");
                }

                // A State other than On or Off falls back to the ignored text, the same text used
                // when Ignored is set.
                switch (State)
                {
                    case Core.SecurityAdvisorEnums.ItemState.On:
                        return TranslationService.GetValue(GetSucccessDescriptionKey());
                    case Core.SecurityAdvisorEnums.ItemState.Off:
                        return TranslationService.GetValue("IDTPActivationProblem");
                    default:
                        return TranslationService.GetValue("IDTPActivationIgnored");
                }
            }
        }

        public override string Information
        {
            get
            {
                if (Ignored)
                {
                    return TranslationService.GetValue("IDTPActivationIgnoredInformation");
                }
                switch (State)
                {
                    case Core.SecurityAdvisorEnums.ItemState.On:
                        return TranslationService.GetValue(GetSucccessInformationKey());
                    case Core.SecurityAdvisorEnums.ItemState.Off:
                        return TranslationService.GetValue("IDTPActivationProblemInformation");
                    default:
                        return TranslationService.GetValue("IDTPActivationIgnoredInformation");
                }
            }
        }

        public IDTPActivationAdvisorItemSuccess Success
        {
            get => _success;
            // Both texts depend on Success, so each one gets its own notification; the field is
            // written first so handlers read the new value.
            set
            {
                _success = value;
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(Information));
            }
        }

        /// <summary>
        /// Maps Success to a description key; Pending and any value other than Activated share the
        /// pending key.
        /// </summary>
        private string GetSucccessDescriptionKey()
        {
            switch (Success)
            {
                case IDTPActivationAdvisorItemSuccess.Activated:
                    return "IDTPActivationActivated";
                case IDTPActivationAdvisorItemSuccess.Pending:
                    return "IDTPActivationPending";
                default:
                    return "IDTPActivationPending";
            }
        }

        /// <summary>
        /// Same mapping as the description helper, but to the matching Information keys.
        /// </summary>
        private string GetSucccessInformationKey()
        {
            switch (Success)
            {
                case IDTPActivationAdvisorItemSuccess.Activated:
                    return "IDTPActivationActivatedInformation";
                case IDTPActivationAdvisorItemSuccess.Pending:
                    return "IDTPActivationPendingInformation";
                default:
                    return "IDTPActivationPendingInformation";
            }
        }
    }
}
