/*
 * Factory contract that produces an instance of T.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface ISingletonInstanceCreator<T>
    {
        T CreateInstance();
    }
}
