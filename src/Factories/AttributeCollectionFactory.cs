/*
 * Builds the WPF menu items used to set an image's color label, flag or star rating. Each public
 * method returns a new list of items. Each item gets a translated header, short gesture text and
 * the caller's command, with its own value as the command parameter. Clicking any item in a list
 * runs the same command, and the parameter tells the handler which value was picked. The gesture
 * text is only shown beside the header; in WPF it does not register a keyboard shortcut.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Sydalin.DAM.Infrastructure.Enums;
using Sydalin.DAM.TopMenu.Controls;
using Prism.Commands;
using Common.Localizer.Helpers;

#endregion

namespace Sydalin.DAM.TopMenu.Factories
{
    /// <summary>
    ///     Photo/Album attribute collection factory.
    /// </summary>
    internal class AttributeCollectionFactory
    {
        #region methods

        /// <summary>
        ///     Gets the color collection.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Menu items collection and header.</returns>
        internal IEnumerable<MenuItem> GetColorCollection(
            DelegateCommand<ImageColorType?> command)
        {
            // Must be the same quantity as ImageColorType enumeration items
            return new List<MenuItem>
                       {
                           CreateSetColorMenuItem(command, ImageColorType.None),
                           CreateSetColorMenuItem(command, ImageColorType.Red, "6"),
                           CreateSetColorMenuItem(command, ImageColorType.Yellow, "7"),
                           CreateSetColorMenuItem(command, ImageColorType.Green, "8"),
                           CreateSetColorMenuItem(command, ImageColorType.Blue, "9"),
                           CreateSetColorMenuItem(command, ImageColorType.Purple)
                       };
        }

        /// <summary>
        ///     Gets the flag collection.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Menu items collection and header.</returns>
        internal IEnumerable<MenuItem> GetFlagCollection(
            DelegateCommand<ImageFlagType?> command)
        {
            // Must be the same quantity as ImageFlagType enumeration items
            return new List<MenuItem>
                       {
                           CreateSetFlagMenuItem(command, ImageFlagType.Select, "P"),
                           CreateSetFlagMenuItem(command, ImageFlagType.Reject, "X"),
                           CreateSetFlagMenuItem(command, ImageFlagType.None, "U")
                       };
        }

        /// <summary>
        ///     Gets the rating collection.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Menu items collection and header.</returns>
        internal IEnumerable<MenuItem> GetRatingCollection(DelegateCommand<int?> command)
        {
            // Gives six items for ratings 0 to 5, where 0 means unrated. Each header is a
            // translated label, and the gesture text is the rating number itself, so the "3 star"
            // item shows "3".
            return new List<MenuItem>
                       {
                           CreateRatingMenuItem(command, 0, TranslatorExtension.Translate("Unrated")),
                           CreateRatingMenuItem(command, 1, TranslatorExtension.Translate("1 star")),
                           CreateRatingMenuItem(command, 2, TranslatorExtension.Translate("2 star")),
                           CreateRatingMenuItem(command, 3, TranslatorExtension.Translate("3 star")),
                           CreateRatingMenuItem(command, 4, TranslatorExtension.Translate("4 star")),
                           CreateRatingMenuItem(command, 5, TranslatorExtension.Translate("5 star"))
                       };
        }

        /// <summary>
        /// The inputGestureText parameter defaults to empty, so None and Purple are listed without
        /// any shortcut text.
        /// </summary>
        private static MenuItem CreateSetColorMenuItem(ICommand command, ImageColorType colorType, string inputGestureText = "")
        {
            // The header is the translated enum member name, so ImageColorType.Red is looked up as
            // "Red".
            MenuItem menuItem = new MenuItem { Header = TranslatorExtension.Translate(colorType.ToString()), InputGestureText = inputGestureText };

            //Add command.
            menuItem.Command = command;
            // The enum value is boxed into CommandParameter and handed to the
            // DelegateCommand<ImageColorType?> when the item is invoked.
            menuItem.CommandParameter = colorType;
            return menuItem;
        }

        /// <summary>
        /// Unlike the color helper, gesture text is required here, because every flag item shows
        /// one.
        /// </summary>
        private static MenuItem CreateSetFlagMenuItem(ICommand command, ImageFlagType imageFlagType, string inputGestureText)
        {
            // The header is the translated enum member name, for example Translate("Reject") for
            // ImageFlagType.Reject.
            MenuItem menuItem = new MenuItem { Header = TranslatorExtension.Translate(imageFlagType.ToString()), InputGestureText = inputGestureText };

            //Add command.
            menuItem.Command = command;
            // The flag value becomes the command argument, so one command can handle Select,
            // Reject and None.
            menuItem.CommandParameter = imageFlagType;
            return menuItem;
        }

        private static MenuItem CreateRatingMenuItem(ICommand command, int? rating, string name)
        {
            // The rating's string form is used as the gesture text, so rating 5 shows "5". A null
            // rating would give empty text, but the callers in this file always pass 0 to 5.
            MenuItem menuItem = new MenuItem { Header = name, InputGestureText = rating.ToString() };

            menuItem.Command = command;
            // The int rating is boxed as the parameter for the DelegateCommand<int?>.
            menuItem.CommandParameter = rating;

            return menuItem;
        }

        #endregion
    }
}
