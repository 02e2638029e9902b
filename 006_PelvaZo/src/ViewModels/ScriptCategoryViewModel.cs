/*
 * Groups the scripts of one Windows script category for display. It pairs the category with a
 * translated label and builds one view model per script, each given the same shared services.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Services.Dialogs;


namespace PelvaZo.ViewModels
{
    public class ScriptCategoryViewModel : BindableBase
    {
        public ScriptCategoryViewModel(
            WindowsScriptCategory category,
            IEnumerable<WindowsScript> scripts,
            IWindowsScriptService windowsScriptService,
            IRegistryService registryService,
            IDialogService dialogService,
            IAmplitudeService amplitudeService)
        {
            Category = category;
            // The translation key is the enum member's name as written.
            CategoryText = TranslationService.GetValue(category.ToString());
            // Scripts are wrapped once here in input order, and the init-only collection is not
            // rebuilt if the source sequence changes later.
            Scripts = new ObservableCollection<ScriptViewModel>(
                scripts.Select(script => new ScriptViewModel(script, windowsScriptService, registryService, dialogService, amplitudeService))
                       .ToList());
        }

        public WindowsScriptCategory Category { get; init; }

        public string CategoryText { get; init; }

        public ObservableCollection<ScriptViewModel> Scripts { get; init; }
    }
}
