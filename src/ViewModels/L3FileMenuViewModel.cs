/*
 * A file menu view model that, during onboarding, also sets purchase visibility from the license's
 * trial status whenever the trial changes.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    using Common.BatchProcessing.Models;
    using Common.Web.Licensing;
    using Sydalin.DAM.Core.Settings;
    using Prism.Events;

    public class L3FileMenuViewModel : FileMenuViewModel
    {
        public L3FileMenuViewModel(NavigationModel navigationModel, IDAMSettings damSettings, IEventAggregator eventAggregator) : 
            base(navigationModel, damSettings, eventAggregator)
        {

        }

        /// <summary>
        /// Outside onboarding, PurchaseVisible is left as the inherited handler set it. The
        /// inherited handling runs first.
        /// </summary>
        protected override void OnTrialChanged()
        {
            base.OnTrialChanged();
            if (_isOnboarding)
            {
                PurchaseVisible = LicenseChecker.Instance.IsTrial;
            }
        }
    }
}
