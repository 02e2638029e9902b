/*
 * Asks the user to confirm running the support tool, then runs it from the Downloads folder. If
 * the executable is already there it is launched at once. Otherwise it is streamed from the
 * environment's support tool URL into that path and then launched. On any failure a partial file
 * is removed and an error dialog is shown. Both paths end by publishing CloseSecondaryModalEvent
 * to close the confirmation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels;

public class MBSTConfirmationViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IDialogService _dialogService;
    private readonly IOSFacilities _osFacilities;
    private readonly IEnvironmentService _environmentService;
    private readonly ILogger _logger;

    private DelegateCommand<string> _cancelCommand;
    private DelegateCommand<string> _yesCommand;

    private bool _isDownloading;

    private const string MBST_FILENAME = "MB-SupportTool.exe";

    public MBSTConfirmationViewModel(
        IEventAggregator eventAggregator,
        IDialogService dialogService,
        IOSFacilities osFacilities,
        IEnvironmentService environmentService,
        ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _dialogService = dialogService;
        _osFacilities = osFacilities;
        _environmentService = environmentService;
        _logger = loggerFactory.CreateLogger<MBSTConfirmationViewModel>();
    }

    /// <summary>
    /// No parameters are read and nothing is cleaned up. IsNavigationTarget returning true lets an
    /// existing instance take navigation to this view.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext) { }
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;
    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    public DelegateCommand<string> CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand<string>(ExecuteCancelCommand));
    public DelegateCommand<string> YesCommand => _yesCommand ?? (_yesCommand = new DelegateCommand<string>(ExecuteYesCommand));

    public bool IsDownloading
    {
        get => _isDownloading;
        set => SetProperty(ref _isDownloading, value);
    }

    public bool KeepAlive => false;

    /// <summary>
    /// Closes the modal with no download or launch; the automation id is ignored.
    /// </summary>
    private void ExecuteCancelCommand(string automationId)
    {
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    private async void ExecuteYesCommand(string automationId)
    {
        string downloadFolderLocation = _osFacilities.GetDownloadsFolderLocation();
        string downloadFilePath = Path.Join(downloadFolderLocation, MBST_FILENAME);

        // A file already present under that name is launched as it is, without downloading again.
        if (File.Exists(downloadFilePath))
        {
            _osFacilities.LaunchProcess(downloadFilePath, string.Empty, ProcessWindowStyle.Normal);
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
        else
        {
            // Stays true until the copy finishes. This lets the catch block tell a failure during
            // download, where the partial file is deleted, from a failure while launching, where
            // the complete file is kept.
            IsDownloading = true;
            try
            {
                // All three streams are disposed when the block ends, so the file is closed before
                // LaunchProcess opens it.
                using (var httpClient = new HttpClient())
                using (var response = await httpClient.GetStreamAsync(_environmentService.SupportToolUrl))
                using (var fileStream = new FileStream(downloadFilePath, FileMode.OpenOrCreate))
                {
                    await response.CopyToAsync(fileStream);
                }
                IsDownloading = false;

                _osFacilities.LaunchProcess(downloadFilePath, string.Empty, ProcessWindowStyle.Normal);
            }
            catch (Exception e)
            {
                _logger.Warning(e, "Error downloading Support Tool. Showing error dialog.");
                if (IsDownloading)
                {
                    // A failed delete is only logged, so the error dialog is still shown.
                    try { File.Delete(downloadFilePath); }
                    catch (Exception deleteException) { _logger.Warning(deleteException, "Could not remove incomplete Support Tool file."); }
                }
                IsDownloading = false;
                ShowDownloadErrorDialog();
            }
            // Runs after a launch and after the error dialog call, so the confirmation modal
            // closes in both cases.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }

    private void ShowDownloadErrorDialog()
    {
        // Keys read by the "SimpleDialog" view: the primary button returns OK and the secondary
        // button is hidden.
        var dialogParameters = new DialogParameters
        {
            { "header", TranslationService.GetValue("DownloadSupportTool") },
            { "body", TranslationService.GetValue("DownloadSupportToolError") },
            { "title", "Download support tool error" },
            { "buttonTextPrimary", TranslationService.GetValue("Ok") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "title", TranslationService.GetValue("DownloadSupportTool") },
            { "height", 240 },
            { "width", 460 },
            { "showSecondaryButton", false },
            { "automationID", "dialogDownloadSupportToolError" }
        };

        // The result callback does nothing, since the dialog only reports the error.
        _dialogService.ShowDialog("SimpleDialog", dialogParameters, (IDialogResult r) => { });
    }
}
