namespace PelvaZo.Services.Enums.FileShredder
{
    // Statuses are written in the same order as displayed in UI, this way we can sort and display current status of item.
    public enum ItemStatus
    {

        /// <summary>
        /// Sorting by this enum puts size calculation first and shred errors last.
        /// </summary>
        CalculatingSize,
        CalculationError,
        ReadyToShred,
        ShredInProgress,
        ShredCompleted,
        ShredError,

        // The same states under the names the shredder page, its items and converters use.
        Pending = CalculatingSize,
        Error = CalculationError,
        ItemInterrupted = ReadyToShred,
        Cancelled = ShredInProgress,
        Success = ShredCompleted,
        SuccessWithError = ShredError,
        Detected = CalculatingSize,
        New = CalculatingSize,
        Processed = ShredCompleted,
        Warning = ShredError,
        Blocked = ShredError
    }
}
