/*
 * Shows a vehicle's make, model and identification number as one comma-joined line, built by
 * overriding GetDisplayValue. The base value is left empty.
 */
using PelvaZo.Core.Identity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Models.Identity;

public class VehicleViewModel : PersonalInformationItemViewModel
{
    private readonly string _vehicleIdentificationNumber;
    private readonly string _vehicleMake;
    private readonly string _vehicleModel;

    public VehicleViewModel(string vehicleIdentificationNumber, string vehicleMake, string vehicleModel, DateTime date) :
        base(IdentityPersonalInformationCategory.VehicleInfo, "", date)
    {
        _vehicleIdentificationNumber = vehicleIdentificationNumber;
        _vehicleMake = vehicleMake;
        _vehicleModel = vehicleModel;
    }

    public override string GetDisplayValue()
    {
        // The order here is make, model, VIN, not the constructor's parameter order. Empty parts
        // are skipped, so "Ford", null, "VIN123" gives "Ford, VIN123".
        var displayStrings = new List<string>() { _vehicleMake, _vehicleModel, _vehicleIdentificationNumber };
        return string.Join(", ", displayStrings.Where(s => !string.IsNullOrEmpty(s)));
    }
}
