namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// Key/value storage kept by the host application, so a provider's state outlives the process.
    /// </summary>
    public interface IPersistentStore
    {
        string ReadValue(string key);

        void WriteValue(string key, string value);
    }
}
