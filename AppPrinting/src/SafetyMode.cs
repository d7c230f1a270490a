namespace App.Printing
{
    /// <summary>
    /// How much FileLogger writes; Disabled writes nothing.
    /// </summary>
    internal enum SafetyMode
    {
        Disabled,
        Enabled
    }
}
