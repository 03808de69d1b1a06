namespace AccessDataConverter.Core
{
    /// <summary>
    /// A value an importer or exporter asks for, stored in the configuration under Key.
    /// </summary>
    public interface IParameter
    {
        string Key { get; }
        string Name { get; }
        string Value { get; }
    }
}
