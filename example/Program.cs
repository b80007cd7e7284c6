/*
 * Wires a logger, a string lookup and two shared services into a DIContainer, then resolves the
 * services to record one user error and one connection change and print them. The logger is built
 * first because the DIContainer constructor and the instance list both take it, and StringLookup
 * gets the same one. Exit code 2 means too few arguments and 0 means the run finished.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX.Example
{
    /// <summary>
    /// Starts the shared tools the way an installer does, reports one user error and one
    /// connection state change.
    /// Usage: mono Example.exe LOGFILE USERERROR [DETAILSKEY]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: Example.exe LOGFILE USERERROR [DETAILSKEY]");
                return 2;
            }

            // args[0] is the log file path that FileLogger writes to alongside stdout.
            ILogger logger = new FileLogger(args[0]);
            // The Register lists are instances, override instances and type mappings, in that
            // order; true on each RegisterType makes Resolve hand back one shared instance per
            // interface.
            DIContainer container = new DIContainerHelper(new DIContainer(logger)).Register(
                new List<RegisterInstance>
                {
                    new RegisterInstance(typeof(ILogger), logger),
                    new RegisterInstance(typeof(IStringLookup), new StringLookup(new StringLookupResourceManager(), null, logger))
                },
                new List<RegisterInstance>(),
                new List<RegisterType>
                {
                    new RegisterType(typeof(IUserErrors), typeof(UserErrors), true),
                    new RegisterType(typeof(IConnectionState), typeof(ConnectionState), true)
                });

            IUserErrors userErrors = container.Resolve<IUserErrors>();
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
            // UserError member; the optional third argument is a details key, null when omitted.
            userErrors.SetError((UserError)Enum.Parse(typeof(UserError), args[1]), args.Length > 2 ? args[2] : null);
            Console.WriteLine("Title: " + userErrors.GetErrorTitle());
            foreach (string line in userErrors.GetErrorStrings())
            {
                Console.WriteLine("Line: " + line);
            }

            IConnectionState connectionState = container.Resolve<IConnectionState>();
            connectionState.AddState(ConnectionStatusType.USB);
            // ToString lists the set flag names followed by their numeric value, as in "USB,
            // Network 3".
            Console.WriteLine("Connection state: " + connectionState);
            return 0;
        }
    }
}
