namespace Layout.AttackDetection
{

    /// <summary>
    /// Effectively
    /// </summary>
    public enum Effectively
    {
        /// <summary>
        /// Effective
        /// </summary>
        Effective,
        /// <summary>
        /// Ineffective
        /// </summary>
        Ineffective
    }
}
