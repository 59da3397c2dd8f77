namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// What the Function &amp; Object Browser shows; FOBInternal.Initialize hands it to the engine.
    /// </summary>
    public enum FobMode
    {
        /// <summary>Every category.</summary>
        General,
        /// <summary>The events only.</summary>
        EventOnly,
        /// <summary>The user functions only.</summary>
        UserFunctionOnly,
        /// <summary>Opened by a single key: filled anew each time its window is activated.</summary>
        SingleKeyMode
    }

    /// <summary>
    /// How the engine changes the browser's category tree, between BeginModifyCategoryTree (which
    /// passes the number) and EndModifyCategoryTree.
    /// </summary>
    public enum CategoryUpdateMode
    {
        /// <summary>The whole tree is built anew.</summary>
        AddAll,
        /// <summary>The same as AddAll, under the name the browser window uses.</summary>
        AddWholeTree = AddAll,
        /// <summary>Children are added to a node.</summary>
        AddChildren,
        /// <summary>Children are taken from a node.</summary>
        DeleteChildren,
        /// <summary>A node's children are replaced.</summary>
        ReplaceAllChildren,
        /// <summary>The children of a node's children are shown.</summary>
        AddGrandChildren
    }

    /// <summary>
    /// How the engine changes the browser's function list.
    /// </summary>
    public enum FunctionListUpdateMode
    {
        /// <summary>The whole list is filled anew.</summary>
        AddAll,
        /// <summary>Items are added, removed or renamed.</summary>
        Modify
    }
}
