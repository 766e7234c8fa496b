/*
 * Quartz job that turns command files into queued commands. Each pass reads every *.cmi file in
 * the command folder, queues its command on the processor for its cash id, then lets each
 * processor run once. DisallowConcurrentExecution stops Quartz from overlapping passes of this
 * job, and the queues persist between passes for as long as this Loader lives.
 */
namespace Lorrerio.Core
{
    using Autofac;

    using Lorrerio.Core.Commands;
    using Lorrerio.Core.Configurations;
    using Lorrerio.Core.DataFile;
    using Lorrerio.Core.Logger;
    using Lorrerio.Core.Processor;
    using Lorrerio.Core.Connections;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    using Quartz;

    [DisallowConcurrentExecution]
    public class Loader : ILoader, IJob
    {
        private ILifetimeScope _container;

        private ILogger _logger;

        private Lorrerio.Core.Configurations.IConfiguration _configuration;

        private Dictionary<string, IProcessor> processors = new Dictionary<string, IProcessor>();
        public Loader(ILifetimeScope container, ILogger logger, IConfiguration configuration)
        {
            this._container = container;
            this._logger = logger;
            this._configuration = configuration;
        }
        public async Task Execute(IJobExecutionContext context)
        {
            DirectoryInfo dir = new DirectoryInfo(_configuration.CommandFolder);

            // Only the top folder is searched. Files are not removed here; a file stays until its
            // command's AfterExecute moves or deletes it, so a file still present on a later pass
            // is read and queued again.
            FileInfo[] files = dir.GetFiles("*.cmi");
            _logger.Trace($"loader: найдено {files.Length} коммандных файла");
            foreach (FileInfo file in files)
            {
                ICommandFileReader reader = _container.Resolve<ICommandFileReader>();
                _logger.Trace("loader: начинаем обработку " + file.FullName);
                CommandData data = reader.ReadData(file.FullName);

               _logger.Trace("loader: command data");
               _logger.Trace("loader: " + data.CashId + " | " + data.Ip + " | " + data.Command);
                // Kept so the command can delete or move its own command file after running.
                data.CommandFilename = file.FullName;
                this.Add(data);
            }
            _logger.Info("loader: start execute");
            _logger.Info($"loader: number of processsors {this.processors.Values.Count}");

            foreach (var item in this.processors.Values)
            {
                // Processors run one after another, and each executes at most one queued command
                // per pass.
                await item.Execute();
            }
            _logger.Info("loader: complete");
        }

        public void Add(CommandData data)
        {
            IProcessor processor = null;
            _logger.Trace("loader: try to get the processor for " + data.CashId);
            // A null CashId makes this lookup throw.
            if (this.processors.ContainsKey(data.CashId))
            {
                _logger.Trace("loader: processor for " + data.CashId + " has been found");
                processor = this.processors[data.CashId];
            }

            if (processor == null)
            {
                _logger.Trace("loader: create new processor for " + data.CashId);
                processor = this._container.Resolve<IProcessor>(new NamedParameter("id", data.CashId), new NamedParameter("logger", _logger));
                this.processors.Add(data.CashId, processor);
            }

            ICommand command = this.GetCommand(data);

            string path = _configuration.DataFolder ?? "";
            string baseFolder = path;

            if (command != null && command.CommandType == CommandType.Read )
            {
                // For example, with DataFolder "data", no ResultFolder and own folders on, cash id
                // 7 gives the base "data\reports" and the path "data\reports\7", using the
                // platform separator.
                path = string.IsNullOrEmpty(_configuration.ResultFolder) ? path + Path.DirectorySeparatorChar + "reports" : _configuration.ResultFolder;
                baseFolder = path;

                if (_configuration.PutReportToOwnFolder)
                {
                    path = path + Path.DirectorySeparatorChar + data.CashId;
                }

                // Stops a cash id such as "..\x" from placing reports outside the base folder
                // before any directory is created.
                if (!IsInsideFolder(baseFolder, path))
                {
                    _logger.Error("loader: folder " + path + " is outside of " + baseFolder);
                    return;
                }

                Directory.CreateDirectory(path);
            }


            // Changes the same CommandData object the command was resolved with, so the command
            // sees the rebased file name. A name such as "..\x.csv" escapes the base folder, and
            // the command is not queued.
            data.FileName = path + Path.DirectorySeparatorChar + data.FileName;
            if (!IsInsideFolder(baseFolder, data.FileName))
            {
                _logger.Error("loader: file " + data.FileName + " is outside of " + baseFolder);
                return;
            }
            // The processor ignores a null command from an unknown name, although the processor
            // for the cash id has already been created.
            processor.Add(command);
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                // The trailing separator keeps a sibling such as "reports2" from matching
                // "reports", and the second test accepts the folder itself. Any path error counts
                // as outside.
                string basePath = Path.GetFullPath(folder + Path.DirectorySeparatorChar);
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fullPath + Path.DirectorySeparatorChar, basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private ICommand GetCommand(CommandData data)
        {
            try
            {
                _logger.Trace("loader: try to resolve command " + data.Command.ToLower());
                // Names are "command" plus the lowercase command, so "Foo" resolves "commandfoo".
                // An unregistered name or a null Command throws and ends in the catch below, which
                // returns null.
                ICommand command = this._container.ResolveNamed<ICommand>("command" + data.Command.ToLower(), new NamedParameter("commandData", data));
                if (command != null)
                {
                    command.Logger = _logger;
                    command.Configuration = _configuration;
                }
                else
                {
                    _logger.Trace("loader: command " + data.Command.ToLower() + " not found");
                }
                return command;
            }
            catch (System.Exception exp)
            {
                _logger.Error(exp);
                return null;
            }
        }
    }
}
