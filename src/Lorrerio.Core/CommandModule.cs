/*
 * Builds the Autofac container. Core services are registered by type. Then assemblies whose paths
 * match a command pattern are loaded from the executable's folder tree, and their command,
 * connection and data-file types are registered.
 */
namespace Lorrerio.Core
{
    using Autofac;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;

    using Lorrerio.Core.Commands;
    using Lorrerio.Core.Configurations;
    using Lorrerio.Core.Connections;
    using Lorrerio.Core.DataFile;
    using Lorrerio.Core.Logger;
    using Lorrerio.Core.Processor;

    public class CommandModule : Autofac.Module
    {
        /// <summary>
        /// Configuration, logger, command file reader and loader are one per lifetime scope. The
        /// processor registration sets no lifetime, so each resolve gives a new processor.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // регистрируем настройки
             builder.RegisterType<Configuration>().AsImplementedInterfaces().InstancePerLifetimeScope();

            // регистриуем логгер
            builder.RegisterType<Logger.Logger>().AsImplementedInterfaces().InstancePerLifetimeScope();

            // регистрируем ридер коммандных файлов
            builder.RegisterType<CommandFileReader>().AsImplementedInterfaces().InstancePerLifetimeScope();

            // регистрация лоадера
            builder.RegisterType<Loader>().AsImplementedInterfaces().InstancePerLifetimeScope();

            // регистрация процессора
            builder.RegisterType<Processor.Processor>().AsImplementedInterfaces().WithParameter(new TypedParameter(typeof(string), "id")).WithParameter(new TypedParameter(typeof(ILogger), "logger"));

            this.LoadCommands(builder);
        }

        private void LoadCommands(ContainerBuilder builder)
        {
            // The pattern is a regular expression tested against the whole path, and its unescaped
            // dots match any character.
            string[] assemblyScanerPattern = new string[] { @"Command.*.dll" };
            // Changes the process working directory to the executable's folder, so relative paths
            // used later in the process also resolve against it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory ?? "");

            List<Assembly> assemblies = new List<Assembly>();
            assemblies.AddRange(
                Directory.EnumerateFiles(Directory.GetCurrentDirectory(), "*.dll", SearchOption.AllDirectories)
                .Where(filename => assemblyScanerPattern.Any(pattern => Regex.IsMatch(filename, pattern)))
                .Select(Assembly.LoadFrom));

            foreach (Assembly asb in assemblies)
            {
                // Commands are named by their lowercase type name. A type CommandFoo is found as
                // "commandfoo", the form Loader builds from a command file.
                builder.RegisterAssemblyTypes(asb)
                    .AssignableTo<ICommand>()
                    .Named<ICommand>(t => t.Name.ToLower())
                    .WithParameter(new TypedParameter(typeof(CommandData), "commandData"));

                // All connection types share one key, and all data-file types share another.
                builder.RegisterAssemblyTypes(asb)
                    .AssignableTo<ILorrerioConnection>()
                    .Keyed<ILorrerioConnection>("CommandTextConnection");

                builder.RegisterAssemblyTypes(asb)
                    .AssignableTo<IDataFile>()
                    .Keyed<IDataFile>("TextDataReader");

            }
        }
    }
}
