// Stand-in for the application's environment (Common.Infrastructure): the IoC container (a real Unity
// container), the granted permissions, navigation, web addresses and small extension methods.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Prism.Events;
using Unity;

namespace Common.Infrastructure.ApplicationEnvironment
{
    /// <summary>
    /// The application's IoC container.
    /// </summary>
    public static class IOContainer
    {
        public static IUnityContainer Instance { get; } = new UnityContainer();
    }

    /// <summary>
    /// The permissions the host grants; none until it grants one.
    /// </summary>
    public static class ApplicationHelper
    {
        private static readonly HashSet<PermissionEnum> GrantedPermissions = new HashSet<PermissionEnum>();

        public static void Grant(PermissionEnum permission)
        {
            lock (GrantedPermissions)
            {
                GrantedPermissions.Add(permission);
            }
        }

        public static bool IsEnabled(PermissionEnum permission)
        {
            lock (GrantedPermissions)
            {
                return GrantedPermissions.Contains(permission);
            }
        }
    }
}

namespace Common.Infrastructure.Logics.Special
{
    /// <summary>
    /// Navigates by publishing NavigationToModuleEvent on the application's aggregator (from IOContainer).
    /// </summary>
    public class NavigationManager
    {
        public static NavigationManager Instance { get; } = new NavigationManager();

        public void NavigateToModule(NavigationToViewEnum view)
        {
            IOContainer.Instance.Resolve<IEventAggregator>().GetEvent<NavigationToModuleEvent>().Publish(view);
        }
    }
}

namespace Common.Infrastructure.Logics
{
    /// <summary>
    /// The web addresses the menus link to: the site's base address (a setting) plus each page's path.
    /// OpenUrl hands the address on to Opener, the system browser unless replaced.
    /// </summary>
    public class UrlManager
    {
        public static UrlManager Instance { get; } = new UrlManager();

        public string BaseAddress { get; set; } = "http://localhost/";

        public Action<string> Opener { get; set; } = url => Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });

        public void OpenUrl(string url) => Opener(url);

        public string GetMenuHelpReferEarn() => Address("refer-and-earn");
        public string GetUrlMenuHelpUserGuide() => Address("help/user-guide");
        public string GetUrlMenuHelpVideoTutorials() => Address("help/video-tutorials");
        public string GetUrlMenuHelpEvderiaBlog() => Address("blog");
        public string GetUrlMenuAccountLogIn() => Address("account/log-in");
        public string GetUrlMenuAccountQuickAccess() => Address("account/quick-access");
        public string GetUrlMenuAccountMySoftware() => Address("account/my-software");
        public string GetUrlMenuAccountPhotoContests() => Address("account/photo-contests");
        public string GetUrlMenuAccountExclusiveVideos() => Address("account/exclusive-videos");
        public string GetMenuHelpContactEvderia() => Address("contact");
        public string GetTermsOfUseURL() => Address("terms-of-use");
        public string GetEvderiaAcademyURL() => Address("academy");
        public string GetMarketplaceURL() => Address("marketplace");

        private string Address(string path) => BaseAddress.TrimEnd('/') + "/" + path;
    }
}

namespace Common.Infrastructure.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool HasItems<T>(this IEnumerable<T> source) => source != null && source.Any();
    }
}

namespace Common.Infrastructure.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The enum value's [Description], else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return attribute?.Description ?? value.ToString();
        }
    }
}
