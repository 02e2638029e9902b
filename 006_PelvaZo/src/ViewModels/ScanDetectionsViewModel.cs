/*
 * Drives a secondary modal that lists a scan's detections. The detections arrive as an
 * ObservableCollection in the "threats" navigation parameter. OnNavigatedTo stores that collection
 * and subscribes to its CollectionChanged event, and OnNavigatedFrom unsubscribes, so the two
 * calls must pair up on the same instance. While subscribed, each change either refreshes
 * DetectionCount or, once the collection is empty, publishes CloseSecondaryModalEvent to close the
 * modal, which is the same event the close command publishes. The view-threats command opens a
 * page for one threat name through the OS facilities service.
 */
namespace PelvaZo.ViewModels
{
    using System.Collections.ObjectModel;

    using PelvaZo.Core.Interfaces;
    using PelvaZo.Events;
    using PelvaZo.Models;

    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;

    /// <summary>
    /// This modal provides a summary of a scan's detections and links to more detailed information.
    /// </summary>
    public class ScanDetectionsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Publishes CloseSecondaryModalEvent from both the close command and the handler that runs
        /// when the last detection is removed.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IOSFacilities _osFacilities;
        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _viewThreatsCommand;
        /// <summary>
        /// Starts empty so that DetectionCount reads 0 before navigation supplies the real
        /// collection.
        /// </summary>
        private ObservableCollection<ScanThreatsDataModel> _detections = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanDetectionsViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">Event Aggregator.</param>
        /// <param name="osFacilities">OsFacilities.</param>
        public ScanDetectionsViewModel(IEventAggregator eventAggregator, IOSFacilities osFacilities)
        {
            _eventAggregator = eventAggregator;
            _osFacilities = osFacilities;
        }

        /// <inheritdoc/>
        public bool KeepAlive
        {
            // False lets the region discard this instance after navigation away, so each opening
            // of the modal gets a fresh view model and a fresh subscription.
            get { return false; }
        }

        /// <summary>
        /// Gets Detection count.
        /// </summary>
        public int DetectionCount => Detections.Count;

        /// <summary>
        /// Gets or sets which Detection report to view.
        /// </summary>
        public ObservableCollection<ScanThreatsDataModel> Detections
        {
            get { return _detections; }
            private set { SetProperty(ref _detections, value); }
        }

        /// <summary>
        /// Close command.
        /// </summary>
        public DelegateCommand<string> CloseCommand
        {
            get
            {
                // Built on first read and reused afterwards, so every binding shares one command
                // instance.
                return _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
            }
        }

        /// <summary>
        /// ViewThreats command.
        /// </summary>
        public DelegateCommand<string> ViewThreatsCommand
        {
            get
            {
                return _viewThreatsCommand ??= new DelegateCommand<string>(OnViewThreatsCommand);
            }
        }

        /// <inheritdoc/>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reads the "threats" parameter, and the handler attached next reacts to later
            // additions and removals on that collection.
            Detections = navigationContext?.Parameters?.GetValue<ObservableCollection<ScanThreatsDataModel>>("threats");
            Detections.CollectionChanged += OnCollectionChanged;
            // Raised by hand because DetectionCount is derived from Detections, and SetProperty
            // only announces Detections itself.
            RaisePropertyChanged(nameof(DetectionCount));
        }

        /// <inheritdoc/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaches the handler added in OnNavigatedTo so the collection stops calling into
            // this view model once it is left.
            Detections.CollectionChanged -= OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // An empty list leaves nothing to show, so the modal closes instead of updating the
            // count. For example, removing the only detection gives Count 0 and publishes the
            // close event.
            if (Detections.Count == 0)
            {
                _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
                return;
            }

            RaisePropertyChanged(nameof(DetectionCount));
        }

        /// <summary>
        /// UrlUtils turns the threat name into a link string, and the Uri constructor throws if
        /// that string is not an absolute URI.
        /// </summary>
        private void OnViewThreatsCommand(string threatName)
        {
            _osFacilities.OpenUrl(new System.Uri(UrlUtils.GetThreatsBlogLink(threatName)));
        }

        /// <summary>
        /// automationId is ignored, and closing only publishes the shared close event.
        /// </summary>
        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
