/*
 * Contract for running one external process. It is configured with a Setup overload or PSI,
 * started with Start, and then waited on or polled through HasExited before its output, error text
 * and return value are read.
 */
using System.Diagnostics;


namespace IXVEVO.CommonTools.ZENLELIX
{
	/// <summary>
	/// Launch processes and read back their output.
	/// </summary>
	public interface IProcessStart
    {
        // Methods

        string GetError();
        string GetOutput();
        int GetReturnValue();
        bool HasExited();
        void Start();

        // Properties

        ProcessStartInfo PSI { get; set; }

        void Setup(string processName, string arguments);
        void Setup(string path, string processName, string arguments);
        void Setup(ProcessStartInfo psi);

        bool StopProcess();
        void WaitForCompletion();
        /// <summary>
        /// This overload bounds the wait to the given number of milliseconds.
        /// </summary>
        void WaitForCompletion(int milliseconds);
    }
}
