/*
 * Declares one navigation entry point: a move to a new state, with optional parameters.
 */
using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IBaseNavigationService
{
    void TransitionToState(NavigationState newState, NavigationParameters navigationParameters = null);
}
