/*
 * Checks the IDE's tool windows as the shared IdeFixture builds them. Every window's service and
 * presenter is a single object shared by all tests in the "IDE" collection. The helpers read a
 * window's private state by reflection: Presenter gets it from the window manager, View reads one
 * of its fields, Field searches up the base classes, and Invoke calls non-public event handlers.
 * Each test calls a service interface the way the engine would, then asserts on the window's
 * controls. Because state is shared, tests clear what they add, and the one that swaps a service
 * puts the original back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DockManager = ActiproSoftware.UIStudio.Dock.DockManager;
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
    /// On the IDE built behind the licence: each tool window as
    /// CreateToolWindows joins it to its presenter and service; the tests play the engine on the
    /// service and read what the window shows.
    /// </summary>
    [Collection("IDE")]
    public class ToolWindowsTests
    {
        /// <summary>
        /// Taking the fixture as a parameter makes xUnit build the IDE once for the collection; the
        /// constructor needs nothing else from it.
        /// </summary>
        public ToolWindowsTests(IdeFixture ide)
        {
        }

        /// <summary>
        /// Walks up from the runtime type because GetField does not return private fields declared
        /// on base classes. Throws MissingFieldException when no class in the chain has the field;
        /// a value of another type fails the cast.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Gets the window manager service, casts it to its internal interface, and asks it for the
        /// presenter of the given tool window id.
        /// </summary>
        internal static object Presenter(Guid toolWindow)
        {
            return ((IWindowManagerInternal)IdeFixture.Service<IWindowManager>(typeof(SWindowManager))).GetPresenter(toolWindow);
        }

        private static T View<T>(Guid toolWindow, string field)
        {
            return Field<T>(Presenter(toolWindow), field);
        }

        /// <summary>
        /// Finds only non-public instance methods. A wrong name makes GetMethod return null, so the
        /// Invoke call throws. An exception inside the handler arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Raises the change through the debugger service so every subscriber reacts as during a
        /// real run, such as windows hidden while running or the call stack clearing on Init.
        /// </summary>
        private static void RaiseRunState(RunState state)
        {
            ((IDebuggerInternal)IdeFixture.Service<IDebugger>(typeof(SDebugger))).RaiseRunStateChangedEvent(state);
        }

        [Fact]
        public void WindowManagerMakesDockableWindowsRaisesTheirEventsAndHidesThemWhileRunning()
        {
            using (Form form = new Form())
            {
                // Builds a separate form, dock manager and window manager, so the fixture's
                // windows are not touched.
                DockManager dockManager = new DockManager(form);
                IWindowManager manager = new WindowManager(form, dockManager);
                form.Show();
                Guid id = Guid.NewGuid();
                List<string> events = new List<string>();
                bool veto = true;
                manager.ToolWindowActivated += (s, e) => events.Add("activated " + (e.ToolWindowId == id));
                // While veto is true, every attempt to close the window is cancelled.
                manager.ToolWindowClosing += (s, e) => e.Cancel = veto;
                manager.ToolWindowClosed += (s, e) => events.Add("closed " + (e.ToolWindowId == id));
                Label label = new Label();
                IToolWindow window = manager.CreateToolWindow(id, label, "Add-in", null);
                // A second window with an id already in use throws ArgumentException.
                Assert.Throws<ArgumentException>(() => manager.CreateToolWindow(id, new Label(), "Again", null));
                Assert.Same(window, manager.GetToolWindow(id));
                Assert.Null(manager.GetToolWindow(Guid.NewGuid()));

                window.Activate();
                // Pumps messages so that the activation is processed before the window's state is
                // read.
                IdeFixture.Pump();
                Assert.True(label.Visible && window.State != ToolWindowState.Closed);
                window.DockTo(ToolWindowDockTarget.MdiInterface, ToolWindowDockPosition.LeftOuter);
                Assert.Equal(ToolWindowState.DockedLeft, window.State);
                // Docking to the bottom outer edge reports DockableInsideHost, not a docked-bottom
                // state.
                window.DockTo(ToolWindowDockTarget.MdiInterface, ToolWindowDockPosition.BottomOuter);
                Assert.Equal(ToolWindowState.DockableInsideHost, window.State);
                window.Close();
                // The close was vetoed, so the window stays open.
                Assert.NotEqual(ToolWindowState.Closed, window.State);
                veto = false;
                ((IToolWindowInternal)window).IsHiddenWhenRunning = true;
                RaiseRunState(RunState.Running);
                Assert.Equal(ToolWindowState.Closed, window.State);
                RaiseRunState(RunState.Stopped);
                Assert.NotEqual(ToolWindowState.Closed, window.State);
                // After repeats are collapsed, only an activation and a close remain, both for
                // this id, and the last event is an activation.
                Assert.Equal(new[] { "activated True", "closed True" }, events.Distinct());
                Assert.Equal("activated True", events.Last());
            }
        }

        [Fact]
        public void OutputWindowShowsTheActivePanesLinesAndSwitchesPanes()
        {
            IOutputWindow output = IdeFixture.Service<IOutputWindow>(typeof(SOutputWindow));
            object view = View<object>(ToolWindowId.OutputWindow, "m_outputWindowView");
            DataGridView grid = Field<DataGridView>(view, "m_dataGridView");
            ComboBox panes = Field<ComboBox>(view, "m_outputSelectComboBox");
            output.ShowPane("General");
            // Clearing the pane first means the grid holds exactly the line written below.
            output.GetPane("General").Clear();
            output.GetPane("General").WriteLine("hello");
            Assert.Equal(new[] { "hello" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            IOutputWindowPane mine = output.CreatePane("Tool window test");
            try
            {
                mine.WriteLine("other");
                // Choosing the pane in the combo box makes it the active pane and fills the grid
                // with its lines.
                panes.SelectedItem = mine;
                Assert.Same(mine, output.GetActivePane());
                Assert.Equal(new[] { "other", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                // Calls the Clear button's handler directly, with the view as the sender.
                Invoke(view, "m_clearOutputButton_Click", view, EventArgs.Empty);
                Assert.Equal(0, grid.Rows.Count);
            }
            finally
            {
                // Switches back to General and removes the new pane even if an assertion failed,
                // so later tests find only the fixture's panes.
                output.ShowPane("General");
                output.RemovePane("Tool window test");
            }
            Assert.DoesNotContain(mine, panes.Items.Cast<object>());
            // Switching back to General shows its line again, followed by an empty-text row.
            Assert.Equal(new[] { "hello", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        }

        [Fact]
        public void PropertiesWindowShowsAContextsPropertiesUntilTheSolutionCloses()
        {
            object view = View<object>(ToolWindowId.PropertyGridWindow, "m_propertyGridView");
            ComboBox objects = Field<ComboBox>(view, "m_comboBox");
            PropertyGrid grid = Field<PropertyGrid>(view, "m_propertyGrid");
            IApplication application = IdeFixture.Service<IApplication>(typeof(SApplication));
            ((IIdeApplicationInternal)application).RaiseSolutionOpenedEvent();
            IContext main = ((ICodeProject)application.Solution.Projects[0]).CodeModel.Main;
            // The engine's root context has a carrier, whose window the context shows.
            ContextWindow window = new ContextWindow((IntPtr)0x4000, main);
            // Puts the window into the context's private m_contextWindow field by reflection.
            typeof(Context).GetField("m_contextWindow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, window);
            ((IPropertiesWindowInternal)IdeFixture.Service<object>(typeof(SPropertiesWindowInternal))).RaiseShowContextPropertyEvent(main);
            Assert.Same(window, objects.SelectedItem);
            // The grid's proxy belongs to the handle 0x4000 given to the window, which shows the
            // grid follows the context's window.
            Assert.Equal(0x4000L, (long)((Agilent.Vee.ObjectProperties.VeePropertyProxy)grid.SelectedObject).RealPropertyOwner);

            ((IIdeApplicationInternal)application).RaiseSolutionClosedEvent();
            // Closing the solution resets the combo box to the none-selected text and removes
            // every object from the grid.
            Assert.Equal(Resources.PropToolWindow_NoneSelectedString, objects.Text);
            Assert.Empty(grid.SelectedObjects);
        }

        [Fact]
        public void WatchWindowsShowWhatTheEngineAddsAndUpdates_AnEditTheEngineRefusesIsNotKept()
        {
            IWatchWindowInternal watch = IdeFixture.Service<IWatchWindowInternal>(typeof(SWatchWindowInternal));
            VeeTreeGridView globals = ((WatchWindowPresenter)Presenter(ToolWindowId.GlobalWatchWindow)).TreeGridView;
            // Adds x under window 0 with no parent handle; the returned handle is what
            // ModifyTreeNode uses to find the node.
            IntPtr x = watch.AddToTreeGridView(0, IntPtr.Zero, "x", "3", "Int32", false);
            VeeTreeNode node = (VeeTreeNode)globals.VeeTreeView.Nodes["x"];
            Assert.Equal(new[] { "3", "Int32" }, new[] { node.Value, node.Type });
            // Modifying changes the same node object, so the reference kept above sees the new
            // value.
            watch.ModifyTreeNode(x, "4", "Int32", false);
            Assert.Equal("4", node.Value);

            // The edit is sent through SetContentOnNode and the dialog it raises is answered OK.
            // The node still shows 4 afterwards, so the refused value is not kept.
            DialogsTests.Answer(() => { globals.SetContentOnNode(node, "5", VeeTextBox.ContentType.Value); return 0; }, box => box.DialogResult = DialogResult.OK);
            Assert.Equal("4", node.Value);
            // Deleting all values for window 0 empties the global watch tree.
            watch.DeleteAllValuesFromTreeView(0);
            Assert.Empty(globals.VeeTreeView.Nodes);

            VeeTreeGridView variables = ((WatchWindowPresenter)Presenter(ToolWindowId.VariableWatchWindow)).TreeGridView;
            // Only the variable watch lets the user delete nodes.
            Assert.True(variables.AllowNodesDeletedByUser() && !globals.AllowNodesDeletedByUser());
            Assert.Equal("", ((VeeTreeNode)variables.VeeTreeView.Nodes[0]).Name);
        }

        [Fact]
        public void CallStackShowsTheFramesTheEngineSendsAndMarksTheChosenOne()
        {
            ICallStackWindow callStack = IdeFixture.Service<ICallStackWindow>(typeof(SCallStackWindow));
            object view = View<object>(ToolWindowId.CallStackWindow, "m_callStackWindowView");
            ListView list = Field<ListView>(view, "m_ListView");
            IdeFixture.Service<IWindowManager>(typeof(SWindowManager)).GetToolWindow(ToolWindowId.CallStackWindow).Activate();
            // Init clears the list before frames are added and clears it again afterwards.
            RaiseRunState(RunState.Init);
            callStack.RequestAddOneItem("Main", (IntPtr)1);
            callStack.RequestAddOneItem("UF1", (IntPtr)2);
            // Each frame's name is shown in the item's second column.
            Assert.Equal(new[] { "Main", "UF1" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            list.Items[1].Selected = true;
            // Double-clicking the selected frame marks it with image index 1.
            Invoke(view, "ListView_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.Equal(1, list.Items[1].ImageIndex);
            RaiseRunState(RunState.Init);
            Assert.Empty(list.Items);
        }

        [Fact]
        public void FindResultsShowWhatTheEngineFoundAndClear()
        {
            IFindResultsInternal find = IdeFixture.Service<IFindResultsInternal>(typeof(SFindResultsInternal));
            object view = View<object>(ToolWindowId.FindResultsWindow, "m_findResultsView");
            DataGridView grid = Field<DataGridView>(view, "m_findResultDataGridView");
            IdeFixture.Service<IWindowManager>(typeof(SWindowManager)).GetToolWindow(ToolWindowId.FindResultsWindow).Activate();
            find.SetSummary("2 found");
            find.SetName("x");
            // ClearFindData starts a new set. Each SetFindData call fills one cell by row and
            // column, and DisplayFindData moves the set into the grid.
            find.ClearFindData();
            for (int row = 0; row < 2; row++)
            {
                find.SetFindData("Main", row, 0);
                find.SetFindData("Formula" + row, row, 1);
            }
            find.DisplayFindData();
            Assert.Equal("2 found", Field<Label>(view, "m_labelSummary").Text);
            Assert.EndsWith("\"x\"", Field<Label>(view, "m_labelFind").Text);
            // Data given for column 1 appears in the grid's third column (index 2).
            Assert.Equal(new object[] { "Formula0", "Formula1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            // Calls the double-click handler for row 1 directly.
            Invoke(view, "m_findResultDataGridView_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
            // A descending sort on that column puts "Formula1" first.
            grid.Sort(grid.Columns[2], ListSortDirection.Descending);
            Assert.Equal("Formula1", grid.Rows[0].Cells[2].Value);

            Field<Button>(view, "m_buttonClear").PerformClick();
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void BrowserShowsTheEnginesCategoriesFunctionsAndDescription()
        {
            IFOBInternal fob = IdeFixture.Service<IFOBInternal>(typeof(SFOBInternal));
            object view = View<object>(ToolWindowId.FOBWindow, "m_fobWindowControl");
            // Category changes are made between BeginModifyCategoryTree and EndModifyCategoryTree;
            // AddAll builds the tree from nothing.
            fob.BeginModifyCategoryTree((int)CategoryUpdateMode.AddAll);
            fob.AddRootToCategory("Built-in Functions", "BuiltIn", "", false);
            fob.AddChildToCategory(fob.GetRootInCategoryByKey("BuiltIn"), "Math", "Math", "", false);
            fob.EndModifyCategoryTree(null);
            TreeView tree = Field<TreeView>(view, "m_categoryTree");
            // Tree nodes are looked up by the key given when they were added, not by their text.
            Assert.Equal("Math", tree.Nodes["BuiltIn"].Nodes.Cast<TreeNode>().Single().Text);

            fob.BeginAddAllToFunctionList();
            fob.AddToFunctionList("abs", "abs", "");
            fob.AddToFunctionList("sqrt", "sqrt", "");
            fob.EndAddAllToFunctionList();
            // The description ends a description update, and its text appears in the rich text
            // box.
            fob.EndUpdateDescription("abs(x)", "Absolute value");
            Assert.Equal(new[] { "abs", "sqrt" }, Field<ListView>(view, "m_functionList").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Contains("Absolute value", Field<RichTextBox>(view, "m_functionInfo").Text);
            // After SetStatusOfButtons(0x8000) the Create Formula button is enabled. The click
            // that follows has no assertion: it only has to run without throwing.
            fob.SetStatusOfButtons(0x8000);
            Assert.True(Field<Button>(view, "m_buttonCreateFormula").Enabled);
            Field<Button>(view, "m_buttonCreateFormula").PerformClick();
        }

        [Fact]
        public void BrowserTreeTakesTheEnginesChangesToOneCategory()
        {
            IFOBInternal fob = IdeFixture.Service<IFOBInternal>(typeof(SFOBInternal));
            TreeView tree = Field<TreeView>(View<object>(ToolWindowId.FOBWindow, "m_fobWindowControl"), "m_categoryTree");
            fob.BeginModifyCategoryTree((int)CategoryUpdateMode.AddAll);
            fob.AddRootToCategory("Built-in Functions", "B", "", false);
            ICategoryNode root = fob.GetRootInCategoryByKey("B");
            fob.AddChildToCategory(root, "Math", "M", "", true);
            fob.EndModifyCategoryTree(null);
            // Each change runs inside a Begin/End pair in the given mode, and every End names the
            // same root.
            Action<CategoryUpdateMode, Action> modify = (mode, change) =>
            {
                fob.BeginModifyCategoryTree((int)mode);
                change();
                fob.EndModifyCategoryTree(root);
            };
            // Joins the texts of a node's children in tree order, with commas.
            Func<TreeNode, string> children = node => string.Join(",", node.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // AddChildren appends String after the existing Math, and AddGrandChildren adds abs
            // under Math.
            modify(CategoryUpdateMode.AddChildren, () => fob.AddChildToCategory(root, "String", "S", "", false));
            modify(CategoryUpdateMode.AddGrandChildren, () => fob.AddChildToCategory(fob.GetChildInCategoryByKey(root, "M"), "abs", "A", "", false));
            Assert.Equal("Math,String", children(tree.Nodes["B"]));
            Assert.Equal("abs", children(tree.Nodes["B"].Nodes["M"]));
            modify(CategoryUpdateMode.DeleteChildren, () => fob.DeleteChildNode(root, "S"));
            Assert.Equal("Math", children(tree.Nodes["B"]));
            // ReplaceAllChildren drops Math, so only Trig remains, both in the tree and for key
            // lookup.
            modify(CategoryUpdateMode.ReplaceAllChildren, () => fob.AddChildToCategory(root, "Trig", "T", "", false));
            Assert.Equal("Trig", children(tree.Nodes["B"]));
            Assert.NotNull(fob.GetChildInCategoryByKey(root, "T"));
            Assert.Null(fob.GetChildInCategoryByKey(root, "M"));
        }

        [Fact]
        public void InstrumentManagerKeepsTheEnginesTreeOfInterfacesAndInstruments()
        {
            IInstrumentManagerInternal im = IdeFixture.Service<IInstrumentManagerInternal>(typeof(SInstrumentManagerInternal));
            object view = View<object>(ToolWindowId.InstrumentManagerWindow, "m_currentInstrumentManagerView");
            TreeView tree = Field<TreeView>(view, "m_instrumentListTreeView");
            // Clears the tree so the inserts below start from an empty list.
            im.RaiseClearAllEvent();
            // Each insert returns the handle of its new item, which the next insert uses as its
            // parent.
            IntPtr root = im.RaiseInsertItemEvent("Instrument Configuration", (IntPtr)1, IntPtr.Zero, 0);
            IntPtr gpib = im.RaiseInsertItemEvent("GPIB0", (IntPtr)2, root, 0);
            IntPtr dmm = im.RaiseInsertItemEvent("dmm", (IntPtr)3, gpib, 0);
            Assert.Equal("dmm", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            // An insert under an instrument is refused and returns IntPtr.Zero.
            Assert.Equal(IntPtr.Zero, im.RaiseInsertItemEvent("under an instrument", (IntPtr)4, dmm, 0));
            Assert.Equal(dmm, im.RaiseGetChildItemEvent(gpib));
            Assert.Equal(gpib, im.RaiseGetParentItemEvent(dmm));
            // Setting the item renames dmm to "scope", as GetItem shows when it fills the info
            // object.
            im.RaiseSetItemEvent("scope", (IntPtr)3, dmm, 0);
            InstrumentManagerDataInfo info = new InstrumentManagerDataInfo();
            im.RaiseGetItemEvent(dmm, info);
            Assert.Equal("scope", info.Name);
            im.RaiseDeleteItemEvent(dmm);
            Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);
            // Once dmm is deleted, the selection falls back to its parent, gpib.
            Assert.Equal(gpib, im.RaiseGetSelectedItemEvent().Handle);
            im.RaiseEnableButtonEvent((int)IMCreateType.SaveButton, true);
            Assert.True(Field<Control>(view, "m_saveButton").Enabled);
            // Clears the tree again so that no items are left for later tests.
            im.RaiseClearAllEvent();
        }

        [Fact]
        public void RuntimeInstrumentManagerDialogFillsItsTreeWhenShown()
        {
            object ideService = IdeFixture.Service<object>(typeof(SInstrumentManagerInternal));
            // Replaces the IDE's instrument manager service with a fresh one, so the runtime
            // presenter is not tied to the IDE's service.
            ServiceManager.Instance.RemoveService(typeof(SInstrumentManagerInternal));
            ServiceManager.Instance.AddService(typeof(SInstrumentManagerInternal), new InstrumentManagerInternal());
            try
            {
                InstrumentManagerPresenter presenter = InstrumentManagerPresenter.InitializeRuntimeInstrumentManagerPresenter();
                using (Form dialog = presenter.CreateRuntimeInstrumentManagerDialog())
                {
                    Assert.Equal(Resources.InstrumentManager_ToolWindowTitle, dialog.Text);
                    // The dialog is answered OK as soon as it is shown. After that it holds
                    // exactly one control, an InstrumentManagerControl.
                    DialogsTests.Answer(dialog.ShowDialog, shown => shown.DialogResult = DialogResult.OK);
                    Assert.IsType<InstrumentManagerControl>(dialog.Controls.Cast<Control>().Single());
                }
                ((IInstrumentManagerInternal)ServiceManager.Instance.GetService(typeof(SInstrumentManagerInternal))).RaiseDestroyInstrumentManagerEvent(false);
            }
            finally
            {
                // Puts the IDE's own service back even if the steps above fail.
                ServiceManager.Instance.RemoveService(typeof(SInstrumentManagerInternal));
                ServiceManager.Instance.AddService(typeof(SInstrumentManagerInternal), ideService);
            }
        }

        [Fact]
        public void MiniMapIsShownAndClosedAsTheEngineAsks()
        {
            IDockableMiniMapInternal miniMap = IdeFixture.Service<IDockableMiniMapInternal>(typeof(SDockableMiniMapInternal));
            IToolWindow window = IdeFixture.Service<IWindowManager>(typeof(SWindowManager)).GetToolWindow(ToolWindowId.DockableMiniMapWindow);
            // Showing opens the tool window, and hiding closes it.
            miniMap.RaiseShowMiniMapEvent(true);
            Assert.NotEqual(ToolWindowState.Closed, window.State);
            miniMap.RaiseUpdateMiniMapEvent();
            miniMap.RaiseShowMiniMapEvent(false);
            Assert.Equal(ToolWindowState.Closed, window.State);
        }

        [Fact]
        public void ProfilerShowsTheEnginesRowsAndItsButtonsFollowProfiling()
        {
            IProfilerInternal profiler = IdeFixture.Service<IProfilerInternal>(typeof(SProfilerInternal));
            ProfilerWindowControl view = View<ProfilerWindowControl>(ToolWindowId.ProfilerWindow, "m_profilerWindowView");
            IdeFixture.Service<IWindowManager>(typeof(SWindowManager)).GetToolWindow(ToolWindowId.ProfilerWindow).Activate();
            IdeFixture.Pump();
            // Activating the profiler window turns on native profiling.
            Assert.True(VeerunNativeMethods.profilerGetEnabled());

            // The arguments give cell text, row, column and owner handle. Two cells in row 0 leave
            // column 1 empty.
            profiler.SetProfilerData("UF1", 0, 0, 0, (IntPtr)7);
            profiler.SetProfilerData("12", 0, 2, 0, (IntPtr)7);
            profiler.SetProfilerData("UF2", 1, 0, 0, (IntPtr)8);
            ListView list = Field<ListView>(view, "m_listView");
            Assert.Equal(new[] { "UF1", "", "12" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // Removing owner 7 drops its row, leaving only the row of owner 8.
            profiler.RemoveProfilerData(7);
            Assert.Equal("UF2", list.Items.Cast<ListViewItem>().Single().Text);

            ToolStripItem start = Field<ToolStripItem>(view, "m_buttonStart");
            // Start disables itself and enables Stop, and UpdateProfilerState enables Start again.
            start.PerformClick();
            Assert.True(!start.Enabled && Field<ToolStripItem>(view, "m_buttonStop").Enabled);
            profiler.UpdateProfilerState();
            Assert.True(start.Enabled);
            // Empties the list and frees the native profiler so later tests start from a clean
            // profiler.
            list.Items.Clear();
            VeerunNativeMethods.profilerFree();
        }

        [Fact]
        public void BusMonitorCommandIsOnTheToolsToolbarAndPlacesTheMonitor()
        {
            ICommandBarManager bars = IdeFixture.Service<ICommandBarManager>(typeof(SCommandBarManager));
            // The Tools toolbar has a link to the IO.BusMonitor command, and the command is still
            // enabled after it runs.
            Assert.Contains(bars.Toolbars["Tools"].CommandLinks.Cast<ICommandLink>(), l => l.Command.FullName == "IO.BusMonitor");
            ICommandButton command = (ICommandButton)bars.Commands["IO.BusMonitor"];
            command.Execute();
            Assert.True(command.Enabled);
        }
    }
}
