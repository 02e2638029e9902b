/*
 * Shows a driving licence number and its state code as a single comma-joined line, built by
 * overriding GetDisplayValue.
 */
using PelvaZo.Core.Identity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Models.Identity;

public class DrivingLicenseViewModel : PersonalInformationItemViewModel
{
    private readonly string _drivingLicense;
    private readonly string _drivingLicenseStateCode;

    public DrivingLicenseViewModel(string drivingLicense, string drivingLicenseStateCode, DateTime date) :
            base(IdentityPersonalInformationCategory.DrivingLicense, "", date)
    {
        _drivingLicense = drivingLicense;
        _drivingLicenseStateCode = drivingLicenseStateCode;
    }

    public override string GetDisplayValue()
    {
        // The number comes first. Empty parts are dropped, so "D1234567" with a null state code
        // gives just "D1234567".
        var displayStrings = new List<string>() { _drivingLicense, _drivingLicenseStateCode };
        return string.Join(", ", displayStrings.Where(s => !string.IsNullOrEmpty(s)));
    }
}
