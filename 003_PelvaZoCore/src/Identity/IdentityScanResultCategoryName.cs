namespace PelvaZo.Core.Identity;

/// <summary>
/// The groups an identity scan's results are shown in.
/// </summary>
public enum IdentityScanResultCategoryName
{
    DataBreaches,
    Ssn,
    Passwords,
    PersonalInformation,
    Accounts,
    DataBreach = DataBreaches,
    SSN = Ssn,
    Password = Passwords,
    Account = Accounts
}
