using Unity;
using Unity.Injection;
using Unity.Lifetime;
using System.Linq;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Thin wrapper over a single UnityContainer owned by this instance; registrations made through
    /// one DIContainer are not visible to another.
    /// </summary>
    public class DIContainer : IDIContainer
    {
        #region PrivateMembers

        private readonly ILogger m_logger;

        private readonly IUnityContainer m_container = new UnityContainer();

        #endregion

        public DIContainer(ILogger logger)
        {
            m_logger = logger;
        }

        #region IDIContainer

        /// <summary>
        /// Resolve an instance that represents the class and all of its dependencies.
        /// </summary>
        /// <typeparam name="T">The base class to resolve</typeparam>
        /// <returns>An instance of the base class with all of its dependencies</returns>
        public T Resolve<T>()
        {
            // Unity builds unregistered concrete types on demand, but an unregistered interface
            // makes this throw.
            return m_container.Resolve<T>();
        }

        /// <summary>
        /// Resolve an instance that represents the class and all of its dependencies
        /// </summary>
        /// <typeparam name="T">The type to resolve</typeparam>
        /// <param name="name">parameter name to resolve</param>
        /// <returns>An instance of the base class with all of its dependencies</returns>
        public T Resolve<T>(string name)
        {
            // Looks up the registration under this name only; a type registered without a name is
            // not found by a named resolve.
            return m_container.Resolve<T>(name);
        }

        /// <summary>
        /// Register a << to >> type to be used when resolving instances for the type << from >>
        /// RegisterType may only be called once for each << from >> class
        /// RegisterType will NOT create instances of classes, that is what Resolve does when a Register is requested
        /// </summary>
        /// <typeparam name="TFrom">The Interface to resolve</typeparam>
        /// <typeparam name="TTo">The Base Class that implements the TFrom Interface and all needed Dependencies</typeparam>
        /// <param name="lifetimeManager">Transient |ContainerControlledLifetimeManager</param>
        /// <param name="im">Not implemented</param>
        public void RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager, params InjectionMember[] im) where TTo : TFrom
        {
            // The injection members are not passed on, so only the lifetime manager affects this
            // registration.
            m_container.RegisterType<TFrom, TTo>((ITypeLifetimeManager)lifetimeManager);
        }

        /// <summary>
        /// Register a << to >> type to be used when resolving instances for the type << from >>
        /// RegisterType may only be called once for each << from >> class
        /// RegisterType will NOT create instances of classes, that is what Resolve does
        /// </summary>
        /// <typeparam name="TFrom">The Interface to resolve</typeparam>
        /// <typeparam name="TTo">The Base Class that implements the TFrom Interface and all needed Dependencies</typeparam>
        /// <param name="name">Parameter Name</param>
        /// <param name="lifetimeManager">Transient |ContainerControlledLifetimeManager</param>
        /// <param name="im">Not implemented</param>
        public void RegisterType<TFrom, TTo>(string name, LifetimeManager lifetimeManager, params InjectionMember[] im) where TTo : TFrom
        {
            // The injection members are dropped here as well; only the name and the lifetime
            // manager reach Unity.
            m_container.RegisterType<TFrom, TTo>(name, (ITypeLifetimeManager)lifetimeManager);
        }


        /// <summary>
        /// Register a << to >> type to be used when resolving instances for the type << from >>
        /// RegisterType may only be called once for each << from >> class
        /// RegisterType will NOT create instances of classes, that is what Resolve does
        /// </summary>
        /// <typeparam name="TFrom">The Interface to resolve</typeparam>
        /// <typeparam name="TTo">The Base Class that implements the TFrom Interface and all needed Dependencies</typeparam>
        /// <param name="name">Parameter Name</param>
        /// <param name="im">Not implemented</param>
        public void RegisterType<TFrom, TTo>(string name, params InjectionMember[] im) where TTo : TFrom
        {
            // Registers with Unity's default transient lifetime, and the injection members are
            // ignored.
            m_container.RegisterType<TFrom, TTo>(name);
        }

        /// <summary>
        /// Register a << to >> type to be used when resolving instances for the type << from >>
        /// RegisterType may only be called once for each << from >> class
        /// RegisterType will NOT create instances of classes, that is what Resolve does
        /// </summary>
        /// <typeparam name="TFrom">The Interface to resolve</typeparam>
        /// <typeparam name="TTo">The Base Class that implements the TFrom Interface and all needed Dependencies</typeparam>
        /// <param name="im">Not implemented</param>
        public void RegisterType<TFrom, TTo>(params InjectionMember[] im) where TTo : TFrom
        {
            // Unlike the other generic overloads, this one does pass the injection members through
            // to Unity.
            m_container.RegisterType<TFrom, TTo>(im);
        }

        /// <summary>
        /// Registers a single instance of an instance.  All calls to retrieve the instance
        /// will return the same instance
        /// </summary>
        /// <typeparam name="T">The Type to Retrieve</typeparam>
        /// <param name="instance">The instance the return</param>
        public void RegisterInstance<T>(T instance)
        {
            // Unity keeps this instance as a singleton, so every resolve of T returns the same
            // object.
            m_container.RegisterInstance<T>(instance);
        }

        /// <summary>
        /// Registers a single instance of an instance.  All calls to retrieve the instance
        /// will return the same instance
        /// </summary>
        /// <typeparam name="T">The Type to Retrieve</typeparam>
        /// <param name="instance">The instance the return</param>
        public void RegisterInstance<T>(T instance, LifetimeManager lifetimeManager)
        {
            m_container.RegisterInstance<T>(instance, (IInstanceLifetimeManager)lifetimeManager);
        }


        /// <summary>
        /// Registers a single instance of an instance.  All calls to retrieve the instance
        /// will return the same instance
        /// </summary>
        /// <param name="t">Interface to be registered</param>
        /// <param name="instance">The instance (object) that implements the supplied interface</param>
        public void RegisterInstance(System.Type t, object instance)
        {
            // Registers without a name, so a later unnamed registration for the same type replaces
            // this one.
            m_container.RegisterInstance(t, instance);
        }

        /// <summary>
        /// Registers a single instance of an instance under the name supplied.  All calls to retrieve the instance - 
        /// by name -  will return the same instance
        /// </summary>
        /// <param name="t">Interface to be registered</param>
        /// <param name="instance">The instance (object) that implements the supplied interface</param>
        /// <param name="name">Name to key on.</param>
        public void RegisterInstance(System.Type t, string name, object instance)
        {
            // A null name falls back to the unnamed overload, so callers can pass a name through
            // whether or not one was set.
            if (name == null)
            {
                m_container.RegisterInstance(t, instance);
            }
            else
            {
                m_container.RegisterInstance(t, name, instance);
            }
        }

        /// <summary>
        /// Registers a single instance of an instance.  All calls to retrieve the instance
        /// will return the same instance
        /// </summary>
        /// <typeparam name="T">The Type to Retrieve</typeparam>
        /// <param name="instance">The instance the return</param>
        /// <param name="name">The Instance Name</param>
        /// <param name="lifetimeManager">The Lifetime Manager</param>
        public void RegisterInstance<T>(string name, T instance, LifetimeManager lifetimeManager)
        {
            m_container.RegisterInstance<T>(name, instance, (IInstanceLifetimeManager)lifetimeManager);
        }

        /// <summary>
        /// Registers a Type Mapping using Types instead of <see cref="RegisterType{TFrom, TTo}()"/>
        /// </summary>
        /// <param name="from">Interface Type</param>
        /// <param name="to">Implementation Type</param>
        /// <param name="injectionMembers">Unused Params</param>
        public void RegisterType(System.Type from, System.Type to, params InjectionMember[] injectionMembers)
        {
            // Unlike the generic overloads, the injection members are passed through here.
            m_container.RegisterType(from, to, injectionMembers);
        }

        /// <summary>
        /// Registers a Type Mapping using Types instead of <see cref="RegisterType{TFrom, TTo}(LifetimeManager, InjectionMember[])"/>
        /// </summary>
        /// <param name="from">Interface Type</param>
        /// <param name="to">Implementation Type</param>
        /// <param name="lifetimeManager">Lifetime Manager Type used by Unity </param>
        /// <param name="injectionMembers">Unused Parameters</param>
        public void RegisterType(System.Type from, System.Type to, LifetimeManager lifetimeManager,
            params InjectionMember[] injectionMembers)
        {
            m_container.RegisterType(from, to, (ITypeLifetimeManager)lifetimeManager, injectionMembers);
        }

        /// <summary>
        /// Registers a Type Mapping using Types instead of <see cref="RegisterType{TFrom, TTo}(string, InjectionMember[])"/>
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="name"></param>
        public void RegisterType(System.Type from, System.Type to, string name)
        {
            // A null name means the default unnamed mapping, the same one the parameterless
            // Resolve<T>() finds.
            if (name == null)
            {
                m_container.RegisterType(from, to);
            }
            else
            {
                m_container.RegisterType(from, to, name);
            }
        }
        
        /// <summary>
        /// Registers a Type Mapping using Types instead of the Generic versions
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="name"></param>
        /// <param name="lifetimeManager"></param>
        public void RegisterType(System.Type from, System.Type to, string name, LifetimeManager lifetimeManager)
        {
            // Each of the four combinations calls the matching Unity overload, so a null name or
            // lifetime manager always means Unity's default.
            if (name == null) // Generic Can't pass NULL for strings
            {
                if (lifetimeManager == null)
                {
                    // With no lifetime manager Unity uses a transient lifetime, creating a new
                    // object on every resolve.
                    m_container.RegisterType(from, to);
                }
                else
                {
                    m_container.RegisterType(from, to, (ITypeLifetimeManager)lifetimeManager);
                }
            }
            else
            {
                if (lifetimeManager == null)
                {
                    m_container.RegisterType(from, to, name);
                }
                else
                {
                    m_container.RegisterType(from, to, name, (ITypeLifetimeManager)lifetimeManager);
                }
                
            }
        }

        #endregion
    }
}
