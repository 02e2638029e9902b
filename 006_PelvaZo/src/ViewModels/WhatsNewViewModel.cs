using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The What's New modal that the what's new history's See More opens with the item's modal content
/// ("whatsNewItem"): its headline, section header and bullet points; the call to action opens the
/// item's link, and Close leaves the modal.
/// </summary>
public class WhatsNewViewModel(IOSFacilities osFacilities, IRegionManager regionManager) : BindableBase, INavigationAware
{
    private DelegateCommand _callToActionCommand;
    private DelegateCommand _closeCommand;
    private WhatsNewItemContentModel _item;

    public WhatsNewItemContentModel Item
    {
        get => _item;
        private set => SetProperty(ref _item, value);
    }

    public DelegateCommand CallToActionCommand => _callToActionCommand ??= new DelegateCommand(OnCallToAction);

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(() => regionManager.RemoveActiveViewByRegionName(RegionNames.MainWindowTertiaryModalRegion));

    public void OnNavigatedTo(NavigationContext navigationContext) => Item = navigationContext.Parameters.GetValue<WhatsNewItemContentModel>("whatsNewItem");

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private void OnCallToAction()
    {
        // The allow list also lets through an item with no link ("#" or none): it has nothing to open.
        if (Uri.TryCreate(Item?.CtaUrl, UriKind.Absolute, out var uri))
        {
            osFacilities.OpenUrl(uri);
        }
    }
}
