
/*
 * Contract for a named user interface whose Start returns an integer.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IUserInterface
    {
        string Name { get; }

        int Start();
    }
}
