using System;
using PidUpdaterLib;

namespace PidUpdater
{
    class Program
    {
        /// <summary>
        /// Main entry point for the PidUpdater application
        /// </summary>
        /// <param name="args">Command line arguments</param>
        /// <returns>Exit code (0 for success, 1 for reboot required, negative for error)</returns>
        static int Main(string[] args)
        {
            // The constructor is inside the try too, so an exception from it or from Run exits
            // with -1, the same code as UpdateResult.Error.
            try
            {
                var updater = new PidUpdaterLib.PidUpdater(args);
                UpdateResult result = updater.Run();

                switch (result)
                {
                    case UpdateResult.Success:
                        return 0;
                    case UpdateResult.RebootRequired:
                        return 1;
                    case UpdateResult.Error:
                        return -1;
                    case UpdateResult.ReinstallNeeded:
                        return 5; // Unique exit code for re-installation needed
                    case UpdateResult.AlreadyInstalled:
                        return 0; // Success - already installed
                    // Any result value not listed above also exits with 0, the same code as
                    // success.
                    default:
                        return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
