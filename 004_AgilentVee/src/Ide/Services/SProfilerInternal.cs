namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the profiler service (IProfilerInternal).
    /// </summary>
    public interface SProfilerInternal
    {
    }
}
