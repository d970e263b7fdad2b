/*
 * Backs an account drop-down menu: each command opens an account web page from the injected URL
 * set, or signs out through a shared files command, and then sends an analytics event. The
 * constructor takes the shared command set from the mediator singleton and subscribes to user-name
 * and logout events. Those events are the only inputs that drive UserName and IsUserLoggedIn.
 */
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Interfaces.Plugin;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Logics.Special;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.CommandManagers;
using Common.Web.Helpers;
using Prism.Commands;
using Prism.Events;

namespace Sydalin.DAM.TopMenu.ViewModels
{
	public class EvderiaAccountMenuViewModel: MenuViewModelBase
	{
        #region PrivateData...

        /// <summary>
        /// Set once in the constructor. Sign-out execution and its enabled state both come from
        /// this shared command set.
        /// </summary>
        private FilesCommandManager _commonFileCommands;        
        private string _userName;
        private bool _isUserLoggedIn;
        #endregion //..PrivateData



        #region Properties...

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public bool IsUserLoggedIn
        {
            get => _isUserLoggedIn;
            set => SetProperty(ref _isUserLoggedIn, value);
        }

        #endregion //..Properties

        #region Commands...

        private DelegateCommand _userNameCommand;
        /// <summary>
        /// The ??= creates each command on first access, so bindings always get the same instance.
        /// This one opens the same page as QuickAccessCommand but sends a different analytics
        /// event.
        /// </summary>
        public DelegateCommand UserNameCommand => _userNameCommand ??= new DelegateCommand(UserNameExecute);

        private DelegateCommand _signOutCommand;
        /// <summary>
        /// This is the only command with a can-execute predicate, so it is the only one
        /// RaiseCommandsCanExecute refreshes.
        /// </summary>
        public DelegateCommand SignOutCommand => _signOutCommand ??= new DelegateCommand(SignOutExecute, SignOutCanExecute);

        private DelegateCommand _quickAccessCommand;
        public DelegateCommand QuickAccessCommand => _quickAccessCommand ??= new DelegateCommand(QuickAccessExecute);

        private DelegateCommand _mySoftwareCommand;
        public DelegateCommand MySoftwareCommand => _mySoftwareCommand ??= new DelegateCommand(MySoftwareExecute);

        private DelegateCommand _mySettingsCommand;
        public DelegateCommand MySettingsCommand => _mySettingsCommand ??= new DelegateCommand(MySettingsExecute);

        private DelegateCommand _contactEvderiaCommand;
        public DelegateCommand ContactEvderiaCommand => _contactEvderiaCommand ??= new DelegateCommand(ContactEvderiaExecute);

        #endregion // Commands...



        private readonly IOnlineUrls _onlineUrls;
        #region Construction...

        public EvderiaAccountMenuViewModel(IEventAggregator eventAggregator, IOnlineUrls onlineUrls, IPluginHelper pluginHelper) :
            base(eventAggregator, pluginHelper)
        {           
            // The common command mediator must already be registered in the singleton before this
            // view model is constructed.
            _commonFileCommands = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>().FilesCommands;

            // The handlers run on the UI thread, so the bound properties change there. Passing
            // false keeps only a weak reference, so this subscription does not keep the view model
            // alive.
            _eventAggregator.GetEvent<UserNameChanged>().Subscribe(OnUserNameChanged, ThreadOption.UIThread, false);
            _eventAggregator.GetEvent<EvderiaAccountLogout>().Subscribe(OnLogout, ThreadOption.UIThread, false);

            _onlineUrls = onlineUrls;
        }

        #endregion // Construction


        /// <summary>
        /// The shared sign-out command can change state without this class knowing, so the button's
        /// enabled state is re-queried here.
        /// </summary>
        protected override void RaiseCommandsCanExecute()
        {
            SignOutCommand.RaiseCanExecuteChanged();
        }

        #region Private...

        private void SignOutExecute()
        {
            // The analytics event is sent only after sign-out returns, so it is skipped if Execute
            // throws.
            _commonFileCommands.AccountSignOut.Execute();
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_Logout_click);
        }

        private bool SignOutCanExecute()
        {
            return _commonFileCommands.AccountSignOut.CanExecute();
        }

        private void UserNameExecute()
        {
            // The distinct analytics event is what tells a welcome-name click apart from a Quick
            // Access click.
            UrlManager.OpenUrl(_onlineUrls.MenuAccountQuickAccess);
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_welcomeQuickAccess_click);
        }

        private void QuickAccessExecute()
        {
            UrlManager.OpenUrl(_onlineUrls.MenuAccountQuickAccess);
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_QuickAccess_click);
        }

        private void MySoftwareExecute()
        {
            UrlManager.OpenUrl(_onlineUrls.MenuAccountMySoftware);
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_MySoftware_click);
        }

        private void MySettingsExecute()
        {
            UrlManager.OpenUrl(_onlineUrls.MenuAccountMySettings);
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_MySettings_click);
        }

        private void ContactEvderiaExecute()
        {
            UrlManager.OpenUrl(_onlineUrls.MenuAccountContactEvderia);
            Analytics.Send(AnalyticsEventsEnum.Top_FrontAppScreen_AccountTopMenu_ContactEvderia_click);
        }

        private void OnUserNameChanged(string userName)
        {
            UserName = userName;
            // Null or "" gives false, and "user1" gives true, so a blank name also counts as
            // logged out.
            IsUserLoggedIn = !string.IsNullOrEmpty(UserName);
        }

        private void OnLogout()
        {
            // UserName is left as it was; the next UserNameChanged event resets both properties.
            IsUserLoggedIn = false;
        }

        #endregion // Private...

    }
}
