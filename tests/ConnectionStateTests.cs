/*
 * Exercises ConnectionState's flag operations. The expected strings show USB, Network and Wireless
 * as bits 1, 2 and 4, and show ToString as the set names followed by their sum. xUnit builds a new
 * class instance per test, so m_state starts fresh each time.
 */
using System;
using IXVEVO.CommonTypes.ZENLELIX;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class ConnectionStateTests
    {
        private readonly ConnectionState m_state = new ConnectionState(TestLog.Logger);

        [Fact]
        public void AddRemoveReplaceAndSetKeepTheFlags()
        {
            m_state.AddState(ConnectionStatusType.USB);
            m_state.AddState(ConnectionStatusType.Network);
            // 1 | 2 = 3, hence "USB, Network 3".
            Assert.Equal("USB, Network 3", m_state.ToString());

            m_state.RemoveState(ConnectionStatusType.USB);
            Assert.False(m_state.CheckState(ConnectionStatusType.USB));
            Assert.True(m_state.CheckState(ConnectionStatusType.Network));

            // Replace drops the old flag and adds the new one, so 2 becomes 4.
            m_state.ReplaceState(ConnectionStatusType.Network, ConnectionStatusType.Wireless);
            Assert.Equal("Wireless 4", m_state.ToString());

            // SetState overwrites every flag instead of adding to them.
            m_state.SetState(ConnectionStatusType.USB);
            Assert.Equal("USB 1", m_state.ToString());
        }

        [Fact]
        public void CheckIsTrueWhenAnyGivenBitIsSet()
        {
            m_state.SetState(ConnectionStatusType.USB | ConnectionStatusType.Network);
            // The state holds 3 and the check is against 6; bit 2 is shared, so the result is
            // true.
            Assert.True(m_state.CheckState(ConnectionStatusType.Network | ConnectionStatusType.Wireless));
        }

        [Fact]
        public void CheckAgainstZeroAndOverlappingReplaceAreRefused()
        {
            // Checking against Zero throws ArgumentOutOfRangeException, and a replace whose old
            // and new sets share a bit throws ApplicationException.
            Assert.Throws<ArgumentOutOfRangeException>(() => m_state.CheckState(ConnectionStatusType.Zero));
            Assert.Throws<ApplicationException>(() =>
                m_state.ReplaceState(ConnectionStatusType.USB | ConnectionStatusType.Network, ConnectionStatusType.Network));
        }
    }
}
