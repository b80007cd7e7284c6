namespace IXVEVO.CommonTools.ZENLELIX
{
    // Verbosity levels for verbose logging.
    public enum LogVerb
    {
        /// <summary>
        /// Gaps of five leave room for levels between the existing ones.
        /// </summary>
        Low = 10,
        Medium = 15,
        High = 20
    };
}
