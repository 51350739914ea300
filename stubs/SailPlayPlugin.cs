// Stand-in for the SailPlay plugin core (the loyalty integration), which no registry serves:
// it only logs that it is initialized, runs and stops.
using System;
using System.Collections.Generic;
using Serilog;

namespace SailPlayPlugin
{
    public static class PluginContext
    {
        public static void Initialize()
        {
            Log.Information("SailPlay context initialized");
        }
    }

    public static class Plugin
    {
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType,
            string releaseVersion)
        {
            Log.Information("SailPlay runs: {ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                projectName, releaseVersion, releaseType);
        }

        public static void Stop()
        {
            Log.Information("SailPlay stopped");
        }
    }
}
