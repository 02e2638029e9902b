using PelvaZo.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

/// <summary>
/// This component manages the navigation state of Omniscan module
/// </summary>
public interface IOmniscanNavigator
{
	/// <summary>
	/// Provides guards at omniscan isn't receiving any navigation state changes outside of the window.
	/// </summary>
	void Opened();

	/// <summary>
	/// Disable validation of outside navigation state changes.
	/// </summary>
	void Closed();

	/// <summary>
	/// Has no effect unless Opened has been called more recently than Closed.
	/// </summary>
	void NavigatePage(OmniscanPage page, NavigationParameters? navigationParameters = null);
}
