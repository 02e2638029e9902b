using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace PelvaZo.Core
{
    /// <summary>
    /// Holds all common string vars to be used across the application. 
    /// All user facing strings should be localized and added to strings.tr file to support localization.
    /// </summary>
    public static class CommonStrings
    {
        //Scan Types
        public const string CustomScan = "custom";

        public const string DeepScan = "deep";

        public const string HyperScan = "hyper";

        public const string ThreatScan = "threat";

        public static readonly string ProgramName = "Draberia";

        public static readonly string ProgramNameForTeams = "Draberia for Teams";

        public static readonly string MB4SettingsClientID = "SolsalixClientConfig";

        /// <summary>
        /// Full registry path including the hive name; InstallTimeValue is the value name read
        /// under this key.
        /// </summary>
        public static readonly string InstallTimeKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Draberia";

        public static readonly string InstallTimeValue = "InstallTime";

        //Data-Action names – human readable UI actions for telemetry
        public static readonly string SOLSALIX = "solsalix";

        public static readonly string UI = "ui";

        public static readonly string Panel = "panel";

        public static readonly string Dialog = "dialog";

        public static readonly string Page = "page";

        public static readonly string Popup = "popup";

        public static readonly string Show = "show";

        public static readonly string Closed = "closed";

        public static readonly string Clicked = "clicked";

        public static readonly string Checked = "checked";

        public static readonly string Unchecked = "unchecked";

        public static readonly string Picked = "picked";

        public static readonly string Expanded = "expanded";

        public static readonly string Collapsed = "collapsed";

        public static readonly string Quit = "quit";

        /// <summary>
        /// The only action name that contains spaces, so anything that splits action strings on
        /// spaces will split it.
        /// </summary>
        public static readonly string FirstTimeLaunched = "first time launched";

        //Data-Control name – UI control elements for telemetry use. Carefully consider if an element needs to be tracked or not.
        //Don't track controls that have no further interactions such as titles and messages.
        public static readonly string Button = "button";

        public static readonly string Checkbox = "checkbox";

        public static readonly string Switch = "switch";

        public static readonly string Combobox = "combobox";

        public static readonly string RadioButton = "radio";

        public static readonly string TabItem = "tabitem";

        public static readonly string ToggleButton = "togglebutton";

        public static readonly string Notification = "notification";

        /// <summary>
        /// Each filter is pairs of display text and pattern joined by '|', the format WPF and
        /// WinForms file dialogs expect, so the number of '|' separators must stay odd.
        /// </summary>
        public static readonly string ApplicationsAllFiles = "Applications (.exe)|*.exe|All Files (*.*)|*.*";

        public static readonly string AllFiles = "All files (*.*)|*.*";

        public static readonly string SelectApplication = "Applications (.exe)|*.exe";

        public static readonly string JsonFiles = "JSON files (*.json)|*.json";

        /// <summary>
        /// The first entry groups every accepted type, so it is the filter shown by default; keep
        /// its pattern list in step with ScamGuardAllowedFileExtensions.
        /// </summary>
        public static readonly string ScamGuardAcceptedFiles = "Image and PDF files|*.png;*.jpg;*.jpeg;*.webp;*.gif;*.pdf|PNG files (*.png)|*.png|JPEG files (*.jpg;*.jpeg)|*.jpg;*.jpeg|WebP files (*.webp)|*.webp|GIF files (*.gif)|*.gif|PDF files (*.pdf)|*.pdf";

        /// <summary>
        /// Same extensions as the dialog filter but with no display text, joined by ';'.
        /// </summary>
        public static readonly string ScamGuardAllowedFileExtensions = "*.png;*.jpg;*.jpeg;*.webp;*.gif;*.pdf";

        /// <summary>
        /// Current-user hive, so the value read here follows the signed-in user rather than the
        /// machine.
        /// </summary>
        public static readonly string RegistryWindowsExplorerAdvanced = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced";
    }
}
