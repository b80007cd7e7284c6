using Unity.Lifetime;
using System.Collections.Generic;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Applies lists of instance and type registrations to one container, letting override
    /// instances take precedence.
    /// </summary>
    public class DIContainerHelper
    {
        private readonly DIContainer m_diContainer;

        public DIContainerHelper(DIContainer diContainer)
        {
            m_diContainer = diContainer;
        }

        /// <summary>
        /// Register the RegisterTypes with the caller supplied DI Container
        /// </summary>
        /// <param name="registerInstance"></param>
        /// <param name="registerInstanceOverride"></param>
        /// <param name="registerType"></param>
        /// <returns></returns>
        public DIContainer Register(List<RegisterInstance> registerInstance, List<RegisterInstance> registerInstanceOverride, List<RegisterType> registerType)
        {
            // Register Instances
            foreach (RegisterInstance instance in registerInstance)
            {
                RegisterInstance toRegister = instance;
                // Overrides match on the exact Type; when several match, List.Find returns the
                // first one.
                RegisterInstance instanceOverride = registerInstanceOverride.Find(o => o.InstanceType == toRegister.InstanceType);
                if (instanceOverride != null)
                {
                    toRegister = instanceOverride;
                }

                // The override's own name is used, not the name of the entry it replaces.
                m_diContainer.RegisterInstance(toRegister.InstanceType, toRegister.Name, toRegister.Instance);
            }

            // Register Types (Instances are resolved when calling diContainer.Resolve)
            foreach (RegisterType typeMapping in registerType)
            {
                // Like the instance loop, an override matches on the exact Type.
                RegisterInstance instanceOverride = registerInstanceOverride.Find(o => o.InstanceType == typeMapping.Interface);
                if (instanceOverride == null)
                {
                    // A null lifetime manager gives a transient registration, so only entries
                    // flagged IsSingleton share one object.
                    m_diContainer.RegisterType(typeMapping.Interface, typeMapping.Implementation, typeMapping.Name, typeMapping.IsSingleton ? new ContainerControlledLifetimeManager() : null);
                }
                else
                {
                    // A matching override replaces the type mapping with a fixed instance, so the
                    // Implementation type is never built.
                    m_diContainer.RegisterInstance(instanceOverride.InstanceType, instanceOverride.Name, instanceOverride.Instance);
                }
            }

            // Return the container
            return m_diContainer;
        }
    }

    /// <summary>
    /// Used by the RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager, params InjectionMember[] im) function.
    /// This simple class allows for the cleaned up registration of a system so it is easier to see
    /// what the system registers and methods are being setup on during RUN TIME.
    /// This allows for more changes to the code to not effect the program start-up.
    /// </summary>
    public class RegisterInstance
    {
        public System.Type InstanceType { get; set; }

        public object Instance { get; set; }

        public string Name { get; set; }

        public RegisterInstance(System.Type instanceType, object instance)
        {
            InstanceType = instanceType;
            Instance = instance;
            Name = null;
        }

        public RegisterInstance(System.Type instanceType, string name, object instance) : this(instanceType, instance)
        {
            Name = name;
        }

    }

    /// <summary>
    /// Describes one interface-to-implementation mapping for DIContainerHelper.Register; a null
    /// Name means the default registration.
    /// </summary>
    public class RegisterType
    {
        public System.Type Interface { get; set; }

        public System.Type Implementation { get; set; }

        public bool IsSingleton { get; set; }

        public string Name { get; set; }

        public RegisterType(System.Type @interface, System.Type implementation, bool isSingleton)
        {
            Interface = @interface;
            Implementation = implementation;
            IsSingleton = isSingleton;
            Name = null;
        }

        public RegisterType(System.Type @interface, string name, System.Type implementation, bool isSingleton) : this(@interface, implementation, isSingleton)
        {
            Name = name;
        }
    }
}
