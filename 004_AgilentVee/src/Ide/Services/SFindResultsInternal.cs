namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Service key of the find results service (IFindResultsInternal).
    /// </summary>
    public interface SFindResultsInternal
    {
    }
}
