// Test helper: does what the host application does before it creates the menus.
using System.Threading;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.Abstract;
using Common.Plugin;
using Prism.Events;
using Sydalin.DAM.Core.Containers;
using Sydalin.DAM.Core.Mediators;
using Sydalin.DAM.TopMenu.ViewModels;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sydalin.DAM.TopMenu.Tests
{
    /// <summary>
    /// Every host writes to process-wide singletons (PluginHelper, IOContainer) and to the thread's
    /// SynchronizationContext, so tests running in parallel would overwrite each other's setup; the
    /// assembly disables test parallelization.
    /// </summary>
    internal sealed class TestHost
    {
        public TestHost(bool isPluginMode = false)
        {
            // The default false means every host sets plug-in mode afresh, so a plug-in test does
            // not leave it on for the next one.
            PluginHelper.Instance.IsPluginMode = isPluginMode;
            // Made while no SynchronizationContext is current, so UIThread subscribers get each event at once.
            var testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            EventAggregator = new EventAggregator();
            // The test's own context is restored at once, so only the aggregator's construction
            // sees the null context.
            SynchronizationContext.SetSynchronizationContext(testContext);
            // Each host registers its instances again, replacing those a former host registered,
            // so code that resolves from IOContainer gets this host's aggregator and mediators.
            IOContainer.Instance.RegisterInstance<IEventAggregator>(EventAggregator);
            // DamMediators and CommonMediators are property initializers, which run before the
            // constructor body, so they are already built when registered here.
            IOContainer.Instance.RegisterInstance<IDAMCommandMediatorContainer>(DamMediators);
            IOContainer.Instance.RegisterInstance<ICommonCommandMediatorContainer>(CommonMediators);
            IOContainer.Instance.RegisterInstance<IEventMediatorContainer>(new EventMediatorContainer());
        }

        public EventAggregator EventAggregator { get; }

        public DAMCommandMediatorContainer DamMediators { get; } = new DAMCommandMediatorContainer();

        public CommonCommandMediatorContainer CommonMediators { get; } = new CommonCommandMediatorContainer();

        public DAMContainer Container { get; } = new DAMContainer();

        /// <summary>
        /// Hands the menu the DAM container, as TopMenuViewModel.SetContainer does.
        /// </summary>
        public T Connect<T>(T menu) where T : MenuViewModelBase
        {
            menu.SetContainer(Container);
            return menu;
        }
    }
}
