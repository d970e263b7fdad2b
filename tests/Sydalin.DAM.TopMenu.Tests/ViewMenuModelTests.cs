// Tests of the View menu's captions (ViewMenuModel): which panels read as shown or hidden.
using System;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Prism.Events;
using Sydalin.DAM.Core.Settings;
using Sydalin.DAM.TopMenu.Models;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class ViewMenuModelTests
    {
        /// <summary>
        /// Only IsHistogramVisible is given to the settings, so the histogram is the one caption
        /// whose start the tests choose; the others start as shown.
        /// </summary>
        private static ViewMenuModel CreateModel(TestHost host, bool isHistogramVisible = false)
        {
            return new ViewMenuModel(host.EventAggregator, new DAMSettings { IsHistogramVisible = isHistogramVisible });
        }

        [Fact]
        public void Each_panel_event_flips_its_caption()
        {
            var host = new TestHost();
            var model = CreateModel(host, isHistogramVisible: true);
            var events = host.EventAggregator;
            // Each case holds a panel event's Publish, a reader of that panel's caption, and the
            // panel's name in the caption; a shown panel reads "Hide <name>", a hidden one "Show
            // <name>".
            var cases = new (Action<bool> Publish, Func<string> Header, string Panel)[]
            {
                (events.GetEvent<LayersVisibilityChangedEvent>().Publish, () => model.LayersHeader, "Layers"),
                (events.GetEvent<HistogramVisibilityChangedEvent>().Publish, () => model.HistogramHeader, "Histogram"),
                (events.GetEvent<ClippingVisibilityChangedEvent>().Publish, () => model.ClippingHeader, "Clipping"),
                (events.GetEvent<PresetsPanelVisibilityChanged>().Publish, () => model.LooksHeader, "Looks Panel"),
                (events.GetEvent<LeftPanelVisibilityChanged>().Publish, () => model.FilmstripHeader, "Filmstrip"),
                (events.GetEvent<ImageAttributesPanelVisibilityChanged>().Publish, () => model.PhotoActionsHeader, "Photo Actions Panel")
            };

            // Each panel starts shown (the histogram because the settings say so), then false and
            // true are published in turn, e.g. "Hide Layers", "Show Layers", "Hide Layers".
            foreach (var (publish, header, panel) in cases)
            {
                Assert.Equal("Hide " + panel, header());
                publish(false);
                Assert.Equal("Show " + panel, header());
                publish(true);
                Assert.Equal("Hide " + panel, header());
            }
        }

        [Fact]
        public void The_histogram_caption_starts_from_the_settings()
        {
            var host = new TestHost();

            // Two models built from different settings on the same host give opposite starting
            // captions.
            Assert.Equal("Show Histogram", CreateModel(host, isHistogramVisible: false).HistogramHeader);
            Assert.Equal("Hide Histogram", CreateModel(host, isHistogramVisible: true).HistogramHeader);
        }

        [Fact]
        public void Right_panel_navigation_leaves_only_its_module_shown_and_hiding_the_panel_shows_none()
        {
            var host = new TestHost();
            var model = CreateModel(host);

            // Navigating the right panel to Edit marks Edit alone as shown, so Library and Info
            // read "Show".
            host.EventAggregator.GetEvent<NavigationToModuleRightPanelEvent>().Publish(NavigationToViewRightPanelEnum.Edit);
            Assert.Equal(("Show Library", "Hide Edit", "Show Info"), (model.LibraryHeader, model.EditHeader, model.InfoHeader));

            // Hiding the right panel turns Edit to "Show" as well and also takes All Toolbars to
            // "Show".
            host.EventAggregator.GetEvent<RightPanelVisibilityChanged>().Publish(false);
            Assert.Equal(("Show Library", "Show Edit", "Show Info", "Show All Toolbars"),
                (model.LibraryHeader, model.EditHeader, model.InfoHeader, model.AllToolbarsHeader));
        }

        [Fact]
        public void All_toolbars_read_as_shown_with_the_looks_panel_and_the_filmstrip_or_in_the_gallery()
        {
            var host = new TestHost();
            var model = CreateModel(host);
            var events = host.EventAggregator;
            // At start the looks panel and the filmstrip are both shown, so the caption reads
            // "Hide All Toolbars"; hiding the filmstrip then gives "Show".
            Assert.Equal("Hide All Toolbars", model.AllToolbarsHeader);

            events.GetEvent<LeftPanelVisibilityChanged>().Publish(false);
            Assert.Equal("Show All Toolbars", model.AllToolbarsHeader);

            // In the Gallery the caption reads "Hide All Toolbars" even with the looks panel
            // hidden.
            events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.Gallery);
            events.GetEvent<PresetsPanelVisibilityChanged>().Publish(false);
            Assert.Equal("Hide All Toolbars", model.AllToolbarsHeader);

            // Back in the Library with the looks panel shown, the filmstrip is still hidden from
            // earlier, so the caption reads "Show" again.
            events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.Library);
            events.GetEvent<PresetsPanelVisibilityChanged>().Publish(true);
            Assert.Equal("Show All Toolbars", model.AllToolbarsHeader);
        }

        [Fact]
        public void In_plug_in_mode_the_filmstrip_does_not_count_for_all_toolbars()
        {
            var host = new TestHost(isPluginMode: true);
            var model = CreateModel(host);

            // Unlike the same step outside plug-in mode, hiding the filmstrip leaves "Hide All
            // Toolbars".
            host.EventAggregator.GetEvent<LeftPanelVisibilityChanged>().Publish(false);

            Assert.Equal("Hide All Toolbars", model.AllToolbarsHeader);
        }
    }
}
