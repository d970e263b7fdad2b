// Plain stand-ins for services that are not rebuilt here: telemetry (Common.Web.Helpers, sends nothing),
// the licence server (Common.Web.Licensing, always refuses, so the product is always in trial), the
// updater (Common.Update), the batch processing module's navigation (Common.BatchProcessing) and the
// document event that loads a new preset group (Common.Core).
using System.Threading.Tasks;
using System.Windows;
using Common.Infrastructure.Enums;

namespace Common.Web.Helpers
{
    public static class Analytics
    {
        public static Task SendAsync(AnalyticsEventsEnum analyticsEvent) => Task.CompletedTask;
    }
}

namespace Common.Web.Licensing
{
    public class LicenseChecker
    {
        public static LicenseChecker Instance { get; } = new LicenseChecker();

        /// <summary>
        /// No licence is ever confirmed.
        /// </summary>
        public bool IsTrial => true;
    }
}

namespace Common.Update
{
    public static class UpdateDialog
    {
        /// <summary>
        /// What the flag selects belongs to the updater; this stand-in shows the same message either way.
        /// </summary>
        public static void Show(bool flag)
        {
            MessageBox.Show("There is no update service in this build.");
        }
    }
}

namespace Common.BatchProcessing.Models
{
    /// <summary>
    /// Whether the batch view is shown; it can be shown while it is not.
    /// </summary>
    public class NavigationModel
    {
        private bool _isBatchShown;

        public void ShowBatch() => _isBatchShown = true;

        public void CloseBatch() => _isBatchShown = false;

        public bool CanShowBatch() => !_isBatchShown;
    }
}

namespace Common.Core.Events.DocumentEvents
{
    public class LoadNewGroup : Prism.Events.PubSubEvent { }
}
