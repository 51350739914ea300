// Stand-in for iikoFront's plugin API (Resto.Front.Api); the host itself is not rebuilt.
// ConsoleLog and HostOperations are the host's side, set in PluginContext before a plugin loads.
using System;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        Terminal GetHostTerminal();
        Restaurant GetHostRestaurant();
    }

    public class Terminal
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class Restaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }

    public class ConsoleLog : ILog
    {
        public void Info(string message) => Write("INFO", message);
        public void Warn(string message) => Write("WARN", message);
        public void Error(string message) => Write("ERROR", message);
        public void Error(string message, Exception exception) => Write("ERROR", message + Environment.NewLine + exception);

        private static void Write(string level, string message)
        {
            Console.WriteLine(level + " " + message);
        }
    }

    public class HostOperations : IOperationService
    {
        private readonly Guid _terminalId = Guid.NewGuid();
        private readonly string[] _values;

        // Terminal name, restaurant name and department code, read when asked for.
        public HostOperations(params string[] values)
        {
            _values = values;
        }

        public Terminal GetHostTerminal()
        {
            return new Terminal { Id = _terminalId, Name = _values[0] };
        }

        public Restaurant GetHostRestaurant()
        {
            return new Restaurant { Name = _values[1], DepartmentCode = _values[2] };
        }
    }
}

namespace Resto.Front.Api.Attributes
{
    // iikoFront reads it for its own licence check.
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}
