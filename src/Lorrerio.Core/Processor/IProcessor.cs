/*
 * Processor with an Id: Add takes commands, Execute returns a Task, and IsBusy reports its state.
 */
using System.Threading.Tasks;
using Lorrerio.Core.Commands;

namespace Lorrerio.Core.Processor
{
    public interface IProcessor
    {
        string Id { get; }
        bool IsBusy { get; }
        Task Execute();
        void Add(ICommand command);
    }
}
