using System.Windows.Controls;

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
    }
}
