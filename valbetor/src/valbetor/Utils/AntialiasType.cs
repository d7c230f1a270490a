namespace VALBETOR.Utils
{
    #region AntialiasType
    /// <summary>
    /// Enumorator for antialias type
    /// </summary>
    public enum AntialiasType
    {
        Disabled = 0,
        Enabled = 1,
        /// <summary>
        /// NotSet is a third state, separate from both Disabled and Enabled.
        /// </summary>
        NotSet = 2
    }
    #endregion
}
