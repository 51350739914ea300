using System;
using Resto.Front.Api;

namespace Example
{
    // Plays iikoFront's part: fills PluginContext, loads the plugin, and unloads it on Enter.
    internal static class Program
    {
        private static void Main(string[] args)
        {
            PluginContext.Log = new ConsoleLog();
            // Arguments are terminal name, restaurant name and department code; fewer than three
            // throws when read.
            PluginContext.Operations = new HostOperations(args);

            var plugin = new Plugin.EntryPoint();
            Console.ReadLine();
            plugin.Dispose();
        }
    }
}
