/*
 * Drives the Program Explorer tool window by raising, through the services' internal interfaces,
 * the events the engine raises: solution opened, closing and closed, libraries loaded and deleted,
 * local user functions added and deleted, and global and local variables added. It then checks the
 * TreeView held by the explorer's view. The tree is reached through private fields of the window's
 * presenter and view, so OpenSolution has to run first in every test. Each test ends by raising
 * solution closed, so the shared IDE starts the next test with an empty tree. The variable
 * commands on the context menu are checked against the selected node and the debugger's run state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.Ide.ToolWindows;
using Resources = Agilent.Vee.Ide.Properties.Resources;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// On the IDE built behind the licence: the Program Explorer follows the solution
    /// and its code model as the engine raises them, and its context-menu commands follow the
    /// engine's run state.
    /// </summary>
    [Collection("IDE")]
    public class ProgramExplorerTests
    {
        /// <summary>
        /// The same handle is raised for a library's load and its delete, and for a function's add
        /// and its delete, so that the model can match each removal to its addition.
        /// </summary>
        private static readonly IntPtr c_library = (IntPtr)0x3000;
        private static readonly IntPtr c_imported = (IntPtr)0x3100;
        private static readonly IntPtr c_function = (IntPtr)0x3200;

        public ProgramExplorerTests(IdeFixture ide)
        {
        }

        /// <summary>Opens a solution as the engine does and returns its code model.</summary>
        private static ICodeModel OpenSolution(out TreeView tree)
        {
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            ((IIdeApplicationInternal)application).RaiseSolutionOpenedEvent();
            object presenter = ToolWindowsTests.Presenter(ToolWindowId.ProgramExplorerWindow);
            // Reads the private fields m_programExplorerView and m_treeView; renaming either of
            // them breaks these tests.
            tree = ToolWindowsTests.Field<TreeView>(ToolWindowsTests.Field<object>(presenter, "m_programExplorerView"), "m_treeView");
            // The code model comes from the solution's first project, cast to a code project.
            return ((ICodeProject)application.Solution.Projects[0]).CodeModel;
        }

        /// <summary>
        /// Gives null when no child has the text, so a test can assert that a node is absent;
        /// several matches throw.
        /// </summary>
        private static TreeNode Child(TreeNode node, string text)
        {
            return node.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == text);
        }

        [Fact]
        public void TreeShowsTheSolutionAndFollowsTheEnginesLoadsAndDeletes()
        {
            TreeView tree;
            ICodeModel model = OpenSolution(out tree);
            ICodeModelInternal engine = (ICodeModelInternal)model;
            IProgramExplorerInternal explorer = IdeFixture.Service<IProgramExplorerInternal>(typeof(SProgramExplorerInternal));
            // An open solution on its own gives one document node with only the main user object
            // below it.
            TreeNode document = tree.Nodes.Cast<TreeNode>().Single();
            Assert.IsType<ProgramExplorerDocumentTreeNode>(document);
            Assert.IsType<ProgramExplorerMainUserObjectTreeNode>(document.Nodes.Cast<TreeNode>().Single());

            // A library load is raised twice: on the code model, with the engine handle and the
            // local kind, and then on the explorer, with the library object that results.
            engine.RaiseLibraryLoadedEvent(c_library, VeeConstants.def_USER_FUNC_LOCAL);
            explorer.RaiseLibraryLoadedEvent(model.LocalUserFunctionLibrary);
            ((IUserFunctionLibraryInternal)model.LocalUserFunctionLibrary).RaiseLocalUserFunctionAddedEvent(c_function);
            // A global variable creates the Globals node under the document, and a context
            // variable goes under Main's local-variables node.
            engine.RaiseGlobalVariableAddedEvent("g", true);
            ((IContextInternal)model.Main).RaiseContextVariableAddedEvent("local");
            TreeNode library = Child(document, model.LocalUserFunctionLibrary.Name);
            Assert.IsType<ProgramExplorerUserFunctionTreeNode>(library.Nodes.Cast<TreeNode>().Single());
            Assert.Equal("g", Child(document, Resources.ProgramExplorer_Globals).Nodes[0].Text);
            TreeNode main = document.Nodes.OfType<ProgramExplorerMainUserObjectTreeNode>().Single();
            Assert.Equal("local", Child(main, Resources.ProgramExplorer_LocalVariables).Nodes[0].Text);

            // The external kind puts the library in ImportedLibraries instead of the local
            // library; Single requires exactly one.
            engine.RaiseLibraryLoadedEvent(c_imported, VeeConstants.def_USER_FUNC_EXTERNAL);
            ILibrary imported = model.ImportedLibraries.Single();
            explorer.RaiseLibraryLoadedEvent(imported);
            Assert.Single(Child(document, Resources.ProgramExplorer_ImportedUserfunctions).Nodes);
            engine.RaiseLibraryDeletedEvent(c_imported);
            explorer.RaiseLibraryDeletedEvent(imported);
            engine.RaiseGlobalVariableDeletedEvent("g");
            ((IUserFunctionLibraryInternal)model.LocalUserFunctionLibrary).RaiseLocalUserFunctionDeletedEvent(c_function);
            // With every global, library and function addition undone, only Main is left: empty
            // group nodes such as Globals, the local library and the imported list are removed,
            // while Main keeps its local variable.
            Assert.Equal(new[] { main }, document.Nodes.Cast<TreeNode>());
            ((IUserFunctionLibraryInternal)model.LocalUserFunctionLibrary).RaiseLocalUserFunctionAddedEvent(c_function);
            // Adding a function again brings the local library node back.
            Assert.IsType<ProgramExplorerUserFunctionTreeNode>(Child(document, model.LocalUserFunctionLibrary.Name).Nodes.Cast<TreeNode>().Single());

            ((IIdeApplicationInternal)IdeFixture.Service<IApplication>(typeof(SApplication))).RaiseSolutionClosedEvent();
            Assert.Empty(tree.Nodes);
        }

        [Fact]
        public void TreeIgnoresTheEnginesChangesWhileTheSolutionCloses()
        {
            TreeView tree;
            ICodeModel model = OpenSolution(out tree);
            IIdeApplicationInternal application = (IIdeApplicationInternal)IdeFixture.Service<IApplication>(typeof(SApplication));
            // Once closing has been raised, a global added by the engine does not reach the tree,
            // so no Globals node appears.
            application.RaiseSolutionClosingEvent();
            ((ICodeModelInternal)model).RaiseGlobalVariableAddedEvent("late", true);
            Assert.Null(Child(tree.Nodes[0], Resources.ProgramExplorer_Globals));
            application.RaiseSolutionClosedEvent();
            Assert.Empty(tree.Nodes);
        }

        [Fact]
        public void VariableCommandsActOnTheSelectedVariableOnlyWhileTheEngineIsStopped()
        {
            TreeView tree;
            ICodeModel model = OpenSolution(out tree);
            ((ICodeModelInternal)model).RaiseGlobalVariableAddedEvent("g", true);
            TreeNode globals = Child(tree.Nodes[0], Resources.ProgramExplorer_Globals);
            ICommandCollection commands = IdeFixture.Service<ICommandBarManager>(typeof(SCommandBarManager)).Commands;
            // The three variable commands are looked up by full name in the command bar manager's
            // collection.
            ICommand[] variableCommands = new[] { "FormulaGetVariable", "AddWatch", "Locate" }
                .Select(n => commands["ProgramExplorerContextMenu.Variable." + n]).ToArray();
            IDebugger debugger = IdeFixture.Service<IDebugger>(typeof(SDebugger));
            try
            {
                // With the document node selected the command is disabled; selecting the global
                // variable's node enables it.
                tree.SelectedNode = tree.Nodes[0];
                variableCommands[0].UpdateState();
                Assert.False(variableCommands[0].Enabled);

                globals.Expand();
                tree.SelectedNode = globals.Nodes[0];
                variableCommands[0].UpdateState();
                Assert.True(variableCommands[0].Enabled);
                // All three commands run against the selected variable while the engine is
                // stopped; here they only need to complete without throwing.
                foreach (ICommand command in variableCommands)
                    ((ICommandButton)command).Execute();

                debugger.Run();
                variableCommands[0].UpdateState();
                Assert.False(variableCommands[0].Enabled);
            }
            finally
            {
                // Stopping and closing in finally keep a failed assertion from leaving the shared
                // engine running or the solution open for the next test.
                debugger.Stop();
                ((IIdeApplicationInternal)IdeFixture.Service<IApplication>(typeof(SApplication))).RaiseSolutionClosedEvent();
            }
        }
    }
}
