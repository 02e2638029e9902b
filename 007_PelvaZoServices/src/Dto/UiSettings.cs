namespace PelvaZo.Services.Dto
{
    // This model is used to send/recieve tray UI related data from broker/tray.
    // It doesn't map to the db.
    // It shouldn't be confused with CymeTro, which is a record in the db.
    public class UiSettings
    {
        /// <summary>
        /// Every value is nullable, so a message can carry any subset of the window and device data
        /// and leave the rest unset.
        /// </summary>
        public bool? WindowMaximized { get; set; }
        public double? WindowWidth { get; set; }
        public double? WindowHeight { get; set; }
        public double? WindowTop { get; set; }
        public double? WindowLeft { get; set; }
        public string? DeviceName { get; set; }
    }
}
