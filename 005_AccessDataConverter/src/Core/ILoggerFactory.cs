namespace AccessDataConverter.Core
{
    /// <summary>
    /// Makes a logger from a config string; the program takes that string from the setting named
    /// by Id.
    /// </summary>
    public interface ILoggerFactory
    {
        string Id { get; }
        ILogger Create(string configString);
    }
}
