/*
 * Builds the dependency-injection container from three chained registration extension calls, then
 * keeps the built provider in a static property for later service lookups.
 */
using System;

using galtatix.Container;

using Microsoft.Extensions.DependencyInjection;

namespace galtatix
{
    public static class Startup
    {
        public static IServiceProvider ServiceProvider { get; private set; }

        public static IServiceProvider Init()
        {
            var serviceCollection = new ServiceCollection();
            serviceCollection
                .AddServices()
                .AddImplementations()
                .AddViewModels();

            var serviceProvider = serviceCollection.BuildServiceProvider();

            // Code without constructor injection can resolve services through this property, which
            // stays null until Init runs; calling Init again replaces it with a new provider.
            ServiceProvider = serviceProvider;

            return serviceProvider;
        }
    }
}
