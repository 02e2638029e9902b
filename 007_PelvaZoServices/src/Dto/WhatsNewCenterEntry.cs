namespace PelvaZo.Services.Dto
{
    // Container for the What's New x Settings & What's New Center combination entry
    public class WhatsNewCenterEntry
    {
        // Stores version of of content's string
        public string Version { get; set; }

        // Where the new Tray UI x Settings users can see it
        public WhatsNewItemContentModel WhatsNewTrayItem { get; set; }

        // Where the old Tray UI users see it 
        public WhatsNewItemContentModel WhatsNewModalItem { get; set; }
    }
}
