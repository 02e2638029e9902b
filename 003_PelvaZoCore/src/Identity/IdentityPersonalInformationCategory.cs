namespace PelvaZo.Core.Identity;

/// <summary>
/// The kinds of personal data an identity scan found leaked.
/// </summary>
public enum IdentityPersonalInformationCategory
{
    Email,
    Password,
    Address,
    Age,
    VehicleInfo,
    CreditCard,
    DateOfBirth,
    Anniversary,
    DriversLicence,
    FamilyCompliment,
    Child,
    Homepage,
    EstimatedIncome,
    CustomFinancial,
    NetWorth,
    PassportNumber,
    Education,
    Illness,
    PhoneNumber,
    Username,
    VoterId,
    SSN,
    Birthday = DateOfBirth,
    DrivingLicense = DriversLicence,
    Income = EstimatedIncome,
    Phone = PhoneNumber,
    Ssn = SSN
}
