/*
 * Holds the argument array given to the constructor, which cannot be replaced from outside
 * afterwards.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public class CmdLineArgs
    {
        public CmdLineArgs(string[] cmdLineArgs)
        {
            Args = cmdLineArgs;
        }

        #region Public Properties
        public string[] Args { get; private set; } // command line arguments
        #endregion

    }
}
