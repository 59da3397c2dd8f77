namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// A node of the function and object browser's category tree, handed to the engine and back as an opaque handle.
    /// </summary>
    public interface ICategoryNode
    {
    }
}
