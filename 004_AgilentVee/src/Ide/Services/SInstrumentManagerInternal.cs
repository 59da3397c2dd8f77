namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the instrument manager service (IInstrumentManagerInternal).
    /// </summary>
    public interface SInstrumentManagerInternal
    {
    }
}
