/*
 * Shows the protected applications known to `_aeService` in two bound lists, user-added and
 * default, and keeps apps flagged `Hidden` in a separate list that only the add/edit modal
 * receives. A full load runs on each navigation to the view. After that, service events add,
 * remove and update rows through the captured UI context. Changing a row's protection flag reaches
 * `OnProtectedSettingChanged` through the event aggregator and is written back to the service.
 * Adding and editing are handed off to a secondary modal, and deleting goes through a confirmation
 * dialog that calls the service.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// View model for the protected applications view; Prism's navigation calls its
    /// `INavigationAware` methods.
    /// </summary>
    public class ProtectedApplicationsViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAEService _aeService;
        private readonly IDialogService _dialogService;
        private readonly IOSFacilities _osFacilities;

        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _addApplicationCommand;
        private DelegateCommand<string> _tellMeMoreCommand;
        private DelegateCommand<object> _editCommand;
        private DelegateCommand<object> _deleteCommand;
        private ObservableCollection<ProtectedApplicationDataModel> _userApplications = new ObservableCollection<ProtectedApplicationDataModel>();
        private ObservableCollection<ProtectedApplicationDataModel> _defaultApplications = new ObservableCollection<ProtectedApplicationDataModel>();
        /// <summary>
        /// Filled by `LoadApplications` only; it is never shown, but it is passed to the add/edit
        /// modal along with the two visible lists.
        /// </summary>
        private List<ProtectedApp> _hiddenApplications = new List<ProtectedApp>();
        /// <summary>
        /// Captured on the constructing thread so that service event handlers can change the bound
        /// rows on that context through `Send`.
        /// </summary>
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public ProtectedApplicationsViewModel(IEventAggregator eventAggregator, IAEService aeService, IDialogService dialogService, IOSFacilities osFacilities)
        {
            _eventAggregator = eventAggregator;
            _aeService = aeService;
            _dialogService = dialogService;
            _osFacilities = osFacilities;

            // This handler receives every `ProtectedSettingChangedEvent`, whichever row published
            // it.
            _eventAggregator.GetEvent<ProtectedSettingChangedEvent>().Subscribe(OnProtectedSettingChanged);
            _aeService.ProtectedAppRemoved += OnProtectedAppRemoved;
            _aeService.ProtectedAppAdded += OnProtectedAppAdded;
            _aeService.ProtectedAppUpdated += OnProtectedAppUpdated;
        }

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));
        public DelegateCommand<object> EditCommand => _editCommand ?? (_editCommand = new DelegateCommand<object>(OnEditCommand));
        public DelegateCommand<object> DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand<object>(OnDeleteCommand));
        public DelegateCommand<string> AddApplicationCommand => _addApplicationCommand ?? (_addApplicationCommand = new DelegateCommand<string>(OnAddApplicationCommand));
        public DelegateCommand<string> TellMeMoreCommand => _tellMeMoreCommand ?? (_tellMeMoreCommand = new DelegateCommand<string>(OnTellMeMoreCommand));

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            LoadApplications();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public ObservableCollection<ProtectedApplicationDataModel> UserApplications
        {
            get { return _userApplications; }
            set { SetProperty(ref _userApplications, value); }
        }

        public ObservableCollection<ProtectedApplicationDataModel> DefaultApplications
        {
            get { return _defaultApplications; }
            set { SetProperty(ref _defaultApplications, value); }
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        /// <summary>
        /// All three lists are emptied first, so repeated navigation does not duplicate rows.
        /// </summary>
        private void LoadApplications()
        {
            UserApplications.Clear();
            DefaultApplications.Clear();
            _hiddenApplications.Clear();

            // Null apps are skipped. Apps flagged `Hidden` go only to `_hiddenApplications`; the
            // others go to `UserApplications` or `DefaultApplications` according to `UserApp`.
            foreach (var id in _aeService.GetProtectedAppIDs())
            {
                var app = _aeService.GetProtectedApp(id);
                if (app != null && !app.Hidden)
                {
                    var appModel = new ProtectedApplicationDataModel(_eventAggregator, app);
                    if (app.UserApp)
                    {
                        UserApplications.Add(appModel);
                    }
                    else
                    {
                        DefaultApplications.Add(appModel);
                    }
                }
                else if (app != null && app.Hidden)
                {
                    _hiddenApplications.Add(app);
                }
            }
        }

        private void OnProtectedSettingChanged(ProtectedApplicationDataModel app)
        {
            // The stored app is read fresh, and only its `Shielded` flag is changed before writing
            // it back, so its other stored fields keep their service values; an ID the service no
            // longer knows is ignored.
            var existingApp = _aeService.GetProtectedApp(app.Id);
            if (existingApp == null)
            {
                return;
            }
            existingApp.Shielded = app.Protected;
            _aeService.ModProtectedApp(existingApp);
        }

        private void OnTellMeMoreCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri("https://links.example/protectedapps"));
        }

        private void OnDeleteCommand(object obj)
        {
            // The command parameter must be a `ProtectedApplicationDataModel`; the cast throws for
            // any other type.
            var app = (ProtectedApplicationDataModel)obj;
            ShowDeletionDialog(app);
        }

        private void OnEditCommand(object obj)
        {
            // The modal gets a separate object filled from the selected row, so the row bound to
            // the list is not the one the modal edits.
            var app = new ProtectedApplicationDataModel(_eventAggregator);
            var selectedApp = (ProtectedApplicationDataModel)obj;
            app.FileName = selectedApp.FileName;
            app.Id = selectedApp.Id;
            app.ApplicationName = selectedApp.ApplicationName;
            app.ProgramType = selectedApp.ProgramType;
            app.Protected = selectedApp.Protected;
            ShowAddOrEditDialog(app, true);
        }

        private void OnAddApplicationCommand(string automationId)
        {
            ProtectedApplicationDataModel app = new ProtectedApplicationDataModel(_eventAggregator);
            ShowAddOrEditDialog(app, false);
        }

        private void ShowAddOrEditDialog(ProtectedApplicationDataModel app, bool editMode)
        {
            var param = new NavigationParameters();
            param.Add("protectedApplication", app);
            // The live collections are passed, not copies, so the modal sees the current rows,
            // including hidden apps.
            param.Add("userApplications", _userApplications);
            param.Add("defaultApplications", _defaultApplications);
            param.Add("hiddenApplications", _hiddenApplications);
            param.Add("editMode", editMode);

            // No result comes back here; any change the modal makes reaches the lists through the
            // service's added and updated events.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(Enums.Enums.SecondaryModalType.ProtectApplication, param);
        }

        private void ShowDeletionDialog(ProtectedApplicationDataModel appToDelete)
        {
            var dialogParameters = new DialogParameters();
            dialogParameters.Add("header", TranslationService.GetValue("DeleteItemConfirmation"));
            dialogParameters.Add("body", TranslationService.GetValue("DeleteItemConfirmationBody"));
            dialogParameters.Add("buttonTextPrimary", TranslationService.GetValue("Yes"));
            dialogParameters.Add("buttonTextSecondary", TranslationService.GetValue("No"));
            dialogParameters.Add("buttonResultPrimary", ButtonResult.Yes);
            dialogParameters.Add("buttonResultSecondary", ButtonResult.Cancel);
            dialogParameters.Add("title", TranslationService.GetValue("DeleteItemConfirmation"));
            dialogParameters.Add("height", 212);
            dialogParameters.Add("width", 456);
            dialogParameters.Add("automationID", "dialogDeleteProtectedApplication");


            _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
            {
                // Only Yes removes; the row leaves the list when the service raises
                // `ProtectedAppRemoved`.
                if (r.Result == ButtonResult.Yes)
                {
                    _aeService.RemoveProtectedApp(appToDelete.Id);
                }
            });
        }

        private void OnProtectedAppRemoved(string id)
        {
            // Only `UserApplications` is searched, so a removed ID that matches no user row
            // changes nothing.
            var appToRemove = UserApplications.FirstOrDefault(x => x.Id == id);
            if (appToRemove != null)
            {
                _uiContext.Send(x => UserApplications.Remove(appToRemove), null);
            }
        }

        private void OnProtectedAppAdded(string id)
        {
            // The new row is always added to `UserApplications`, and nothing is added if the
            // service returns no app for the ID.
            var protectedApp = _aeService.GetProtectedApp(id);
            if (protectedApp != null)
            {
                var appModel = new ProtectedApplicationDataModel(_eventAggregator, protectedApp);
                _uiContext.Send(x => UserApplications.Add(appModel), null);
            }
        }

        private void OnProtectedAppUpdated(string id)
        {
            var updatedApp = _aeService.GetProtectedApp(id);
            var appToUpdate = UserApplications.FirstOrDefault(x => x.Id == id);
            // The update is skipped unless the service still has the app and a matching user row
            // exists.
            if (updatedApp != null && appToUpdate != null)
            {
                // Fields are copied onto the existing row on the UI context, mapping
                // `DisplayName`, `Family` and `Shielded` to the row's name, program type and
                // protection flag.
                _uiContext.Send(x =>
                {
                    appToUpdate.ApplicationName = updatedApp.DisplayName;
                    appToUpdate.FileName = updatedApp.FileName;
                    appToUpdate.ProgramType = updatedApp.Family;
                    appToUpdate.Protected = updatedApp.Shielded;
                }, null);
            }
        }
    }
}
