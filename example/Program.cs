// Example host application: does the host's part for the top menu (event aggregator, registrations,
// view models, DAM container) and shows TopMenuView in a window.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Common.BatchProcessing.Models;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Events.LicenseEvents;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.Abstract;
using Prism.Events;
using Sydalin.DAM.Core.Containers;
using Sydalin.DAM.Core.Interfaces.Managers;
using Sydalin.DAM.Core.Managers;
using Sydalin.DAM.Core.Mediators;
using Sydalin.DAM.Core.Settings;
using Sydalin.DAM.TopMenu.ViewModels;
using Sydalin.DAM.TopMenu.Views;
using Unity;

namespace Sydalin.DAM.TopMenu.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var application = new Application();

            // The aggregator delivers UIThread events through the context current when it is made.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            var eventAggregator = new EventAggregator();

            var container = IOContainer.Instance;
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            container.RegisterSingleton<ICommonCommandMediatorContainer, CommonCommandMediatorContainer>();
            container.RegisterSingleton<IDAMCommandMediatorContainer, DAMCommandMediatorContainer>();
            container.RegisterSingleton<IDAMPanelsVisibilityManager, DAMPanelsVisibilityManager>();
            container.RegisterSingleton<IEventMediatorContainer, EventMediatorContainer>();

            var settings = new DAMSettings();
            var fileMenu = new L4FileMenuViewModel(new NavigationModel(), settings, eventAggregator);
            var topMenu = new TopMenuViewModel(fileMenu, settings, eventAggregator);
            topMenu.SetContainer(new DAMContainer());

            // As the host does after its licence check, which enables the menus; the licence still answers trial.
            eventAggregator.GetEvent<TrialChanged>().Publish();

            var view = new TopMenuView { DataContext = topMenu, VerticalAlignment = VerticalAlignment.Top };
            application.Run(new Window { Title = "Top menu", Width = 900, Height = 400, Content = view });
        }
    }
}
