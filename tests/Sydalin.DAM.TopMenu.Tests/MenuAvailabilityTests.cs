// Tests of when the menus are enabled (MenuViewModelBase), through the Library menu.
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.LicenseEvents;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.UIEvents;
using Sydalin.DAM.Core.DAMEvents;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class MenuAvailabilityTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// TestHost and aggregator.
        /// </summary>
        private readonly TestHost _host = new TestHost();

        /// <summary>
        /// Collects the eight enable flags in a fixed order, so one Assert.All checks that every
        /// menu is on or every menu is off.
        /// </summary>
        private static bool[] MenuStates(MenuViewModelBase menu) => new[]
        {
            menu.FileMenuEnable, menu.ImageMenuEnable, menu.EditMenuEnable, menu.ViewMenuEnable,
            menu.LibraryMenuEnable, menu.WindowMenuEnable, menu.PluginsMenuEnable, menu.HelpMenuEnable
        };

        [Fact]
        public void Menus_start_off_and_a_trial_change_turns_them_all_on()
        {
            var menu = _host.Connect(new LibraryMenuViewModel(_host.EventAggregator));
            // Before any event every menu is disabled; TrialChanged with no payload turns all
            // eight on.
            Assert.All(MenuStates(menu), Assert.False);

            _host.EventAggregator.GetEvent<TrialChanged>().Publish();

            Assert.All(MenuStates(menu), Assert.True);
        }

        [Fact]
        public void During_onboarding_trial_change_and_import_finish_leave_the_menus_off()
        {
            var menu = _host.Connect(new LibraryMenuViewModel(_host.EventAggregator));
            // With the onboarding state set, neither TrialChanged nor FinishImportFolder enables
            // the menus.
            menu.SetOnboardingState(true);

            _host.EventAggregator.GetEvent<TrialChanged>().Publish();
            _host.EventAggregator.GetEvent<FinishImportFolder>().Publish();

            Assert.All(MenuStates(menu), Assert.False);
        }

        [Fact]
        public void Import_search_and_library_navigation_switch_the_menus()
        {
            var menu = _host.Connect(new LibraryMenuViewModel(_host.EventAggregator));
            var events = _host.EventAggregator;
            // TrialChanged first puts every menu on, so each later event is seen switching them
            // off and back.
            events.GetEvent<TrialChanged>().Publish();

            events.GetEvent<StartImportFolder>().Publish();
            Assert.All(MenuStates(menu), Assert.False);
            events.GetEvent<FinishImportFolder>().Publish();
            Assert.All(MenuStates(menu), Assert.True);

            // The search dialog's visibility is the payload: true disables the menus, false
            // enables them again.
            events.GetEvent<SearchDialogVisibilityChanged>().Publish(true);
            Assert.All(MenuStates(menu), Assert.False);
            events.GetEvent<SearchDialogVisibilityChanged>().Publish(false);
            Assert.All(MenuStates(menu), Assert.True);

            // Navigation to the Gallery keeps the menus on, while navigation to the Library turns
            // them all off.
            events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.Gallery);
            Assert.All(MenuStates(menu), Assert.True);
            events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.Library);
            Assert.All(MenuStates(menu), Assert.False);
        }
    }
}
