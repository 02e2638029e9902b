/*
 * Describes a person's family situation in translated text: how many children they have and their
 * marital status. Each part is added only when present, and the parts are joined with commas. The
 * base value is left empty.
 */
using PelvaZo.Core.Identity;
using PelvaZo.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Models.Identity;

public class FamilyViewModel : PersonalInformationItemViewModel
{
    private readonly string _numberChildren;
    private readonly string _maritalStatus;

    /// <summary>
    /// These must match the incoming status exactly, including lowercase and the single space in
    /// the "inferred" forms.
    /// </summary>
    private const string MARRIED = "married";
    private const string SINGLE = "single";
    private const string INFERRED_MARRIED = "inferred married";
    private const string INFERRED_SINGLE = "inferred single";

    public FamilyViewModel(string numberChildren, string maritalStatus, DateTime date) :
        base(IdentityPersonalInformationCategory.FamilyCompliment, "", date)
    {
        _numberChildren = numberChildren;
        _maritalStatus = maritalStatus;
    }

    public override string GetDisplayValue()
    {
        var displayStrings = new List<string>();

        if (!string.IsNullOrEmpty(_numberChildren))
        {
            // Exactly "1" uses the singular "HasChild" text. Any other value, such as "3", is
            // placed into the "HasChildren" format string. No check is made that the value is a
            // number.
            displayStrings.Add(_numberChildren == "1" ? TranslationService.GetValue("HasChild") : string.Format(TranslationService.GetValue("HasChildren"), _numberChildren));
        }
        if (!string.IsNullOrEmpty(_maritalStatus))
        {
            // A status that matches none of the four cases, or differs only in letter case, adds
            // nothing. The output then holds only the children text, or is empty.
            switch (_maritalStatus)
            {
                case MARRIED:
                    displayStrings.Add(TranslationService.GetValue("Married"));
                    break;
                case SINGLE:
                    displayStrings.Add(TranslationService.GetValue("Single"));
                    break;
                case INFERRED_MARRIED:
                    displayStrings.Add(TranslationService.GetValue("InferredMarried"));
                    break;
                case INFERRED_SINGLE:
                    displayStrings.Add(TranslationService.GetValue("InferredSingle"));
                    break;
            }
        }

        return string.Join(", ", displayStrings.Where(s => !string.IsNullOrEmpty(s)));
    }
}
