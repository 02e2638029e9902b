/*
 * Records a controller's configuration type and whether it is initialized and licensed.
 */
using PelvaZo.Services.Enums;
using System;

namespace PelvaZo.Services.Dto;

public class ControllerConfigurationState
{
    public ControllerConfigurationType Type { get; set; }
    public bool Initialized { get; set; }
    public bool IsLicensed { get; set; }
}
