namespace Layout.Setup
{

    /// <summary>
    /// FTS_INDEX_TYPE
    /// </summary>
    public enum FTSIndexType
    {
        BIGN,
        PGROONGA
    }

    /// <summary>
    /// Effectively
    /// </summary>
    public enum Effectively
    {
        /// <summary>
        /// Implicit values are 0 and 1, so reordering changes stored numbers.
        /// </summary>
        Effective,
        Ineffective
    }
}
