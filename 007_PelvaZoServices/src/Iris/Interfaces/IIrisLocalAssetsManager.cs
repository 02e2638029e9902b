namespace PelvaZo.Services.Iris.Interfaces
{
    // Gets asset files from local machine
    public interface IIrisLocalAssetsManager
    {
        /// <summary>
        /// The out asset is nullable, so a false result may come with a null asset.
        /// </summary>
        bool TryGetLocalAsset(string imageUrl, out object? asset);
        bool IsResourceAvailable(string imageUrl);
        object CreateResourceFromXaml(byte[] xaml);
    }
}
