namespace IXVEVO.CommonTypes.ZENLELIX
{
    /// <summary>
    /// Kind of a status or completion event.
    /// </summary>
    public enum StatusEventType
    {
        EventMessage = 0
    }
}
