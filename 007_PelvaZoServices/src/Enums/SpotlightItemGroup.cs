namespace PelvaZo.Services.Enums
{
    /// <summary>
    /// Numeric values give the ordering: lower groups come first when sorting a spotlight list.
    /// </summary>
    public enum SpotlightItemGroup
    {
        /// <summary>
        /// Prioritized items have priority number assigned and are first on the list
        /// </summary>
        Prioritized = 0,
        /// <summary>
        /// Idle items don't have priority assigned and they are placed next on the list
        /// </summary>
        Idle = 1,
        /// <summary>
        /// Fallback items don't have priority assigned and they are placed last on the list.
        /// They act as a fallback items which should be included on the list only in case we don't
        /// have enough other items
        /// </summary>
        Fallback = 2,
        Omniscan = Fallback
    }
}
