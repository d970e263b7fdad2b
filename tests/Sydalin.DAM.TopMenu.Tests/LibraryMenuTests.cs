// Tests of the Library menu: its commands hand on to the mediator commands the host fills.
using System.Collections.Generic;
using Sydalin.DAM.Core.DataModels;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class LibraryMenuTests
    {
        [Fact]
        public void Commands_hand_on_to_their_mediator_commands()
        {
            var host = new TestHost();
            var nodeCommands = host.DamMediators.NodeCommands;
            var ran = new List<string>();
            // Each action appends a tag; for CreateCollection the tag also records whether the
            // parameters arrived null, and "album True" shows NewAlbumCommand passes none.
            nodeCommands.CreateCollection.ActionExecute = parameters => ran.Add("album " + (parameters == null));
            nodeCommands.RemoveRefFolder.ActionExecute = () => ran.Add("remove folder");
            host.DamMediators.AttributesCommands.EmptyTrash.ActionExecute = () => ran.Add("empty trash");
            var menu = host.Connect(new LibraryMenuViewModel(host.EventAggregator));

            menu.NewAlbumCommand.Execute();
            menu.RemoveFolderCommand.Execute();
            menu.EmptyTrashCommand.Execute();

            // The list order matches the order of the three Execute calls, each menu command
            // reaching only its own mediator command.
            Assert.Equal(new[] { "album True", "remove folder", "empty trash" }, ran);
        }

        [Fact]
        public void Can_execute_follows_the_mediator_command()
        {
            var host = new TestHost();
            var createCollection = host.DamMediators.NodeCommands.CreateCollection;
            var menu = host.Connect(new LibraryMenuViewModel(host.EventAggregator));
            // While CreateCollection has neither ActionExecute nor FunctionCanExecute set,
            // NewAlbumCommand reports that it cannot execute.
            Assert.False(menu.NewAlbumCommand.CanExecute());

            var canCreate = true;
            createCollection.ActionExecute = _ => { };
            createCollection.FunctionCanExecute = _ => canCreate;
            Assert.True(menu.NewAlbumCommand.CanExecute());

            // Flipping the captured variable changes the next CanExecute answer with no event
            // raised, so the menu command asks the mediator command each time rather than keeping
            // an earlier result.
            canCreate = false;
            Assert.False(menu.NewAlbumCommand.CanExecute());
        }
    }
}
