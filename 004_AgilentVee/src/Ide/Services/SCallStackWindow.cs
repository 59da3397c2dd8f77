namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the call stack window service (ICallStackWindow).
    /// </summary>
    public interface SCallStackWindow
    {
    }
}
