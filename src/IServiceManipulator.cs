/*
 * Contract for controlling services by name. It can start, stop or restart a service or make sure
 * one is running, each call taking statusDelay and restartDelay timing values. It can also change
 * the ServiceStartMode and check whether a service is running.
 */
using System.ServiceProcess;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    // The ServiceManipulator consists of tools for working with services.
    public interface IServiceManipulator
    {
        bool MakeSureServiceIsRunning(string serviceName, int statusDelay, int restartDelay);

        bool RestartService(string serviceName, int statusDelay, int restartDelay);

        bool StopService(string serviceName, int statusDelay, int restartDelay);

        bool StartService(string serviceName, int statusDelay, int restartDelay);

        bool ModifyStartupMode(string serviceName, ServiceStartMode startupMode);

        bool MakeServiceAutomaticAndStarted(string serviceName);

        bool CheckForRunningService(string serviceName);
    }
}
