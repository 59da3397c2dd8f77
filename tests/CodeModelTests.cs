/*
 * Tests that act as the engine by calling the code model's internal Raise* methods directly with
 * fixed pointer values, then check the mirrored libraries, functions, global variables and devices
 * and the events the model raises. A shared helper builds a model with the local user-function
 * library already loaded and records library and global events as strings, so a test can compare
 * the whole event order in one assertion. The tests cover the add, clear and delete bookkeeping,
 * inputs that refer to nothing known, navigation from project to children and back through parent
 * links, and devices reporting to the program explorer service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The code model that CodeModel mirrors from the engine (the stand-in holds an
    /// empty program) and keeps in step as the engine calls its Raise* members; the object model
    /// that add-ins walk from a code project down. Needs the engine stand-in (libveerun85.so).
    /// </summary>
    public class CodeModelTests
    {
        /// <summary>
        /// Handle values the tests pass for the engine; the model keys its mirrors on them, as the
        /// GetVeeObjectForIntPtr and GetUserFunctionLibraryForIntPtr lookups show.
        /// </summary>
        private static readonly IntPtr c_library = (IntPtr)0x1000;
        private static readonly IntPtr c_function = (IntPtr)0x1100;
        private static readonly IntPtr c_device = (IntPtr)0x1200;

        /// <summary>The project that owns a code model, made the way the IDE's code project makes it.</summary>
        private class CodeProject : ICodeProject
        {
            private readonly ICodeModel m_codeModel;
            /// <summary>
            /// Passing this lets the model's Project return this project, which
            /// AddInsWalkFromTheProjectToObjectsFunctionsAndVariables asserts.
            /// </summary>
            public CodeProject() { m_codeModel = new CodeModel(this); }
            public ICodeModel CodeModel { get { return m_codeModel; } }
            public ExecutionMode ExecutionMode { get; set; }
            public string GetExecutionModeName(ExecutionMode executionMode) { return null; }
            public event EventHandler<ExecutionModeChangedEventArgs> ExecutionModeChanged { add { } remove { } }
            public ISourceFile SourceFile { get { return null; } }
            public ISolution Solution { get { return null; } }
        }

        /// <summary>
        /// Subscribes before loading, so "loaded User Functions" is always the first entry in
        /// events; later entries depend on the calling test.
        /// </summary>
        private static ICodeModel LoadLocalLibrary(List<string> events)
        {
            ICodeModel model = new CodeProject().CodeModel;
            model.LibraryLoaded += (s, e) => events.Add("loaded " + e.Library.Name);
            model.LibraryDeleted += (s, e) => events.Add("deleted " + e.Library.Name);
            model.GlobalVariableAdded += (s, e) => events.Add("added " + e.Variable.Name);
            model.GlobalVariableDeleted += (s, e) => events.Add("deleted " + e.Variable.Name);
            ((ICodeModelInternal)model).RaiseLibraryLoadedEvent(c_library, VeeConstants.def_USER_FUNC_LOCAL);
            return model;
        }

        [Fact]
        public void MirrorsFollowTheEnginesLibrariesFunctionsAndGlobals()
        {
            // A fresh model already has Main but no local library, imported libraries or globals
            // until the engine reports them.
            ICodeModel empty = new CodeProject().CodeModel;
            Assert.NotNull(empty.Main);
            Assert.Null(empty.LocalUserFunctionLibrary);
            Assert.Empty(empty.ImportedLibraries);
            Assert.Empty(empty.GlobalVariables);

            var events = new List<string>();
            ICodeModel model = LoadLocalLibrary(events);
            ICodeModelInternal engine = (ICodeModelInternal)model;
            IUserFunctionLibrary library = model.LocalUserFunctionLibrary;
            // The def_USER_FUNC_LOCAL type makes the loaded library the local one, named "User
            // Functions" and not imported.
            Assert.Equal("User Functions", library.Name);
            Assert.False(library.IsImported);
            Assert.Empty(model.ImportedLibraries);

            IUserFunction added = null;
            // The add event's function must be the library's only function and must also be found
            // by its pointer, so all three paths share one mirror object.
            library.LocalLibraryUserFunctionAdded += (s, e) => added = e.UserFunction;
            ((IUserFunctionLibraryInternal)library).RaiseLocalUserFunctionAddedEvent(c_function);
            Assert.Same(added, library.Functions.Single());
            Assert.Same(added, ((ICodeModelGetVeeObjectInternal)model).GetVeeObjectForIntPtr(c_function));
            Assert.Same(library, ((ICodeModelGetLibraryInternal)model).GetUserFunctionLibraryForIntPtr(c_library));

            // g1 is added as declared and g2 as undeclared; clearing with false then leaves only
            // g1, so only g2 was removed.
            engine.RaiseGlobalVariableAddedEvent("g1", true);
            engine.RaiseGlobalVariableAddedEvent("g2", false);
            Assert.Equal(new[] { true, false }, model.GlobalVariables.Select(v => v.IsDeclared));
            engine.RaiseGlobalVariableClearedEvent(false);
            Assert.Equal("g1", model.GlobalVariables.Single().Name);
            engine.RaiseGlobalVariableDeletedEvent("g1");
            Assert.Empty(model.GlobalVariables);

            // Deleting the library also removes its functions from the pointer lookup, and its
            // deletion event comes after the two global deletions.
            engine.RaiseLibraryDeletedEvent(c_library);
            Assert.Null(model.LocalUserFunctionLibrary);
            Assert.Null(((ICodeModelGetVeeObjectInternal)model).GetVeeObjectForIntPtr(c_function));
            Assert.Equal(new[] { "loaded User Functions", "added g1", "added g2", "deleted g2", "deleted g1",
                "deleted User Functions" }, events);

            // A def_USER_FUNC_DLL library goes into ImportedLibraries rather than
            // LocalUserFunctionLibrary.
            engine.RaiseLibraryLoadedEvent(c_library, VeeConstants.def_USER_FUNC_DLL);
            ILibrary compiled = model.ImportedLibraries.Single();
            // Compiled and remote functions built on the same pointer both report a
            // TargetObjectName equal to their Name.
            foreach (IFunction function in new IFunction[] { new CompiledFunction(c_function, compiled), new RemoteFunction(c_function, compiled) })
            {
                Assert.Equal(function.Name, ((IFunctionInternal)function).TargetObjectName);
            }
        }

        [Fact]
        public void UnknownLibrariesNamesAndDevicesChangeNothingAndRaiseNothing()
        {
            var events = new List<string>();
            ICodeModel model = LoadLocalLibrary(events);
            ICodeModelInternal engine = (ICodeModelInternal)model;
            // Type 42 matches no known library kind, so nothing is added, and deleting that
            // unknown pointer raises nothing either.
            engine.RaiseLibraryLoadedEvent((IntPtr)0x2000, 42);
            engine.RaiseLibraryDeletedEvent((IntPtr)0x2000);
            engine.RaiseGlobalVariableDeletedEvent("none");
            engine.RaiseGlobalVariableClearedEvent(true);
            Assert.Equal(new[] { "loaded User Functions" }, events);
            Assert.Empty(model.ImportedLibraries);

            IUserFunctionLibrary library = model.LocalUserFunctionLibrary;
            var deleted = new List<IUserFunction>();
            library.LocalLibraryUserFunctionDeleted += (s, e) => deleted.Add(e.UserFunction);
            library.LibraryVariableDeleted += (s, e) => deleted.Add(null);
            ((IUserFunctionLibraryInternal)library).RaiseLocalUserFunctionDeletedEvent((IntPtr)0x2100);
            ((IUserFunctionLibraryInternal)library).RaiseLibraryVariableDeletedEvent("none");
            // The list holds exactly one entry, null, so exactly one of the two handlers ran for
            // the unknown function pointer and the unknown variable name.
            Assert.Equal(new IUserFunction[] { null }, deleted);

            var contextEvents = new List<string>();
            IContext main = model.Main;
            main.ContextVeeObjectAdded += (s, e) => contextEvents.Add("added");
            main.ContextVariableDeleted += (s, e) => contextEvents.Add("variable deleted");
            IContextInternal mainEngine = (IContextInternal)main;
            // The same device pointer reported twice yields a single object and a single add
            // event.
            mainEngine.RaiseNPortDeviceAddedEvent(c_device);
            mainEngine.RaiseNPortDeviceAddedEvent(c_device);
            mainEngine.RaiseContextVariableDeletedEvent("none");
            Assert.Equal(new[] { "added" }, contextEvents);
            Assert.Single(main.VeeObjects);
        }

        [Fact]
        public void AddInsWalkFromTheProjectToObjectsFunctionsAndVariables()
        {
            var project = new CodeProject();
            ICodeModel model = project.CodeModel;
            Assert.Same(project, model.Project);
            ((ICodeModelInternal)model).RaiseLibraryLoadedEvent(c_library, VeeConstants.def_USER_FUNC_LOCAL);
            ((ICodeModelInternal)model).RaiseGlobalVariableAddedEvent("g", true);
            // A global variable links back to the model that owns it.
            Assert.Same(model, model.GlobalVariables.Single().CodeModel);

            IMainUserObject main = model.Main;
            // Main is the top of the tree, so its Parent is null.
            Assert.Null(main.Parent);
            ((IContextInternal)main).RaiseNPortDeviceAddedEvent(c_device);
            ((IContextInternal)main).RaiseContextVariableAddedEvent("local");
            IVeeObject device = main.VeeObjects.Single();
            Assert.Same(main, device.Parent);
            Assert.Same(model, device.CodeModel);
            // A context variable's ParentContext is the context that reported it.
            Assert.Same(main, ((IContextVariable)main.ContextVariables.Single()).ParentContext);
            // Devices here do not support MakeVisible and throw instead.
            Assert.Throws<NotSupportedException>(() => device.MakeVisible());

            IUserFunctionLibrary library = model.LocalUserFunctionLibrary;
            // The local library reports itself only as a user-function library.
            Assert.True(library.IsUserFunctionLibrary);
            Assert.False(library.IsCompiledFunctionLibrary || library.IsRemoteFunctionLibrary);
            Assert.Same(model, library.CodeModel);
            ((IUserFunctionLibraryInternal)library).RaiseLibraryVariableAddedEvent("shared");
            Assert.Same(library, library.LibraryVariables.Single().ParentLibrary);

            ((IUserFunctionLibraryInternal)library).RaiseLocalUserFunctionAddedEvent(c_function);
            IUserFunction function = (IUserFunction)library.Functions.Single();
            Assert.Same(library, function.ParentLibrary);
            Assert.True(function.IsUserFunction);
            Assert.False(function.IsImported || function.IsCompiledFunction || function.IsRemoteFunction);
            // With no input parameters, the calling name with inputs is the calling name followed
            // by "()".
            Assert.Equal(function.Name, function.CallingName);
            Assert.Equal(function.CallingName + "()", function.CallingNameWithInputParameters);
            Assert.False(function.IsSecured);
        }

        /// <summary>The program explorer, as the IDE registers it, to which devices report.</summary>
        private class ProgramExplorer : SProgramExplorerInternal, IProgramExplorerInternal
        {
            /// <summary>
            /// Records, in order, which report came in and the type name of the reporting device's
            /// parent.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public event EventHandler<ProgramExplorerVeeObjectEventArgs> DescriptionChanged { add { } remove { } }
            public event EventHandler<LibraryEventArgs> LibraryLoaded { add { } remove { } }
            public event EventHandler<LibraryEventArgs> LibraryDeleted { add { } remove { } }
            public event EventHandler<ProgramExplorerVeeObjectEventArgs> NPortDeviceHighlight { add { } remove { } }
            public void RaiseDescriptionChangedEvent(IVeeObject veeObj) { Calls.Add("description " + veeObj.Parent.GetType().Name); }
            public void RaiseLibraryLoadedEvent(ILibrary veeLibrary) { }
            public void RaiseLibraryDeletedEvent(ILibrary veeLibrary) { }
            public void RaiseNPortDeviceHighlightEvent(IVeeObject veeObj) { Calls.Add("highlight " + veeObj.Parent.GetType().Name); }
        }

        [Fact]
        public void DevicesReportDescriptionChangesAndHighlightsToTheProgramExplorerService()
        {
            ICodeModel model = new CodeProject().CodeModel;
            ((IContextInternal)model.Main).RaiseNPortDeviceAddedEvent(c_device);
            IVeeObjectInternal device = (IVeeObjectInternal)model.Main.VeeObjects.Single();
            // Called before any explorer is registered; the call must complete without an
            // exception.
            device.DescriptionChanged();
            var explorer = new ProgramExplorer();
            // ServiceManager.Instance is one shared registry, so the finally block removes the
            // explorer so that it cannot affect other tests.
            ServiceManager.Instance.AddService(typeof(SProgramExplorerInternal), explorer);
            try
            {
                device.DescriptionChanged();
                device.NPortDeviceHightlight();
            }
            finally
            {
                ServiceManager.Instance.RemoveService(typeof(SProgramExplorerInternal));
            }
            // Only the two calls made while the explorer was registered appear; "Main" is the type
            // name of the device's parent.
            Assert.Equal(new[] { "description Main", "highlight Main" }, explorer.Calls);
        }
    }
}
