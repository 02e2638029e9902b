/*
 * View model for the discount offer screen. Back returns, Next opens Feedback, and
 * ClaimDiscountCommand calls Utilities.TakeUserToClaimOffer.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class TooExpensiveDiscountViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand {  get; }
    public RelayCommand ClaimDiscountCommand { get; }

    public TooExpensiveDiscountViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        ClaimDiscountCommand = new RelayCommand(Utilities.TakeUserToClaimOffer);
    }
}
