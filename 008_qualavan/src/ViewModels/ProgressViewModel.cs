/*
 * Drives a segmented progress indicator. The segment items are rebuilt when the total changes and
 * restyled when the number of reached segments changes. Segments before the last reached one are
 * Previous, that one is Lit, and the rest are Unlit. The constructor builds the initial three
 * segments with the first one lit.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace qualavan.ViewModels
{
    // ───────────────────────────────────────────────
    //   Per-segment ViewModel
    // ───────────────────────────────────────────────
    public enum SegmentState
    {
        Unlit,
        Lit,
        Previous
    }

    public class SegmentItem : ViewModelBase
    {
        private SegmentState _state;
        public SegmentState State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }
    }

    // ───────────────────────────────────────────────
    //   Main Progress ViewModel
    // ───────────────────────────────────────────────
    public class ProgressViewModel : ViewModelBase
    {
        /// <summary>
        /// Changing this discards every segment item and creates new ones, so references to the old
        /// items no longer reach the displayed collection.
        /// </summary>
        private int _totalSegments = 3;

        public int TotalSegments
        {
            get => _totalSegments;
            set
            {
                if (SetProperty(ref _totalSegments, value))
                {
                    RebuildSegments();
                }
            }
        }

        /// <summary>
        /// One-based: 1 lights the first segment, 0 leaves all segments Unlit, and a value above
        /// the total marks every segment Previous.
        /// </summary>
        private int _visibleSegments = 1;

        public int VisibleSegments
        {
            get => _visibleSegments;
            set
            {
                if (SetProperty(ref _visibleSegments, value))
                {
                    UpdateSegmentStates();
                }
            }
        }

        private Visibility _visibility;
        public Visibility Visibility
        {
            get => _visibility;
            set => SetProperty(ref _visibility, value);
        }

        public ObservableCollection<SegmentItem> SegmentItems { get; }
            = new ObservableCollection<SegmentItem>();

        public ProgressViewModel()
        {
            RebuildSegments();
        }

        private void RebuildSegments()
        {
            SegmentItems.Clear();

            for (int i = 0; i < _totalSegments; i++)
            {
                SegmentItems.Add(new SegmentItem());
            }

            UpdateSegmentStates();
        }

        private void UpdateSegmentStates()
        {
            int lastVisibleIndex = _visibleSegments - 1;

            for (int i = 0; i < SegmentItems.Count; i++)
            {
                // Example with 3 segments and VisibleSegments 2: index 0 is Previous, index 1 is
                // Lit and index 2 is Unlit.
                SegmentItems[i].State = i < lastVisibleIndex
                    ? SegmentState.Previous
                    : i == lastVisibleIndex
                        ? SegmentState.Lit
                        : SegmentState.Unlit;
            }
        }
    }
}
