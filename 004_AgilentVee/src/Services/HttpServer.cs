/*
 * Wraps the native runtime's embedded HTTP server. The IHttpServer members read settings from the
 * server, or start and stop it, through VeerunNativeMethods, and keep no state of their own apart
 * from the synchronizing object. The IHttpServerInternal methods turn server activity into the
 * public events. Only the web-request event goes through the synchronizing object; the others run
 * handlers on whichever thread calls them. Deriving from MarshalByRefObject lets other application
 * domains use the object by reference.
 */
using System;
using System.Text;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;
using ComponentModel = System.ComponentModel;

namespace Agilent.Vee.Services
{
    internal class HttpServer : MarshalByRefObject, SHttpServer, IHttpServer, IHttpServerInternal
    {
        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler ErrorOccurred;
        public event EventHandler<HttpProcessingWebRequestEventArgs> ProcessingWebRequest;
        public event EventHandler<HttpProcessingViewRequestEventArgs> ProcessingViewRequest;
        public event EventHandler ProcessedViewRequest;

        #region IHttpServer Members

        bool IHttpServer.Enabled
        {
            get { return VeerunNativeMethods.httpServerEnabled(); }
        }

        int IHttpServer.PortNumber
        {
            get { return VeerunNativeMethods.httpGetPortNumber(); }
        }

        string IHttpServer.RootDirectory
        {
            get 
            {
                // The native call writes into this 1024-character buffer, up to its capacity, and
                // the directory is whatever it filled in.
                StringBuilder sb = new StringBuilder(1024);
                VeerunNativeMethods.httpGetDirectory(sb, sb.Capacity);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Set by the host to choose the thread that receives ProcessingWebRequest; it starts as
        /// null.
        /// </summary>
        private ComponentModel.ISynchronizeInvoke m_synchronizingObject;
        ComponentModel.ISynchronizeInvoke IHttpServer.SynchronizingObject
        {
            get { return m_synchronizingObject; }
            set { m_synchronizingObject = value; }
        }

        double IHttpServer.Timeout
        {
            get
            {
                return VeerunNativeMethods.httpGetTimeout();
            }
            set
            {
                VeerunNativeMethods.httpSetTimemout(value);
            }
        }

        void IHttpServer.Start(int portNumber)
        {
            VeerunNativeMethods.httpStartServer(portNumber);
        }

        void IHttpServer.Stop()
        {
            VeerunNativeMethods.httpStopServer();
        }

        #endregion

        #region IHttpServerInternal Members

        void IHttpServerInternal.RaiseStartedEvent()
        {
            EventHandler handler = Started;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        void IHttpServerInternal.RaiseStoppedEvent()
        {
            EventHandler handler = Stopped;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        void IHttpServerInternal.RaiseErrorOccurredEvent()
        {
            EventHandler handler = ErrorOccurred;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private delegate void RaiseProcessingWebRequestEventDelegate(HttpProcessingWebRequestEventArgs ea);
        /// <summary>
        /// If no synchronizing object is set, no handler is called. When called off the target
        /// thread, Invoke re-runs this method on that thread and blocks until it finishes. On that
        /// thread InvokeRequired is false, so the handlers run there.
        /// </summary>
        void IHttpServerInternal.RaiseProcessingWebRequestEvent(HttpProcessingWebRequestEventArgs ea)
        {
            if (m_synchronizingObject != null)
            {
                if (m_synchronizingObject.InvokeRequired)
                {
                    RaiseProcessingWebRequestEventDelegate d = new RaiseProcessingWebRequestEventDelegate(((IHttpServerInternal)this).RaiseProcessingWebRequestEvent);
                    m_synchronizingObject.Invoke(d, new object[] { ea });
                }
                else
                {
                    EventHandler<HttpProcessingWebRequestEventArgs> handler = ProcessingWebRequest;
                    if (handler != null)
                    {
                        handler(this, ea);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the web-request event, this runs handlers directly on the calling thread.
        /// </summary>
        void IHttpServerInternal.RaiseProcessingViewRequestEvent(HttpProcessingViewRequestEventArgs ea)
        {
            EventHandler<HttpProcessingViewRequestEventArgs> handler = ProcessingViewRequest;
            if (handler != null)
            {
                handler(this, ea);
            }
        }

        void IHttpServerInternal.RaiseProcessedViewRequestEvent()
        {
            EventHandler handler = ProcessedViewRequest;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
