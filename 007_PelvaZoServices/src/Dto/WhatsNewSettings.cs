using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto
{
    // This class models the What's New dates table.  It holds the 
    // current version and time of What's New messages.  This table is
    // periodically refreshed by the What's New service.
    public class WhatsNewSettings : ICymeTroModel
    {
        public WhatsNewSettings()
        {
            ShowWhatsNewDialog = false;
        }

        /// <summary>
        /// Fixed record id 6. IrisSettings uses 3.
        /// </summary>
        public int SettingId { get; } = 6;

        // stores whatever the clients will display
        // key is the language
        public Dictionary<string, WhatsNewEntry> WhatsNewEntries { get; set; } = new Dictionary<string, WhatsNewEntry>();

        public bool ShowWhatsNewDialog { get; set; } // If the trigger starts it gets true, if after checks passes it gets false again.
    }
}
