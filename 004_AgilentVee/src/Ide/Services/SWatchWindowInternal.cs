namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the watch window service (IWatchWindowInternal).
    /// </summary>
    public interface SWatchWindowInternal
    {
    }
}
