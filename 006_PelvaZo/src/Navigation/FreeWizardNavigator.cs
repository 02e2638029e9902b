/*
 * Defines the five-page free wizard as a state machine in FreeWizardRegion on top of the base
 * navigation service. Pages move one step forward or back, or to Closed, and from Closed only to
 * the Begin page. Page requests are honoured only between Opened and Closed; a request made while
 * the wizard is not open is dropped and not remembered.
 */
using System.Collections.Generic;
using PelvaZo.Core.Enums;
using Microsoft.Extensions.Logging;
using Prism.Regions;

namespace PelvaZo.Navigation;

public class FreeWizardNavigator : BaseNavigationService, IFreeWizardNavigator
{
    private bool _isOpen;

    public FreeWizardNavigator(IRegionManager regionManager, ILoggerFactory loggerFactory) : base(regionManager, loggerFactory)
    {
        // Descriptors must be filled before any transition, since TransitionToState finds nothing
        // in an empty list and only logs a warning.
        LoadStateDescriptors();
    }

    public void Opened()
    {
        _isOpen = true;
    }

    public void Closed()
    {
        // The transition runs before the flag is cleared; it removes the region's current entry,
        // so a reopened wizard must start again at Begin.
        TransitionToState(NavigationState.Closed);
        _isOpen = false;
    }

    public void NavigatePage(Enums.FreeWizardPage page, NavigationParameters navigationParameters = null)
    {
        if (!_isOpen)
        {
            return;
        }

        var navigationState = page switch
        {
            Enums.FreeWizardPage.Begin => NavigationState.FreeWizardBegin,
            Enums.FreeWizardPage.Step1 => NavigationState.FreeWizardStep1,
            Enums.FreeWizardPage.Step2 => NavigationState.FreeWizardStep2,
            Enums.FreeWizardPage.Step3 => NavigationState.FreeWizardStep3,
            Enums.FreeWizardPage.Step4 => NavigationState.FreeWizardStep4,
            _ => NavigationState.FreeWizardBegin
        };

        TransitionToState(navigationState, navigationParameters);
    }

    /// <summary>
    /// The Closed entry's ViewName is never navigated to, since TransitionToState handles Closed
    /// before looking up descriptors; the entry only supplies the starting transitions.
    /// </summary>
    private void LoadStateDescriptors()
    {
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.Closed,
            ValidStateTransitions = new List<NavigationState> { NavigationState.FreeWizardBegin },
            ParentRegion = "FreeWizardRegion",
            ViewName = string.Empty
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.FreeWizardBegin,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.FreeWizardStep1 },
            ParentRegion = "FreeWizardRegion",
            ViewName = nameof(Views.FreeWizard.FreeWizardBeginView)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.FreeWizardStep1,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.FreeWizardBegin, NavigationState.FreeWizardStep2 },
            ParentRegion = "FreeWizardRegion",
            ViewName = nameof(Views.FreeWizard.FreeWizardStep1View)
        });
        // Example: from Step2 a request for Step4 is not in this list, so it is logged as invalid
        // and Step2 stays shown.
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.FreeWizardStep2,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.FreeWizardStep3, NavigationState.FreeWizardStep1 },
            ParentRegion = "FreeWizardRegion",
            ViewName = nameof(Views.FreeWizard.FreeWizardStep2View)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.FreeWizardStep3,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.FreeWizardStep4, NavigationState.FreeWizardStep2 },
            ParentRegion = "FreeWizardRegion",
            ViewName = nameof(Views.FreeWizard.FreeWizardStep3View)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.FreeWizardStep4,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.FreeWizardStep3 },
            ParentRegion = "FreeWizardRegion",
            ViewName = nameof(Views.FreeWizard.FreeWizardStep4View)
        });

    }
}
