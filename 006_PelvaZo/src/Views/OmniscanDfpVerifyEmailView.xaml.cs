using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The email verification modal of the first-scan flow (SecondaryModalType.OmniscanDfpVerifyEmail);
/// its view model is IdentityEmailVerificationViewModel, which reads the email and nonce it is sent.
/// </summary>
public partial class OmniscanDfpVerifyEmailView : UserControl
{
    public OmniscanDfpVerifyEmailView()
    {
        InitializeComponent();
    }
}
