/*
 * Connects a managed object's events to the event bridge through a COM IUnknown pointer and counts
 * the handlers attached to it. The nested Button exposes two events and counts their subscribers,
 * so each test can see what Connect, AddEventHandlers and Disconnect did. Each test releases the
 * shared global wrapper object in finally.
 */
using System;
using System.Runtime.InteropServices;
using Agilent.Vee.UIControls;
using Agilent.Vee.Vee2NetInterop;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// A .NET object's event joined to a user function (DotNetEvent → Vee2NetEvent →
    /// Managed2Vee.CallVeeUserFunction), as far as the engine stand-in's answers let it go (it says
    /// VEE is not running, so no user function is called). Needs the engine and Win32 stand-ins.
    /// </summary>
    public class DotNetEventTests
    {
        public class Button
        {
            public event EventHandler Click;
            public event EventHandler DoubleClick;
            public int Handlers { get { return (Click == null ? 0 : Click.GetInvocationList().Length) + (DoubleClick == null ? 0 : DoubleClick.GetInvocationList().Length); } }
            public void PerformClick() { if (Click != null) Click(this, EventArgs.Empty); }
        }

        [Fact]
        public void ConnectedEventReachesManaged2VeeUntilDisconnected()
        {
            var button = new Button();
            // GetIUnknownForObject adds a COM reference, which the finally block releases.
            IntPtr unknown = Marshal.GetIUnknownForObject(button);
            try
            {
                // Button has no "unused" event, so Connect attaches only the Click handler.
                var dotNetEvent = new DotNetEvent("button1", (IntPtr)1, IntPtr.Zero, unknown, 1, new[] { "Click", "unused" });
                Assert.True(dotNetEvent.Connect());
                Assert.Equal(1, button.Handlers);
                button.PerformClick();

                // Asking for Click and DoubleClick leaves two handlers in all, so Click is not
                // attached twice. An event name that Button lacks makes the call fail.
                Assert.True(dotNetEvent.AddEventHandlers("button1", 2, new[] { "Click", "DoubleClick" }));
                Assert.Equal(2, button.Handlers);
                Assert.False(dotNetEvent.AddEventHandlers("button1", 1, new[] { "Pressed" }));

                Assert.True(dotNetEvent.Disconnect("button1"));
                Assert.Equal(0, button.Handlers);
                // A second disconnect under the same name fails.
                Assert.False(dotNetEvent.Disconnect("button1"));
            }
            finally
            {
                Marshal.Release(unknown);
                Vee2NetWrapper.g_vee2NetWrapper.ReleaseVee2NetObject();
            }
        }

        [Fact]
        public void AnUnknownPointerFailsToConnectAndAnUnconnectedEventChangesNothing()
        {
            try
            {
                // Given a pointer that is not a live object, Connect fails. Disconnect and
                // AddEventHandlers on the never-connected event still report success.
                var dotNetEvent = new DotNetEvent("x", (IntPtr)1, IntPtr.Zero, (IntPtr)0x1234, 1, new[] { "Click" });
                Assert.True(dotNetEvent.Disconnect("x"));
                Assert.True(dotNetEvent.AddEventHandlers("x", 1, new[] { "Click" }));
                Assert.False(dotNetEvent.Connect());
            }
            finally
            {
                Vee2NetWrapper.g_vee2NetWrapper.ReleaseVee2NetObject();
            }
        }
    }
}
