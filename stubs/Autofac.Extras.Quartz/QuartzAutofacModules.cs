// Stand-in for the Autofac.Extras.Quartz package, which the registries here don't serve:
// the two modules that BootStrapper registers, handing on to Autofac and Quartz.
namespace Autofac.Extras.Quartz
{
    using System.Collections.Concurrent;
    using System.Reflection;

    using global::Quartz;
    using global::Quartz.Impl;
    using global::Quartz.Spi;

    /// <summary>
    /// Registers the scheduler, whose jobs are resolved from the container
    /// </summary>
    public class QuartzAutofacFactoryModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(context =>
            {
                IScheduler scheduler = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
                scheduler.JobFactory = new AutofacJobFactory(context.Resolve<ILifetimeScope>());
                return scheduler;
            }).As<IScheduler>().SingleInstance();
        }
    }

    /// <summary>
    /// Registers the job types of the given assemblies
    /// </summary>
    public class QuartzAutofacJobsModule : Autofac.Module
    {
        private readonly Assembly[] _assemblies;

        public QuartzAutofacJobsModule(params Assembly[] assemblies)
        {
            this._assemblies = assemblies;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterAssemblyTypes(this._assemblies).AssignableTo<IJob>().AsSelf().InstancePerLifetimeScope();
        }
    }

    /// <summary>
    /// Resolves each job from a new lifetime scope, ended when the job is returned
    /// </summary>
    internal class AutofacJobFactory : IJobFactory
    {
        private readonly ILifetimeScope _container;

        private readonly ConcurrentDictionary<IJob, ILifetimeScope> _scopes = new ConcurrentDictionary<IJob, ILifetimeScope>();

        public AutofacJobFactory(ILifetimeScope container)
        {
            this._container = container;
        }

        public IJob NewJob(TriggerFiredBundle bundle, IScheduler scheduler)
        {
            ILifetimeScope scope = this._container.BeginLifetimeScope();
            IJob job = (IJob)scope.Resolve(bundle.JobDetail.JobType);
            this._scopes[job] = scope;
            return job;
        }

        public void ReturnJob(IJob job)
        {
            if (this._scopes.TryRemove(job, out ILifetimeScope scope))
            {
                scope.Dispose();
            }
        }
    }
}
