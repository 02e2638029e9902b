using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

/// <summary>
/// Offers support for this reason regardless of license; contacting support keeps the survey open,
/// Next goes to feedback.
/// </summary>
public class DoesntWorkProperlyViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand ContactSupportCommand { get; }

    public DoesntWorkProperlyViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        ContactSupportCommand = new RelayCommand(Utilities.TakeUserToSupport);
    }
}
