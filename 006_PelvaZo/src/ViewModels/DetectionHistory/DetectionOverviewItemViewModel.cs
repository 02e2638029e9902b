/*
 * Holds one detection-category summary: its category, a count and two display flags. Each setter
 * raises change notification through SetProperty only when the value differs. The details view
 * model reads DetectionsType from an instance passed to it as the "overviewItem" navigation
 * parameter.
 */
using PelvaZo.Enums;
using Prism.Mvvm;

namespace PelvaZo.ViewModels.DetectionHistory
{
    public class DetectionOverviewItemViewModel : BindableBase
    {
        private bool _showFree;
        private bool _showPremium;
        private ulong _detectionsCount;
        private DetectionOverviewType _detectionsType;

        public DetectionOverviewType DetectionsType
        {
            get => _detectionsType;
            set => SetProperty(ref _detectionsType, value);
        }

        public ulong DetectionsCount
        {
            get => _detectionsCount;
            set => SetProperty(ref _detectionsCount, value);
        }

        public bool ShowFree
        {
            get => _showFree;
            set => SetProperty(ref _showFree, value);
        }

        public bool ShowPremium
        {
            get => _showPremium;
            set => SetProperty(ref _showPremium, value);
        }
    }
}
