namespace Agilent.Vee.Services
{
    /// <summary>
    /// Service key of the modal behavior service (IModalBehaviorInternal).
    /// </summary>
    public interface SModalBehavior
    {
    }
}
