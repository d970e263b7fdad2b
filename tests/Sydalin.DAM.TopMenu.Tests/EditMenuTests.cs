// Tests of the Edit menu's undo and redo.
using System.Collections.Generic;
using Sydalin.DAM.TopMenu.ViewModels;
using Xunit;

namespace Sydalin.DAM.TopMenu.Tests
{
    public class EditMenuTests
    {
        /// <summary>
        /// The list records each mediator action in the order it runs, so the assertion shows that
        /// UndoCommand and RedoCommand each reach only their own history command, once, in call
        /// order.
        /// </summary>
        [Fact]
        public void Undo_and_redo_hand_on_to_the_history_commands()
        {
            var host = new TestHost();
            var ran = new List<string>();
            host.DamMediators.DamHistoryCommands.Undo.ActionExecute = () => ran.Add("undo");
            host.DamMediators.DamHistoryCommands.Redo.ActionExecute = () => ran.Add("redo");
            var menu = host.Connect(new EditMenuViewModel(host.EventAggregator));

            menu.UndoCommand.Execute();
            menu.RedoCommand.Execute();

            Assert.Equal(new[] { "undo", "redo" }, ran);
        }
    }
}
