namespace PelvaZo.Services
{
    public partial class CloudService
    {
        /// <summary>
        /// Reads the data-collection setting of the new cloud controller and subscribes to its
        /// config changes.
        /// </summary>
        private void Init()
        {
            _allowDataCollection = _cloudController.AllowDataCollection;
            _cloudController.UpdateCtlrConfigChanged += OnUpdateCtlrConfigChanged;
        }
    }
}
