/*
 * Builds the Autofac container used at startup, combining registrations from CommandModule with
 * Quartz scheduler wiring and job types found in the assembly containing Loader.
 */
using Autofac;
using Autofac.Extras.Quartz;
using Lorrerio.Core;
using System.Reflection;

namespace Lorrerio
{
    public static class BootStrapper
    {
        internal static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<CommandModule>();
            builder.RegisterModule(new QuartzAutofacFactoryModule());
            // Job types are scanned from this assembly only.
            builder.RegisterModule(new QuartzAutofacJobsModule(typeof(Loader).Assembly));
            var container = builder.Build();
            return container;
        }
    }
}
