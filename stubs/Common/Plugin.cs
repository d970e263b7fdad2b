// Stand-in for the application's plug-in support (Common.Plugin): whether it runs as a plug-in of
// another editor (set by the host at start), and the extra plug-ins the host has found.
using System.Collections.Generic;

namespace Common.Plugin
{
    public class PluginHelper
    {
        public static PluginHelper Instance { get; } = new PluginHelper();

        public bool IsPluginMode { get; set; }
    }

    /// <summary>
    /// The extra plug-in lists are the manager's own; the host fills them.
    /// </summary>
    public class PluginManager
    {
        private readonly List<string> _primaryPlugins = new List<string>();
        private readonly List<string> _recentPlugins = new List<string>();
        private readonly List<string> _secondaryPlugins = new List<string>();

        public static PluginManager Instance { get; } = new PluginManager();

        public string OriginalImageName { get; set; }

        public List<string> GetExtraPsPluginsPrimary() => _primaryPlugins;

        public List<string> GetExtraPsPluginsRecent() => _recentPlugins;

        public List<string> GetExtraPsPluginsSecondary() => _secondaryPlugins;
    }
}
