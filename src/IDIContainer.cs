/*
 * Wraps a Unity-style container behind one interface. Instances and type mappings are registered
 * first, optionally with a name, a LifetimeManager or InjectionMember values. They are then
 * retrieved with Resolve, so a registration has to happen before the Resolve that needs it.
 */
using System;
using Unity.Injection;
using Unity.Lifetime;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IDIContainer
    {
        void RegisterInstance<T>(string name, T instance, LifetimeManager lifetimeManager);
        void RegisterInstance(Type t, String name, object instance);
        void RegisterInstance<T>(T instance);
        void RegisterInstance(Type t, object instance);
        void RegisterInstance<T>(T instance, LifetimeManager lifetimeManager);

        void RegisterType(Type from, Type to, params InjectionMember[] injectionMembers);
        void RegisterType(Type from, Type to, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);

        void RegisterType(Type from, Type to, String name);
        /// <summary>
        /// The TTo : TFrom constraint lets the compiler reject a mapping to an unrelated type,
        /// which the Type-based overloads cannot check.
        /// </summary>
        void RegisterType<TFrom, TTo>(string name, LifetimeManager lifetimeManager, params InjectionMember[] im) where TTo : TFrom;
        void RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager, params InjectionMember[] im) where TTo : TFrom;
        void RegisterType<TFrom, TTo>(string name, params InjectionMember[] im) where TTo : TFrom;
        void RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager);
        void RegisterType<TFrom, TTo>(params InjectionMember[] im) where TTo : TFrom;

        T Resolve<T>();
        /// <summary>
        /// Finds the registration made under the same name.
        /// </summary>
        T Resolve<T>(string name);
    }
}
