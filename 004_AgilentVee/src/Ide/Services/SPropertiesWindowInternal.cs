namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the properties window service (IPropertiesWindowInternal).
    /// </summary>
    public interface SPropertiesWindowInternal
    {
    }
}
