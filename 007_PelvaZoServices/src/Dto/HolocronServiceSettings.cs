/*
 * Settings model with fixed id 11 holding a default license subscription.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;
public class HolocronServiceSettings : ICymeTroModel
{
    public int SettingId { get; } = 11;
    public LicenseSubscription DefaultSubscription { get; set; }
}
