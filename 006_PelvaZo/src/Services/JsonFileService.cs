/*
 * Saves and loads typed data as JSON text files, sharing one options instance that indents output
 * and matches property names case-insensitively. Both methods catch every exception, log it with
 * the file path, and report failure through a result object instead of throwing.
 */
using PelvaZo.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PelvaZo.Services
{
    public class JsonFileService : IJsonFileService
    {
        private readonly ILogger<JsonFileService> _logger;
        private readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            WriteIndented = true,
            PropertyNameCaseInsensitive = true
        };

        public JsonFileService(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<JsonFileService>();
        }

        public SaveToFileResult SaveToFile<T>(string filePath, T data)
        {
            try
            {
                var json = JsonSerializer.Serialize(data, _options);
                // Creates the file or overwrites it completely.
                File.WriteAllText(filePath, json);

                return new SaveToFileResult { Success = true };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Failed to save data to file: {filePath}");

                return new SaveToFileResult { Success = false, ErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// Reads a JSON array of T written by SaveToFile. A missing, unreadable or malformed file
        /// gives a failed result with the error's message.
        /// </summary>
        public LoadFromFileResult<T> LoadFromFile<T>(string filePath)
        {
            try
            {
                var json = File.ReadAllText(filePath);
                // A JSON literal null deserializes to null, so it is replaced by an empty list and
                // still counts as success.
                var data = JsonSerializer.Deserialize<List<T>>(json, _options) ?? new List<T>();

                return new LoadFromFileResult<T> { Success = true, Data = data };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Failed to load data from file: {filePath}");

                // Data is an empty list on failure too, so callers can enumerate it without a null
                // check.
                return new LoadFromFileResult<T> { Success = false, Data = new List<T>(), ErrorMessage = ex.Message };
            }
        }
    }
}
