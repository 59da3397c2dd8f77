namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the dockable mini map service (IDockableMiniMapInternal).
    /// </summary>
    public interface SDockableMiniMapInternal
    {
    }
}
