using System.Windows;
using System.Windows.Controls;
using Sydalin.DAM.TopMenu.ViewModels;

namespace Sydalin.DAM.TopMenu.Views
{
    /// <summary>
    /// Top MenuView
    /// </summary>
    public partial class TopMenuView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the TopMenuView class.
        /// </summary>
        public TopMenuView()
        {
            // Loads the XAML layout and assigns named elements such as backgroundItem; they stay
            // null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Opening a top-level menu runs its view model's MenuSelectedCommand, which refreshes its
        /// captions, flags and commands; submenus that open below it bubble up here too and are skipped.
        /// </summary>
        private void OnSubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is MenuItem { Role: MenuItemRole.TopLevelHeader, DataContext: MenuViewModelBase menu })
            {
                menu.MenuSelectedCommand.Execute();
            }
        }
    }
}
