/*
 * Shows one open program as a Windows Forms tree and keeps that tree in step with the program's
 * object model. A document node sits at the root, with the main user object, the local function
 * library and folders for imported, remote and compiled libraries, globals and local variables
 * beneath it. Event handler functions also appear under the .NET or COM object variables they
 * target. OnSolutionOpened builds the root node and registers the context menus; later
 * IProgramExplorerView calls add, remove, rename or re-icon single nodes. Raw tree mouse and key
 * events are re-raised as this control's own events, carrying the ProgramExplorerTreeNode
 * involved.
 */
namespace Agilent.Vee.Ide.ToolWindows
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;

    using Agilent.Vee.ObjectModel;
    using Agilent.Vee.Services;
    using Agilent.Vee.Ide.Commands;
    using Agilent.Vee.Ide.Properties;
    using Agilent.Vee.Ide.Services;
    using Agilent.Vee.VeerunInterop;
    using GDI = System.Drawing;

    /// <summary>
    /// UserControl that contains a TreeView used to display info about a given tree of Vee objects.
    /// </summary>
    public class ProgramExplorerControl : System.Windows.Forms.UserControl, IProgramExplorerView
    {
        /// <summary>
        /// Image list keys. The constructor adds a bitmap under each key, and nodes choose their
        /// icon by setting ImageKey and SelectedImageKey to one of them, so these constants and the
        /// Add calls must stay in step.
        /// </summary>
        private const String c_veeDocumentKey = "veeDocument";
        private const String c_folderOpenKey = "folderOpen";
        private const String c_folderClosedKey = "folderClosed";
        private const String c_userObjectKey = "userObject";
        private const String c_userObjectDescKey = "userObjectDesc";
        private const String c_userFunctionKey = "userFunction";
        private const String c_securedUserFunctionKey = "securedUserFunction";
        private const String c_securedUserFunctionDescKey = "securedUserFunctionDesc";
        private const String c_securedLibraryCloseKey = "securedLibraryClose";
        private const String c_securedLibraryOpenKey = "securedLibraryOpen";
        private const String c_eventHandlerKey = "eventHandler";
        private const String c_userFunctionDescKey = "userFunctionDesc";
        private const String c_compiledFunctionKey = "compiledFunction";
        private const String c_globalVariableKey = "globalVariable";
        private const String c_localVariableKey = "localVariable";
        /// <summary>
        /// Context menu categories. Each one is registered by its Add...ContextMenu method and
        /// looked up by the same string in OnTreeViewNodeMouseClick, so both places must use the
        /// same constant or that node type gets no menu.
        /// </summary>
        private const String c_veeDocumentContextMenu = "ProgramExplorerContextMenu.Document";
        private const String c_mainContextMenu = "ProgramExplorerContextMenu.Main";
        private const String c_userObjectContextMenu = "ProgramExplorerContextMenu.UserObject";
        private const String c_localUserFunctionContextMenu = "ProgramExplorerContextMenu.LocalUserFunction";
        private const String c_importedUserFunctionContextMenu = "ProgramExplorerContextMenu.ImportedUserFunction";
        private const String c_remoteFunctionContextMenu = "ProgramExplorerContextMenu.RemoteFunction";
        private const String c_compiledFunctionContextMenu = "ProgramExplorerContextMenu.CompiledFunction";
        private const String c_libraryContextMenu = "ProgramExplorerContextMenu.Library";
        private const String c_variableContextMenu = "ProgramExplorerContextMenu.Variable";
        private const String c_veeExternalUserFunctionsContextMenu = "ProgramExplorerContextMenu.ExternalUserFunctions";
        /// <summary>
        /// Command names passed to each command's constructor together with a category. The same
        /// name (Find, Print, Document and others) is reused in several categories.
        /// </summary>
        private const String c_calls = "Calls";
        private const String c_cut = "Cut";
        private const String c_description = "Description";
        private const String c_document = "Document";
        private const String c_find = "Find";
        private const String c_generate = "Generate";
        private const String c_open = "Open";
        private const String c_print = "Print";
        private const String c_properties = "Properties";
        /// <summary>
        /// Icon key for plain object nodes, which CreateContextSubVeeObjectCollectionTreeNodes adds
        /// only when the native debug level is above zero.
        /// </summary>
        private const String c_veeObjectKey = "veeObject";

        /// <summary>
        /// The one node that holds every local (not imported) user function. OnLibraryLoaded
        /// creates it for the first local library, and later local libraries reuse it.
        /// CreateTreeViewInfo nulls it, and so does OnLocalLibraryUserFunctionDeleted when it
        /// becomes empty. Most event handler methods take their handler nodes from here, and they
        /// do nothing while it is null.
        /// </summary>
        private ProgramExplorerLibraryTreeNode m_localLibraryNode;
        /// <summary>
        /// The local library node last taken out of the tree, so a later local function can bring
        /// it back.
        /// </summary>
        private ProgramExplorerLibraryTreeNode m_detachedLocalLibraryNode;
        /// <summary>
        /// Folder nodes under m_fileNode, created on first use by OnLibraryLoaded, each holding one
        /// library node per loaded library of its kind. When OnLibraryDeleted empties a folder, it
        /// takes the folder out of the tree but keeps the field, and OnLibraryLoaded adds it back
        /// when its Parent is null.
        /// </summary>
        private ProgramExplorerFolderTreeNode m_importedLibraryNode;
        private ProgramExplorerFolderTreeNode m_compiledLibraryNode;
        private ProgramExplorerFolderTreeNode m_remoteLibraryNode;
        /// <summary>
        /// Folder for global variables. OnVariableAdded creates it on first use, and
        /// OnVariableDeleted removes it and sets it to null once its last variable is gone.
        /// </summary>
        private ProgramExplorerFolderTreeNode m_globalVariablesNode;
        /// <summary>
        /// Root document node; every top-level folder and the main user object are placed under it.
        /// CreateTreeViewInfo replaces it for each project shown, but does not null it when the
        /// solution closes.
        /// </summary>
        private ProgramExplorerDocumentTreeNode m_fileNode;
        /// <summary>
        /// Variable node most recently created by OnVariableAdded. That method hands it to
        /// PopulateEventHandlerForNewAddedVariable straight away.
        /// </summary>
        private ProgramExplorerVariableTreeNode m_contextVariablesNode;

        private System.ComponentModel.IContainer components;
        private TreeView m_treeView;
        private ImageList m_imageList;

        /// <summary>
        /// Raised with the ProgramExplorerTreeNode involved, so subscribers need not cast the raw
        /// TreeView node themselves.
        /// </summary>
        public event EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> TreeViewNodeMouseDoubleClick;
        public event EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> TreeViewNodeMouseClick;
        public event EventHandler<ProgramExplorerTreeNodeKeyDownEventArgs> TreeViewNodeKeyDownEvent;

        /// <summary>
        /// Creates a new ProgramExplorerControl control.
        /// </summary>
        public ProgramExplorerControl()
        {
            // Must run first: it creates m_treeView and m_imageList, which every following line
            // uses.
            InitializeComponent();

            // Set the comparer for the tree node collection
            m_treeView.TreeViewNodeSorter = new ProgramExplorerTreeNodeSorter();

            // Initialize images.
            IApplication application = Agilent.Vee.Services.ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
            // The product edition only chooses which document bitmap is stored under
            // c_veeDocumentKey. Every other image is the same for all editions.
            if(application.ProductEdition == ProductEdition.Express)
            {
                m_imageList.Images.Add(c_veeDocumentKey, Resources.bmpVeeExpressDocument);
            }
            else
            {
                m_imageList.Images.Add(c_veeDocumentKey, Resources.bmpVeeProDocument);
            }
            m_imageList.Images.Add(c_folderOpenKey, Resources.bmpFolderOpen);
            m_imageList.Images.Add(c_folderClosedKey, Resources.bmpFolderClosed);
            m_imageList.Images.Add(c_userObjectKey, Resources.bmpUserObject);
            m_imageList.Images.Add(c_userObjectDescKey, Resources.bmpUserObjectDesc);
            m_imageList.Images.Add(c_userFunctionKey, Resources.bmpUserFunction);
            m_imageList.Images.Add(c_userFunctionDescKey, Resources.bmpUserFunctionDesc);
            m_imageList.Images.Add(c_compiledFunctionKey, Resources.bmpCompiledFunction);
            m_imageList.Images.Add(c_globalVariableKey, Resources.bmpGlobal);
            m_imageList.Images.Add(c_localVariableKey, Resources.bmpLocalVariable);
            m_imageList.Images.Add(c_eventHandlerKey, Resources.bmpEvent);
            m_imageList.Images.Add(c_securedUserFunctionKey, Resources.bmpSecuredUserFunction);
            m_imageList.Images.Add(c_securedUserFunctionDescKey, Resources.bmpSecuredUserFunctionDesc);
            m_imageList.Images.Add(c_securedLibraryCloseKey, Resources.bmpSecuredLibraryClose);
            m_imageList.Images.Add(c_securedLibraryOpenKey, Resources.bmpSecuredLibraryOpen);
            m_imageList.Images.Add(c_veeObjectKey, Resources.bmpViewOutput);
        }

        /// <summary>
        /// Empties the tree and nulls every cached library and folder field, then adds a document
        /// node for the project. The BeforeExpand handler is removed before the old nodes are
        /// cleared and attached again before any new node exists. The document node's children are
        /// not built here: the main user object, libraries and variables arrive later through
        /// OnContextVeeObjectAdded, OnLibraryLoaded and OnVariableAdded.
        /// </summary>
        private void CreateTreeViewInfo(ISolution solution)
        {
            m_treeView.BeforeExpand -= new TreeViewCancelEventHandler(m_treeView_BeforeExpanded);
            m_treeView.Nodes.Clear();
            m_treeView.BeforeExpand += new TreeViewCancelEventHandler(m_treeView_BeforeExpanded);
            m_localLibraryNode = null;
            m_detachedLocalLibraryNode = null;
            m_importedLibraryNode = null;
            m_compiledLibraryNode = null;
            m_remoteLibraryNode = null;
            m_globalVariablesNode = null;

            // A null solution (OnSolutionClosed) stops here and leaves an empty tree.
            if (solution == null)
            {
                return;
            }

            if (solution.Projects.Count > 1)
            {
                throw new NotImplementedException("Need to add code to show multiple Projects in the Program Explorer");
            }

            foreach(IProject p in solution.Projects)
            {

                // Label choice: no source file or an empty file name gives the untitled text. A
                // secured main object gives the secured-program text whatever the file name.
                // Otherwise the file name itself is used, so a saved, unsecured program shows its
                // file name.
                ICodeProject codeProject = p as ICodeProject;
                ICodeModel cometsModel = codeProject.CodeModel;
                bool isSecured = cometsModel.Main.IsSecured;
                ISourceFile sf = p.SourceFile;
                if(sf == null || String.IsNullOrEmpty(sf.FileName))
                {
                    m_fileNode = new ProgramExplorerDocumentTreeNode(Resources.ProgramExplorer_Untitled, isSecured);
                }
                else if(isSecured)
                {
                    m_fileNode = new ProgramExplorerDocumentTreeNode(Resources.ProgramExplorer_SecuredProgram, isSecured);
                }
                else
                {
                    m_fileNode = new ProgramExplorerDocumentTreeNode(sf.FileName, isSecured);
                }
                // Both keys are set to the same image, so the document icon does not change when
                // the node is selected.
                m_fileNode.ImageKey = m_fileNode.SelectedImageKey = c_veeDocumentKey;
                m_treeView.Nodes.Add(m_fileNode);
            }
        }

        /// <summary>
        /// Builds a user object node and its whole subtree, depth first. Sub objects go through
        /// CreateContextSubVeeObjectCollectionTreeNodes, which calls back into this method for
        /// nested user objects, and local variables get a folder of their own. A secured user
        /// object gets no node and its contents stay hidden; null is returned so callers can tell.
        /// </summary>
        private ProgramExplorerUserObjectTreeNode CreateUserObjectTreeNode(IUserObject uo, TreeNode parentNode)
        {
            if (uo.IsSecured)
            {
                return null;
            }
            ProgramExplorerUserObjectTreeNode node = new ProgramExplorerUserObjectTreeNode(uo, uo.Title);
            // The icon depends on whether the object has a description; OnDescriptionChanged
            // recomputes it through the same ImageKeyForUO.
            node.ImageKey = node.SelectedImageKey = ImageKeyForUO(uo);
            parentNode.Nodes.Add(node);
            // Sub objects
            ReadOnlyCollection<IVeeObject> veeObjects = uo.VeeObjects;
            CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
            // local variables
            ReadOnlyCollection<IContextVariable> localVariables = uo.ContextVariables;
            CreateContextVariablesCollectionTreeNodes(localVariables, node);

            return node;
        }

        /// <summary>
        /// Like CreateUserObjectTreeNode, but with no secured check, because the main object always
        /// gets a node. It also expands the parent, normally the document node, so the main object
        /// is visible as soon as it is added.
        /// </summary>
        private ProgramExplorerMainUserObjectTreeNode CreateMainUserObjectTreeNode(IMainUserObject main, TreeNode parentNode)
        {
            ProgramExplorerMainUserObjectTreeNode node = new ProgramExplorerMainUserObjectTreeNode(main, main.Title);
            node.ImageKey = node.SelectedImageKey =ImageKeyForUO(main);
            parentNode.Nodes.Add(node);
            parentNode.Expand();
            // Sub objects
            ReadOnlyCollection<IVeeObject> veeObjects = main.VeeObjects;
            CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
            // local variables
            ReadOnlyCollection<IContextVariable> localVariables = main.ContextVariables;
            CreateContextVariablesCollectionTreeNodes(localVariables, node);

            return node; 
        }

        /// <summary>
        /// Adds a user function node with the icon chosen by ImageKeyForFunction. A secured
        /// function keeps its node but gets no children, so its sub objects and variables stay
        /// hidden. For an unsecured function, sub objects and local variables are added, and then,
        /// if the function is an event handler, handler nodes are bound to its object variables.
        /// </summary>
        private ProgramExplorerUserFunctionTreeNode CreateUserFunctionTreeNode(IUserFunction uf, TreeNode parentNode)
        {
            bool securedFunc = uf.IsSecured;
            ProgramExplorerUserFunctionTreeNode node = new ProgramExplorerUserFunctionTreeNode(uf, uf.Title);
            node.ImageKey = node.SelectedImageKey = ImageKeyForFunction(uf);
            parentNode.Nodes.Add(node);
            if (securedFunc)
            {
                return node;
            }

            // Sub objects contained
            ReadOnlyCollection<IVeeObject> veeObjects = uf.VeeObjects;
            CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
            // Local variables
            ReadOnlyCollection<IContextVariable> localVariables = uf.ContextVariables;
            CreateContextVariablesCollectionTreeNodes(localVariables, node);

            // Bind dynamically created event handler variables to its associated .net or com object. 
            if(localVariables != null && 
               uf is IVeeObjectInternal && 
               ((IFunctionInternal)uf).IsValidEventHandler)
            {
                foreach(IVariable lv in localVariables)
                {
                    if(!(lv is IVariableInternal))
                    {
                        continue;    
                    }
                    IVariableInternal lvi = lv as IVariableInternal;
                    if(!lvi.IsDotNetObject && !lvi.IsExternalCOMObject)
                    {
                        continue;
                    }
                    PopulateEventHandler(lv, parentNode as ProgramExplorerTreeNode, true);
                }
            }

            return node;
        }

        /// <summary>
        /// Builds the same nodes as CreateUserFunctionTreeNode for a whole list, but without the
        /// secured shortcut. Each node's subtree is built while the node is still detached, and all
        /// of them are attached with one AddRange at the end. Every item is expected to be an
        /// IUserFunction.
        /// </summary>
        private void CreateUserFunctionTreeNodeForRange(ReadOnlyCollection<IFunction> ufs, TreeNode parentNode)
        {
            ProgramExplorerUserFunctionTreeNode[] uftns = new ProgramExplorerUserFunctionTreeNode[ufs.Count];
            for(int index = 0; index < ufs.Count; ++index)
            {
                IUserFunction uf = ufs[index] as IUserFunction;
                ProgramExplorerUserFunctionTreeNode node = new ProgramExplorerUserFunctionTreeNode(uf, uf.Title);
                node.ImageKey = node.SelectedImageKey = ImageKeyForFunction(uf);

                // Sub objects contained
                ReadOnlyCollection<IVeeObject> veeObjects = uf.VeeObjects;
                CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
                // Local variables
                ReadOnlyCollection<IContextVariable> localVariables = uf.ContextVariables;
                CreateContextVariablesCollectionTreeNodes(localVariables, node);

                // Bind dynamically created event handler variables to its associated .net or com object. 
                if(localVariables != null && 
                   uf is IVeeObjectInternal && 
                   ((IFunctionInternal)uf).IsValidEventHandler)
                {
                    foreach(IVariable lv in localVariables)
                    {
                        if(!(lv is IVariableInternal))
                        {
                            continue;    
                        }
                        IVariableInternal lvi = lv as IVariableInternal;
                        if(!lvi.IsDotNetObject && !lvi.IsExternalCOMObject)
                        {
                            continue;
                        }
                        PopulateEventHandler(lv, parentNode as ProgramExplorerTreeNode, true);
                    }
                }
                uftns[index] = node;
            }
            parentNode.Nodes.AddRange(uftns);
        }

        /// <summary>
        /// Overload that uses the image key given by the caller and does no secured check and no
        /// event handler binding. OnVeeObjectRenamed uses it with c_userFunctionKey when a function
        /// stops being an event handler.
        /// </summary>
        private ProgramExplorerUserFunctionTreeNode CreateUserFunctionTreeNode(IUserFunction uf, TreeNode parentNode, string imageKey)
        {
            ProgramExplorerUserFunctionTreeNode node = new ProgramExplorerUserFunctionTreeNode(uf, uf.Title);
            node.ImageKey = node.SelectedImageKey = imageKey;
            parentNode.Nodes.Add(node);

            // Sub objects contained
            ReadOnlyCollection<IVeeObject> veeObjects = uf.VeeObjects;
            CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
            // Local variables
            ReadOnlyCollection<IContextVariable> localVariables = uf.ContextVariables;
            CreateContextVariablesCollectionTreeNodes(localVariables, node);
            return node;            
        }

        /// <summary>
        /// Finds the parent's event handler folder, or creates one under the parent, then builds
        /// the handler node with its sub objects and local variables. The node is added only if the
        /// folder has no node whose Name key equals the function name, so repeated calls do not
        /// duplicate it. The node is returned in both cases. The last constructor argument is true
        /// only when the parent is a library node.
        /// </summary>
        private ProgramExplorerEventHandlerTreeNode CreateEventHandlerTreeNode(IUserFunction uf, TreeNode parentNode)
        {
            ProgramExplorerTreeNode eventListNode = ((ProgramExplorerTreeNode)parentNode).EventHandlerTreeNode();
            if(eventListNode == null)
            {
                eventListNode = CreateFolderTreeNode(Resources.ProgramExplorer_EventHandler, parentNode);
            }

            ProgramExplorerEventHandlerTreeNode node = new ProgramExplorerEventHandlerTreeNode(uf, uf.Title, (parentNode is ProgramExplorerLibraryTreeNode));
            node.ImageKey = node.SelectedImageKey = ImageKeyForFunction(uf);

            // Sub objects contained
            ReadOnlyCollection<IVeeObject> veeObjects = uf.VeeObjects;
            CreateContextSubVeeObjectCollectionTreeNodes(veeObjects, node);
            // Local variables
            ReadOnlyCollection<IContextVariable> localVariables = uf.ContextVariables;
            CreateContextVariablesCollectionTreeNodes(localVariables, node);
            if(!eventListNode.Nodes.ContainsKey(uf.Name))
            {
                eventListNode.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Same as CreateEventHandlerTreeNode but without the sub object and local variable
        /// children. PopulateEventHandlerInternal uses it for handler nodes shown under object
        /// variables.
        /// </summary>
        private ProgramExplorerEventHandlerTreeNode CreateEventHandlerTreeNode2(IUserFunction uf, TreeNode parentNode)
        {
            ProgramExplorerTreeNode eventListNode = ((ProgramExplorerTreeNode)parentNode).EventHandlerTreeNode();
            if(eventListNode == null)
            {
                eventListNode = CreateFolderTreeNode(Resources.ProgramExplorer_EventHandler, parentNode);
            }

            ProgramExplorerEventHandlerTreeNode node = new ProgramExplorerEventHandlerTreeNode(uf, uf.Title, (parentNode is ProgramExplorerLibraryTreeNode));
            node.ImageKey = node.SelectedImageKey = ImageKeyForFunction(uf);
            if(!eventListNode.Nodes.ContainsKey(uf.Name))
            {
                eventListNode.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Remote and compiled functions are labelled with Name rather than Title, and they get no
        /// child nodes.
        /// </summary>
        private ProgramExplorerFunctionTreeNode CreateFunctionTreeNode(IFunction function, TreeNode parentNode)
        {
            String title = function.Name;
            ProgramExplorerFunctionTreeNode node = new ProgramExplorerFunctionTreeNode(function, function.Name);
            node.ImageKey = node.SelectedImageKey = ImageKeyForFunction(function);
            parentNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Library nodes use the folder icons, closed normally and open when selected. A secured
        /// user function library swaps in the secured library pair instead.
        /// </summary>
        private ProgramExplorerLibraryTreeNode CreateLibraryTreeNode(ILibrary library, TreeNode parentNode)
        {
            ProgramExplorerLibraryTreeNode node = new ProgramExplorerLibraryTreeNode(library, library.Name);
            node.ImageKey = c_folderClosedKey;
            node.SelectedImageKey = c_folderOpenKey;
            if(library.IsUserFunctionLibrary)
            {
                IUserFunctionLibrary ufl = library as IUserFunctionLibrary;
                if(ufl != null && ufl.IsSecured)
                {
                    node.ImageKey = c_securedLibraryCloseKey;
                    node.SelectedImageKey = c_securedLibraryOpenKey;
                }
            }
            parentNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Adds a folder with closed and open icons. The parent is expanded only when it is the
        /// main user object node, so folders created directly under it are visible at once.
        /// </summary>
        private ProgramExplorerFolderTreeNode CreateFolderTreeNode(String name, TreeNode parentNode)
        {
            ProgramExplorerFolderTreeNode node = new ProgramExplorerFolderTreeNode(name);
            node.ImageKey = c_folderClosedKey;
            node.SelectedImageKey = c_folderOpenKey;
            parentNode.Nodes.Add(node);
            if(parentNode is ProgramExplorerMainUserObjectTreeNode)
            {
                parentNode.Expand();
            }
            return node;
        }

        /// <summary>
        /// Local (context) variables get the local icon; global and library variables get the
        /// global icon. After the node is attached, a variable holding a .NET or COM object has its
        /// handlers bound from the local library, so variables added at any depth pick up existing
        /// event handlers.
        /// </summary>
        private ProgramExplorerVariableTreeNode CreateVariableTreeNode(IVariable variable, TreeNode parentNode)
        {
            String title = variable.Name;
            ProgramExplorerVariableTreeNode node = new ProgramExplorerVariableTreeNode(variable, title);
            if(variable is IContextVariable)
            {
                node.SelectedImageKey = node.ImageKey = c_localVariableKey;
            }
            else
            {
                node.SelectedImageKey = node.ImageKey = c_globalVariableKey;
            }

            parentNode.Nodes.Add(node);
            
            IVariableInternal viVar = variable as IVariableInternal;
            if(viVar.IsDotNetObject || viVar.IsExternalCOMObject)
            {
                PopulateEventHandler(variable, m_localLibraryNode, true);
            }

            return node;
        }

        /// <summary>
        /// Each user object gets a full subtree. In addition, when the native debug level is above
        /// zero, every object, user objects included, gets a plain object node. At level zero only
        /// user objects appear. The debug level is read again for every object.
        /// </summary>
        private void CreateContextSubVeeObjectCollectionTreeNodes(ReadOnlyCollection<IVeeObject> veeObjects, TreeNode parentNode)
        {
            foreach (IVeeObject veeObject in veeObjects)
            {
                IUserObject uo = veeObject as IUserObject;
                if (uo != null)
                {
                    CreateUserObjectTreeNode(uo, parentNode);
                }
                Int32 dlevel = VeerunNativeMethods.getDebugLevel();
                if (dlevel > 0)
                {
                    ProgramExplorerVeeObjectTreeNode node = new ProgramExplorerVeeObjectTreeNode(veeObject, veeObject.Title);
                    node.ImageKey = c_veeObjectKey;
                    node.SelectedImageKey = c_veeObjectKey;
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// An empty list adds nothing, not even a folder. Otherwise the context's local variables
        /// folder is reused if the context node already has one; it is added back if it has no
        /// Parent, and created only if missing. All variables then go into that one folder.
        /// </summary>
        private void CreateContextVariablesCollectionTreeNodes(ReadOnlyCollection<IContextVariable> variables, ProgramExplorerContextTreeNode parentNode)
        {
            if(variables.Count == 0)
            {
                return;
            }

            if(parentNode.ContextVariablesNode == null)
            {
                parentNode.ContextVariablesNode = CreateFolderTreeNode(Resources.ProgramExplorer_LocalVariables, parentNode); 
            }
            if(parentNode.ContextVariablesNode.Parent == null)
            {
                parentNode.Nodes.Add(parentNode.ContextVariablesNode);
            }

            foreach(IVariable var in variables)
            {
                CreateVariableTreeNode(var, parentNode.ContextVariablesNode);
            }
        }

        /// <summary>
        /// A non-empty description selects the "with description" icon; null and an empty string
        /// both count as no description.
        /// </summary>
        private String ImageKeyForUO(IUserObject uo)
        {
            if(!String.IsNullOrEmpty(uo.Description))
            {
                return c_userObjectDescKey;
            }

            return c_userObjectKey;
        }

        /// <summary>
        /// Priority: compiled first, then event handler, then secured with description, secured,
        /// description, and plain. For example, a secured function with a description gets
        /// c_securedUserFunctionDescKey, and an event handler always gets c_eventHandlerKey
        /// whatever its description. Remote functions are never treated as secured. Any other
        /// function that is not compiled is read as an IUserFunction.
        /// </summary>
        private String ImageKeyForFunction(IFunction function)
        {
            if(function.IsCompiledFunction)
            {
                return c_compiledFunctionKey;
            }

            Boolean hasDesc = false;
            Boolean isSecured = false;
            if(function is IVeeObjectInternal)
            {
                if(((IFunctionInternal)function).IsValidEventHandler)
                {
                    return c_eventHandlerKey;
                }
            }

            if(function.IsRemoteFunction)
            { 
                IRemoteFunction rfunction = function as IRemoteFunction;
                if(!String.IsNullOrEmpty(rfunction.Description))
                {
                    hasDesc = true;
                }
            }
            else
            {
                IUserFunction ufunction = function as IUserFunction;
                if(!String.IsNullOrEmpty(ufunction.Description))
                {
                    hasDesc = true;
                }
                isSecured = ufunction.IsSecured;
            }

            if(hasDesc)
            {
                if(isSecured)
                {
                    return c_securedUserFunctionDescKey;
                }
            }

            if(isSecured)
            {
                return c_securedUserFunctionKey;
            }

            if(hasDesc)
            {
                return c_userFunctionDescKey;
            }

            return c_userFunctionKey;
        }

        /// <summary>
        /// Searches the whole tree for the node of this object. Callers treat null as "not shown",
        /// for example for the contents of a secured user object.
        /// </summary>
        private ProgramExplorerVeeObjectTreeNode VeeObjectTreeNode(IVeeObject veeObj)
        {
            ProgramExplorerVeeObjectTreeNode node = m_treeView.Nodes.VeeObjectTreeNode(veeObj);

            return node;
        }

        /// <summary>
        /// Searches the whole tree for the node of this library; null means it is not shown.
        /// </summary>
        private ProgramExplorerLibraryTreeNode LibraryTreeNode(ILibrary library)
        {
            ProgramExplorerLibraryTreeNode node = m_treeView.Nodes.LibraryTreeNode(library);

            return node;
        }

        /// <summary>
        /// Searches the whole tree for the node of this context; null means no node exists for it.
        /// </summary>
        private ProgramExplorerContextTreeNode ContextTreeNode(IContext context)
        {
            ProgramExplorerContextTreeNode node = m_treeView.Nodes.ContextTreeNode(context);

            return node;
        }

        /// <summary>
        /// Sets the tooltip, registers the command with the command bar manager and links it into
        /// the menu. The link is returned so callers can set BeginGroup on it.
        /// </summary>
        private ICommandLinkButton AddButtonCommand(
            ICommandBarManager commandBarManager,
            ProgramExplorerCommandBase command,
            ICommandContextMenu menu,
            String toolTipText)
        {
            command.ToolTipText = toolTipText;
            command.ToolTipEnabled = true;
            commandBarManager.Commands.AddButtonCommand(command);
            ICommandLinkButton button = menu.CommandLinks.AddButtonCommandLink(command);

            return button;
        }

        /// <summary>
        /// Registers a "Generate" popup under the category and links it into the menu. The helper
        /// below fills it with items.
        /// </summary>
        private ICommandLinkPopupButton AddGenerateSubMenuButtonCommand(
            String category,
            ICommandBarManager commandBarManager,
            ICommandContextMenu menu)
        {
            ICommandPopupButton popupButton = commandBarManager.Commands.AddPopupButtonCommand(category, c_generate, Resources.ProgramExplorerContextMenu_Generate);
            ICommandLinkPopupButton button = menu.CommandLinks.AddPopupButtonCommandLink(popupButton);

            return button;
        }

        /// <summary>
        /// Same as AddButtonCommand, but links the command into a popup submenu rather than the
        /// top-level menu.
        /// </summary>
        private ICommandLinkButton CommandLinkPopupButtonAddButtonCommand(
            ICommandLinkPopupButton popupButton,
            ICommandBarManager commandBarManager,
            ProgramExplorerCommandBase command,
            String toolTipText)
        {
            command.ToolTipText = toolTipText;
            command.ToolTipEnabled = true;
            commandBarManager.Commands.AddButtonCommand(command);
            ICommandLinkButton button = popupButton.CommandLinks.AddButtonCommandLink(command);

            return button;
        }

        /// <summary>
        /// Registers all ten context menus, one per category constant. OnTreeViewNodeMouseClick
        /// later fetches them by those same strings. Called from OnSolutionOpened each time a
        /// solution opens.
        /// </summary>
        private void CreateContextMenus(ICommandBarManager commandBarManager)
        {
            AddDocumentContextMenu(commandBarManager);
            AddMainContextMenu(commandBarManager);
            AddUserObjectContextMenu(commandBarManager);
            AddLocalUserFunctionContextMenu(commandBarManager);
            AddImportedUserFunctionContextMenu(commandBarManager);
            AddRemoteFunctionContextMenu(commandBarManager);
            AddCompiledFunctionContextMenu(commandBarManager);
            AddLibraryContextMenu(commandBarManager);
            AddVariableContextMenu(commandBarManager);
            AddExternalUserFunctionsContextMenu(commandBarManager);
        }

        /// <summary>
        /// Document root menu: Find, Print Program, Print Program Explorer and Document. The two
        /// print command names are literals, not constants.
        /// </summary>
        private void AddDocumentContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_veeDocumentContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);

            ProgramExplorerCommandBase command;
            command = new ProgramExplorerDocumentFindCommand(category, c_find, Resources.ProgramExplorerContextMenu_Find);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Find_TooltipText);
            command = new ProgramExplorerDocumentPrintProgramCommand(category, "PrintProgram", Resources.ProgramExplorerContextMenu_PrintProgram);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_PrintProgram_TooltipText);
            command = new ProgramExplorerDocumentPrintProgramExplorerCommand(category, "PrintProgramExplorer", Resources.ProgramExplorerContextMenu_PrintProgramExplorer);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_PrintProgramExplorer_TooltipText);
            command = new ProgramExplorerDocumentSaveDocumentationCommand(category, c_document, Resources.ProgramExplorerContextMenu_Document);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Document_TooltipText);
        }

        /// <summary>
        /// Main object menu: Open, Find, Print and Document, then Calls starting a new group, then
        /// Description and Properties. It has no Cut entry, and the Delete key handler also refuses
        /// the main object.
        /// </summary>
        private void AddMainContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_mainContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddVeeContextContextMenuOpenFindPrintDocument(category, commandBarManager, menu);
            ICommandLinkButton button = AddVeeContextContextMenuCalls(category, commandBarManager, menu);
            button.BeginGroup = true;
            AddVeeContextContextMenuDescriptionProperties(category, commandBarManager, menu);
        }

        /// <summary>
        /// Same as the main menu plus Cut in its own group, placed between Calls and Description.
        /// </summary>
        private void AddUserObjectContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_userObjectContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddVeeContextContextMenuOpenFindPrintDocument(category, commandBarManager, menu);
            ICommandLinkButton button = AddVeeContextContextMenuCalls(category, commandBarManager, menu);
            button.BeginGroup = true;
            AddVeeContextContextMenuCutAsNewGroup(category, commandBarManager, menu);
            AddVeeContextContextMenuDescriptionProperties(category, commandBarManager, menu);
        }

        /// <summary>
        /// Local user function menu. The Generate submenu begins a group and is followed by Calls
        /// and Called By, then Cut, Description and Properties.
        /// </summary>
        private void AddLocalUserFunctionContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_localUserFunctionContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddVeeContextContextMenuOpenFindPrintDocument(category, commandBarManager, menu);
            AddUserFunctionContextMenuGenerateCallsCalledBy(category, commandBarManager, menu);
            AddVeeContextContextMenuCutAsNewGroup(category, commandBarManager, menu);
            AddVeeContextContextMenuDescriptionProperties(category, commandBarManager, menu);
        }

        /// <summary>
        /// Like the local function menu but without Cut, which matches OnTreeViewNodeKeyDownEvent
        /// refusing to delete imported functions.
        /// </summary>
        private void AddImportedUserFunctionContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_importedUserFunctionContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddVeeContextContextMenuOpenFindPrintDocument(category, commandBarManager, menu);
            AddUserFunctionContextMenuGenerateCallsCalledBy(category, commandBarManager, menu);
            AddVeeContextContextMenuDescriptionProperties(category, commandBarManager, menu);
        }

        /// <summary>
        /// Remote functions get Generate and Called By, plus a Description command built on the
        /// function command base rather than the context one.
        /// </summary>
        private void AddRemoteFunctionContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_remoteFunctionContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddCompiledFunctionAndRomoteFunctionContextMenuGenerateCalledBy(category, commandBarManager, menu);
            ProgramExplorerCommandBase command = new ProgramExplorerFunctionDescriptionCommand(category, c_description, Resources.ProgramExplorerContextMenu_Description);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Description_TooltipText);
        }

        /// <summary>
        /// Compiled functions get only the Generate submenu and Called By.
        /// </summary>
        private void AddCompiledFunctionContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_compiledFunctionContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddCompiledFunctionAndRomoteFunctionContextMenuGenerateCalledBy(category, commandBarManager, menu);
        }

        /// <summary>
        /// Library menu, shown only for user function libraries: Find, Print and Document.
        /// </summary>
        private void AddLibraryContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_libraryContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddLibraryContextMenuOpenFindPrintDocument(category, commandBarManager, menu);
        }

        /// <summary>
        /// Variable menu: a Generate submenu of variable access objects, then View, References, Add
        /// Watch and Locate.
        /// </summary>
        private void AddVariableContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_variableContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddVariableContextMenuGenerateGetVariableSetVariableFormulaGetVariableFormulaSetVariableIfThenElseVariable(category, commandBarManager, menu);
            AddVariableContextMenuViewReferencesAddwatchLocate(category, commandBarManager, menu);
        }

		/// <summary>
		/// Menu for the imported user functions folder, which OnTreeViewNodeMouseClick recognises
		/// by its text: Find, Print Program and Document.
		/// </summary>
		private void AddExternalUserFunctionsContextMenu(ICommandBarManager commandBarManager)
        {
            String category = c_veeExternalUserFunctionsContextMenu;

            ICommandContextMenu menu = commandBarManager.ContextMenus.AddContextMenu(category, commandBarManager);
            AddExternalUserFunctionsContextMenuFindPrintDocument(category, commandBarManager, menu);
        }

        /// <summary>
        /// Adds Open, Find, Print and Document in that order, each built on the context command
        /// base.
        /// </summary>
        private void AddVeeContextContextMenuOpenFindPrintDocument(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerContextCommandBase command;
            command = new ProgramExplorerContextOpenCommand(category, c_open, Resources.ProgramExplorerContextMenu_Open);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Open_TooltipText);
            command = new ProgramExplorerContextFindCommand(category, c_find, Resources.ProgramExplorerContextMenu_Find);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Find_TooltipText);
            command = new ProgramExplorerContextPrintCommand(category, c_print, Resources.ProgramExplorerContextMenu_Print);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Print_TooltipText);
            command = new ProgramExplorerContextSaveDocumentationCommand(category, c_document, Resources.ProgramExplorerContextMenu_Document);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Document_TooltipText);
        }

        /// <summary>
        /// Adds Calls and returns its link so the caller can start a new group at it.
        /// </summary>
        private ICommandLinkButton AddVeeContextContextMenuCalls(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerContextCommandBase command = new ProgramExplorerContextCallsCommand(
                category,
                c_calls,
                Resources.ProgramExplorerContextMenu_Calls);

            ICommandLinkButton button = AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Calls_TooltipText);

            return button;
        }

        /// <summary>
        /// Cut always starts its own group.
        /// </summary>
        private void AddVeeContextContextMenuCutAsNewGroup(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerContextCommandBase command = new ProgramExplorerContextCutCommand(
                category, 
                c_cut, 
                Resources.ProgramExplorerContextMenu_Cut);

            ICommandLinkButton button = AddButtonCommand(commandBarManager, command, menu,Resources.ProgramExplorerContextMenu_Cut_TooltipText);
            button.BeginGroup = true;
        }

        /// <summary>
        /// Description starts a group and Properties follows in the same group.
        /// </summary>
        private void AddVeeContextContextMenuDescriptionProperties(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerContextCommandBase command = new ProgramExplorerContextDescriptionCommand(category, c_description, Resources.ProgramExplorerContextMenu_Description);
            ICommandLinkButton button = AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Description_TooltipText);
            button.BeginGroup = true;
            command = new ProgramExplorerContextPropertiesCommand(category, c_properties, Resources.ProgramExplorerContextMenu_Properties);
            button = AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Properties_ToolTipText);
        }

        /// <summary>
        /// The Generate popup begins a group and holds Call, Formula Call, If/Then/Else Call,
        /// ShowPanel and HidePanel. The ShowPanel and HidePanel labels are literal text, not
        /// resources. Calls and Called By are then added to the main menu after the popup.
        /// </summary>
        private void AddUserFunctionContextMenuGenerateCallsCalledBy(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerContextCommandBase command;
            ICommandLinkPopupButton popupButton = AddGenerateSubMenuButtonCommand(category, commandBarManager, menu);
            popupButton.BeginGroup = true;
            command = new ProgramExplorerUserFunctionGenerateCallCommand(category, "Call", Resources.ProgramExplorerContextMenu_Generate_Call);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_Call_TooltipText);
            command = new ProgramExplorerUserFunctionGenerateFormulaCallCommand(category, "FormulaCall", Resources.ProgramExplorerContextMenu_Generate_FormulaCall);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_FormulaCall_TooltipText);
            command = new ProgramExplorerUserFunctionGenerateIfThenElseCallCommand(category, "IfThenElseCall", Resources.ProgramExplorerContextMenu_Generate_IfThenElseCall);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_IfThenElseCall_TooltipText);
            command = new ProgramExplorerUserFunctionGenerateShowPanelCommand(category, "ShowPanel", "ShowPanel()");
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_ShowPanel_TooltipText);
            command = new ProgramExplorerUserFunctionGenerateHidePanelCommand(category, "HidePanel", "HidePanel()");
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_HidePanel_TooltipText);

            AddVeeContextContextMenuCalls(category, commandBarManager, menu);

            command = new ProgramExplorerUserFunctionCalledByCommand(category, "CalledBy", Resources.ProgramExplorerContextMenu_CalledBy);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_CalledBy_ToolTipText);
        }

        /// <summary>
        /// Like the user function Generate set, but built on the function command base and without
        /// ShowPanel or HidePanel; Called By follows the popup.
        /// </summary>
        private void AddCompiledFunctionAndRomoteFunctionContextMenuGenerateCalledBy(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerFunctionCommandBase command;
            ICommandLinkPopupButton popupButton = AddGenerateSubMenuButtonCommand(category, commandBarManager, menu);
            popupButton.BeginGroup = true;

            command = new ProgramExplorerFunctionGenerateCallCommand(category, "Call", Resources.ProgramExplorerContextMenu_Generate_Call);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_Call_TooltipText);
            command = new ProgramExplorerFunctionGenerateFormulaCallCommand(category, "FormulaCall", Resources.ProgramExplorerContextMenu_Generate_FormulaCall);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_FormulaCall_TooltipText);
            command = new ProgramExplorerFunctionGenerateIfThenElseCallCommand(category, "IfThenElseCall", Resources.ProgramExplorerContextMenu_Generate_IfThenElseCall);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_IfThenElseCall_TooltipText);
            command = new ProgramExplorerFunctionCalledByCommand(category, "CalledBy", Resources.ProgramExplorerContextMenu_CalledBy);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_CalledBy_ToolTipText);
        }

        private void AddLibraryContextMenuOpenFindPrintDocument(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerUserFunctionLibraryCommandBase command;
            command = new ProgramExplorerUserFunctionLibraryFindCommand(category, c_find, Resources.ProgramExplorerContextMenu_Find);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Find_TooltipText);
            command = new ProgramExplorerUserFunctionLibraryPrintCommand(category, c_print, Resources.ProgramExplorerContextMenu_Print);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Print_TooltipText);
            command = new ProgramExplorerUserFunctionLibrarySaveDocumentationCommand(category, c_document, Resources.ProgramExplorerContextMenu_Document);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Document_TooltipText);
        }

        /// <summary>
        /// Generate popup for variables with Get, Set, Formula Get, Formula Set and If/Then/Else
        /// entries. It is the first item, so it does not begin a group.
        /// </summary>
        private void AddVariableContextMenuGenerateGetVariableSetVariableFormulaGetVariableFormulaSetVariableIfThenElseVariable(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerVariableCommandBase command;
            ICommandLinkPopupButton popupButton = AddGenerateSubMenuButtonCommand(category, commandBarManager, menu);
            command = new ProgramExplorerVariableGenerateGetVariableCommand(category, "GetVariable", Resources.ProgramExplorerContextMenu_Generate_GetVariable);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_GetVariable_TooltipText);
            command = new ProgramExplorerVariableGenerateSetVariableCommand(category, "SetVariable", Resources.ProgramExplorerContextMenu_Generate_SetVariable);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_SetVariable_TooltipText);
            command = new ProgramExplorerVariableGenerateFormulaGetVariableCommand(category, "FormulaGetVariable", Resources.ProgramExplorerContextMenu_Generate_FormulaGetVariable);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_FormulaGetVariable_TooltipText);
            command = new ProgramExplorerVariableGenerateFormulaSetVariableCommand(category, "FormulaSetVariable", Resources.ProgramExplorerContextMenu_Generate_FormulaSetVariable);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_FormulaSetVariable_TooltipText);
            command = new ProgramExplorerVariableGenerateIfThenElseVariableCommand(category, "If/Then/ElseVariable", Resources.ProgramExplorerContextMenu_Generate_IfThenElseVariable);
            CommandLinkPopupButtonAddButtonCommand(popupButton, commandBarManager, command, Resources.ProgramExplorerContextMenu_Generate_IfThenElseVariable_TooltipText);
        }

        /// <summary>
        /// View, References, Add Watch and Locate are added after the Generate popup on the
        /// variable menu.
        /// </summary>
        private void AddVariableContextMenuViewReferencesAddwatchLocate(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerVariableCommandBase command;
            command = new ProgramExplorerVariableViewCommand(category, "View", Resources.ProgramExplorerContextMenu_View);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_View_TooltipText);
            command = new ProgramExplorerVariableReferencesCommand(category, "Reference", Resources.ProgramExplorerContextMenu_References);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_References_TooltipText);
            command = new ProgramExplorerVariableAddWatchCommand(category, "AddWatch", Resources.ProgramExplorerContextMenu_AddWatch);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_AddWatch_TooltipText);
            command = new ProgramExplorerVariableLocateCommand(category, "Locate", Resources.ProgramExplorerContextMenu_Locate);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Locate_TooltipText);
        }

        /// <summary>
        /// Find, Print Program and Document for the imported functions folder, built on the generic
        /// command base.
        /// </summary>
        private void AddExternalUserFunctionsContextMenuFindPrintDocument(String category, ICommandBarManager commandBarManager, ICommandContextMenu menu)
        {
            ProgramExplorerCommandBase command;
            command = new ProgramExplorerExternalUserFunctionsFindCommand(category, c_find, Resources.ProgramExplorerContextMenu_Find);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Find_TooltipText);
            command = new ProgramExplorerExternalUserFunctionsPrintProgramCommand(category, "PrintProgram", Resources.ProgramExplorerContextMenu_PrintProgram);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_PrintProgram_TooltipText);
            command = new ProgramExplorerExternalUserFunctionsSaveDocumentationCommand(category, c_document, Resources.ProgramExplorerContextMenu_Document);
            AddButtonCommand(commandBarManager, command, menu, Resources.ProgramExplorerContextMenu_Document_TooltipText);
        }

        /// <summary>
        /// Forwards every key while a ProgramExplorerTreeNode is selected. Deciding which keys
        /// matter, such as Delete, is left to OnTreeViewNodeKeyDownEvent. Nothing is raised when
        /// there is no suitable selection or no subscriber.
        /// </summary>
        private void m_treeView_KeyDown(object sender, KeyEventArgs ea)
        {
            // Handle delete key for particular objects.
            ProgramExplorerTreeNode selectedNode = m_treeView.SelectedNode as ProgramExplorerTreeNode;
            if(selectedNode == null)
            {
                return;
            }
            // Reads the event into a local once, so the null check and the call use the same
            // delegate list.
            EventHandler<ProgramExplorerTreeNodeKeyDownEventArgs> handler = TreeViewNodeKeyDownEvent;
            if(handler != null)
            {
                ProgramExplorerTreeNodeKeyDownEventArgs args = new ProgramExplorerTreeNodeKeyDownEventArgs(selectedNode, ea);
                handler(sender, args);
            }
        }

        /// <summary>
        /// Reports the selected node rather than ea.Node. Position -1, -1 is passed because a
        /// double click needs no menu position.
        /// </summary>
        private void m_treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs ea)
        {
            EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> handler = TreeViewNodeMouseDoubleClick;
            if(handler != null)
            {
                ProgramExplorerTreeNode node = ((IProgramExplorerView)this).SelectedNode;
                ProgramExplorerTreeNodeMouseClickEventArgs args = new ProgramExplorerTreeNodeMouseClickEventArgs(node, -1, -1, ea.Button);
                handler(sender, args);
            }
        }

        /// <summary>
        /// Only single right clicks are forwarded. The clicked node is selected first so that
        /// SelectedNode matches the node whose menu will be shown, and the click coordinates are
        /// passed on for placing that menu.
        /// </summary>
        private void m_treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs ea)
        {
            if(ea.Clicks == 1 && ea.Button == MouseButtons.Right)
            {
                m_treeView.SelectedNode = ea.Node;
                EventHandler<ProgramExplorerTreeNodeMouseClickEventArgs> handler = TreeViewNodeMouseClick;
                if(handler != null)
                {
                    ProgramExplorerTreeNode node = ea.Node as ProgramExplorerTreeNode;
                    ProgramExplorerTreeNodeMouseClickEventArgs args = new ProgramExplorerTreeNodeMouseClickEventArgs(node, ea.X, ea.Y, ea.Button);
                    handler(sender, args);
                }
            }
        }

        /// <summary>
        /// Every expand selects the node being expanded. Only the local variables and event handler
        /// folders then do more. For a local variables folder, each .NET or COM variable under it
        /// gets handler nodes built from the local library. For an event handler folder under a
        /// variable, the handlers are rebuilt with init false for that variable's parent. This
        /// fills in collapsed folders that OnLocalLibraryUserFunctionAdded left untouched.
        /// </summary>
        private void m_treeView_BeforeExpanded(object sender, TreeViewCancelEventArgs ea)
        {
            ProgramExplorerTreeNode node = ea.Node as ProgramExplorerTreeNode;

            m_treeView.SelectedNode = ea.Node;

            if(node.Name != Resources.ProgramExplorer_EventHandler && node.Name != Resources.ProgramExplorer_LocalVariables)
            {
                return;
            }

            if(node != null)
            {
                if(node.Name == Resources.ProgramExplorer_LocalVariables)
                {
                    // The loop casts every child to a variable node, so this folder is expected to
                    // hold only variable nodes.
                    foreach(ProgramExplorerVariableTreeNode childVarNode in node.Nodes)
                    {
                        IVariableInternal viVar = childVarNode.Variable as IVariableInternal;
                        if (viVar.IsDotNetObject || viVar.IsExternalCOMObject)
                        {
                            PopulateEventHandler(childVarNode.Variable, m_localLibraryNode, node, true);
                        }
                    }
                }
                else if(node.Parent is ProgramExplorerVariableTreeNode)
                {
                    ProgramExplorerVariableTreeNode varNodeParentNode = node.Parent as ProgramExplorerVariableTreeNode;
                    IVariable var = varNodeParentNode.Variable;
                    // BeginUpdate and EndUpdate keep the tree from redrawing while several handler
                    // nodes are added.
                    m_treeView.BeginUpdate();
                    PopulateEventHandler(var, m_localLibraryNode, node.Parent.Parent as ProgramExplorerTreeNode, false);
                    m_treeView.EndUpdate();
                }
            }
        }

        #region IProgramExplorerView Interface

        /// <summary>
        /// Closing clears the tree and every cached library and folder field.
        /// </summary>
        void IProgramExplorerView.OnSolutionClosed()
        {
            CreateTreeViewInfo(null);
        }

        /// <summary>
        /// The tree is rebuilt before the menus are registered.
        /// </summary>
        void IProgramExplorerView.OnSolutionOpened(ApplicationSolutionOpenedEventArgs ea, ICommandBarManager commandBarManager)
        {
            CreateTreeViewInfo(ea.Solution);
            CreateContextMenus(commandBarManager);
        }

        /// <summary>
        /// Among object nodes, user object and user function nodes are brought into view with
        /// MakeVisible, while any other object is located through the native call on its Target.
        /// Variable nodes open the variable viewer. Folders, libraries and the document node ignore
        /// double clicks.
        /// </summary>
        void IProgramExplorerView.OnTreeViewNodeMouseDoubleClick(ProgramExplorerTreeNodeMouseClickEventArgs args)
        {
            // Make sure a user function or sub object is selected. 
            ProgramExplorerTreeNode node = args.ProgramExplorerTreeNode;

            if(node is ProgramExplorerVeeObjectTreeNode)
            {
                ProgramExplorerVeeObjectTreeNode pveotn = node as ProgramExplorerVeeObjectTreeNode;
                IVeeObject veeo = pveotn.VeeObject;
                if(node is ProgramExplorerUserObjectTreeNode || node is ProgramExplorerUserFunctionTreeNode)
                {
                    veeo.MakeVisible();
                }
                else
                {
                    IVeeObjectInternal veeoInternal = (IVeeObjectInternal)veeo;
                    VeerunNativeMethods.nportLocateVeeObject(veeoInternal.Target);
                }
            }
            else if(node is ProgramExplorerVariableTreeNode)
            {
                ProgramExplorerVariableTreeNode ptn = node as ProgramExplorerVariableTreeNode;
                IVariable veevar = ptn.Variable;
                veevar.ViewVariable();
            }
        }

        /// <summary>
        /// Picks a menu by node type and shows it at the click point relative to this control. A
        /// null manager or menu collection shows nothing.
        /// </summary>
        void IProgramExplorerView.OnTreeViewNodeMouseClick(ProgramExplorerTreeNodeMouseClickEventArgs args, ICommandBarManager commandBarManager)
        {
            if(commandBarManager == null)
            {
                return;
            }
            ICommandContextMenuCollection menus = commandBarManager.ContextMenus;
            if(menus == null)
            {
                return;
            }

            ICommandContextMenu menu = null;
            ProgramExplorerTreeNode node = args.ProgramExplorerTreeNode;
            // Types are tested in this order and the first match wins, so the main user object is
            // checked before the general user object case.
            if(node is ProgramExplorerMainUserObjectTreeNode)
            {
                menu = menus[c_mainContextMenu];
            }
            else if(node is ProgramExplorerUserObjectTreeNode)
            {
                menu = menus[c_userObjectContextMenu];
            }
            else if(node is ProgramExplorerUserFunctionTreeNode)
            {
                ProgramExplorerUserFunctionTreeNode ufNode = node as ProgramExplorerUserFunctionTreeNode;
                IUserFunction uf = ufNode.UserFunction;
                if(uf.IsImported)
                {
                    menu = menus[c_importedUserFunctionContextMenu];
                }
                else
                {
                    menu = menus[c_localUserFunctionContextMenu];
                }                
            }
            else if(node is ProgramExplorerVeeObjectTreeNode)
            {
                // No context menu for VeeObjects right now.
            }
            else if(node is ProgramExplorerVariableTreeNode)
            {
                ProgramExplorerVariableTreeNode varNode = node as ProgramExplorerVariableTreeNode;
                IVariable variable = varNode.Variable;
                menu = menus[c_variableContextMenu];
            }
            else if(node is ProgramExplorerFunctionTreeNode)
            {
                ProgramExplorerFunctionTreeNode fNode = node as ProgramExplorerFunctionTreeNode;
                IFunction func = fNode.Function;
                if(func.IsCompiledFunction)
                {
                    menu = menus[c_compiledFunctionContextMenu];
                }
                else
                {
                    menu = menus[c_remoteFunctionContextMenu];
                }
            }
            else if(node is ProgramExplorerLibraryTreeNode)
            {
                ProgramExplorerLibraryTreeNode libNode = node as ProgramExplorerLibraryTreeNode;
                ILibrary lib = libNode.Library;
                // Only user function libraries have a menu; a remote or compiled library node
                // shows none.
                if(!lib.IsUserFunctionLibrary)
                {
                    return;
                }
                menu = menus[c_libraryContextMenu];
            }
            else if(node is ProgramExplorerDocumentTreeNode)
            {
                ProgramExplorerDocumentTreeNode docNode = node as ProgramExplorerDocumentTreeNode;
                if(docNode != null)
                { 
                    if(docNode.IsSecured)
                    {
                        menu = null;  // UDLL or program is secured, don't show context menu.
                    }
                    else
                    {
                        menu = menus[c_veeDocumentContextMenu];
                    }
                }
            } else if(node is ProgramExplorerFolderTreeNode)
            {

                // Among folders, only the imported user functions folder has a menu, found by
                // comparing its displayed text.
                ProgramExplorerFolderTreeNode eftn = node as ProgramExplorerFolderTreeNode;
                if(eftn != null && eftn.Text == Resources.ProgramExplorer_ImportedUserfunctions)
                { 
                    menu = menus[c_veeExternalUserFunctionsContextMenu]; 
                }
            }
            if(menu != null)
            {
                menu.Show(this, new GDI.Point(args.X, args.Y));
            }
        }

        /// <summary>
        /// Handles the Delete key for context nodes. It does nothing while the program is running
        /// or paused, for nodes without a context, for the main user object and for imported
        /// contexts. Shift+Delete deletes the context's window carrier without asking; plain Delete
        /// asks first. A context with no window cannot be deleted from here.
        /// </summary>
        void IProgramExplorerView.OnTreeViewNodeKeyDownEvent(ProgramExplorerTreeNodeKeyDownEventArgs ea, ICommandBarManager commandBarManager)
        {
            // Don't allow delete command when we are paused.
            Boolean vrIsRunning = VeerunNativeMethods.dbgGetRunStateIsRunning();
            Boolean vrIsPaused = VeerunNativeMethods.dbgGetRunStateIsPaused();
            if(vrIsPaused || vrIsRunning)
            {
                return;
            }

            ProgramExplorerTreeNode node = ea.ProgramExplorerTreeNode;
            KeyEventArgs e = ea.KeyEventArgs;

            // This update covers deletions from within all editors. This means that any class
            // that inherits from ProgramExplorerContextTreeNode can handle an event from within
            // the Program Explorer tree, and delete any Functions or NewVariables it might contain.
            ProgramExplorerContextTreeNode nodeAsContext = node as ProgramExplorerContextTreeNode;
            if (nodeAsContext == null)
            {
                return;
            }

            IContext nodeContext = nodeAsContext.Context;
            if (nodeContext == null)
            {
                return;
            }
            
            // Main user object cannot be deleted.
            if(nodeContext is IMainUserObject)
            {
				return;
            }

            // Imported user functions cannot be deleted. 
            IContextInternal viContext = nodeContext as IContextInternal;
            if(viContext.IsImported)
            {
                return;
            }

            if(e.KeyCode == Keys.Delete)
            {
                IContextWindow cw = nodeContext.ContextWindow;
                if (cw == null)
                { 
                    return; 
                }

                IVeeViewInternal windowInt = cw as IVeeViewInternal;
                if(e.Shift) //Shift Key Pressed
                {
                    VeerunNativeMethods.deleteContextCarrierWithoutQuestion(windowInt.CarrierPtr);
                }
                else
                {
                    VeerunNativeMethods.deleteContextCarrierWithQuestion(windowInt.CarrierPtr);
                }
            }
        }

        /// <summary>
        /// Recomputes the icon after a description change, for user objects and user functions
        /// only. An object with no node, such as one inside a secured user object, is ignored.
        /// </summary>
        void IProgramExplorerView.OnDescriptionChanged(ProgramExplorerVeeObjectEventArgs ea)
        {
            IVeeObject obj = ea.IVeeObject;

            // Handle UserObjects.
            IUserObject uo = obj as IUserObject;
            if(uo != null)
            {
                ProgramExplorerVeeObjectTreeNode node = VeeObjectTreeNode(obj);
                if(node != null)
                {
                    String imageKey = ImageKeyForUO(uo);
                    node.ImageKey = imageKey;
                    node.SelectedImageKey = imageKey;
                }
            }
            // Handle user functions.        
            else
            {
                IUserFunction uf = obj as IUserFunction;
                if(uf != null)
                {    
                    ProgramExplorerVeeObjectTreeNode node = VeeObjectTreeNode(obj);
                    if(node != null)
                    {
                        String imageKey = ImageKeyForFunction(uf);
                        node.ImageKey = imageKey;
                        node.SelectedImageKey = imageKey;
                    }
                }
            }
        }

        /// <summary>
        /// Renders the tree to an image file and returns its path in ea.FilePath. The order
        /// Initialize, GetImageFilePath, ReleaseResources is kept inside BeginUpdate and EndUpdate
        /// so the tree is not redrawn meanwhile.
        /// </summary>
        void IProgramExplorerView.OnSolutionPrintRequested(SolutionPrintEventArgs ea)
        {
            PrintTreeViewUtil printUtil = new PrintTreeViewUtil();

            m_treeView.BeginUpdate();
            printUtil.Initialize(m_treeView);
            ea.FilePath = printUtil.GetImageFilePath();
            printUtil.ReleaseResources();
            m_treeView.EndUpdate();
        }

        /// <summary>
        /// Adds a loaded library to the tree. Local user function libraries all share
        /// m_localLibraryNode. Imported, remote and compiled libraries each get their own library
        /// node inside the folder for their kind. Functions and library variables are added next,
        /// with event handlers bound to object variables as they are found.
        /// </summary>
        void IProgramExplorerView.OnLibraryLoaded(LibraryEventArgs ea)
        {
            ILibrary library = ea.Library;

            if(library == null)
            {
                return;
            }

            ProgramExplorerFolderTreeNode libFolderNode = null;
            ProgramExplorerLibraryTreeNode libraryNode = null;

            Boolean isNewLibrary = false;

            // Only imported, remote and compiled libraries set isNewLibrary. A local library keeps
            // it false and goes straight into the shared local node, which is created on the first
            // call.
            if(library.IsUserFunctionLibrary)
            {
                IUserFunctionLibrary ufl = library as IUserFunctionLibrary;
                if(!ufl.IsImported)    // Local user functions.
                {
                    if(m_localLibraryNode == null)
                    {
                        m_localLibraryNode = CreateLibraryTreeNode(library, m_fileNode);
                    }
                    libraryNode = m_localLibraryNode;
                }
                else
                {
                    isNewLibrary = true;

                    if(m_importedLibraryNode == null)
                    {
                        m_importedLibraryNode = CreateFolderTreeNode(Resources.ProgramExplorer_ImportedUserfunctions, m_fileNode);
                    }
                    libFolderNode = m_importedLibraryNode;
                }
            }        
            else   // Form or remote functions.
            {
                isNewLibrary = true;
                if(library.IsRemoteFunctionLibrary)
                {
                    if(m_remoteLibraryNode == null)
                    {
                        m_remoteLibraryNode = CreateFolderTreeNode(Resources.ProgramExplorer_RemoteUserfunctions, m_fileNode);
                    }
                    libFolderNode = m_remoteLibraryNode;
                }
                else
                {
                    if(m_compiledLibraryNode == null)
                    {
                        m_compiledLibraryNode = CreateFolderTreeNode(Resources.ProgramExplorer_CompiledUserfunctions, m_fileNode);
                    }
                    libFolderNode = m_compiledLibraryNode;
                }
            }

            // Remote, compiled functions and imported functions need another layer of libraries. 
            if(isNewLibrary)
            {
               libraryNode = CreateLibraryTreeNode(library, libFolderNode);
                if(libFolderNode.Parent == null)
                {
                    m_fileNode.Nodes.Add(libFolderNode);
                }
            }

            if(library.IsUserFunctionLibrary)
            {
                IUserFunctionLibrary ufl = library as IUserFunctionLibrary;
                // Each function first has its object variables linked, in the model only, to
                // matching handlers from the same library. Its node is then placed in one of three
                // ways. An event handler in a new library goes under that library's event handler
                // folder, created if needed. An event handler in the local library goes through
                // CreateEventHandlerTreeNode, which skips duplicate names. Any other function
                // becomes a plain function node.
                foreach(IFunction func in ufl.Functions)
                {
                    // Every function in a user function library is read as an IUserFunction.
                    IUserFunction uf = func as IUserFunction;
                    // If a function library consisted of event handlers, function nodes should not be shown.

                    foreach(IVariable lv in uf.ContextVariables)
                    {
                        if(((IVariableInternal)lv).IsDotNetObject || ((IVariableInternal)lv).IsExternalCOMObject)
                        {
                            PopulateEventHandlerCollection(lv, ufl.Functions, false); 
                        }
                    }

                    IFunctionInternal funci = uf as IFunctionInternal;
                    if(funci.IsValidEventHandler)
                    {                       
                        if(isNewLibrary)
                        {
                            ProgramExplorerTreeNode temp = libraryNode.EventHandlerTreeNode();
                            if(temp == null)
                            {
                                temp = CreateFolderTreeNode(Resources.ProgramExplorer_EventHandler, libraryNode);
                            }
                            CreateUserFunctionTreeNode(uf, temp);
                        }
                        else
                        {
                            CreateEventHandlerTreeNode(uf, libraryNode);
                        }
                    }
                    else
                    {
                        CreateUserFunctionTreeNode(uf, libraryNode);
                    }
                }

                // A "library globals" folder is created on the first library variable. Variables
                // of new libraries also get handler nodes from the local library, because their
                // handlers may be defined there.
                foreach(IVariable var in ufl.LibraryVariables)
                {
                    if(libraryNode.LibraryVariablesNode == null)
                    {
                        libraryNode.LibraryVariablesNode = CreateFolderTreeNode(Resources.ProgramExplorer_LibraryGlobals, libraryNode);
                    }
                    CreateVariableTreeNode(var, libraryNode.LibraryVariablesNode);

                    if (isNewLibrary)
                    {
                        PopulateEventHandler(var, m_localLibraryNode, true);
                    }
                }
            }
            else
            {
                // Remote and compiled functions become plain function nodes with no children.
                foreach(IFunction func in library.Functions)
                {
                    CreateFunctionTreeNode(func, libraryNode);
                }
            }
        }

        /// <summary>
        /// Removes one imported, remote or compiled library node, matched by object reference
        /// within its folder. Local libraries are ignored here; local functions are removed one at
        /// a time by OnLocalLibraryUserFunctionDeleted. An emptied folder leaves the tree but stays
        /// cached for a later load.
        /// </summary>
        void IProgramExplorerView.OnLibraryDeleted(LibraryEventArgs ea)
        {
            ILibrary library = ea.Library;
            if(library == null)
            {
                return;
            }

            ProgramExplorerFolderTreeNode libFolderNode = null;

            if(library.IsUserFunctionLibrary)
            {
                IUserFunctionLibrary ufl = library as IUserFunctionLibrary;
                if(!ufl.IsImported)
                {
                    return;
                }
                libFolderNode = m_importedLibraryNode;
            }
            else if(library.IsRemoteFunctionLibrary)
            {
                libFolderNode = m_remoteLibraryNode;
            }
            else
            {
                libFolderNode = m_compiledLibraryNode;
            }
            foreach(ProgramExplorerLibraryTreeNode node in libFolderNode.Nodes)
            {
                if(node.Library == library)
                {
                    libFolderNode.Nodes.Remove(node);
                    if(libFolderNode.Nodes.Count == 0)
                    {
                        m_fileNode.Nodes.Remove(libFolderNode);
                    }
                    // The loop stops straight after removing, so the collection is not enumerated
                    // again after it has changed.
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a new local function. A local library node detached by an earlier delete is reused
        /// and put back under the document node. For a valid event handler, a handler node is also
        /// placed under each matching object variable outside the library folders, and the variable
        /// is recorded on the function. The function itself then goes under the local library's
        /// event handler folder, or in as a plain function node.
        /// </summary>
        void IProgramExplorerView.OnLocalLibraryUserFunctionAdded(UserFunctionEventArgs ea)
        {
            IUserFunction uf = ea.UserFunction;

            // A user function have been added in a local library. This handed all possible relationship
            // might be introduced by this function. i.e. variables added, events added etc. 

            if(m_localLibraryNode == null)
            {
                m_localLibraryNode = m_detachedLocalLibraryNode;
            }
            if(m_localLibraryNode.Parent == null)
            {
                m_fileNode.Nodes.Add(m_localLibraryNode);
            }

            TreeNode tpn = new TreeNode();

            // New event handler added.
            IVeeObjectInternal veeOBJ = uf as IVeeObjectInternal;
            IFunctionInternal funci = uf as IFunctionInternal;
            if(veeOBJ != null && funci.IsValidEventHandler)
            {
                String newVarNameForHandlers = funci.TargetObjectName;
                TreeNode varScopeNode = new TreeNode(newVarNameForHandlers);

                foreach(TreeNode tn in m_fileNode.Nodes)
                {
                    if(tn == m_remoteLibraryNode || tn == m_importedLibraryNode || tn == m_compiledLibraryNode)
                    {
                        continue;
                    }

                    // Variable nodes are matched by the handler's target object name. For example,
                    // a handler targeting "btn" finds every variable node named "btn" under this
                    // top-level node.
                    TreeNode[] wouldBeVarScopeNodes = tn.Nodes.VariableTreeNodes(newVarNameForHandlers);

                    if(wouldBeVarScopeNodes == null)
                    {
                        continue;
                    }

                    foreach(TreeNode wouldBeVarScopeNode in wouldBeVarScopeNodes)
                    {
                        ProgramExplorerVariableTreeNode varScopeNodeCasted = wouldBeVarScopeNode as ProgramExplorerVariableTreeNode;
                        if(varScopeNodeCasted == null)
                        {
                            continue;
                        }
                        IVariableInternal ivi = varScopeNodeCasted.Variable as IVariableInternal;
                        if(!ivi.IsDotNetObject && !ivi.IsExternalCOMObject)
                        {
                            continue;
                        }

                        // Only variable nodes that are expanded or have no children are filled
                        // now. Collapsed ones with children get their handlers when
                        // m_treeView_BeforeExpanded runs.
                        if(wouldBeVarScopeNode.IsExpanded || wouldBeVarScopeNode.LastNode == null)
                        {
                            CreateEventHandlerTreeNode(uf, wouldBeVarScopeNode);
                            funci.AddVariable(varScopeNodeCasted.Variable);
                        }
                    }
                }
            }

            if(funci.IsValidEventHandler)
            {
                CreateEventHandlerTreeNode(uf, m_localLibraryNode);
            }
            else
            {
                CreateUserFunctionTreeNode(uf, m_localLibraryNode);
            }
        }

        /// <summary>
        /// Removes a local function node, first unhooking the function from every variable it
        /// handles events for. An emptied event handler folder is then removed. If the local
        /// library becomes empty, it is detached and kept in m_detachedLocalLibraryNode for the
        /// next added function. Last, handler nodes with the same key are removed from the other
        /// top-level nodes, and their folders go too when emptied.
        /// </summary>
        void IProgramExplorerView.OnLocalLibraryUserFunctionDeleted(UserFunctionEventArgs ea)
        {
            TreeNodeCollection localUserFunctions = m_localLibraryNode.Nodes;
            IVeeObject uf = ea.UserFunction;
            ProgramExplorerVeeObjectTreeNode veenode = localUserFunctions.VeeObjectTreeNode(uf);
            if(veenode != null)
            {
                ProgramExplorerUserFunctionTreeNode exnode = veenode as ProgramExplorerUserFunctionTreeNode;
                if (exnode != null)
                {
                    IFunctionInternal ivUserFunction = exnode.UserFunction as IFunctionInternal;
                    if(ivUserFunction != null)
                    {
                        foreach(IVariable var in ivUserFunction.AssociatedVariables)
                        {
                            IVariableInternal ivvar = var as IVariableInternal;
                            if(ivvar != null)
                            {
                                ivvar.RemoveEventHandler(exnode.UserFunction);
                            }
                        }
                    }
                }

                veenode.Remove();
            }

            ProgramExplorerTreeNode epNode = m_localLibraryNode.EventHandlerTreeNode();
            if(epNode != null)
            {
                if(epNode.Nodes.Count == 0)
                {
                    epNode.Parent.Nodes.Remove(epNode);
                }
            }

            if(m_localLibraryNode.Nodes.Count == 0)
            {
                m_fileNode.Nodes.Remove(m_localLibraryNode);
                m_detachedLocalLibraryNode = m_localLibraryNode;
                m_localLibraryNode = null;
            }

            foreach(ProgramExplorerTreeNode fnodetn in m_fileNode.Nodes)
            {
                if(fnodetn == m_importedLibraryNode || fnodetn == m_remoteLibraryNode || fnodetn == m_compiledLibraryNode)
                {
                    continue;
                }
                // Find searches Name keys in all descendants, so handler nodes under variables at
                // any depth are matched by the function's title.
                TreeNode[] matchedEventHandlers = fnodetn.Nodes.Find(uf.Title, true);
                foreach(TreeNode matchedEventHandler in matchedEventHandlers)
                {
                    RemoveEventHandlerNode(matchedEventHandler);
                }
            }
        }

        /// <summary>
        /// Adds a handler node under the given node's event handler folder, creating the folder if
        /// needed and skipping a duplicate name.
        /// </summary>
        void IProgramExplorerView.InsertEventHandler(IUserFunction uf, ProgramExplorerTreeNode targetNode)
        {
            CreateEventHandlerTreeNode(uf, targetNode);
        }

        /// <summary>
        /// Adds a variable node in one of three places. Globals go in the globals folder, created
        /// or re-added on demand. Library variables go in their library's globals folder. Local
        /// variables go in their context's local variables folder. Library and local variables are
        /// skipped when their library or context has no node. .NET and COM variables then get their
        /// handlers attached.
        /// </summary>
        void IProgramExplorerView.OnVariableAdded(VariableEventArgs ea)
        {
            IVariable veeVar = ea.Variable;
            if(veeVar == null)
            {
                return;
            }
            if(veeVar is IGlobalVariable)
            {
                if(m_globalVariablesNode == null)
                {
                    m_globalVariablesNode = CreateFolderTreeNode(Resources.ProgramExplorer_Globals, m_fileNode);
                }
                if(m_globalVariablesNode.Parent == null)
                {
                    m_fileNode.Nodes.Add(m_globalVariablesNode);
                }
                m_contextVariablesNode = CreateVariableTreeNode(veeVar, m_globalVariablesNode);
            }
            else if(veeVar is ILibraryVariable)
            {
                ILibraryVariable libVar = veeVar as ILibraryVariable;
                ProgramExplorerLibraryTreeNode libNode = LibraryTreeNode(libVar.ParentLibrary);
                if(libNode == null)
                {
                    // if you got here, it's just a global vars folder deep inside a library make context deployable...not a bug
                    return;
                }
                if(libNode.LibraryVariablesNode == null)
                {
                    libNode.LibraryVariablesNode = CreateFolderTreeNode(Resources.ProgramExplorer_LibraryGlobals, libNode);
                }
                m_contextVariablesNode = CreateVariableTreeNode(veeVar, libNode.LibraryVariablesNode);
            }
            else     // Local variable.
            {
                IContextVariable conVar = veeVar as IContextVariable;
                IContext parentContext = conVar.ParentContext;
                if(parentContext == null)
                {
                    return;
                }
                ProgramExplorerContextTreeNode contextNode = ContextTreeNode(parentContext);
                if(contextNode == null)
                {
                    // if you got here, it's just a global vars folder deep inside a context, i.e. make context deployable...not a bug
                    return;
                }
                if(contextNode.ContextVariablesNode == null)
                {
                    contextNode.ContextVariablesNode = CreateFolderTreeNode(Resources.ProgramExplorer_LocalVariables, contextNode);
                }
                m_contextVariablesNode = CreateVariableTreeNode(veeVar, contextNode.ContextVariablesNode);
            }

            IVariableInternal viVar = veeVar as IVariableInternal;
            if (viVar.IsDotNetObject || viVar.IsExternalCOMObject)
            {
                // Two steps: handler nodes from the local library's event handler folder go under
                // the variable, then matching plain function nodes in the local library are turned
                // into handler nodes.
                PopulateEventHandler(veeVar, m_localLibraryNode, true);
                PopulateEventHandlerForNewAddedVariable(m_contextVariablesNode, m_localLibraryNode);
            }
        }

        /// <summary>
        /// Removes a variable node found by object reference. Folders emptied by the removal are
        /// taken out too: the globals folder (also nulled so the next global creates a new one), a
        /// library globals folder, and then the library node itself if that leaves it empty.
        /// Variables of secured contexts are ignored because those contexts have no nodes.
        /// </summary>
        void IProgramExplorerView.OnVariableDeleted(VariableEventArgs ea)
        {
            IVariable veeVar = ea.Variable;
            if(veeVar == null)
            {
                return;
            }
            ProgramExplorerVariableTreeNode varNode = null;
            ProgramExplorerFolderTreeNode varContainerNode = null;

            if(veeVar is IGlobalVariable)
            {
                foreach(ProgramExplorerVariableTreeNode node in m_globalVariablesNode.Nodes)
                {
                    if(node.Variable == veeVar)
                    {
                        varNode = node;
                        break;
                    }
                }
                if(varNode == null)
                {
                    return;
                }
                m_globalVariablesNode.Nodes.Remove(varNode);
                if(m_globalVariablesNode.Nodes.Count == 0)
                {
                    m_fileNode.Nodes.Remove(m_globalVariablesNode);
                    m_globalVariablesNode = null;
                }
            }
            else if(veeVar is ILibraryVariable)
            {
                ILibraryVariable libVar = veeVar as ILibraryVariable;
                ProgramExplorerLibraryTreeNode libNode = LibraryTreeNode(libVar.ParentLibrary);
                if(libNode == null)
                {
                    return;
                }
                varContainerNode = libNode.LibraryVariablesNode;
                foreach(ProgramExplorerVariableTreeNode node in varContainerNode.Nodes)
                {
                    if(node.Variable == veeVar)
                    {
                        varNode = node;
                        break;
                    }
                }
                if(varNode == null)
                {
                    return;
                }
                varContainerNode.Nodes.Remove(varNode);
                if(varContainerNode.Nodes.Count == 0)
                {
                    libNode.Nodes.Remove(varContainerNode);
                    libNode.LibraryVariablesNode = null;
                }
                if(libNode.Nodes.Count == 0)
                {
                    TreeNode parentNode = libNode.Parent;
                    parentNode.Nodes.Remove(libNode);
                }
            }
            else     // Local variable.
            {
                IContextVariable conVar = veeVar as IContextVariable;
                if(conVar.ParentContext.IsSecured)
                {
                    return;
                }
                ProgramExplorerContextTreeNode contextNode = ContextTreeNode(conVar.ParentContext);
                if(contextNode == null)
                {
                    return;
                }
                varContainerNode = contextNode.ContextVariablesNode;
                foreach(ProgramExplorerVariableTreeNode node in varContainerNode.Nodes)
                {
                    if(node.Variable == veeVar)
                    {
                        varNode = node;
                        break;
                    }
                }
                if(varNode == null)
                {
                    return;
                }
                varContainerNode.Nodes.Remove(varNode);
                if(varContainerNode.Nodes.Count == 0)
                {
                    contextNode.Nodes.Remove(varContainerNode);
                    contextNode.ContextVariablesNode = null;
                }
            }
        }

        /// <summary>
        /// A main user object goes under the document node. A nested user object goes under its
        /// parent context's node, and is skipped when that parent is not shown, for example when it
        /// is secured.
        /// </summary>
        void IProgramExplorerView.OnContextVeeObjectAdded(VeeObjectEventArgs ea)
        {
            IVeeObject veeObj = ea.VeeObject;
            if(veeObj is IMainUserObject)
            {
                IMainUserObject main = veeObj as IMainUserObject;
                CreateMainUserObjectTreeNode(main, m_fileNode);
            }
            else if(veeObj is IUserObject)    // Must be a UserObject deeper in the VeeObject hierarchy.
            {
                IUserObject uo = veeObj as IUserObject;
                IContext parentContext = uo.Parent;
                ProgramExplorerVeeObjectTreeNode veeObjectNode = VeeObjectTreeNode(parentContext);
                if(veeObjectNode != null)
                {
                    CreateUserObjectTreeNode(uo, veeObjectNode);
                }
            }
        }

        /// <summary>
        /// Removes the object's node wherever it is; objects with no node are ignored.
        /// </summary>
        void IProgramExplorerView.OnContextVeeObjectDeleted(VeeObjectEventArgs ea)
        {
            IVeeObject veeObj = ea.VeeObject;

            ProgramExplorerVeeObjectTreeNode node = m_treeView.Nodes.VeeObjectTreeNode(veeObj);
            if(node != null)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Renames the object's node and rebuilds anything keyed by the old name. Event handlers
        /// are re-created under the local library's handler folder and under each matching object
        /// variable, replacing the node that had the old name. A function that is no longer a
        /// handler is re-added as a plain function, and handler nodes whose text no longer matches
        /// the title are dropped. Last, a renamed handler is bound to its target variable again.
        /// </summary>
        void IProgramExplorerView.OnVeeObjectRenamed(VeeObjectEventArgs ea)
        {
            TreeNodeCollection tnc = m_treeView.Nodes;
            IVeeObject veeObj = ea.VeeObject;
            IVeeObjectInternal viUserFunc = veeObj as IVeeObjectInternal;
            IUserFunction ufAsUf = null;
            IFunctionInternal ufAsFi = null;
            Boolean isEvent = false;
            String oldVotnName = null;

            // Deserialize function actually rename veeObj.title as "copy of funcion", thus, causing problem to find 
            // the right node, it has to find the same name before deserialize in order for the later call to find the
            // right node to proceed.
            ProgramExplorerVeeObjectTreeNode nodeTobeRenamed = tnc.VeeObjectTreeNode(veeObj);
            if(nodeTobeRenamed != null)
            {
                // The old text is kept so the stale handler node under a variable can be found by
                // it later on.
                oldVotnName = nodeTobeRenamed.Text; 
                String veeObjName = veeObj.Title;
                nodeTobeRenamed.Text = veeObjName;  
                nodeTobeRenamed.Name = veeObjName;
            }

            if(viUserFunc != null && veeObj is IUserFunction)
            {
                ufAsUf = veeObj as IUserFunction;
                if(ufAsUf != null)
                {
                    ufAsFi = ufAsUf as IFunctionInternal;
                    isEvent = ufAsFi.IsValidEventHandler;
                    if(isEvent)
                    {
                        // The renamed node is detached before the handler node is built, so the
                        // re-created node is the only entry for this function.
                        m_localLibraryNode.Nodes.Remove(nodeTobeRenamed);
                        CreateEventHandlerTreeNode((IUserFunction)veeObj, m_localLibraryNode);
                    }
                    else
                    {
                        CreateUserFunctionTreeNode((IUserFunction)veeObj, m_localLibraryNode, c_userFunctionKey);

                        // It is a user function instead of event handler, function node should be created. Otherwise, user function would
                        // be left only under event handler node. 
                        RemoveEventHandlerNode(nodeTobeRenamed);
                    }
                }
            }

            foreach(ProgramExplorerTreeNode fnodetn in m_fileNode.Nodes)
            {
                if(fnodetn == m_importedLibraryNode || fnodetn == m_remoteLibraryNode || fnodetn == m_compiledLibraryNode)
                {
                    continue;
                }
                if(isEvent)
                {
                    TreeNode[] varParents = fnodetn.Nodes.Find(ufAsFi.TargetObjectName, true);
                    foreach(TreeNode varParent in varParents)
                    {
                        ProgramExplorerVariableTreeNode vptn = varParent as ProgramExplorerVariableTreeNode;
                        if(vptn != null)
                        {
                            IVariableInternal viVariable = vptn.Variable as IVariableInternal;
                            if(viVariable.IsDotNetObject || viVariable.IsExternalCOMObject)
                            {
                                TreeNode[] wouldBeEventHandler = varParent.Nodes.Find(oldVotnName, true);
                                // A stale node is removed only when exactly one match is found, so
                                // an ambiguous name leaves existing nodes alone.
                                if(wouldBeEventHandler.Length == 1)
                                {
                                    wouldBeEventHandler[0].Remove();
                                }
                                CreateEventHandlerTreeNode((IUserFunction)veeObj, vptn);
                            }
                        }
                    }
                }
                else
                {
                    TreeNode[] wouldBeEventHandler = fnodetn.Nodes.Find(Resources.ProgramExplorer_EventHandler, true);
                    foreach(ProgramExplorerTreeNode embededEvent in wouldBeEventHandler)
                    {
                        if (embededEvent.Name == Resources.ProgramExplorer_EventHandler)
                        {
                            foreach (ProgramExplorerTreeNode nd in embededEvent.Nodes)
                            {
                                ProgramExplorerVeeObjectTreeNode tmp = nd as ProgramExplorerVeeObjectTreeNode;
                                IVeeObject tuf = tmp.VeeObject;
                                if (tuf.Title != tmp.Text)
                                {
                                    RemoveEventHandlerNode(tmp);
                                }
                            }
                        }
                    }
                }
            }

            if(ufAsUf != null)
            {
                // Add event handler tree node to library if it has been renamed to a new event. 
                ufAsFi = ufAsUf as IFunctionInternal;
                if(ufAsFi.IsValidEventHandler)
                {
                    PopulateEventHandler(ufAsFi.TargetObjectName, m_localLibraryNode, true);
                }
            }
        }

        /// <summary>
        /// Passes the call on to the private RefreshLocalUserFunction.
        /// </summary>
        void IProgramExplorerView.RefreshLocalUserFunction(string variableName)
        {
            RefreshLocalUserFunction(variableName);
        }

        /// <summary>
        /// Returns null for a null node, for a node that is not a user function node, and for a
        /// node with no context. Otherwise it returns the node's context as an IUserFunction.
        /// </summary>
        private IUserFunction ConvertToIUserFunction(ProgramExplorerTreeNode ufNode)
        {
            if(ufNode == null) 
            {
                return null;
            }

            if(!(ufNode is ProgramExplorerUserFunctionTreeNode)) 
            {
                return null;
            }

            ProgramExplorerContextTreeNode ufNodeContext = ufNode as ProgramExplorerContextTreeNode;
            IContext c = ufNodeContext.Context;
            if(c == null) 
            {
                return null;
            }
            return c as IUserFunction;
        }

        /// <summary>
        /// Collects the handler folder's direct user function children whose name starts with the
        /// variable name plus an underscore. Each matching .NET or COM variable node under
        /// targetNode then gets a handler node for every collected handler whose TargetObjectName
        /// equals the variable name. With "btn", "btn_Click" qualifies but "btnX_Click" and
        /// "myBtn_Click" do not. With init true, variables that already have a handler folder are
        /// skipped, and only the first matching handler is added.
        /// </summary>
        private void PopulateEventHandlerInternal(ProgramExplorerTreeNode handlerNode, String variableName, ProgramExplorerTreeNode targetNode, Boolean init)
        {
            if(handlerNode == null)
            {
                return;
            }

            // Find matches Name keys in all descendants of targetNode, so variables nested inside
            // user objects are found too.
            TreeNode[] varNodes = targetNode.Nodes.Find(variableName, true);
            if(varNodes.Length == 0)
            {
                return;
            }

            Collection<ProgramExplorerUserFunctionTreeNode> groundZeros = new Collection<ProgramExplorerUserFunctionTreeNode>();
            foreach(ProgramExplorerTreeNode potentialHandler in handlerNode.Nodes)
            {
                if(potentialHandler is ProgramExplorerUserFunctionTreeNode && potentialHandler.Name.IndexOf(variableName + "_") == 0)
                {
                    groundZeros.Add(potentialHandler as ProgramExplorerUserFunctionTreeNode);
                }
            }

            if(groundZeros.Count == 0)
            {
                return;
            }

            foreach(TreeNode tn in varNodes)
            {
                ProgramExplorerTreeNode vtn = (ProgramExplorerTreeNode)tn;
                if(init)
                {
                    if(vtn.EventHandlerTreeNode() != null)
                    {
                        continue;
                    }
                }
                ProgramExplorerVariableTreeNode varTreeNode = vtn as ProgramExplorerVariableTreeNode;
                if(varTreeNode == null)
                {
                    continue;
                }

                IVariableInternal ivVar = varTreeNode.Variable as IVariableInternal;
                if(!ivVar.IsDotNetObject && !ivVar.IsExternalCOMObject)
                {
                    continue;
                }

                foreach(ProgramExplorerUserFunctionTreeNode node in groundZeros)
                {
                    IFunctionInternal funci = node.UserFunction as IFunctionInternal;
                    if(funci.IsValidEventHandler && funci.TargetObjectName == varTreeNode.Variable.Name)
                    {
                        CreateEventHandlerTreeNode2(node.UserFunction, vtn);
                        if(init)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // This is used when loading event handlers for libraries.
        private void PopulateEventHandlerCollection(IVariable variable, ReadOnlyCollection<IFunction> handlerSources, Boolean init)
        {
            if(!((IVariableInternal)variable).IsDotNetObject && !((IVariableInternal)variable).IsExternalCOMObject)
            {
                return; // Not an object with events.
            }

            if(handlerSources.Count == 0)
            {
                return;
            }

            IVariableInternal iv = variable as IVariableInternal;
            if(!iv.IsDotNetObject && !iv.IsExternalCOMObject)
            {
                return;
            }

            foreach(IFunction func in handlerSources)
            {
                String variableName = variable.Name;

                IFunctionInternal fi = func as IFunctionInternal;
                if(fi.TargetObjectName == variableName)
                {
                    IUserFunction handler = fi as IUserFunction;
                    IVeeObjectInternal ivoNode = func as IVeeObjectInternal;  
                    if(ivoNode != null && fi.IsValidEventHandler && !iv.AssignedEventHandlers.Contains(handler))
                    {
                        iv.AddEventHandler(handler);
                        if(!fi.AssociatedVariables.Contains(variable))
                        {
                            fi.AddVariable(variable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links handlers in the model from nodes. Handlers are taken from the local library's
        /// direct children, which link both ways, and from handlerSources' event handler folder,
        /// which only adds the handler to the variable. Children must have the "name_" prefix and
        /// target this variable. No nodes are created here.
        /// </summary>
        private void PopulateEventHandlerCollection(IVariable variable, ProgramExplorerTreeNode handlerSources, Boolean init)
        {
            if(!((IVariableInternal)variable).IsDotNetObject && !((IVariableInternal)variable).IsExternalCOMObject)
            {
                return; // Not an object with events.
            }

            if(handlerSources == null)
            {
                return;
            }

            if(handlerSources is ProgramExplorerLibraryTreeNode && handlerSources == m_localLibraryNode)
            {
                foreach(TreeNode tn in handlerSources.Nodes)
                {
                    String variableName = variable.Name;
                    if(tn.Name.IndexOf(variableName + "_") == 0)
                    {
                        IUserFunction handler = ConvertToIUserFunction(tn as ProgramExplorerTreeNode);
                        IVeeObjectInternal ivoNode = handler as IVeeObjectInternal;  
                        if(ivoNode != null)
                        {
                            IFunctionInternal fi = handler as IFunctionInternal;
                            if(fi.IsValidEventHandler && fi.TargetObjectName == variable.Name)
                            {
                                IVariableInternal iv = variable as IVariableInternal;
                                if(!iv.AssignedEventHandlers.Contains(handler))
                                {
                                    iv.AddEventHandler(handler);
                                }
                                if(!fi.AssociatedVariables.Contains(variable))
                                {
                                    fi.AddVariable(variable);
                                }
                            }
                        }
                    }
                }
            }

            // From here handlerSources means its event handler folder. Without one, only the local
            // library pass above has run.
            handlerSources = handlerSources.EventHandlerTreeNode();
            if(handlerSources == null) 
            {
                return;
            }

            foreach(TreeNode tn in handlerSources.Nodes)
            {
                String variableName = variable.Name;
                if(tn.Name.IndexOf(variableName + "_") == 0)
                {
                    IUserFunction handler = ConvertToIUserFunction(tn as ProgramExplorerTreeNode);
                    IVeeObjectInternal ivoNode = handler as IVeeObjectInternal;  
                    if(ivoNode != null)
                    {
                        IFunctionInternal fi = handler as IFunctionInternal;
                        if(fi.IsValidEventHandler && fi.TargetObjectName == variable.Name)
                        {
                            IVariableInternal iv = variable as IVariableInternal;
                            if(!iv.AssignedEventHandlers.Contains(handler))
                            {
                                iv.AddEventHandler(handler);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds handler nodes in the local library's event handler folder that target variableName
        /// but are no longer valid event handlers. Each one goes back to the local library as a
        /// plain function node. The nodes are collected first and moved afterwards so the folder is
        /// not changed while being enumerated, and the folder is removed once it is empty.
        /// </summary>
        private void RefreshLocalUserFunction(String variableName)
        {
            ProgramExplorerTreeNode lufnode = m_localLibraryNode.EventHandlerTreeNode();
            Collection<ProgramExplorerEventHandlerTreeNode> continuosEventHandlers = new Collection<ProgramExplorerEventHandlerTreeNode>();

            if(lufnode == null)
            {
                return;
            }

            foreach(ProgramExplorerTreeNode tn in lufnode.Nodes)
            {
                if(tn is ProgramExplorerEventHandlerTreeNode)
                {
                    ProgramExplorerEventHandlerTreeNode eh = tn as ProgramExplorerEventHandlerTreeNode;
                    IFunctionInternal fi = eh.EventHandler as IFunctionInternal;
                    if(fi.TargetObjectName == variableName && !fi.IsValidEventHandler)
                    {
                        continuosEventHandlers.Add(eh);
                    }
                }
            }

            if(continuosEventHandlers.Count == 0)
            {
                return;
            }

            m_treeView.BeginUpdate();

            foreach(ProgramExplorerEventHandlerTreeNode eh in continuosEventHandlers)
            { 
                CreateUserFunctionTreeNode(eh.UserFunction, m_localLibraryNode);
                lufnode.Nodes.Remove(eh);
            }

            if(lufnode.Nodes.Count == 0)
            {
                m_localLibraryNode.Nodes.Remove(lufnode);
            }

            m_treeView.EndUpdate();
        }

        /// <summary>
        /// Binds the handlers of a .NET or COM variable in two steps: links in the model first,
        /// then handler nodes built under the variable's nodes in the local library.
        /// </summary>
        private void PopulateEventHandler(IVariable variable, ProgramExplorerTreeNode handlerSources, Boolean init)
        {
            if(!((IVariableInternal)variable).IsDotNetObject && !((IVariableInternal)variable).IsExternalCOMObject)
            {
                return; // Not an object with events.
            }

            PopulateEventHandlerCollection(variable, handlerSources, init);
            PopulateEventHandler(variable.Name, handlerSources, init);
        }

        /// <summary>
        /// Handlers come from handlerSources itself when it is already an event handler folder, or
        /// otherwise from its event handler child. Handler nodes are always placed under matching
        /// variables inside the local library, so nothing happens while that node is null.
        /// </summary>
        private void PopulateEventHandler(String variableName, ProgramExplorerTreeNode handlerSources, Boolean init)
        {
            if(handlerSources == null) 
            {
                return; // A newly created variable does not have any handlers.
            }

            TreeNode handlerParent = null;

            if(handlerSources is ProgramExplorerFolderTreeNode && handlerSources.Name == Resources.ProgramExplorer_EventHandler)
            {
                handlerParent = handlerSources;
            }
            else
            {
                handlerParent = handlerSources.EventHandlerTreeNode();
            }

            if(m_localLibraryNode != null)
            {
                PopulateEventHandlerInternal(handlerParent as ProgramExplorerTreeNode, variableName, m_localLibraryNode, init);
            }
        }

        /// <summary>
        /// Like the name-based overload, but the caller chooses where to look for the variable
        /// nodes. m_treeView_BeforeExpanded uses it to fill the folder being expanded.
        /// </summary>
        private void PopulateEventHandler(IVariable variable, ProgramExplorerTreeNode handlerSources, ProgramExplorerTreeNode targetNode, Boolean init)
        {
            if(!((IVariableInternal)variable).IsDotNetObject && !((IVariableInternal)variable).IsExternalCOMObject)
            {
                return; // Not an object with events.
            }

            if(handlerSources == null) 
            {
                return; // A newly created variable does not have any handlers.
            }

            if(targetNode == null) 
            {
                return; // A newly created variable does not have any handlers.
            }

            ProgramExplorerTreeNode handlerParent = handlerSources.EventHandlerTreeNode();

            PopulateEventHandlerInternal(handlerParent, variable.Name, targetNode, init);
        }

        /// <summary>
        /// Turns plain user function nodes under the scope (the local library) into handler nodes
        /// for a newly added variable. The name test "contains" is a coarse filter; only valid
        /// event handlers whose name starts with the variable name plus an underscore are moved.
        /// Each gets a handler node under the variable and one under the scope's handler folder,
        /// and its plain node is removed. The scan ends at the first candidate that already has a
        /// handler folder.
        /// </summary>
        private void PopulateEventHandlerForNewAddedVariable(ProgramExplorerVariableTreeNode variable, ProgramExplorerTreeNode variableScope)
        {
            if(variableScope == null) 
            {
                return;
            }

            IVariableInternal ivVar = variable.Variable as IVariableInternal;
            if(!ivVar.IsDotNetObject && !ivVar.IsExternalCOMObject)
            {
                return;
            }

            Collection<ProgramExplorerUserFunctionTreeNode> containedMatchedNodes = new Collection<ProgramExplorerUserFunctionTreeNode>();
            string varName = variable.Name;

            foreach(ProgramExplorerTreeNode ufnode in variableScope.Nodes)
            {
                if(ufnode is ProgramExplorerUserFunctionTreeNode && ufnode.Name.Contains(varName))
                { 
                    containedMatchedNodes.Add(ufnode as ProgramExplorerUserFunctionTreeNode);
                }
            }

            if(containedMatchedNodes.Count == 0) 
            {
                return;
            }

            // Nodes are collected before this loop because the loop removes them from the scope's
            // collection.
            m_treeView.BeginUpdate();
            foreach(ProgramExplorerUserFunctionTreeNode ufnode in containedMatchedNodes)        
            {
                IVeeObjectInternal voInternal = ConvertToIUserFunction(ufnode) as IVeeObjectInternal;
                if(voInternal != null)
                {
                    IFunctionInternal fi = ufnode.UserFunction as IFunctionInternal;
                    if(fi.IsValidEventHandler)
                    {
                        if(ufnode.EventHandlerTreeNode() != null)
                        {
                            break;
                        }
                        if(ufnode.Name.IndexOf(variable.Name + "_") == 0)
                        {
                            ProgramExplorerUserFunctionTreeNode tmpufnode = ufnode as ProgramExplorerUserFunctionTreeNode;
                            CreateEventHandlerTreeNode(tmpufnode.UserFunction, variable);
                            CreateEventHandlerTreeNode(tmpufnode.UserFunction, variableScope);
                            ufnode.Parent.Nodes.Remove(ufnode);
                        }
                    }
                }
            }

            m_treeView.EndUpdate();
        }

        /// <summary>
        /// Nodes that are not ProgramExplorerTreeNode are ignored by the null check in the other
        /// overload.
        /// </summary>
        private void RemoveEventHandlerNode(TreeNode eventHandler)
        {
            RemoveEventHandlerNode(eventHandler as ProgramExplorerTreeNode);
        }

        /// <summary>
        /// Removes the node and, if that leaves its parent empty, removes the parent from the
        /// grandparent too. This prunes one level only, so an emptied event handler folder vanishes
        /// but its owner stays.
        /// </summary>
        private void RemoveEventHandlerNode(ProgramExplorerTreeNode eventHandler)
        {
            if(eventHandler == null) 
            {
                return;
            }
            TreeNode parent = eventHandler.Parent;
            parent.Nodes.Remove(eventHandler);

            if(parent.Nodes.Count == 0)
            {
                TreeNode gp = parent.Parent;
                gp.Nodes.Remove(parent);
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected node is not a ProgramExplorerTreeNode.
        /// </summary>
        ProgramExplorerTreeNode IProgramExplorerView.SelectedNode
        {
            get
            {
                return m_treeView.SelectedNode as ProgramExplorerTreeNode;
            }
        }

        /// <summary>
        /// Shows only the file name without folder or extension, so "dir/test.vee" becomes "test".
        /// CreateTreeViewInfo, by contrast, shows the full file name.
        /// </summary>
        void IProgramExplorerView.OnSourceFileChanged(string newName)
        {
            m_fileNode.Text = System.IO.Path.GetFileNameWithoutExtension(newName);
        }

        /// <summary>
        /// Nodes are found by title anywhere under the document, then compared by object reference,
        /// so two objects with the same title are told apart. The parent of the matching node is
        /// expanded so the selected node can be seen.
        /// </summary>
        void IProgramExplorerView.OnNPortDeviceHighlighted(ProgramExplorerVeeObjectEventArgs ea)
        {
            TreeNode[] nodes = m_fileNode.Nodes.Find(ea.IVeeObject.Title, true);

            foreach(TreeNode node in nodes)
            {
                if(node is ProgramExplorerVeeObjectTreeNode)
                {
                    ProgramExplorerVeeObjectTreeNode veeNode = node as ProgramExplorerVeeObjectTreeNode;
                    if (veeNode.VeeObject == ea.IVeeObject)
                    {
                        node.Parent.Expand();
                        m_treeView.SelectedNode = veeNode;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only a collapse started by the user is cancelled; a collapse started in code reports
        /// another action and still goes ahead, so the document root stays open for the user.
        /// </summary>
        private void m_treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs ea)
        {
            if(ea.Node is ProgramExplorerDocumentTreeNode)
            {
                if(ea.Action == TreeViewAction.Collapse)
                {
                    ea.Cancel = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list, so it is disposed with the control.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: the tree fills the control, keeps its selection visible when it loses
        /// focus, and draws 16x16 icons with magenta treated as transparent. The tree's event
        /// handlers are wired here. BeforeExpand is also removed and attached again by
        /// CreateTreeViewInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_treeView
            // 
            this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeView.HideSelection = false;
            this.m_treeView.ImageIndex = 0;
            this.m_treeView.ImageList = this.m_imageList;
            this.m_treeView.Location = new System.Drawing.Point(0, 0);
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.SelectedImageIndex = 0;
            this.m_treeView.ShowNodeToolTips = true;
            this.m_treeView.ShowRootLines = false;
            this.m_treeView.Size = new System.Drawing.Size(150, 150);
            this.m_treeView.TabIndex = 0;
            this.m_treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_treeView_NodeMouseDoubleClick);
            this.m_treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeExpanded);
            this.m_treeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeCollapse);
            this.m_treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_treeView_NodeMouseClick);
            this.m_treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_treeView_KeyDown);
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // ProgramExplorerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_treeView);
            this.Name = "ProgramExplorerControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
