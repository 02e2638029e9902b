/*
 * Turns the credit details from a scan into one display line. Each piece is added only when it is
 * present: a translated credit score label, card brand names whose flag is set, and a translated
 * "ends in" label with the last four digits. The pieces are joined with commas, and the base value
 * stays empty.
 */
using PelvaZo.Core.Identity;
using PelvaZo.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Models.Identity;

public class CreditAccountViewModel : PersonalInformationItemViewModel
{
    private readonly string _creditRating;
    private readonly string _hasAmexCard;
    private readonly string _hasMastercard;
    private readonly string _hasDiscoverCard;
    private readonly string _hasVisaCard;
    private readonly string _ccLastFour;
    /// <summary>
    /// The brand names are plain constants that are not passed through TranslationService, so they
    /// appear the same in every language.
    /// </summary>
    private const string AMERICAN_EXPRESS = "American Express";
    private const string MASTERCARD = "Mastercard";
    private const string DISCOVER = "Discover";
    private const string VISA = "Visa";


    public CreditAccountViewModel(string creditRating, string hasAmexCard, string hasMastercard, string hasDicoverCard, string hasVisaCard, string ccLastFour, DateTime date) :
        base(IdentityPersonalInformationCategory.CreditCard, "", date)
    {
        _creditRating = creditRating;
        _hasAmexCard = hasAmexCard;
        _hasMastercard = hasMastercard;
        _hasDiscoverCard = hasDicoverCard;
        _hasVisaCard = hasVisaCard;
        _ccLastFour = ccLastFour;
    }

    public override string GetDisplayValue()
    {
        var displayStrings = new List<string>();

        if (!string.IsNullOrEmpty(_creditRating))
        {
            // The value is prefixed with the translated "CreditScore" label and ": ", for example
            // "<label>: 720".
            displayStrings.Add(TranslationService.GetValue("CreditScore") + ": " + _creditRating);
        }
        // A card flag counts only when it is exactly lowercase "y". Values such as "Y", "yes" or
        // "n" add nothing.
        if (!string.IsNullOrEmpty(_hasAmexCard) && _hasAmexCard == "y")
        {
            displayStrings.Add(AMERICAN_EXPRESS);
        }
        if (!string.IsNullOrEmpty(_hasMastercard) && _hasMastercard == "y")
        {
            displayStrings.Add(MASTERCARD);
        }
        if (!string.IsNullOrEmpty(_hasDiscoverCard) && _hasDiscoverCard == "y")
        {
            displayStrings.Add(DISCOVER);
        }
        if (!string.IsNullOrEmpty(_hasVisaCard) && _hasVisaCard == "y")
        {
            displayStrings.Add(VISA);
        }
        // The digits are prefixed with the translated "EndsIn" label.
        if (!string.IsNullOrEmpty(_ccLastFour))
        {
            displayStrings.Add(TranslationService.GetValue("EndsIn") + ": " + _ccLastFour);
        }

        // When every input is empty, the result is an empty string. When only the Visa flag is "y"
        // and the last four is "1234", the result is "Visa, <EndsIn label>: 1234".
        return string.Join(", ", displayStrings.Where(s => !string.IsNullOrEmpty(s)));
    }
}
