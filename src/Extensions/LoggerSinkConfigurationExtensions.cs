/*
 * Lets a logger configuration attach the host-log sink with WriteTo.IikoSink(), as EntryPoint
 * does.
 */
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Events;

namespace Plugin.Extensions
{
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// A null formatProvider is passed through unchanged, so messages render with default
        /// formatting.
        /// </summary>
        public static LoggerConfiguration IikoSink(this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            return loggerConfiguration.Sink(new LogEventSinks.IikoSink(formatProvider));
        }
    }
}
