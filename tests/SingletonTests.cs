/*
 * Tests Singleton<TInterface, TFactory>, whose static Instance calls the subclass's CreateInstance
 * to build the shared value. Each nested factory is its own closed generic type, so each keeps a
 * separate instance as well as its own static counter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class SingletonTests
    {
        public sealed class StateFactory : Singleton<IConnectionState, StateFactory>
        {
            /// <summary>
            /// Counts CreateInstance calls; the first test expects 0, so no other test may touch
            /// StateFactory.
            /// </summary>
            public static int Created;

            public override IConnectionState CreateInstance()
            {
                Created++;
                return new ConnectionState(TestLog.Logger);
            }
        }

        public sealed class FailingOnceFactory : Singleton<IConnectionState, FailingOnceFactory>
        {
            public static int Calls;

            public override IConnectionState CreateInstance()
            {
                // Throws only on the first call, so the test can see whether a failure is kept.
                if (++Calls == 1)
                {
                    throw new InvalidOperationException("first try");
                }
                return new ConnectionState(TestLog.Logger);
            }
        }

        public sealed class CircularFactory : Singleton<IConnectionState, CircularFactory>
        {
            public override IConnectionState CreateInstance()
            {
                // Reads Instance while that same instance is still being built.
                return Instance;
            }
        }

        [Fact]
        public async Task OneLazyInstanceIsSharedAcrossThreads()
        {
            Assert.Equal(0, StateFactory.Created);
            // Eight tasks ask at once; one creation and one shared object show that creation
            // happens once even under contention.
            IConnectionState[] seen = await Task.WhenAll(Enumerable.Range(0, 8).Select(_ => Task.Run(() => StateFactory.Instance)));

            Assert.Equal(1, StateFactory.Created);
            Assert.All(seen, s => Assert.Same(seen[0], s));
        }

        [Fact]
        public void AFailedCreationIsRetried()
        {
            // The exception reaches the caller and is not stored, so the next read builds again,
            // making two calls.
            Assert.Throws<InvalidOperationException>(() => FailingOnceFactory.Instance);
            Assert.NotNull(FailingOnceFactory.Instance);
            Assert.Equal(2, FailingOnceFactory.Calls);
        }

        [Fact]
        public void ACircularCreationGivesNull()
        {
            // The nested read gets null instead of recursing, and the outer read returns that
            // null.
            Assert.Null(CircularFactory.Instance);
        }
    }
}
