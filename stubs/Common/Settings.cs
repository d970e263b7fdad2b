// Stand-in for the application's common settings (Common.Settings): the background colours offered and
// the one selected.
using System.Collections.Generic;
using System.Windows.Media;
using Common.Settings.PersistedEntities;

namespace Common.Settings
{
    public class CommonSettings
    {
        private SolidColorBrush _selectedBackgroundColor;

        public static CommonSettings Instance { get; } = new CommonSettings();

        public SolidColorBrush GetSelectedBackgroundColor()
        {
            return _selectedBackgroundColor ??= new BackgroundColorList(null)[0].Color;
        }
    }

    /// <summary>
    /// The built-in background colours, followed by the custom ones given (none for null).
    /// </summary>
    public class BackgroundColorList : List<BackgroundColorEntity>
    {
        public BackgroundColorList(IEnumerable<BackgroundColorEntity> customColors)
        {
            Add(new BackgroundColorEntity("Dark Gray", Color.FromRgb(0x33, 0x33, 0x33)));
            Add(new BackgroundColorEntity("Black", Colors.Black));
            Add(new BackgroundColorEntity("Gray", Color.FromRgb(0x80, 0x80, 0x80)));
            Add(new BackgroundColorEntity("White", Colors.White));
            if (customColors != null)
            {
                AddRange(customColors);
            }
        }
    }
}

namespace Common.Settings.PersistedEntities
{
    public class BackgroundColorEntity
    {
        public BackgroundColorEntity(string name, Color color)
        {
            Name = name;
            Color = new SolidColorBrush(color);
        }

        public string Name { get; }

        public SolidColorBrush Color { get; }
    }
}
