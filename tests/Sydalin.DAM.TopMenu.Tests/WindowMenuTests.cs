// Tests of the Window menu's image name.
using Common.Plugin;
using Sydalin.DAM.Core.Models;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class WindowMenuTests
    {
        [Fact]
        public void Menu_selection_shows_the_selected_image_name_and_hides_it_while_there_is_none()
        {
            var host = new TestHost();
            var menu = host.Connect(new WindowMenuViewModel(host.EventAggregator));

            // Before any image is selected in the gallery manager, selecting the menu hides the
            // name.
            menu.MenuSelectedCommand.Execute();
            Assert.False(menu.IsImageNameVisible);

            // The expected name is the path's file name, "photos/beach.jpg" giving "beach.jpg".
            host.Container.GalleryManager.CurrentSelectedModel = new DAMImageModel("photos/beach.jpg");
            menu.MenuSelectedCommand.Execute();
            Assert.Equal("beach.jpg", menu.SelectedImageName);
            Assert.True(menu.IsImageNameVisible);
        }

        [Fact]
        public void In_plug_in_mode_the_name_is_the_original_image_name()
        {
            var host = new TestHost(isPluginMode: true);
            // PluginManager's original name is set before the menu is created; in plug-in mode it
            // wins over the selected file, so "copy.jpg" is not shown.
            PluginManager.Instance.OriginalImageName = "original.tif";
            var menu = host.Connect(new WindowMenuViewModel(host.EventAggregator));
            host.Container.GalleryManager.CurrentSelectedModel = new DAMImageModel("temp/copy.jpg");

            menu.MenuSelectedCommand.Execute();

            Assert.Equal("original.tif", menu.SelectedImageName);
        }
    }
}
