/*
 * Backs the help menu with three translated labels, a set of Prism commands and the private
 * handlers they run. Most handlers get an address from a getter on the UrlManager singleton and
 * pass it to that same instance's OpenUrl. The other handlers show the update dialog, open the
 * about window modally, or start the onboarding scenario through the mediator container that the
 * base class fetched. RaiseCommandsCanExecute is the per-menu hook, and the base class's
 * MenuSelectedCommand runs it.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    #region Using Directives

    using Common.Infrastructure.Logics;
    using Sydalin.DAM.About.Views;
    using Prism.Commands;
    using Prism.Events;
    using System.Windows;
    using System.Windows.Input;
    using Common.Localizer.Helpers;
    using Common.Update;

    #endregion

    /// <summary>
    /// A HelpMenuViewModel definition.
    /// </summary>
    public class HelpMenuViewModel : MenuViewModelBase
    {
        #region Property

        /// <summary>
        /// Each label is passed through TranslatorExtension.Translate on every read rather than
        /// stored in a field.
        /// </summary>
        public string ReferEarnText => TranslatorExtension.Translate("Refer & Earn");

        public string TermsOfUseText => TranslatorExtension.Translate("Terms of Use");

        public string AboutHeaderText => TranslatorExtension.Translate("About <AppName>");

        #endregion

        #region Commands

        /// <summary>
        /// Each command property builds a new DelegateCommand on every read. None has a can-execute
        /// predicate, so Prism reports each one as always executable.
        /// </summary>
        public DelegateCommand UpdateCommand => new DelegateCommand(ShowUpdate);

        public DelegateCommand OpenReferEarnCommand => new DelegateCommand(OpenReferEarn);

        public DelegateCommand OpenUserGuideCommand => new DelegateCommand(OpenUserGuide);

        public DelegateCommand OpenVideoTutorialsCommand => new DelegateCommand(OpenVideoTutorials);

        public DelegateCommand EvderiaAcademyCommand => new DelegateCommand(OnEvderiaAcademyCommand);

        public DelegateCommand OpenEvderiaBlogCommand => new DelegateCommand(OpenEvderiaBlog);

        public DelegateCommand LogInCommand => new DelegateCommand(LogIn);

        public DelegateCommand QuickAccessCommand => new DelegateCommand(QuickAccess);

        public DelegateCommand MySoftwareCommand => new DelegateCommand(MySoftware);

        public DelegateCommand PhotoContestsCommand => new DelegateCommand(PhotoContests);

        public DelegateCommand ExclusiveVideosCommand => new DelegateCommand(ExclusiveVideos);

        public DelegateCommand ContactEvderiaCommand => new DelegateCommand(ContactEvderia);

        public DelegateCommand MarketplaceCommand => new DelegateCommand(OnMarketplaceCommand);

        public DelegateCommand AboutCommand => new DelegateCommand(ShowAbout);

        public ICommand TermsOfUseCommand => new DelegateCommand(OnTermsOfUseCommand);

        public DelegateCommand StartOnboardingCommand => new DelegateCommand(StartOnboarding);

        #endregion

        #region ~

        /// <summary>
        /// Creates a new instance of the HelpMenuViewModel.
        /// </summary>
        public HelpMenuViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        #endregion

        #region ~Overridens

        /// <summary>
        /// Called whenever the base class's MenuSelectedCommand executes. Each line reads a command
        /// property and raises CanExecuteChanged on the instance that read returns.
        /// </summary>
        protected override void RaiseCommandsCanExecute()
        {
            UpdateCommand.RaiseCanExecuteChanged();
            OpenReferEarnCommand.RaiseCanExecuteChanged();
            OpenUserGuideCommand.RaiseCanExecuteChanged();
            OpenVideoTutorialsCommand.RaiseCanExecuteChanged();
            OpenEvderiaBlogCommand.RaiseCanExecuteChanged();
            LogInCommand.RaiseCanExecuteChanged();
            QuickAccessCommand.RaiseCanExecuteChanged();
            MySoftwareCommand.RaiseCanExecuteChanged();
            PhotoContestsCommand.RaiseCanExecuteChanged();
            ExclusiveVideosCommand.RaiseCanExecuteChanged();
            ContactEvderiaCommand.RaiseCanExecuteChanged();
            EvderiaAcademyCommand.RaiseCanExecuteChanged();
            MarketplaceCommand.RaiseCanExecuteChanged();
            StartOnboardingCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// Relies on _damMediatorContainer, which the base constructor fills before this object can
        /// be used. The onboarding itself is started by the education-center command, not here.
        /// </summary>
        private void StartOnboarding()
        {
            _damMediatorContainer.EducationCenterCommands.StartOnboardingScenario.Execute();
        }

        private void ShowUpdate()
        {
            UpdateDialog.Show(false);
        }

        /// <summary>
        /// Every URL handler in this class follows this pattern: a UrlManager getter supplies the
        /// address and OpenUrl on the same instance opens it. To change where a menu item leads,
        /// change that getter, not this class.
        /// </summary>
        private void OpenReferEarn()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetMenuHelpReferEarn());
        }

        private void OpenUserGuide()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuHelpUserGuide());
        }

        private void OpenVideoTutorials()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuHelpVideoTutorials());
        }

        private void OpenEvderiaBlog()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuHelpEvderiaBlog());
        }

        /// <summary>
        /// The account items use the GetUrlMenuAccount getters and the help items use the
        /// GetUrlMenuHelp or GetMenuHelp getters. All of them go through the same OpenUrl call.
        /// </summary>
        private void LogIn()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuAccountLogIn());
        }

        private void QuickAccess()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuAccountQuickAccess());
        }

        private void MySoftware()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuAccountMySoftware());
        }

        private void PhotoContests()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuAccountPhotoContests());
        }

        private void ExclusiveVideos()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlMenuAccountExclusiveVideos());
        }

        private void ContactEvderia()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetMenuHelpContactEvderia());
        }

        /// <summary>
        /// A new about window is built for each execution. ShowDialog is modal, so this method
        /// returns only after the user closes the window.
        /// </summary>
        private void ShowAbout()
        {
            var window = new AboutSydalinWindow();
            window.ShowDialog();
        }

        /// <summary>
        /// Terms of use, the academy item and the marketplace each have their own getter but follow
        /// the same open pattern.
        /// </summary>
        private void OnTermsOfUseCommand()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetTermsOfUseURL());
        }

        private void OnEvderiaAcademyCommand()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetEvderiaAcademyURL());
        }

        private void OnMarketplaceCommand()
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetMarketplaceURL());
        }
    }
}
