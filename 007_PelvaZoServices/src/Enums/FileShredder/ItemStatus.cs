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
        ShredError
    }
}
