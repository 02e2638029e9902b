/*
 * Represents one leaked password from a breach. The base item is given the plaintext password, the
 * breach date and the Password category. The display source, a masked form of the password and a
 * logo are computed or stored alongside. Value is not overridden, so it returns the plaintext.
 */
using PelvaZo.Core.Identity;
using PelvaZo.Services.Dto.Identity;

namespace PelvaZo.Models.Identity;

public class PasswordViewModel : PersonalInformationItemViewModel
{
    private string _password;
    private string _source;
    private string _passwordHidden;
    private object _logo;
   

    public PasswordViewModel(Breach breach, object logo) : base(IdentityPersonalInformationCategory.Password, breach.Piis.PasswordPlaintext, breach.DataBreach.Date)
    {
        _password = breach.Piis.PasswordPlaintext;
        // The breach source is used unless it is null or exactly "n/a" or "unknown". In those
        // cases the breach name is shown instead. The comparison is case-sensitive.
        _source = breach.DataBreach.Source != null && breach.DataBreach.Source != "n/a" && breach.DataBreach.Source != "unknown" ? breach.DataBreach.Source : breach.DataBreach.Name;
        _passwordHidden = HidePassword(breach.Piis.PasswordPlaintext);
        _logo = logo;
    }

    public string Password
    {
        get => _password;
        set => SetProperty(ref _password, value);
    }

    public string Source
    {
        get => _source;
        set => SetProperty(ref _source, value);
    }

    public string PasswordHidden
    {
        get => _passwordHidden;
        set => SetProperty(ref _passwordHidden, value);
    }

    public object Logo
    {
        get => _logo;
        set => SetProperty(ref _logo, value);
    }

    /// <summary>
    /// Keeps the first two and the last two characters around a fixed "***". For example,
    /// "hunter22" becomes "hu***22". Passwords of up to four characters become "*****", so their
    /// length is not revealed.
    /// </summary>
    private string HidePassword(string passwordString)
    {
        int passwordLength = passwordString.Length;
        if (passwordLength < 5)
            return "*****";

        string firstTwoDigits = passwordString.Substring(0, 2);
        string defaultPasswordChars = "***";
        // The length argument works out to 2, so this takes the last two characters.
        string lastTwoDigits = passwordString.Substring(passwordLength - 2, passwordLength - (passwordLength - 2));
        return firstTwoDigits + defaultPasswordChars + lastTwoDigits;
    }
}
