/*
 * Declares generic saving of data to a file path, and loading it back from one.
 */
namespace PelvaZo.Interfaces;

using System.Net.Http;

public interface IJsonFileService
{
    public SaveToFileResult SaveToFile<T>(string filePath, T data);
    public LoadFromFileResult<T> LoadFromFile<T>(string filePath);
}
