/*
 * Tests DIContainer directly and through DIContainerHelper.Register, covering lifetimes, names and
 * override lists. xUnit builds a new class instance per test, so each test gets an empty
 * container. ILogger is registered wherever ConnectionState or UserErrors must be built, because
 * both constructors take a logger.
 */
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class DIContainerTests
    {
        /// <summary>An interface with the same short name as the library's IConnectionState.</summary>
        public static class Other
        {
            public interface IConnectionState { }
        }

        private readonly DIContainer m_container = new DIContainer(TestLog.Logger);

        /// <summary>
        /// These are the two instances UserErrors needs, a logger and a string lookup; a new list
        /// on each call keeps tests from sharing entries.
        /// </summary>
        private static List<RegisterInstance> Instances()
        {
            return new List<RegisterInstance>
            {
                new RegisterInstance(typeof(ILogger), TestLog.Logger),
                new RegisterInstance(typeof(IStringLookup), new StringLookup(new StringLookupResourceManager(), null, TestLog.Logger))
            };
        }

        [Fact]
        public void RegisterAppliesInstancesAndTypesNamedOrNot()
        {
            // The bool chooses the lifetime: true gives one shared instance and false a new one
            // per Resolve. An unnamed and a "shared" mapping for the same interface exist side by
            // side.
            DIContainer container = new DIContainerHelper(m_container).Register(Instances(), new List<RegisterInstance>(),
                new List<RegisterType>
                {
                    new RegisterType(typeof(IUserErrors), typeof(UserErrors), true),
                    new RegisterType(typeof(IConnectionState), typeof(ConnectionState), false),
                    new RegisterType(typeof(IConnectionState), "shared", typeof(ConnectionState), true)
                });

            Assert.Same(TestLog.Logger, container.Resolve<ILogger>());
            Assert.IsType<UserErrors>(container.Resolve<IUserErrors>());
            Assert.Same(container.Resolve<IUserErrors>(), container.Resolve<IUserErrors>());
            Assert.NotSame(container.Resolve<IConnectionState>(), container.Resolve<IConnectionState>());
            Assert.Same(container.Resolve<IConnectionState>("shared"), container.Resolve<IConnectionState>("shared"));
        }

        [Fact]
        public void OverridesReplaceInstancesAndTypeMappings()
        {
            // otherLogger writes to TestLog.FileName and should replace the base logger through
            // the override list.
            ILogger otherLogger = new FileLogger(TestLog.FileName);
            var fixedErrors = new UserErrors(otherLogger, null);
            DIContainer container = new DIContainerHelper(m_container).Register(Instances(),
                new List<RegisterInstance>
                {
                    new RegisterInstance(typeof(ILogger), otherLogger),
                    new RegisterInstance(typeof(IUserErrors), "fixed", fixedErrors),
                    new RegisterInstance(typeof(Other.IConnectionState), new object())
                },
                new List<RegisterType>
                {
                    new RegisterType(typeof(IUserErrors), typeof(UserErrors), false),
                    new RegisterType(typeof(IConnectionState), typeof(ConnectionState), false)
                });

            Assert.Same(otherLogger, container.Resolve<ILogger>());
            Assert.Same(fixedErrors, container.Resolve<IUserErrors>("fixed"));
            // A named IUserErrors override removes the unnamed type mapping for that interface, so
            // a plain Resolve now fails.
            Assert.Throws<ResolutionFailedException>(() => container.Resolve<IUserErrors>());
            // The override for Other.IConnectionState left this mapping in place, so overrides are
            // matched by full type and not by short name.
            Assert.IsType<ConnectionState>(container.Resolve<IConnectionState>());
        }

        [Fact]
        public void LifetimeManagersReachUnity()
        {
            // Registered first because ConnectionState's constructor needs a logger.
            m_container.RegisterInstance<ILogger>(TestLog.Logger);
            m_container.RegisterType<IConnectionState, ConnectionState>(new ContainerControlledLifetimeManager());
            m_container.RegisterType(typeof(IConnectionState), typeof(ConnectionState), "each", new TransientLifetimeManager());
            var one = new ConnectionState(TestLog.Logger);
            // An instance registered with a container-controlled lifetime comes back as the very
            // object given.
            m_container.RegisterInstance<IConnectionState>("one", one, new ContainerControlledLifetimeManager());

            Assert.Same(m_container.Resolve<IConnectionState>(), m_container.Resolve<IConnectionState>());
            Assert.NotSame(m_container.Resolve<IConnectionState>("each"), m_container.Resolve<IConnectionState>("each"));
            Assert.Same(one, m_container.Resolve<IConnectionState>("one"));
        }

        [Fact]
        public void UnregisteredInterfacesAndNamesDoNotResolve()
        {
            // A null name registers the default, unnamed mapping.
            m_container.RegisterType(typeof(IConnectionState), typeof(ConnectionState), (string)null);
            m_container.RegisterInstance<ILogger>(TestLog.Logger);

            Assert.IsType<ConnectionState>(m_container.Resolve<IConnectionState>());
            // A name that was never registered fails even though an unnamed mapping exists, so
            // there is no fallback to it.
            Assert.Throws<ResolutionFailedException>(() => m_container.Resolve<IConnectionState>("missing"));
            Assert.Throws<ResolutionFailedException>(() => m_container.Resolve<IUserErrors>());
        }
    }
}
