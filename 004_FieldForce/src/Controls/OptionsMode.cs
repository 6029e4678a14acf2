namespace FieldForce.Controls
{
    /// <summary>
    /// Where a pick list takes its options from (the OptionsMode attribute).
    /// </summary>
    public enum OptionsMode
    {
        /// <summary>
        /// The localised text of OptionsLocalisationId, else the Options attribute: comma-separated.
        /// </summary>
        Standard,

        /// <summary>
        /// The comma-separated text of the Imdb key OptionsSource.
        /// </summary>
        Imdb,

        /// <summary>
        /// One option per item of the Imdb list ItemsDataSource: the item's field ItemsFieldDataSource.
        /// </summary>
        Items
    }
}
