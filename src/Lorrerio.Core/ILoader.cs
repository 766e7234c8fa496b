/*
 * A Quartz job that also accepts CommandData items through Add.
 */
using Lorrerio.Core.DataFile;
using Quartz;

namespace Lorrerio.Core
{
    public interface ILoader : IJob
    {
        void Add(CommandData data);
    }
}
