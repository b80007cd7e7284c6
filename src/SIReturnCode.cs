/*
 * Result codes with 0 for success and 1 to 3 for kinds of failure.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public enum SIReturnCode
    {
        Success = 0,
        Failure = 1,
        SyntaxError = 2,
        GeneralError = 3
    };
}
