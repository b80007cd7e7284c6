/*
 * Contract for a set of ConnectionStatusType states that can be checked, added, removed, replaced
 * or set outright, and rendered as text.
 */
using System.Diagnostics.CodeAnalysis;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IConnectionState
    {
        string ToString();

        bool CheckState(ConnectionStatusType checkThisState);
        void AddState(ConnectionStatusType state);
        void RemoveState(ConnectionStatusType state);
        void ReplaceState(ConnectionStatusType originalState, ConnectionStatusType newState);
        void SetState(ConnectionStatusType state);
    }
}
