/*
 * Provides a single registry of services for the whole process. A lazily built singleton wraps a
 * ServiceContainer and registers the HTTP server, debugger and modal-behavior services on first
 * access. Every add, remove and lookup after that is forwarded to the container. The constructor
 * is private, so Instance is the only way to get the manager.
 */
using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using System.ComponentModel.Design;

namespace Agilent.Vee.Services
{
    public class ServiceManager : MarshalByRefObject , IServiceContainer, IServiceProvider
    {
        /// <summary>
        /// Assigned inside the lock before any services exist; readers outside the lock test the
        /// volatile m_initialized flag instead.
        /// </summary>
        static private ServiceManager m_instance = null;
        static private object m_syncLock = new object();
        static private volatile bool m_initialized = false;
        private ServiceContainer m_serviceContainer = new ServiceContainer();

        private ServiceManager()
        {
         
        }

        public static ServiceManager Instance
        {
            get 
            {
                // Double-checked locking: the outer test skips the lock once the instance exists
                // and its services are registered, and the inner test stops two threads that both
                // passed the first check from building two managers.
                if (!m_initialized)
                {
                    lock (m_syncLock)
                    {
                        if (m_instance == null)
                        {
                            // The field is set before the services are added; other threads only
                            // skip the lock once the services are registered.
                            m_instance = new ServiceManager();

                            // Must follow the assignment, because it adds services through
                            // m_instance.
                            InitializeVeerunServices();
                            m_initialized = true;
                        }
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Registers one eagerly created instance under each service key, rather than a creator
        /// callback.
        /// </summary>
        private static void InitializeVeerunServices()
        {
            IHttpServer httpServer = new HttpServer();
            m_instance.AddService(typeof(SHttpServer), httpServer);

            IDebugger debugger = new VeeDebugger();
            m_instance.AddService(typeof(SDebugger), debugger);
            IModalBehaviorInternal modalBehavior = new ModalBehavior();
            m_instance.AddService(typeof(SModalBehavior), modalBehavior);
        }

        public object GetService(Type serviceType)
        {
            // Answers requests for IServiceContainer with this manager rather than the inner
            // container, so callers register further services through the manager.
            if (serviceType == typeof(IServiceContainer))
            {
                return this;
            }

            // Every other type goes to the inner container, which returns null for a type that was
            // never registered.
            return m_serviceContainer.GetService(serviceType);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
        {
            m_serviceContainer.AddService(serviceType, callback, promote);
        }


        public void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            m_serviceContainer.AddService(serviceType, callback);
        }

        public void AddService(Type serviceType, object serviceInstance, bool promote)
        {
            m_serviceContainer.AddService(serviceType, serviceInstance, promote);
        }

        /// <summary>
        /// Registering a type that is already present makes ServiceContainer throw
        /// ArgumentException, so a second call for a key set up by InitializeVeerunServices fails.
        /// </summary>
        public void AddService(Type serviceType, object serviceInstance)
        {
            m_serviceContainer.AddService(serviceType, serviceInstance);
        }

        public void RemoveService(Type serviceType, bool promote)
        {
            m_serviceContainer.RemoveService(serviceType, promote);
        }

        public void RemoveService(Type serviceType)
        {
            m_serviceContainer.RemoveService(serviceType);
        }
    }
}
