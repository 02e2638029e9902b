/*
 * Adds Serilog to dependency injection: the caller fills a fresh LoggerConfiguration, and the
 * logger built from it becomes the Microsoft logging provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;

namespace PelvaZo.Logging;

public static class LoggerExtensions
{
    public static IServiceCollection UseSerilog(this IServiceCollection serviceCollection, Action<LoggerConfiguration> configuration, bool closeAndFlush)
    {
        LoggerConfiguration lc = new LoggerConfiguration();
        configuration(lc);

        serviceCollection.AddLogging(logBuilder => {
            logBuilder.AddSerilog(lc.CreateLogger(), closeAndFlush);
        });

        // Returns the collection so registrations can be chained.
        return serviceCollection;
    }
}
