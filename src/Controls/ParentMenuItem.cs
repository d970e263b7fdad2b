#region

using System.Windows.Controls;

#endregion

namespace Sydalin.DAM.TopMenu.Controls
{
    /// <summary>
    ///     Parent menu item.
    /// </summary>
    public class ParentMenuItem : MenuItem
    {
    }
}
