/*
 * Tests the tamper protection flow on a policies service and a tamper protection service built
 * directly, without a container. The constructor connects and then resets the settings, and
 * Dispose resets them again, so a password or protected areas set here do not carry into the next
 * test. The first test checks areas in the view model's tree and reaches the password step through
 * the modal event. It then submits a password and reads the resulting policies. The second test
 * submits bad passwords, checks each error text, and confirms that nothing was set.
 */
using System.Security;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Services;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// Tamper protection: the areas chosen in the tree are protected once the password step sets a
/// password, through the policies the protection service keeps.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public class TamperProtectionTests : IDisposable
{
    private readonly ConnectedValreTec _valreTec = new();
    private readonly EventAggregator _events = new();
    private readonly PoliciesService _policies;
    private readonly TamperProtectionService _tamperProtection;

    public TamperProtectionTests()
    {
        _policies = new PoliciesService(_valreTec, new UnsubscriptionService(), NullLoggerFactory.Instance);
        _valreTec.Connect();
        _tamperProtection = new TamperProtectionService(_policies, null, new DateTimeService());
        _tamperProtection.ResetSettings();
    }

    public void Dispose() => _tamperProtection.ResetSettings();

    [Fact]
    public void The_chosen_areas_are_protected_once_the_password_is_set()
    {
        // Called by hand, as no region navigates here, and the tree is read after it.
        var screen = new TamperProtectionViewModel(_events, _policies, _tamperProtection);
        screen.OnNavigatedTo(null);
        SecondaryModalType? shown = null;
        _events.GetEvent<DisplaySecondaryModalEvent>().Subscribe(p => shown = p.ModalType);

        // Checks every area. Unchecking one child afterwards leaves both its parent and BlockAll
        // in the mixed null state.
        screen.BlockAll = true;
        // Reports (0x2) under the scanner node (0x3) is left open.
        screen.TreeModel[1].Children[1].IsChecked = false;
        Assert.Null(screen.TreeModel[1].IsChecked);
        Assert.Null(screen.BlockAll);

        // Next publishes the modal event for the password step, which the subscription above
        // records in shown.
        screen.NextCommand.Execute();
        Assert.Equal(SecondaryModalType.TamperProtectionSetPassword, shown);
        // A matching pair applies both the password and the areas chosen in the tree.
        new TamperProtectionSetPasswordViewModel(_events, _tamperProtection).Submit(Secure("s3cret"), Secure("s3cret"));

        // The protected areas value has to match the tree's choice, with the unchecked area left
        // out.
        Assert.Equal(0x21E0FDu, _policies.ProtectedAreas);
        Assert.True(_policies.RestrictAccess);
        // Only the password that was set unlocks.
        Assert.False(_tamperProtection.Unlock(Secure("other")));
        Assert.True(_tamperProtection.Unlock(Secure("s3cret")));
    }

    [Fact]
    public void A_password_that_differs_from_its_confirmation_is_empty_too_long_or_has_outer_whitespace_is_refused()
    {
        var passwordSet = false;
        _events.GetEvent<TamperProtectionPasswordSetEvent>().Subscribe(() => passwordSet = true);
        var step = new TamperProtectionSetPasswordViewModel(_events, _tamperProtection);

        step.Submit(Secure("one"), Secure("two"));
        Assert.Equal(TranslationService.GetValue("PasswordsDoNotMatch"), step.ErrorText);

        // Leading whitespace is refused even though both fields match.
        step.Submit(Secure(" one"), Secure(" one"));
        Assert.Equal(TranslationService.GetValue("PasswordsWhitespacesError"), step.ErrorText);

        step.Submit(Secure(""), Secure(""));
        Assert.Equal(TranslationService.GetValue("TamperPasswordBoxDescr"), step.ErrorText);
        // A 257-character password is refused with the same message as an empty one.
        var tooLong = new string('x', 257);
        step.Submit(Secure(tooLong), Secure(tooLong));
        Assert.Equal(TranslationService.GetValue("TamperPasswordBoxDescr"), step.ErrorText);

        // No event was raised and access is not restricted, so none of the refused submits changed
        // anything.
        Assert.False(passwordSet);
        Assert.False(_policies.RestrictAccess);
    }

    /// <summary>
    /// Builds the SecureString one character at a time, as SecureString has no constructor that
    /// takes a string.
    /// </summary>
    private static SecureString Secure(string text)
    {
        var secure = new SecureString();
        foreach (var c in text)
        {
            secure.AppendChar(c);
        }

        return secure;
    }
}
