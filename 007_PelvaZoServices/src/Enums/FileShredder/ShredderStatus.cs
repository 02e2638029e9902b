namespace PelvaZo.Services.Enums.FileShredder
{
    // Statuses are written in the same order as displayed in UI, this way we can sort and display current status of item.
    public enum ShredderStatus
    {
        /// <summary>
        /// Idle is 0 and the default; the order matches the UI order per the comment above.
        /// </summary>
        Idle,
        InProgress,
        Pausing,
        Paused,
        Complete,
        Interrupted,
        Cancelled,
        Error,

        // The same states under the names the shredder page and its converters use.
        Ready = Idle,
        Running = InProgress,
        CompleteWithErrors = Error,
        Validating = InProgress,
        ValidationFailed = Pausing,
        Shredding = Paused,
        BeforeShredding = Interrupted,
        ShreddingCancelled = Cancelled,
        ShreddingFailed = Error,
        ShreddingCompleted = Complete
    }
}
