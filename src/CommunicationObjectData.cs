/*
 * Plain data holder of five settable strings that describe an assembly, a class within it, and its
 * version details; it has no logic or validation.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public class CommunicationObjectData
    {
        #region Public Properties

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string Version { get; set; }
        public string DateCode { get; set; }
        public string Name { get; set; }
        #endregion
    }
}
