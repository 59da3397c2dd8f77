namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the recent windows service (IMruWindowsInternal).
    /// </summary>
    public interface SMruWindowsInternal
    {
    }
}
