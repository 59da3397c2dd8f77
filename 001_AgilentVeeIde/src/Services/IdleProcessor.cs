/*
 * Publishes an Idle event that DoIdleProcessing raises synchronously on its caller's thread. Add
 * and remove lock on the instance, and raising calls a copy of the delegate, so a concurrent
 * unsubscribe doesn't affect a raise already under way.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    internal class IdleProcessor : System.MarshalByRefObject, SIdleProcessor, IIdleProcessor
    {
        private EventHandler m_idleHandler;

        public event EventHandler Idle
        {
            add
            {
                lock (this) { m_idleHandler += value; }
            }
            remove
            {
                lock (this) { m_idleHandler -= value; }
            }
        }
        public void DoIdleProcessing()
        {
            EventHandler d = m_idleHandler;
            if (d != null)
            {
                d(this, EventArgs.Empty);
            }
        }
    }
}
