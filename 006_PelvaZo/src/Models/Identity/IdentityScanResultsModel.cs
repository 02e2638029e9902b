/*
 * Groups all results of one identity scan for an email address: breaches, passwords, SSN items,
 * other personal information items and accounts. It is a plain container with auto-properties and
 * raises no change notifications. The constructor stores the lists it is given without copying or
 * checking them.
 */
using PelvaZo.Core.Identity;
using System.Collections.Generic;

namespace PelvaZo.Models.Identity;

public class IdentityScanResultsModel
{
    public string Email { get; set; }

    public List<DataBreachViewModel> DataBreaches { get; set; }

    public List<PasswordViewModel> Passwords { get; set; }

    public List<PersonalInformationItemViewModel> Ssns { get; set; }

    public List<PersonalInformationItemViewModel> PersonalInformationItems { get; set; }

    public List<AccountViewModel> Accounts { get; set; }

    public IdentityScanResultsModel(string email, List<DataBreachViewModel> breaches, List<PasswordViewModel> passwords, List<PersonalInformationItemViewModel> ssns, List<PersonalInformationItemViewModel> personalInformationItems, List<AccountViewModel> accounts)
    {
        Email = email;
        DataBreaches = breaches;
        Passwords = passwords;
        Ssns = ssns;
        PersonalInformationItems = personalInformationItems;
        Accounts = accounts;
    }
}
