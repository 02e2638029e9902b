using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

/// <summary>
/// Asks for free-text feedback. Users who chose "Other" get the texts that ask for their reason;
/// submitting records the text and moves on to the last retention screen.
/// </summary>
public class FeedbackViewModel : ViewModelBase
{
    private string _feedbackText = string.Empty;

    public string FeedbackText
    {
        get => _feedbackText;
        set => SetProperty(ref _feedbackText, value);
    }

    public bool IsOtherReason { get; } = TelemetryService.Current.SelectedOption.StartsWith("Other");

    public string Heading     => Text("Feedback_Heading");
    public string Body        => Text("Feedback_Body");
    public string Placeholder => Text("Feedback_Placeholder");

    public RelayCommand BackCommand { get; }
    public RelayCommand SubmitCommand { get; }

    public FeedbackViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        SubmitCommand = new RelayCommand(() =>
        {
            TelemetryService.Current.FeedbackText = FeedbackText;
            navigation.NavigateTo("LastRetention");
        });
    }

    private string Text(string key) => TranslationService.GetValue(IsOtherReason ? key + "_Other" : key) ?? string.Empty;
}
