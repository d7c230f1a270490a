namespace valbetor
{
    /// <summary>Whether an address-book dialog adds a new record or modifies the one given.</summary>
    public enum AddressBookType
    {
        Add,
        Modify
    }

    /// <summary>Whether the print-region dialog adds a new record or edits the one whose Id is set.</summary>
    public enum BigpenType
    {
        Add,
        Modify
    }
}
