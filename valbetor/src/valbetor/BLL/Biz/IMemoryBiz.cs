namespace valbetor.BLL.Biz
{
    /// <summary>The memo store: the user's last choices by name.</summary>
    public interface IMemoryBiz
    {
        /// <summary>The stored value, or null when the name was never stored.</summary>
        string GetMemoryByName(string name);
        void InsertOrUpdateMemory(string name, string value);
    }

    /// <summary>Destinations; the import window holds one but calls none of its members.</summary>
    public interface IDestinationBiz
    {
    }

    /// <summary>Secrets for pulling tracking numbers; the import window holds one but calls none of its members.</summary>
    public interface IAPullBSecretBiz
    {
    }
}
