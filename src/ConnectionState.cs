/*
 * Keeps a set of ConnectionStatusType bit flags and logs every query or change together with the
 * state it started from. CheckState tests for any of the requested bits. AddState, RemoveState and
 * ReplaceState edit individual bits, while SetState overwrites the whole set. The state starts at
 * Zero, which means no bits are set.
 */
using System;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class ConnectionState : IConnectionState
    {
        #region Fields

        private ConnectionStatusType m_state = ConnectionStatusType.Zero;
        private ILogger m_logger;
        #endregion

        #region Constructor
        public ConnectionState(ILogger logger)
        {
            m_logger = logger;
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            // Gives the enum's text followed by its underlying number from the "d" format.
            return m_state + " " + m_state.ToString("d");
        }
        #endregion

        #region Implement IConnectionState

        public bool CheckState(ConnectionStatusType state)
        {
            m_logger.LogInfo("CurrentState: (" + m_state + ") - CheckState: " + state, LogCat.InstallManager);
            if (state == ConnectionStatusType.Zero)
            {
                // Zero has no bits, so the AND test below could never be true; the check is
                // rejected with an exception instead of quietly returning false.
                throw new ArgumentOutOfRangeException("We should never check against Zero - it is Never true. (WirelessState.Zero)");
            }

            // True when any requested bit is set, not only when all of them are: with the state at
            // 1|4, checking 4|8 gives 4 > 0, which is true.
            return ((m_state & state) > 0);
        }

        public void AddState(ConnectionStatusType state)
        {
            m_logger.LogInfo("CurrentState: (" + m_state + ") - AddState: " + state, LogCat.InstallManager);
            m_state |= state;
        }

        public void RemoveState(ConnectionStatusType state)
        {
            m_logger.LogInfo("CurrentState: (" + m_state + ") - RemoveState: " + state, LogCat.InstallManager);
            m_state &= ~state;
        }

        public void ReplaceState(ConnectionStatusType originalState, ConnectionStatusType newState)
        {
            m_logger.LogInfo("CurrentState: (" + m_state + ") - Replace: " + originalState + " - With New: " + newState, LogCat.InstallManager);
            // The two arguments may not share any bit; with 2 and 3, for example, 2 & 3 = 2 > 0,
            // so the call throws.
            if (((originalState & newState) > 0))
            {
                throw new ApplicationException("Original state and new state cannot be the same");
            }

            // The old bits are cleared first and the new ones set next, so flags that neither
            // argument mentions are left unchanged.
            m_state &= ~originalState;
            m_state |= newState;
        }

        public void SetState(ConnectionStatusType state)
        {
            m_logger.LogInfo("CurrentState: (" + m_state + ") - SetState: " + state, LogCat.InstallManager);
            m_state = state;
        }
        #endregion

    }

}
