using System;
using System.Diagnostics;
using System.IO;

namespace PidUpdaterLib
{
    /// <summary>
    /// Outcome of an update run
    /// </summary>
    public enum UpdateResult
    {
        Success,
        RebootRequired,
        Error,
        ReinstallNeeded,
        AlreadyInstalled
    }

    /// <summary>
    /// Copies an update over the installed file once the process that uses it has exited
    /// </summary>
    public class PidUpdater
    {
        private readonly int pid;
        private readonly string updateFile;
        private readonly string installedFile;

        /// <summary>
        /// Takes the process id, the update file and the installed file, in that order
        /// </summary>
        public PidUpdater(string[] args)
        {
            pid = int.Parse(args[0]);
            updateFile = args[1];
            installedFile = args[2];
        }

        /// <summary>
        /// Waits up to ten seconds for the process to exit, then copies the update
        /// </summary>
        public UpdateResult Run()
        {
            if (!File.Exists(updateFile))
                return UpdateResult.Error;
            if (!File.Exists(installedFile))
                return UpdateResult.ReinstallNeeded;
            if (File.ReadAllBytes(updateFile).AsSpan().SequenceEqual(File.ReadAllBytes(installedFile)))
                return UpdateResult.AlreadyInstalled;
            try
            {
                if (!Process.GetProcessById(pid).WaitForExit(10000))
                    return UpdateResult.RebootRequired;
            }
            catch (ArgumentException)
            {
            }
            File.Copy(updateFile, installedFile, true);
            return UpdateResult.Success;
        }
    }
}
