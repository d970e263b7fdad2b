/*
 * Builds the menu items for choosing how Raw/Jpg pairs are displayed, one item per option. Each
 * item's header is the option's description, passed through the translator. All items share the
 * caller's command, and each passes its own option as the parameter. The item whose option equals
 * selectedOption is created checked.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Common.Infrastructure.Common.Extensions;
using Sydalin.DAM.Infrastructure.Enums;
using Common.Localizer.Helpers;
using Prism.Commands;

namespace Sydalin.DAM.TopMenu.Factories
{
    /// <summary>
    /// Raw Jpg pair display options factory.
    /// </summary>
    internal static class RawJpgPairDisplayOptionsFactory
    {
        /// <summary>
        /// Gets the Raw Jpg pair display options.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="selectedOption">The currently selected option.</param>
        /// <returns>Menu items collection and header.</returns>
        internal static IEnumerable<MenuItem> GetRawJpgPairDisplayOptions(DelegateCommand<RawJpgPairDisplayOptions?> command, RawJpgPairDisplayOptions selectedOption)
        {
            // Must be the same quantity as RawJpgPairDisplayOptions enumeration items
            return new List<MenuItem>
                       {
                           CreateRawJpgPairDisplayOptionMenuItem(command, RawJpgPairDisplayOptions.RawOnly, selectedOption),
                           CreateRawJpgPairDisplayOptionMenuItem(command, RawJpgPairDisplayOptions.JpgOnly, selectedOption),
                           CreateRawJpgPairDisplayOptionMenuItem(command, RawJpgPairDisplayOptions.RawJpg, selectedOption)
                       };
        }

        /// <summary>
        /// None of the calls here pass inputGestureText, so these items show no shortcut text.
        /// </summary>
        private static MenuItem CreateRawJpgPairDisplayOptionMenuItem(ICommand command, RawJpgPairDisplayOptions rawJpgPairDisplayOption, RawJpgPairDisplayOptions selectedOption, 
                                                                      string inputGestureText = "")
        {
            // IsChecked is set once, when the item is created, by comparing with selectedOption.
            // It does not change on its own afterwards, so the list has to be rebuilt to show a
            // new selection. For example, if selectedOption is JpgOnly, only the second item is
            // checked.
            return new MenuItem
                                    {
                                        Header = TranslatorExtension.Translate(rawJpgPairDisplayOption.GetDescription()), 
                                        InputGestureText = inputGestureText,
                                        IsChecked = rawJpgPairDisplayOption == selectedOption,
                                        Command = command,
                                        CommandParameter = rawJpgPairDisplayOption
                                    };
        }
    }
}
