// Tests of the Image menu: the entries it shows for the current node, and its commands.
using System.Windows.Input;
using Sydalin.DAM.Core.DAMEvents;
using Sydalin.DAM.Core.Models.Nodes;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class ImageMenuTests
    {
        /// <summary>
        /// Each node is set before MenuSelectedCommand runs, and the visibility flags are read only
        /// after it has run.
        /// </summary>
        [Fact]
        public void Menu_selection_shows_the_entries_that_fit_the_current_node()
        {
            var host = new TestHost();
            var menu = host.Connect(new ImageMenuViewModel(host.EventAggregator));

            // A trash smart filter leaves only Put Back shown: (true, false, false, false) in the
            // order put back, move to trash, remove from album, remove from quick edits.
            host.Container.NodeManager.CurrentNode = new SmartFilterNodeModel { IsTrash = true };
            menu.MenuSelectedCommand.Execute();
            Assert.Equal((true, false, false, false),
                (menu.IsPutBackVisible, menu.IsMoveToTrashVisible, menu.IsRemoveFromAlbumVisible, menu.IsRemoveFromQuickEditsVisible));

            host.Container.NodeManager.CurrentNode = new CollectionNodeModel();
            // An empty action is given to RemoveFromOpenedImages before the second selection,
            // under which a collection node is expected to show every entry but Put Back.
            host.DamMediators.NodeCommands.RemoveFromOpenedImages.ActionExecute = _ => { };
            menu.MenuSelectedCommand.Execute();
            Assert.Equal((false, true, true, true),
                (menu.IsPutBackVisible, menu.IsMoveToTrashVisible, menu.IsRemoveFromAlbumVisible, menu.IsRemoveFromQuickEditsVisible));
        }

        [Fact]
        public void In_plug_in_mode_move_to_trash_is_hidden()
        {
            var host = new TestHost(isPluginMode: true);
            var menu = host.Connect(new ImageMenuViewModel(host.EventAggregator));
            // TestHost has switched plug-in mode on; even with a plain folder node the trash entry
            // stays hidden.
            host.Container.NodeManager.CurrentNode = new FolderNodeModel();

            menu.MenuSelectedCommand.Execute();

            Assert.False(menu.IsMoveToTrashVisible);
        }

        [Fact]
        public void A_rating_item_hands_its_rating_on_to_SetRating()
        {
            var host = new TestHost();
            int? rating = null;
            host.DamMediators.AttributesCommands.SetRating.ActionExecute = value => rating = value;
            var menu = host.Connect(new ImageMenuViewModel(host.EventAggregator));
            // Going through ICommand uses the object-typed CanExecute and Execute that a WPF
            // binding calls, as a binding with CommandParameter 3 would, and the boxed 3 still
            // arrives as the int? rating.
            ICommand ratingItemCommand = menu.SetRatingCommand;

            Assert.True(ratingItemCommand.CanExecute(3));
            ratingItemCommand.Execute(3);

            Assert.Equal(3, rating);
        }

        [Fact]
        public void A_copied_adjustment_refreshes_the_paste_command_a_view_bound()
        {
            var host = new TestHost();
            var menu = host.Connect(new ImageMenuViewModel(host.EventAggregator));
            var refreshes = 0;
            // The handler must run exactly once for the one Publish; the count is read right after
            // Publish returns, with no dispatcher pumping in between.
            menu.PasteAdjustmentCommand.CanExecuteChanged += (_, _) => refreshes++;

            host.EventAggregator.GetEvent<AdjustmentCopiedStateChanged>().Publish();

            Assert.Equal(1, refreshes);
        }
    }
}
