namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the program explorer service (IProgramExplorerInternal).
    /// </summary>
    public interface SProgramExplorerInternal
    {
    }
}
