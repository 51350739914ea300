/*
 * Tests send the console to a StringWriter and fill PluginContext with ConsoleLog and
 * HostOperations, so each line the plugin writes to the host log can be read back. xUnit makes a
 * new instance for each test, so the constructor resets this state before every test. The tests
 * check the load and unload messages, which log levels become tagged Sentry events, the order in
 * which unload disposes subscriptions, a failing load, and how IikoSink maps Serilog levels to
 * host log levels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Plugin.Extensions;
using Resto.Front.Api;
using Sentry;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    // One class, as the static PluginContext, Log.Logger and console can't be shared in parallel.
    public class PluginTests
    {
        private readonly StringWriter _output = new StringWriter();

        public PluginTests()
        {
            Console.SetOut(_output);
            PluginContext.Log = new ConsoleLog();
            // The three values are the terminal name, restaurant name and department code, and the
            // Sentry tags asserted below come from them.
            PluginContext.Operations = new HostOperations("Terminal 1", "Restaurant", "D-01");
        }

        private string[] Lines()
        {
            // TrimEnd drops the final newline so Split gives no empty last entry: "INFO a\nWARN
            // b\n" becomes two lines.
            return _output.ToString().TrimEnd().Split(Environment.NewLine);
        }

        [Fact]
        public void LoadAndUnloadWriteToTheHostLog()
        {
            new EntryPoint().Dispose();

            Assert.Contains("WARN Start project:\"iiko-sailplay\", version:\"10.6.4\", env:\"dev\"", Lines());
            Assert.Equal("INFO Plugin stopped.", Lines().Last());
        }

        [Fact]
        public void WarningsBecomeTaggedSentryEventsAndInformationDoesNot()
        {
            var plugin = new EntryPoint();
            var events = new List<SentryEvent>();
            // Returning null drops each event after it is recorded, so nothing is sent out of the
            // test.
            SentrySdk.ConfigureScope(s => s.AddEventProcessor(e =>
            {
                events.Add(e);
                return null;
            }));

            Log.Warning("Card {Card}", 42);
            Log.Information("Paid");
            plugin.Dispose();

            var sentryEvent = Assert.Single(events);
            Assert.Equal("Card 42", sentryEvent.Message.Message);
            Assert.Equal(SentryLevel.Warning, sentryEvent.Level);
            Assert.Equal("Terminal 1", sentryEvent.Tags["TerminalName"]);
            Assert.Equal("D-01", sentryEvent.Tags["DepartmentCode"]);
        }

        [Fact]
        public void UnloadDisposesSubscriptionsNewestFirstAndLogsOneThatThrows()
        {
            var plugin = new EntryPoint();
            // The private field is read by name, so if it is renamed in EntryPoint, GetField
            // returns null and this test fails.
            var subscriptions = (Stack<IDisposable>)typeof(EntryPoint)
                .GetField("subscriptions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plugin);
            var disposed = new List<int>();
            subscriptions.Push(new Subscription(() => disposed.Add(1)));
            subscriptions.Push(new Subscription(() => throw new InvalidOperationException("Gone")));
            subscriptions.Push(new Subscription(() => disposed.Add(3)));

            plugin.Dispose();

            // Disposal runs newest first, and the subscription that throws doesn't stop the one
            // pushed before it from being disposed.
            Assert.Equal(new[] { 3, 1 }, disposed);
            Assert.Contains("ERROR Gone" + Environment.NewLine + "System.InvalidOperationException: Gone", _output.ToString());
        }

        [Fact]
        public void LoadFailureGoesToTheHostLog()
        {
            // Without an operations service the load fails with a NullReferenceException, which
            // must be written to the log as its first two lines and not escape the constructor.
            PluginContext.Operations = null;

            new EntryPoint();

            Assert.StartsWith("ERROR Object reference", Lines()[0]);
            Assert.StartsWith("System.NullReferenceException", Lines()[1]);
        }

        [Fact]
        public void IikoSinkWritesEachLevelToTheHostLog()
        {
            var logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();

            logger.Error(new Exception("Boom"), "E1");
            logger.Error("E2");
            logger.Information("I");
            logger.Warning("W");
            logger.Fatal("F");

            // An exception adds its own line after the message, and Fatal is expected as WARN, not
            // ERROR.
            Assert.Equal(new[] { "ERROR E1", "System.Exception: Boom", "ERROR E2", "INFO I", "WARN W", "WARN F" }, Lines());
        }

        private sealed class Subscription : IDisposable
        {
            private readonly Action _dispose;
            public Subscription(Action dispose) => _dispose = dispose;
            public void Dispose() => _dispose();
        }
    }
}
