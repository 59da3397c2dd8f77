namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the function and object browser service (IFOBInternal).
    /// </summary>
    public interface SFOBInternal
    {
    }
}
