/*
 * Checks ServiceManager, a single container that registers its own debugger, HTTP server and
 * modal-behaviour services and accepts further services keyed by type. It then drives each of
 * these services. Commands go to the engine and are checked through the state the service reports
 * back. Engine-side events are raised through each service's internal interface and checked at a
 * subscriber. Tests that add services or subscribe to events undo that in finally, because the
 * container is one instance for the whole process.
 */
using System;
using System.ComponentModel.Design;
using System.Threading;
using System.Windows.Forms;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The service container and the debugger, HTTP server and modal-behaviour services
    /// that it registers itself; the tests play the engine through the services' *Internal members.
    /// Needs the engine stand-in (libveerun85.so).
    /// </summary>
    public class ServicesTests
    {
        /// <summary>
        /// A marker interface used as a registration key; the container checks a service against
        /// its key type.
        /// </summary>
        public interface STestKey { }

        private class TestService : STestKey { }

        /// <summary>
        /// The 'as' cast gives null for a missing or differently typed service instead of throwing.
        /// </summary>
        private static T Service<T>(Type key) where T : class
        {
            return ServiceManager.Instance.GetService(key) as T;
        }

        [Fact]
        public void ContainerHoldsItsOwnServicesAndHandsBackWhatIsAdded()
        {
            ServiceManager manager = ServiceManager.Instance;
            Assert.Same(manager, ServiceManager.Instance);
            Assert.IsType<VeeDebugger>(manager.GetService(typeof(SDebugger)));
            Assert.IsAssignableFrom<IHttpServer>(manager.GetService(typeof(SHttpServer)));
            Assert.IsType<ModalBehavior>(manager.GetService(typeof(SModalBehavior)));
            // The container is itself registered under IServiceContainer.
            Assert.Same(manager, manager.GetService(typeof(IServiceContainer)));

            // A service that does not implement its key type is refused; TestService implements
            // STestKey and is accepted.
            Assert.Throws<ArgumentException>(() => manager.AddService(typeof(STestKey), new object()));
            object service = new TestService();
            manager.AddService(typeof(STestKey), service);
            try
            {
                Assert.Same(service, manager.GetService(typeof(STestKey)));
                // A second registration under a key that is already taken is refused.
                Assert.Throws<ArgumentException>(() => manager.AddService(typeof(STestKey), new TestService()));
            }
            finally
            {
                manager.RemoveService(typeof(STestKey));
            }
            // After removal the key resolves to null, leaving the container as the test found it.
            Assert.Null(manager.GetService(typeof(STestKey)));
        }

        [Fact]
        public void DebuggerDrivesTheEngineAndPassesItsRunStateChangesOn()
        {
            IDebugger debugger = Service<IDebugger>(typeof(SDebugger));
            // Each call changes the engine's state and RunState reads it back; a Step from Stopped
            // ends in Paused.
            debugger.Run();
            Assert.Equal(RunState.Running, debugger.RunState);
            debugger.Pause();
            Assert.Equal(RunState.Paused, debugger.RunState);
            debugger.Stop();
            Assert.Equal(RunState.Stopped, debugger.RunState);
            debugger.Step();
            Assert.Equal(RunState.Paused, debugger.RunState);
            // Stopped again so that later tests start from a stopped engine.
            debugger.Stop();

            object sender = null;
            RunState? reported = null;
            // Records the sender and the new state so they can be checked after the handler is
            // removed in finally.
            EventHandler<RunStateChangedEventArgs> handler = (s, e) => { sender = s; reported = e.NewState; };
            debugger.RunStateChanged += handler;
            try
            {
                ((IDebuggerInternal)debugger).RaiseRunStateChangedEvent(RunState.Errored);
            }
            finally
            {
                debugger.RunStateChanged -= handler;
            }
            Assert.Same(debugger, sender);
            Assert.Equal(RunState.Errored, reported);
        }

        [Fact]
        public void StepsOfEveryKindReachTheEngineAndAnUnknownKindIsRefused()
        {
            IDebugger debugger = Service<IDebugger>(typeof(SDebugger));
            // Each kind is started from Stopped, so every step is checked from the same state.
            foreach (StepType step in new[] { StepType.Into, StepType.Over, StepType.Out })
            {
                debugger.Stop();
                debugger.Step(step);
                Assert.Equal(RunState.Paused, debugger.RunState);
            }
            debugger.Stop();
            // A StepType value outside the three known kinds throws NotImplementedException and
            // leaves the engine stopped.
            Assert.Throws<NotImplementedException>(() => debugger.Step((StepType)99));
            Assert.Equal(RunState.Stopped, debugger.RunState);

            debugger.BreakpointsEnabled = false;
            Assert.False(debugger.BreakpointsEnabled);
            debugger.BreakpointsEnabled = true;
            Assert.True(debugger.BreakpointsEnabled);
        }

        [Fact]
        public void HttpServerGoesThroughTheEngineAndWebRequestsReachTheOwnersThread()
        {
            IHttpServer server = Service<IHttpServer>(typeof(SHttpServer));
            IHttpServerInternal engineSide = (IHttpServerInternal)server;
            int started = 0;
            EventHandler onStarted = (s, e) => started++;
            server.Started += onStarted;
            server.Start(8080);
            // Started is raised from the engine side; the count of 1 shows the subscriber got it
            // exactly once.
            engineSide.RaiseStartedEvent();
            server.Started -= onStarted;
            Assert.True(server.Enabled);
            Assert.Equal(8080, server.PortNumber);
            Assert.Equal(1, started);
            server.Timeout = 2.5;
            Assert.Equal(2.5, server.Timeout);
            Assert.Equal("", server.RootDirectory);
            // Stop goes to the engine, and Enabled reads back false.
            server.Stop();
            Assert.False(server.Enabled);

            var request = new HttpProcessingWebRequestEventArgs("12:00", "client", "host", "/index.html");
            int handlerThread = 0;
            EventHandler<HttpProcessingWebRequestEventArgs> onRequest = (s, e) =>
            {
                Assert.Same(request, e);
                handlerThread = Thread.CurrentThread.ManagedThreadId;
            };
            server.ProcessingWebRequest += onRequest;
            using (Form owner = new Form())
            {
                try
                {
                    // With no synchronizing object, the raised request does not reach the handler,
                    // so the recorded thread id stays 0.
                    server.SynchronizingObject = null;
                    engineSide.RaiseProcessingWebRequestEvent(request);
                    Assert.Equal(0, handlerThread);

                    // Reading Handle creates the form's window handle, which Control.Invoke and
                    // BeginInvoke need; it must exist before the request is raised from another
                    // thread.
                    IntPtr handle = owner.Handle;
                    server.SynchronizingObject = owner;
                    // The request is raised on a separate thread, the way the engine raises it.
                    Thread engine = new Thread(() => engineSide.RaiseProcessingWebRequestEvent(request));
                    engine.Start();
                    // Joins with a timeout while pumping messages: a call marshalled to this
                    // thread is only run when messages are processed, so a plain Join could wait
                    // forever.
                    while (!engine.Join(10))
                    {
                        Application.DoEvents();
                    }
                    // The handler ran on the thread that owns the form, not on the thread that
                    // raised the request.
                    Assert.Equal(Thread.CurrentThread.ManagedThreadId, handlerThread);
                }
                finally
                {
                    // Cleared in finally so later tests do not marshal onto a disposed form.
                    server.SynchronizingObject = null;
                    server.ProcessingWebRequest -= onRequest;
                }
            }
        }

        [Fact]
        public void ModalBehaviourChangesReachSubscribersWithTheNewState()
        {
            // Resolved straight to the internal interface, which carries both the event and the
            // method that raises it.
            IModalBehaviorInternal modal = Service<IModalBehaviorInternal>(typeof(SModalBehavior));
            bool? isModal = null;
            EventHandler<ModalEventAgrs> handler = (s, e) => isModal = e.IsModalBehavior;
            modal.ModalBehavoirChanged += handler;
            try
            {
                modal.RaiseModalBehavoirChangedEvent(true);
                // Each raise passes its flag to the subscriber unchanged, first true and then
                // false.
                Assert.True(isModal);
                modal.RaiseModalBehavoirChangedEvent(false);
                Assert.False(isModal);
            }
            finally
            {
                modal.ModalBehavoirChanged -= handler;
            }
        }
    }
}
