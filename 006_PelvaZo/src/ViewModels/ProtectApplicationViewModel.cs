/*
 * Drives a dialog that adds a protected application or edits one. OnNavigatedTo takes the entry,
 * the user and default lists, the hidden list and an edit flag from navigation parameters. Name,
 * file and family bind to properties whose setters refresh AddEnabled, and Browse fills the file
 * field with just the name part of a picked path. Confirm writes the fields into the shared model
 * and closes the modal, then either restores the model and shows the already-protected dialog or
 * saves through the protection service. OnNavigatedTo must run before Confirm, since the checks
 * read the lists it stores.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Draberia.UI.Controls.Dialogs;
using Prism.Services.Dialogs;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.ViewModels
{
	public class ProtectApplicationViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
	{
		#region Public Methods
		/// <summary>
		/// Commands are created on first access and then reused, so the view always binds to the
		/// same instance.
		/// </summary>
		public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));
		public DelegateCommand<string> ConfirmCommand => _confirmCommand ?? (_confirmCommand = new DelegateCommand<string>(OnConfirmCommand));
		public DelegateCommand BrowseCommand => _browseCommand ?? (_browseCommand = new DelegateCommand(OnBrowseCommand));
		#endregion

		#region Public Property
		#region Properties
		public string ApplicationName
		{
			get { return _applicationName; }
			set
			{				
				SetProperty(ref _applicationName, value);
				// The setter also notifies AddEnabled, because that value depends on this field
				// and has no setter of its own.
				RaisePropertyChanged(nameof(AddEnabled));
			}
		}
		public string ApplicationFile
		{
			get { return _applicationFile; }
			set
			{
				SetProperty(ref _applicationFile, value);
				RaisePropertyChanged(nameof(AddEnabled));
			}
		}

		public _AeAppFamilyId Family
		{
			get { return _familyType; }
			set { SetProperty(ref _familyType, value); }
		}

		/// <summary>
		/// Both the file and the name must be non-empty, so a dialog with only a name filled in
		/// keeps the confirm button disabled.
		/// </summary>
		public bool AddEnabled => (ApplicationFile.Length > 0) && (ApplicationName.Length > 0);

		public _AeAppFamilyId[] Families => _familyTypes;

		/// <summary>
		/// The label is computed on each read, so OnNavigatedTo raises a change for it after it
		/// sets the edit flag.
		/// </summary>
		public string ConfirmButtonText => _editMode ? TranslationService.GetValue("Save") : TranslationService.GetValue("Add");

		/// <summary>
		/// Returning false makes Prism remove this view from its region when it is navigated away
		/// from, rather than keep it alive.
		/// </summary>
		public bool KeepAlive => false;
		#endregion
		#endregion

		#region Constructor
		public ProtectApplicationViewModel(IEventAggregator eventAggregator, IFileDialogService fileDialogService, IDialogService dialogService, IAEService aeService)
		{
			_eventAggregator = eventAggregator;
			_fileDialogService = fileDialogService;
			_dialogService = dialogService;
			_aeService = aeService;
		}
		#endregion

		#region Private Members
		private readonly IEventAggregator _eventAggregator;
		private readonly IFileDialogService _fileDialogService;
		private readonly IDialogService _dialogService;
		private readonly IAEService _aeService;

		private string _applicationName;
		private string _applicationFile;
		private _AeAppFamilyId _familyType;
		/// <summary>
		/// The array order sets the order in which the families are offered for selection.
		/// </summary>
		private readonly _AeAppFamilyId[] _familyTypes = new[] { _AeAppFamilyId.FAMILY_UNKNOWN, _AeAppFamilyId.FAMILY_DRABERIA, _AeAppFamilyId.FAMILY_MICROSOFT, _AeAppFamilyId.FAMILY_ADOBE };
		private bool _editMode;
		private ProtectedApplicationDataModel _applicationModel;
		private ObservableCollection<ProtectedApplicationDataModel> _userApplications;
		private ObservableCollection<ProtectedApplicationDataModel> _defaultApplications;
		private List<ProtectedApp> _hiddenApplications;
		
		private DelegateCommand<string> _closeCommand;
		private DelegateCommand<string> _confirmCommand;
		private DelegateCommand _browseCommand;

		private const int AlreadyProtectedDialogWidth = 456;
		private const int AlreadyProtectedDialogHeight = 200;
		#endregion

		#region Private Methods
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			var parameters = navigationContext.Parameters;

			_applicationModel = parameters.GetValue<ProtectedApplicationDataModel>(Params.ProtectedApplication);
			_userApplications = parameters.GetValue<ObservableCollection<ProtectedApplicationDataModel>>(Params.UserApplications);
			_defaultApplications = parameters.GetValue<ObservableCollection<ProtectedApplicationDataModel>>(Params.DefaultApplications);
			_hiddenApplications = parameters.GetValue<List<ProtectedApp>>(Params.HiddenApplications);

			// The edit flag changes only when the parameter is present; otherwise it keeps its
			// current value, which is false on a new instance.
			if (parameters.TryGetValue(Params.EditMode, out bool value))
			{
				_editMode = value;
				RaisePropertyChanged(nameof(ConfirmButtonText));
			}

			// Each setter raises its own notifications, so the bound fields and AddEnabled reflect
			// the incoming model once these three assignments finish.
			Family = _applicationModel.ProgramType;
			ApplicationFile = _applicationModel.FileName;
			ApplicationName = _applicationModel.ApplicationName;
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			
		}

		private void OnCloseCommand(string automationId)
		{
			_eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
		}

		private void OnConfirmCommand(string automationId)
		{
			// The edited values are written to the model passed in by navigation before the
			// duplicate checks run. The previous values are restored on that shared model when the
			// save is refused by the already-protected dialog.
			var previousName = _applicationModel.ApplicationName;
			var previousFile = _applicationModel.FileName;
			var previousFamily = _applicationModel.ProgramType;
			var previousProtected = _applicationModel.Protected;
			_applicationModel.ApplicationName = ApplicationName;
			_applicationModel.FileName = ApplicationFile;
			_applicationModel.ProgramType = Family;
			_applicationModel.Protected = true;
			// The modal is closed before the checks run, so it closes whether the entry is then
			// saved or refused.
			_eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

			// Check if the app we want to add is already on the list, case-insensitively
			var hidden = IsAppHidden(_applicationModel);
			if (hidden || IsAppAlreadyInList(_applicationModel))
			{
				_applicationModel.ApplicationName = previousName;
				_applicationModel.FileName = previousFile;
				_applicationModel.ProgramType = previousFamily;
				_applicationModel.Protected = previousProtected;
				ShowAlreadyProtectedDialog(hidden);
				return;
			}

			if (_editMode)
			{
				// In edit mode the stored record is fetched by Id and updated field by field. If
				// no record matches that Id, nothing is saved.
				var app = _aeService.GetProtectedApp(_applicationModel.Id);
				if (app != null)
				{
					app.DisplayName = _applicationModel.ApplicationName;
					app.FileName = _applicationModel.FileName;
					app.Family = _applicationModel.ProgramType;
					app.Shielded = _applicationModel.Protected;
					_aeService.ModProtectedApp(app);
				}
			}
			else
				_aeService.AddProtectedApp(_applicationModel.ApplicationName, _applicationModel.FileName, _applicationModel.ProgramType, _applicationModel.Protected);
		}

		private void ShowAlreadyProtectedDialog(bool hidden)
		{
			var parameters = new DialogParameters
			{
				{Params.Header,TranslationService.GetValue("ProtectedApplications")},
				{Params.Body,hidden?TranslationService.GetValue("ApplicationAlreadyInternallyProtected") : TranslationService.GetValue("ApplicationAlreadyProtected") },
				{Params.ShowSecondaryButton, false},
				{Params.ButtonTextPrimary, TranslationService.GetValue("Ok")},
				{Params.ButtonResultPrimary, ButtonResult.OK},
				{Params.Title, TranslationService.GetValue("ProtectedApplications")},
				{Params.Height, AlreadyProtectedDialogHeight},
				{Params.Width, AlreadyProtectedDialogWidth},
				{Params.AutomationID, "dialogApplicationAlreadyProtected"}
			};

			_dialogService.ShowDialog(SimpleDialog.DialogName, parameters, null);
		}

		private bool IsAppAlreadyInList(ProtectedApplicationDataModel appToCheck)
		{
			var comparisonCase = StringComparison.OrdinalIgnoreCase;
			// An entry with the same Id is skipped so that editing an app does not collide with
			// itself. For example, when editing Id "a1" with file "Tool.EXE", an entry
			// "a1"/"tool.exe" is ignored, but "b2"/"TOOL.exe" counts as a duplicate.
			var existingUserApp = _userApplications.FirstOrDefault(x => string.Equals(x.FileName, appToCheck.FileName, comparisonCase) && !string.Equals(x.Id, appToCheck.Id, comparisonCase));
			var existingDefaultApp = _defaultApplications.FirstOrDefault(x => string.Equals(x.FileName, appToCheck.FileName, comparisonCase) && !string.Equals(x.Id, appToCheck.Id, comparisonCase));
			return existingUserApp != null || existingDefaultApp != null;
		}

		private bool IsAppHidden(ProtectedApplicationDataModel appToCheck)
		{
			var comparisonCase = StringComparison.OrdinalIgnoreCase;
			// Unlike the list check, a hidden entry matches only when both the file name and the
			// display name are equal, ignoring case. The Id is not compared.
			var existingHiddenApp = _hiddenApplications.Exists(x => string.Equals(x.FileName, appToCheck.FileName, comparisonCase) && string.Equals(x.DisplayName, appToCheck.ApplicationName, comparisonCase));
			return existingHiddenApp;
		}

		private void OnBrowseCommand()
		{
			var fileName = GetFileName();
			// A null result means the file dialog was not confirmed, and the current file value is
			// left unchanged.
			if(fileName == null)
				return;

			ApplicationFile = fileName;
		}

		private string GetFileName()
		{
			var fileResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Open"),
				CommonStrings.ApplicationsAllFiles, "");

			if (fileResult.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// Only the last backslash-separated part is kept, so "C:\Apps\tool.exe" becomes
				// "tool.exe", and the duplicate checks compare bare file names.
				var words = fileResult.FileName.Split('\\');
				return words[words.Length - 1];
			}

			return null;
		}
		#endregion
	}
}
