// Tests of the Help menu: its links and the onboarding entry.
using Common.Infrastructure.Logics;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class HelpMenuTests
    {
        [Fact]
        public void A_link_opens_its_address_through_the_url_manager()
        {
            var host = new TestHost();
            string opened = null;
            // The singleton's opener is replaced by a delegate that only records the address, so
            // no browser starts and the test can compare it with what GetUrlMenuHelpUserGuide
            // returns.
            UrlManager.Instance.Opener = url => opened = url;
            var menu = host.Connect(new HelpMenuViewModel(host.EventAggregator));

            menu.OpenUserGuideCommand.Execute();

            Assert.Equal(UrlManager.Instance.GetUrlMenuHelpUserGuide(), opened);
        }

        [Fact]
        public void Start_onboarding_runs_the_onboarding_scenario()
        {
            var host = new TestHost();
            var started = false;
            // The flag turns true only if the menu's StartOnboardingCommand reaches this mediator
            // action.
            host.DamMediators.EducationCenterCommands.StartOnboardingScenario.ActionExecute = () => started = true;
            var menu = host.Connect(new HelpMenuViewModel(host.EventAggregator));

            menu.StartOnboardingCommand.Execute();

            Assert.True(started);
        }
    }
}
