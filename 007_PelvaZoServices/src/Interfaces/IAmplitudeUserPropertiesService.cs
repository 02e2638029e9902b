/*
 * Fills default Amplitude user properties into a given object and returns the result.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IAmplitudeUserPropertiesService
{
    AmplitudeUserProperties PopulateDefaultProperties(AmplitudeUserProperties userProperties);
}
