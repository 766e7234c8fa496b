namespace Lorrerio.Core
{
    /// <summary>
    /// Action on processed files
    /// </summary>
    public enum CompleteStrategy
    {
        /// <summary>
        /// Processed files are removed.
        /// </summary>
        Delete = 0,
        /// <summary>
        /// Processed files are moved to the complete folder. This is also the fallback when
        /// on-complete is unset or unrecognised.
        /// </summary>
        Move = 1,
    }
}
