/*
 * Prints help for each command plug-in. It derives registration names from the command assembly
 * file names and resolves every one that is registered. For each, it writes the name, description,
 * type, a sample command file line and a sample data or report line.
 */
namespace Lorrerio.Core
{
    using Autofac;
    using Autofac.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Lorrerio.Core.Commands;
    using Lorrerio.Core.DataFile;

    /// <summary>
    /// Command for output help
    /// </summary>
    public class HelpCommand
    {
        private IContainer _container;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public HelpCommand(IContainer container)
        {
            this._container = container;
        }


        public void Execute()
        {
            string[] assemblyScanerPattern = new string[] { @"Command.*.dll" };
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory ?? "");

            List<string> list = new List<string>();
            // Turns a path into a registration name by dropping the extension and the dots and
            // lowercasing. For example, Command.Foo.dll gives "commandfoo", which matches a type
            // CommandFoo.
            list.AddRange(
                Directory.EnumerateFiles(Directory.GetCurrentDirectory(), "*.dll", SearchOption.AllDirectories)
                .Where(filename => assemblyScanerPattern.Any(pattern => Regex.IsMatch(filename, pattern)))
                .Select(p => Path.GetFileNameWithoutExtension(p)?.Replace(".", string.Empty).ToLower()));


            // One empty CommandData serves all commands, since only their descriptive properties
            // are read and none is executed.
            CommandData comandData = new CommandData();
            foreach (string item in list)
            {
                // Files whose derived name has no registered command are skipped.
                if (this._container.IsRegisteredWithName<ICommand>(item))
                {
                    var command = this._container
                        .ResolveNamed<ICommand>(item, new Parameter[] { new NamedParameter("commandData", comandData) });
                    Console.WriteLine(command.CommandName + " - " + command.Description);
                    Console.WriteLine(string.Format("Тип команды - {0}", command.CommandType));

                    Console.WriteLine("Пример файла запроса:");
                    // Fields are separated by pipes, as CommandFileReader splits them.
                    string commandText = "00151|192.168.1.101|5001|" + command.CommandName;
                    if (command.CommandType == CommandType.Read)
                    {
                        // Read samples carry a period from one day ago to now, in the yyyyMMddHHmm
                        // form the command file expects.
                        commandText += "|" + System.DateTime.Now.AddDays(-1).AsString() + "|" + System.DateTime.Now.AsString() + "|путь_и_наименование_файла_отчета";
                    }
                    else
                    {
                        // Write samples leave both date fields empty.
                        commandText += "|||путь_и_наименование_файла_данных";
                    }
                    Console.WriteLine(commandText);
                    Console.WriteLine();

                    if (command.CommandType == CommandType.Read)
                    {
                        Console.WriteLine("Пример получаемого файла отчета:");
                    }
                    else
                    {
                        Console.WriteLine("Пример файла данных для загрузки:");
                    }

                    // Prints the Description attribute texts of the model's properties, joined
                    // with pipes.
                    Console.WriteLine(command.FileExample);
                    Console.WriteLine();
                    Console.WriteLine();
                }
            }
        }
    }
}
