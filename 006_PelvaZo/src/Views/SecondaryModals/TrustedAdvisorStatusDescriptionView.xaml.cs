using System.Windows.Controls;

namespace PelvaZo.Views.SecondaryModals;

/// <summary>
/// The advisor's status description (SecondaryModalType.TrustedAdvisorStatusDescription).
/// </summary>
public partial class TrustedAdvisorStatusDescriptionView : UserControl
{
    public TrustedAdvisorStatusDescriptionView()
    {
        InitializeComponent();
    }
}
