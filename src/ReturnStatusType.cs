namespace IXVEVO.CommonTypes.ZENLELIX
{
    /// <summary>
    /// Outcome reported by the tools and carried in status and completion events.
    /// </summary>
    public enum ReturnStatusType
    {
        RC_SUCCESS = 0,
        RC_ERROR,
        RC_GENERAL_REGISTRY_FAIL,
        RC_REGISTRY_KEY_NOT_FOUND,
        rcInformational
    }
}
