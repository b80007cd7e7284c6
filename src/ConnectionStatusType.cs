using System;

namespace IXVEVO.CommonTypes.ZENLELIX
{
    /// <summary>
    /// One bit for each kind of connection; ConnectionState combines them.
    /// </summary>
    [Flags]
    public enum ConnectionStatusType
    {
        Zero = 0,
        USB = 1,
        Network = 2,
        Wireless = 4
    }
}
