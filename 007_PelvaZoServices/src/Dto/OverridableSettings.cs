/*
 * Holds an enabled flag, a settings type and that setting's value as text.
 */
using System;

namespace PelvaZo.Services.Dto;

public class OverridableSettings
{
    public bool Enabled { get; set; }

    public Enums.OverridableSettingsType Type { get; set; }

    public string Value { get; set; }
}
