/*
 * Puts a Unity container behind the Caliburn and Common Service Locator container interfaces, so
 * both resolve from the same registrations. Each lookup method forwards directly to the matching
 * Unity Resolve or ResolveAll call. ConfigureWith turns Caliburn component descriptions into Unity
 * type registrations, one per component.
 */
using System;
using System.Collections.Generic;
using Caliburn.Core;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class ContainerAdaptor : IContainer, IServiceLocator, IConfigurator
    {
        private readonly IUnityContainer m_unityContainer;

        public ContainerAdaptor(IUnityContainer unityContainer)
        {
            m_unityContainer = unityContainer;
        }

        public IEnumerable<TService> GetAllInstances<TService>()
        {
            // Unity's ResolveAll returns only named registrations, so a type registered without a
            // key is not included here.
            return m_unityContainer.ResolveAll<TService>();
        }
        public IEnumerable<object> GetAllInstances(Type serviceType)
        {
            return m_unityContainer.ResolveAll(serviceType);
        }

        public TService GetInstance<TService>()
        {
            return m_unityContainer.Resolve<TService>();
        }
        public TService GetInstance<TService>(string key)
        {
            return m_unityContainer.Resolve<TService>(key);
        }
        public object GetInstance(Type serviceType)
        {
            return m_unityContainer.Resolve(serviceType);
        }
        public object GetInstance(Type serviceType, string key)
        {
            return m_unityContainer.Resolve(serviceType, key);
        }

        /// <summary>
        /// This IServiceProvider entry point resolves in the same way as GetInstance(Type).
        /// </summary>
        public object GetService(Type serviceType)
        {
            return m_unityContainer.Resolve(serviceType);
        }

        public void ConfigureWith(IEnumerable<ComponentInfo> components)
        {
            foreach (ComponentInfo comp in components)
            {
                // A null or empty key registers the default mapping for the service; any other key
                // becomes the Unity registration name, so the same service can have several
                // implementations.
                if (comp.Key == null || comp.Key == "")
                {
                    // Singleton maps to ContainerControlledLifetimeManager, which makes the
                    // container build one instance and return it on every resolve; every other
                    // lifetime gets Unity's default of a new instance per resolve.
                    if (comp.Lifetime == ComponentLifetime.Singleton)
                    {
                        m_unityContainer.RegisterType(comp.Service, comp.Implementation, new ContainerControlledLifetimeManager());
                    }
                    else
                    {
                        m_unityContainer.RegisterType(comp.Service, comp.Implementation);
                    }
                }
                else
                {
                    if (comp.Lifetime == ComponentLifetime.Singleton)
                    {
                        m_unityContainer.RegisterType(comp.Service, comp.Implementation, comp.Key, new ContainerControlledLifetimeManager());
                    }
                    else
                    {
                        m_unityContainer.RegisterType(comp.Service, comp.Implementation, comp.Key);
                    }
                }
            }
            
        }
    }
}
