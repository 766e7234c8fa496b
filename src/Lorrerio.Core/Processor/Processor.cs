/*
 * Holds a FIFO queue of commands for one cash id. Add enqueues, and each Execute call runs at most
 * one command on a thread-pool task. A busy flag turns calls made while a command runs into
 * no-ops, and command exceptions are logged rather than passed to the caller.
 */
namespace Lorrerio.Core.Processor
{
    using Connections;
    using Lorrerio.Core.Commands;
    using Lorrerio.Core.DataFile;
    using Lorrerio.Core.Logger;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Process queue for one terminal
    /// </summary>
    public class Processor : IProcessor
    {
        private ILogger _logger;

        private bool isBusy = false;

        // очередь команд
        Queue<ICommand> commands = new Queue<ICommand>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">terminal id</param>
        /// <param name="logger">logger</param>
        public Processor(string id, ILogger logger)
        {
            Id = id;
            _logger = logger;
        }

        /// <summary>
        /// Terminal id
        /// </summary>
        public string Id { get ; }

        /// <summary>
        /// is processor execute a command
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
        }

        /// <summary>
        /// Execute a command in the queue
        /// </summary>
        /// <returns></returns>
        public async Task Execute()
        {
            _logger.Info("processor: begin process for cash id " + Id);
            // A call made while a command is still running returns without dequeuing.
            if (IsBusy)
            {
                this._logger.Debug("processor: process " + Id + " is busy");
                return;
            }
            if (commands.Count == 0)
            {
                _logger.Debug("processor: queue is empty");
                return;
            }
            isBusy = true;

            _logger.Info($"processor: command count in queue {commands.Count}");
            _logger.Debug("processor: dequeue");
            // The command is dequeued before running, so a command that throws is logged and
            // dropped, not retried.
            var command = commands.Dequeue();
            try
            {
                _logger.Debug("processor: get command " + command.CommandName + "\n");
                // Runs the blocking command off the calling thread, and awaiting it brings its
                // exceptions into the catch below.
                await Task.Run(() =>
                {
                    command.Execute();
                });
            }
            catch (System.Exception exp)
            {
                _logger.Error(exp);
            }
            // Reset after the catch, so a failing command does not leave the processor busy.
            isBusy = false;

            _logger.Info("processor: end of process for cash id " + Id);
        }

        /// <summary>
        /// Add command to queue
        /// </summary>
        /// <param name="command"></param>
        public void Add(ICommand command)
        {
            // Loader passes null for command names it could not resolve.
            if (command == null)
            {
                return;
            }
            this._logger.Debug("processor: add command " + command.CommandName + "\n");
            commands.Enqueue(command);
        }
    }
}
