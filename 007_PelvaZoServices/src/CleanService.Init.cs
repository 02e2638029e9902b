/*
 * Loads the quarantine list from the clean controller, then connects the controller's clean,
 * quarantine, restore, startup and mass-unquarantine events to this service's handlers.
 */
namespace PelvaZo.Services
{
    public partial class CleanService
    {
        /// <summary>
        /// Loads the quarantine of the new clean controller and subscribes to its events.
        /// </summary>
        private void Init()
        {
            // Loading comes before subscribing, so events raised while the data loads do not reach
            // the handlers.
            LoadQuarantineData();

            _cleanController.CleanStateChanged += OnCleanStateChanged;
            _cleanController.QuarantineItemAdded += OnQuarantineItemAdded;
            _cleanController.QuarantineItemRemoved += OnQuarantineItemRemoved;
            _cleanController.ItemRemediated += OnItemRemediated;
            _cleanController.RestoreQuarantineItemsComplete += OnRestoreQuarantineItemsComplete;
            _cleanController.StartupComplete += OnStartupComplete;
            _cleanController.MassUnquarantineComplete += OnMassUnquarantineComplete;
            _cleanController.MassUnquarantineItemRestoredStatus += OnMassUnquarantineItemRestored;
        }
    }
}
