/*
 * A file menu view model that syncs purchase visibility with the license's trial status on every
 * trial change.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    using Common.BatchProcessing.Models;
    using Common.Web.Licensing;
    using Sydalin.DAM.Core.Settings;
    using Prism.Events;

    public class L4FileMenuViewModel : FileMenuViewModel
    {
        public L4FileMenuViewModel(NavigationModel navigationModel, IDAMSettings damSettings, IEventAggregator eventAggregator) : 
            base(navigationModel, damSettings, eventAggregator)
        {

        }

        /// <summary>
        /// Runs the inherited handling first and then applies the trial status, whether or not
        /// onboarding is active.
        /// </summary>
        protected override void OnTrialChanged()
        {
            base.OnTrialChanged();
            PurchaseVisible = LicenseChecker.Instance.IsTrial;
        }
    }
}
