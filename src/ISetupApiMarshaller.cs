/*
 * Contract for reading a driver version from an INF file.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface ISetupApiMarshaller
    {
        string GetDriverVersion(string infFile);
    }
}
