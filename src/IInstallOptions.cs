/*
 * Contract for looking up install options by name, with an explicit Initialize step and usage
 * text.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IInstallOptions
    {
        bool CheckOption(string option);
        string GetOption(string option);

        string GetUsage { get; }

        void Initialize();

        bool IsInitialized { get; }
    }
}
