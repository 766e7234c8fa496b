/*
 * Runs a console host that either shows help or starts a Quartz scheduler from the Autofac
 * container and repeats one job until a key is pressed.
 */
using Autofac;
using Lorrerio.Core;
using Lorrerio.Core.Configurations;
using Quartz;
using Quartz.Impl.Matchers;
using System;
using System.IO;

namespace Lorrerio
{
    class Program
    {
        static void Main(string[] args)
        {
            var container = BootStrapper.BuildContainer();

            if (args.Length != 0)
            {
                // Only the first argument is checked, case-insensitively; any other arguments are
                // ignored.
                if (args[0].ToLower() == "--help" || args[0].ToLower() == "-?")
                {
                    new HelpCommand(container).Execute();
                    Console.ReadKey();
                    return;
                }
            }
            
            var scheduler = container.Resolve<IScheduler>();
            var config = container.Resolve<IConfiguration>();
            // The move folder must exist first, since the trigger fires immediately.
            CheckFolders(config);
            scheduler.Start();

            IJobDetail job = JobBuilder.Create<ILoader>().Build();

            // With an interval of 5, runs fire at 0, 5, 10 minutes and so on.
            ITrigger trigger = TriggerBuilder.Create()
                .StartNow()
                .WithSimpleSchedule(x => x
                    .WithIntervalInMinutes(config.ReccuringInterval)
                    .RepeatForever())
                .Build();

            scheduler.ScheduleJob(job, trigger);

            // Waiting for a key keeps the process alive while the scheduler runs jobs.
            Console.ReadKey();
        }

        private static void CheckFolders(IConfiguration configuration)
        {
            if (configuration.CompleteStrategy == CompleteStrategy.Move)
            {
                Directory.CreateDirectory(configuration.MoveProcessedFilesFolder);
            }
        }
    }
}
