/*
 * Navigation contract: move to a view by its string key, or go back.
 */
namespace qualavan.Services;

public interface INavigationService
{
    void NavigateTo(string viewKey);
    void NavigateBack();
}
