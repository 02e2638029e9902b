/*
 * Backs a dialog that edits an existing firewall rule or creates a new one. On navigation, the
 * chosen rule is unpacked into flat bindable properties. The view edits these properties, and the
 * IDataErrorInfo indexer validates them field by field, storing a flag for each field.
 * ValidationErrors combines those flags with the network-profile and interface checks. On confirm,
 * the properties are packed back into Rule and sent to the firewall service to modify or create
 * the rule. The dialog then closes through a published event, and the original rule is updated on
 * a successful edit or telemetry is sent on a successful create.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Prism.Mvvm;
using WindowsFirewallControl;

namespace PelvaZo.ViewModels
{
    public class CustomizeAdvancedRuleViewModel : BindableBase, INavigationAware, IDataErrorInfo
    {
        /// <summary>
        /// Member names become the strings stored in and read from Rule.InterfaceTypes through
        /// ToString, so renaming a member changes both the stored text and how existing rules are
        /// matched.
        /// </summary>
        private enum InterfaceTypes
        {
            All,
            Lan,
            RemoteAccess,
            Wireless
        }

        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;
        private readonly IFileDialogService _fileDialogService;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Selections are compared against entries by position: index 0 means any program and index
        /// 1 means a specific program, so reordering this list changes validation and what gets
        /// loaded.
        /// </summary>
        private ObservableCollection<string> _programTypes = new ObservableCollection<string> { TranslationService.GetValue("AllPrograms"), TranslationService.GetValue("ThisProgram") };
        private ObservableCollection<RuleDirection> _directions = new ObservableCollection<RuleDirection> { RuleDirection.Out, RuleDirection.In };
        private ObservableCollection<RuleAction> _actions = new ObservableCollection<RuleAction> { RuleAction.Block, RuleAction.Allow };
        /// <summary>
        /// Index 0 maps to an empty service name and index 1 to "*". SetService appends one entry
        /// per installed service after these two.
        /// </summary>
        private ObservableCollection<string> _serviceTypes = new ObservableCollection<string> { TranslationService.GetValue("ApplyToAll"), TranslationService.GetValue("ApplyToServicesOnly") };
        /// <summary>
        /// Maps each service display name shown in ServiceTypes to the service name stored on the
        /// rule. It is filled by SetService and read back by ComputeServiceName.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _services = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// In each of these four type lists, index 0 means "all" and clears the matching text
        /// property when selected, while index 1 turns on validation of that text.
        /// </summary>
        private ObservableCollection<string> _localPortsTypes = new ObservableCollection<string> { TranslationService.GetValue("AllPorts"), TranslationService.GetValue("CustomPorts") };
        private ObservableCollection<string> _remotePortsTypes = new ObservableCollection<string> { TranslationService.GetValue("AllPorts"), TranslationService.GetValue("CustomPorts") };
        private ObservableCollection<string> _localAddressesTypes = new ObservableCollection<string> { TranslationService.GetValue("Any"), TranslationService.GetValue("CustomAddresses") };
        private ObservableCollection<string> _remoteAddressesTypes = new ObservableCollection<string> { TranslationService.GetValue("Any"), TranslationService.GetValue("CustomAddresses") };
        private DelegateCommand _cancelCommand;
        private DelegateCommand _confirmCommand;
        private DelegateCommand _browseCommand;
        private bool _editMode;
        private RuleData _rule;
        private string _programType;
        private string _program;
        private string _name;
        private RuleDirection _direction;
        private RuleAction _action;
        private bool _domain;
        private bool _private;
        private bool _public;
        private string _service;
        private int _protocol;
        private string _localPortsType;
        private string _localPorts;
        private string _remotePortsType;
        private string _remotePorts;
        private string _localAddressesType;
        private string _localAddresses;
        private string _remoteAddressesType;
        private string _remoteAddresses;
        private bool _lan;
        private bool _remoteAccess;
        private bool _wireless;
        /// <summary>
        /// Both values come only from navigation parameters and are used only in the create
        /// telemetry event. Edit mode never sets the source.
        /// </summary>
        private string _telemetryPropertySource;
        private string _telemetryPropertyType;

        public CustomizeAdvancedRuleViewModel(IEventAggregator eventAggregator, IWindowsFirewallControlService windowsFirewallControlService, IFileDialogService fileDialogService, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _windowsFirewallControlService = windowsFirewallControlService;
            _fileDialogService = fileDialogService;
            _amplitudeService = amplitudeService;
        }

        /// <summary>
        /// Reads the "action" parameter to choose between edit, create and createcustom, then reads
        /// "type" for telemetry. An unknown action or a missing rule leaves every field as it was.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters.TryGetValue("action", out string action))
            {
                // ActualRule keeps the caller's object while Rule is a deep copy, so edits reach
                // the original only through UpdateActualRule after the service accepts the change.
                if (action == "edit" && navigationContext.Parameters.TryGetValue("rule", out RuleData rule))
                {
                    EditMode = true;
                    ActualRule = rule;
                    Rule = rule.DeepCopy();
                    SetProperties();
                }
                // A blank rule is built here. The telemetry source records which entry point
                // started the creation.
                if (action == "create")
                {
                    EditMode = false;
                    CreateEmptyRule();
                    _telemetryPropertySource = "rulesWFC.buttonCreateRule";
                }
                // Starts from a copy of a given rule but still creates a new one, because EditMode
                // is false. ActualRule is not assigned on this path.
                if (action == "createcustom")
                {
                    if (navigationContext.Parameters.TryGetValue("rule", out RuleData baseRule))
                    {
                        EditMode = false;
                        Rule = baseRule.DeepCopy();
                        SetProperties();
                    }
                    _telemetryPropertySource = "logsWFC.burgerMenu.buttonCreateCustomRule";
                }
            }
            if (navigationContext.Parameters.TryGetValue("type", out string type))
            {
                _telemetryPropertyType = type;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancelCommand));

        /// <summary>
        /// The async lambda lets the command run OnConfirmCommand, which awaits the firewall
        /// service before closing the dialog.
        /// </summary>
        public DelegateCommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new DelegateCommand(async () =>
        {
            await OnConfirmCommand();
        }));

        public DelegateCommand BrowseCommand => _browseCommand ?? (_browseCommand = new DelegateCommand(OnBrowseCommand));

        public bool EditMode
        {
            get { return _editMode; }
            set { SetProperty(ref _editMode, value); }
        }

        /// <summary>
        /// The instance passed in for editing. It stays untouched until a modify call succeeds.
        /// </summary>
        public RuleData ActualRule { get; private set; }

        public RuleData Rule
        {
            get { return _rule; }
            set { SetProperty(ref _rule, value); }
        }

        public ObservableCollection<string> ProgramTypes
        {
            get { return _programTypes; }
            set { SetProperty(ref _programTypes, value); }
        }
        public ObservableCollection<RuleDirection> Directions
        {
            get { return _directions; }
            set { SetProperty(ref _directions, value); }
        }
        public ObservableCollection<RuleAction> Actions
        {
            get { return _actions; }
            set { SetProperty(ref _actions, value); }
        }

        /// <summary>
        /// Any change of program type drops the chosen path, so Program must be assigned after
        /// ProgramType, as SetProperties does. The backing field is cleared directly, which is why
        /// the change is raised by hand.
        /// </summary>
        public string ProgramType
        {
            get { return _programType; }
            set
            {
                SetProperty(ref _programType, value);
                _program = null;
                RaisePropertyChanged(nameof(Program));
            }
        }
        public string Program
        {
            get { return _program; }
            set { SetProperty(ref _program, value); }
        }
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        public RuleDirection Direction
        {
            get { return _direction; }
            set { SetProperty(ref _direction, value); }
        }
        public RuleAction Action
        {
            get { return _action; }
            set { SetProperty(ref _action, value); }
        }

        /// <summary>
        /// NetworkValid is computed from these three flags rather than checked by the indexer, so
        /// each setter re-raises ValidationErrors itself.
        /// </summary>
        public bool Domain
        {
            get { return _domain; }
            set
            {
                SetProperty(ref _domain, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }
        public bool Private
        {
            get { return _private; }
            set
            {
                SetProperty(ref _private, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }
        public bool Public
        {
            get { return _public; }
            set
            {
                SetProperty(ref _public, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }

        public ObservableCollection<string> ServiceTypes
        {
            get { return _serviceTypes; }
            set { SetProperty(ref _serviceTypes, value); }
        }
        public string Service
        {
            get { return _service; }
            set { SetProperty(ref _service, value); }
        }

        /// <summary>
        /// A new collection is built from the RuleHelper.Protocols keys on every read.
        /// </summary>
        public ObservableCollection<int> Protocols => new ObservableCollection<int>(RuleHelper.Protocols.Keys.ToList());
        public int Protocol
        {
            get { return _protocol; }
            set { SetProperty(ref _protocol, value); }
        }

        public ObservableCollection<string> LocalPortsTypes
        {
            get { return _localPortsTypes; }
            set { SetProperty(ref _localPortsTypes, value); }
        }
        /// <summary>
        /// Choosing index 0 ("all ports") nulls LocalPorts, and OnConfirmCommand then stores no
        /// port restriction. Choosing index 1 keeps any text already typed.
        /// </summary>
        public string LocalPortsType
        {
            get { return _localPortsType; }
            set
            {
                SetProperty(ref _localPortsType, value);
                if (_localPortsType == LocalPortsTypes[0])
                {
                    LocalPorts = null;
                }
            }
        }
        public string LocalPorts
        {
            get { return _localPorts; }
            set { SetProperty(ref _localPorts, value); }
        }

        public ObservableCollection<string> RemotePortsTypes
        {
            get { return _remotePortsTypes; }
            set { SetProperty(ref _remotePortsTypes, value); }
        }
        public string RemotePortsType
        {
            get { return _remotePortsType; }
            set
            {
                SetProperty(ref _remotePortsType, value);
                if (_remotePortsType == RemotePortsTypes[0])
                {
                    RemotePorts = null;
                }
            }
        }
        public string RemotePorts
        {
            get { return _remotePorts; }
            set { SetProperty(ref _remotePorts, value); }
        }

        public ObservableCollection<string> LocalAddressesTypes
        {
            get { return _localAddressesTypes; }
            set { SetProperty(ref _localAddressesTypes, value); }
        }
        public string LocalAddressesType
        {
            get { return _localAddressesType; }
            set
            {
                SetProperty(ref _localAddressesType, value);
                if (_localAddressesType == LocalAddressesTypes[0])
                {
                    LocalAddresses = null;
                }
            }
        }
        public string LocalAddresses
        {
            get { return _localAddresses; }
            set { SetProperty(ref _localAddresses, value); }
        }

        public ObservableCollection<string> RemoteAddressesTypes
        {
            get { return _remoteAddressesTypes; }
            set { SetProperty(ref _remoteAddressesTypes, value); }
        }
        public string RemoteAddressesType
        {
            get { return _remoteAddressesType; }
            set
            {
                SetProperty(ref _remoteAddressesType, value);
                if (_remoteAddressesType == RemoteAddressesTypes[0])
                {
                    RemoteAddresses = null;
                }
            }
        }
        public string RemoteAddresses
        {
            get { return _remoteAddresses; }
            set { SetProperty(ref _remoteAddresses, value); }
        }

        /// <summary>
        /// Like the profile flags, the interface flags feed a computed check that the indexer never
        /// runs, so each setter raises ValidationErrors.
        /// </summary>
        public bool LAN
        {
            get { return _lan; }
            set
            {
                SetProperty(ref _lan, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }
        public bool RemoteAccess
        {
            get { return _remoteAccess; }
            set
            {
                SetProperty(ref _remoteAccess, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }
        public bool Wireless
        {
            get { return _wireless; }
            set
            {
                SetProperty(ref _wireless, value);
                RaisePropertyChanged(nameof(ValidationErrors));
            }
        }

        /// <summary>
        /// True when any check fails. For example, Domain, Private and Public all false make
        /// NetworkValid false and this true, even when every text field is valid.
        /// </summary>
        public bool ValidationErrors => !NameValid || !ProgramValid || !LocalPortsValid || !RemotePortsValid || !LocalAddressesValid || !RemoteAddressesValid || !NetworkValid || !InterfaceTypesValid;
        /// <summary>
        /// These flags start false and are set only by the Validate methods, so ValidationErrors
        /// stays true until each field has been validated at least once.
        /// </summary>
        private bool NameValid { get; set; }
        private bool ProgramValid { get; set; }
        private bool LocalPortsValid { get; set; }
        private bool RemotePortsValid { get; set; }
        private bool LocalAddressesValid { get; set; }
        private bool RemoteAddressesValid { get; set; }
        
        private bool NetworkValid => Domain || Private || Public;
        private bool InterfaceTypesValid => LAN || RemoteAccess || Wireless;

        public string Error => null;
        /// <summary>
        /// Called by the binding per property name. It returns the message for the six text fields
        /// and null for every other name, and re-raises ValidationErrors so the combined state
        /// follows each per-field result.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string validationMessage = null;
                if (propertyName == nameof(Name))
                {
                    validationMessage = ValidateName();
                }
                if (propertyName == nameof(Program))
                {
                    validationMessage = ValidateProgram();
                }
                if (propertyName == nameof(LocalPorts))
                {
                    validationMessage = ValidateLocalPorts();
                }
                if (propertyName == nameof(RemotePorts))
                {
                    validationMessage = ValidateRemotePorts();
                }
                if (propertyName == nameof(LocalAddresses))
                {
                    validationMessage = ValidateLocalAddresses();
                }
                if (propertyName == nameof(RemoteAddresses))
                {
                    validationMessage = ValidateRemoteAddresses();
                }
                RaisePropertyChanged(nameof(ValidationErrors));
                return validationMessage;
            }
        }

        /// <summary>
        /// Both ActualRule and Rule get fresh objects. SetProperties then turns Location 7 into all
        /// three profiles, and the null Program selects "all programs".
        /// </summary>
        private void CreateEmptyRule()
        {
            ActualRule = new RuleData(new Rule());
            Rule = new RuleData(new Rule());

            Rule.Name = string.Empty;
            Rule.Program = null;
            Rule.Location = 7;
            Rule.Protocol = 256;

            SetProperties();
        }

        /// <summary>
        /// An empty name fails without a message, so nothing is shown before typing but the rule
        /// still cannot be valid. A name such as "   " fails with the NameValidation message.
        /// </summary>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(Name))
            {
                NameValid = false;
                return null;
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameValid = false;
                return TranslationService.GetValue("NameValidation");
            }
            NameValid = true;
            return null;
        }

        /// <summary>
        /// A path is required only when "this program" (index 1) is selected. With "all programs"
        /// it always passes.
        /// </summary>
        private string ValidateProgram()
        {
            var validationMessage = ProgramType == ProgramTypes[1] && string.IsNullOrWhiteSpace(Program) ? TranslationService.GetValue("EmptyFieldValidation") : null;

            ProgramValid = validationMessage == null;
            return validationMessage;
        }

        /// <summary>
        /// With index 0 selected, no check runs and the field counts as valid. Keyword matching is
        /// exact and case-sensitive, so "rpc" goes through ValidatePorts.
        /// </summary>
        private string ValidateLocalPorts()
        {
            string validationMessage = null;
            if (LocalPortsType == LocalPortsTypes[1])
            {
                // These keywords are accepted as local ports only with protocol 6 and inbound
                // direction. Under any other protocol or direction, the same text goes through
                // ValidatePorts.
                if (Protocol == 6 && Direction == RuleDirection.In && (LocalPorts == "RPC"
                                                                        || LocalPorts == "RPC-EPMap"
                                                                        || LocalPorts == "IPHTTPS"))
                {
                    validationMessage = null;
                }
                else if (Protocol == 17 && Direction == RuleDirection.In
                                        && (LocalPorts == "Teredo"
                                        || LocalPorts == "Ply2Disc"
                                        || LocalPorts == "mDNS"))
                {
                    validationMessage = null;
                }
                else validationMessage = string.IsNullOrWhiteSpace(LocalPorts) ? TranslationService.GetValue("EmptyFieldValidation") : RuleValidation.ValidatePorts(LocalPorts);
            }
            // The flag follows the message: any non-null text, including the empty-field message,
            // marks the field invalid.
            LocalPortsValid = validationMessage == null;
            return validationMessage;
        }

        /// <summary>
        /// Mirrors ValidateLocalPorts with one keyword. Under any other protocol or direction,
        /// "IPHTTPS" is checked as ordinary port text.
        /// </summary>
        private string ValidateRemotePorts()
        {
            string validationMessage = null;
            if (RemotePortsType == RemotePortsTypes[1])
            {
                // "IPHTTPS" is accepted as a remote port only with protocol 6 and outbound
                // direction.
                if (Protocol == 6
                    && Direction == RuleDirection.Out
                    && RemotePorts == "IPHTTPS")
                {
                    validationMessage = null;
                }
                else
                {
                    validationMessage = string.IsNullOrWhiteSpace(RemotePorts) ? TranslationService.GetValue("EmptyFieldValidation") : RuleValidation.ValidatePorts(RemotePorts);
                }
            }
            RemotePortsValid = validationMessage == null;
            return validationMessage;
        }

        /// <summary>
        /// Both address validators share RuleValidation.ValidateIpAddresses and differ only in the
        /// boolean passed, true for local and false for remote.
        /// </summary>
        private string ValidateLocalAddresses()
        {
            string validationMessage = null;
            if (LocalAddressesType == LocalAddressesTypes[1])
            {
                validationMessage = string.IsNullOrWhiteSpace(LocalAddresses) ? TranslationService.GetValue("EmptyFieldValidation") : RuleValidation.ValidateIpAddresses(LocalAddresses, true);
            }
            LocalAddressesValid = validationMessage == null;
            return validationMessage;
        }

        private string ValidateRemoteAddresses()
        {
            string validationMessage = null;
            if (RemoteAddressesType == RemoteAddressesTypes[1])
            {
                validationMessage = string.IsNullOrWhiteSpace(RemoteAddresses) ? TranslationService.GetValue("EmptyFieldValidation") : RuleValidation.ValidateIpAddresses(RemoteAddresses, false);
            }
            RemoteAddressesValid = validationMessage == null;
            return validationMessage;
        }

        /// <summary>
        /// Copies every field of Rule into the bindable properties and then runs the name, port and
        /// address validators. The validators run last because port validation reads Protocol and
        /// Direction, which must already hold the rule's values.
        /// </summary>
        private void SetProperties()
        {
            // Setting ProgramType clears Program, so the path is assigned only after the type.
            ProgramType = string.IsNullOrEmpty(Rule.Program) ? ProgramTypes[0] : ProgramTypes[1];
            Program = Rule.Program;
            Name = Rule.Name;
            Direction = Rule.Direction;
            Action = Rule.Action;
            // Location is read as bits 1 = Domain, 2 = Private and 4 = Public. Location 0, 7 and
            // int.MaxValue all select every profile.
            switch (Rule.Location)
            {
                case 0:
                case 7:
                case int.MaxValue:
                    var all = true;
                    Domain = all;
                    Private = all;
                    Public = all;
                    break;
                default:
                    // For example, Location 5 gives Domain true, Private false and Public true.
                    // Any value outside the listed cases leaves all three false.
                    Domain = Rule.Location == 1
                             || Rule.Location == 3
                             || Rule.Location == 5;
                    Private = Rule.Location == 2
                              || Rule.Location == 3
                              || Rule.Location == 6;
                    Public = Rule.Location == 4
                             || Rule.Location == 6
                             || Rule.Location == 5;
                    break;
            }

            // SetService can add to ServiceTypes, so it runs before the rule's service name is
            // matched against that list.
            SetService();

            Protocol = Rule.Protocol;

            SetLocalPorts();
            SetRemotePorts();
            SetLocalAddresses();
            SetRemoteAddresses();

            SetNetworkInterfaces();

            ValidateName();
            ValidateLocalPorts();
            ValidateRemotePorts();
            ValidateLocalAddresses();
            ValidateRemoteAddresses();

            RaisePropertyChanged(nameof(ValidationErrors));
        }

        /// <summary>
        /// Ensures the two fixed entries exist in _services, appends any installed service whose
        /// display name is not listed yet, and then selects the entry matching the rule's service
        /// name.
        /// </summary>
        private void SetService()
        {
            if (!_services.ContainsKey(ServiceTypes[0]))
            {
                _services.Add(ServiceTypes[0], string.Empty);
            }
            if (!_services.ContainsKey(ServiceTypes[1]))
            {
                _services.Add(ServiceTypes[1], "*");
            }
            // The ServiceTypes check lets SetProperties run more than once without adding the same
            // display name again. Services are sorted by display name before they are added.
            foreach (ServiceController service in ServiceController.GetServices().OrderBy(x => x.DisplayName))
            {
                if (!ServiceTypes.Contains(service.DisplayName))
                {
                    _services.Add(service.DisplayName, service.ServiceName);
                    _serviceTypes.Add(service.DisplayName);
                }
            }

            // Only a null service name selects "apply to all". An empty string instead matches the
            // index 0 entry through its empty value in the lookup below.
            if (Rule.ServiceName == null)
            {
                Service = ServiceTypes[0];
            }
            else
            {
                // Matching ignores case. For example, a ServiceName of "*" selects
                // ApplyToServicesOnly. If nothing matches, the default pair has a null Key, so
                // Service becomes null.
                var serviceKey = _services.FirstOrDefault(x => string.Equals(x.Value, Rule.ServiceName, StringComparison.OrdinalIgnoreCase)).Key;
                Service = serviceKey;
            }
        }

        /// <summary>
        /// The type is derived from whether the rule has ports: null gives index 0 and any other
        /// text gives index 1. Setting index 0 nulls LocalPorts again, which leaves it unchanged.
        /// </summary>
        private void SetLocalPorts()
        {
            LocalPorts = Rule.LocalPorts;
            LocalPortsType = LocalPorts == null ? LocalPortsTypes[0] : LocalPortsTypes[1];
        }

        private void SetRemotePorts()
        {
            RemotePorts = Rule.RemotePorts;
            RemotePortsType = RemotePorts == null ? RemotePortsTypes[0] : RemotePortsTypes[1];
        }

        private void SetLocalAddresses()
        {
            LocalAddresses = Rule.LocalAddresses;
            LocalAddressesType = LocalAddresses == null ? LocalAddressesTypes[0] : LocalAddressesTypes[1];
        }

        private void SetRemoteAddresses()
        {
            RemoteAddresses = Rule.RemoteAddresses;
            RemoteAddressesType = RemoteAddresses == null ? RemoteAddressesTypes[0] : RemoteAddressesTypes[1];
        }

        /// <summary>
        /// InterfaceTypes is checked with substring Contains. "All" or a null value turns on all
        /// three flags; otherwise, "Lan,Wireless" turns on LAN and Wireless only.
        /// </summary>
        private void SetNetworkInterfaces()
        {
            if (Rule.InterfaceTypes == null || Rule.InterfaceTypes.Contains(InterfaceTypes.All.ToString()))
            {
                LAN = true;
                RemoteAccess = true;
                Wireless = true;
            }
            else
            {
                LAN = Rule.InterfaceTypes.Contains(InterfaceTypes.Lan.ToString());
                RemoteAccess = Rule.InterfaceTypes.Contains(InterfaceTypes.RemoteAccess.ToString());
                Wireless = Rule.InterfaceTypes.Contains(InterfaceTypes.Wireless.ToString());
            }
        }

        /// <summary>
        /// Inverse of the bit reading in SetProperties. For example, Domain and Public with Private
        /// off give 5. All three on, or none on, give int.MaxValue.
        /// </summary>
        private int ComputeLocation()
        {
            if (Domain && Private && !Public) return 3;
            if (Domain && !Private && Public) return 5;
            if (!Domain && Private && Public) return 6;
            if (Domain && !Private && !Public) return 1;
            if (!Domain && Private && !Public) return 2;
            if (!Domain && !Private && Public) return 4;
            return int.MaxValue;
        }

        /// <summary>
        /// Index 0 stores null. Index 1 stores "*". An installed service stores its service name. A
        /// null or unknown Service, or one that maps to blank text, also stores null.
        /// </summary>
        private string ComputeServiceName()
        {
            if (Service == ServiceTypes[0]) return null;
            string serviceName = Service != null && _services.TryGetValue(Service, out string outService) ? outService : null;
            if (!string.IsNullOrWhiteSpace(serviceName)) return serviceName;
            return null;
        }

        /// <summary>
        /// Builds a comma-separated list from the flags. For example, LAN and Wireless give
        /// "Lan,Wireless" after the trailing comma is cut. All three on, or none on, give "All".
        /// </summary>
        private string ComputeInterfaceTypes()
        {
            if (LAN && RemoteAccess && Wireless) return InterfaceTypes.All.ToString();
            var interfaceTypes = "";
            interfaceTypes += LAN ? InterfaceTypes.Lan + "," : "";
            interfaceTypes += RemoteAccess ? InterfaceTypes.RemoteAccess + "," : "";
            interfaceTypes += Wireless ? InterfaceTypes.Wireless + "," : "";
            // Each chosen entry appends a comma, so the last one is removed here.
            if (interfaceTypes.EndsWith(','))
            {
                interfaceTypes = interfaceTypes.Substring(0, interfaceTypes.LastIndexOf(','));
            }
            if (!string.IsNullOrEmpty(interfaceTypes)) return interfaceTypes;
            return InterfaceTypes.All.ToString();
        }

        /// <summary>
        /// Closes the dialog without touching Rule or ActualRule.
        /// </summary>
        private void OnCancelCommand()
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Writes the edited values into the copy in Rule, then calls modify in edit mode or create
        /// otherwise.
        /// </summary>
        private async Task OnConfirmCommand()
        {
            Rule.Name = Name;
            Rule.Direction = Direction;
            Rule.Action = Action;
            Rule.Location = ComputeLocation();
            Rule.ServiceName = ComputeServiceName();
            Rule.Protocol = Protocol;
            // Whitespace-only text is stored as null, the same value the loaders read as "all".
            Rule.LocalPorts = string.IsNullOrWhiteSpace(LocalPorts) ? null : LocalPorts;
            Rule.RemotePorts = string.IsNullOrWhiteSpace(RemotePorts) ? null : RemotePorts;
            Rule.LocalAddresses = string.IsNullOrWhiteSpace(LocalAddresses) ? null : LocalAddresses;
            Rule.RemoteAddresses = string.IsNullOrWhiteSpace(RemoteAddresses) ? null : RemoteAddresses;
            Rule.InterfaceTypes = ComputeInterfaceTypes();

            // ActualRule is updated only when the modify call returns true. On false, the original
            // keeps its old values.
            if (EditMode)
            {
                if (await _windowsFirewallControlService.ModifyRuleAsync(Rule.Rule))
                {
                    UpdateActualRule();
                }
            }
            else
            {
                // Program is written into the rule only on the create path. Edits never change the
                // stored program.
                Rule.Program = Program;
                if (await _windowsFirewallControlService.CreateRuleAsync(Rule.Rule))
                {
                    SendAmplitudeEvent();
                }
            }

            // Runs whether or not the service call succeeded, so the dialog closes either way.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Copies each field written by OnConfirmCommand from Rule to the caller's instance, then
        /// calls CreateUID on the underlying rule. Program is not copied.
        /// </summary>
        private void UpdateActualRule()
        {
            ActualRule.Name = Rule.Name;
            ActualRule.Action = Rule.Action;
            ActualRule.Direction = Rule.Direction;
            ActualRule.Location = Rule.Location;
            ActualRule.ServiceName = Rule.ServiceName;
            ActualRule.Protocol = Rule.Protocol;
            ActualRule.LocalPorts = Rule.LocalPorts;
            ActualRule.RemotePorts = Rule.RemotePorts;
            ActualRule.LocalAddresses = Rule.LocalAddresses;
            ActualRule.RemoteAddresses = Rule.RemoteAddresses;
            ActualRule.InterfaceTypes = Rule.InterfaceTypes;

            ActualRule.Rule.CreateUID();
        }

        /// <summary>
        /// Program changes only when the dialog returns OK with a non-empty file name. A cancelled
        /// dialog keeps the previous path.
        /// </summary>
        private void OnBrowseCommand()
        {
            FileDialogResult result = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Application"),
                CommonStrings.SelectApplication, "");
            if (result.DialogResult == DialogResult.OK && !string.IsNullOrEmpty(result.FileName))
            {
                Program = result.FileName;
            }
        }

        /// <summary>
        /// Sends the telemetry source and type from navigation along with lowercase labels for
        /// direction and action. Unmatched enum values fall back to "outbound" and "allow".
        /// </summary>
        private void SendAmplitudeEvent()
        {
            _amplitudeService.AddEvent("Create WFCRule", new AmplitudeEventProperties()
            {
                Source = _telemetryPropertySource,
                Type = _telemetryPropertyType,
                Direction = Rule.Direction switch
                {
                    RuleDirection.Out => "outbound",
                    RuleDirection.In => "inbound", 
                    _ => "outbound"
                },
                Action = Rule.Action switch
                {
                    RuleAction.Allow => "allow",
                    RuleAction.Block => "block",
                    _ => "allow"
                }
            });
        }
    }
}
