namespace Configurator.Collection
{
    /// <summary>
    /// State of the data collection after a resume or end request.
    /// </summary>
    public enum CollectionState { Stopped, Running, Unknown }
}
