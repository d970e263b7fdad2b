/*
 * Builds the top menu bar out of seven menu view models and keeps one flag, TopMenuEnabled, that
 * turns the whole bar off while progress is shown. The file menu comes in through the constructor,
 * and Init creates the other six with the shared event aggregator; only the view menu also gets
 * the settings. Both SetContainer and SetContentDisabled go to all seven menus in the same order.
 * ShowProgress and HideProgress events turn the flag off and back on.
 */
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Events.UIEvents;
using Common.MVVM;
using Sydalin.DAM.Core.Containers;
using Sydalin.DAM.Core.Settings;
using Prism.Events;

namespace Sydalin.DAM.TopMenu.ViewModels
{
    public class TopMenuViewModel : ObservableItem
    {
        #region Private members

        private readonly IDAMSettings _damSettings;
        private IEventAggregator _eventAggregator;
        private bool _topMenuEnabled;

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool TopMenuEnabled
        {
            get => _topMenuEnabled;
            set
            {
                _topMenuEnabled = value;
                RaisePropertyChanged(nameof(TopMenuEnabled));
            }
        }

        /// <summary>
        /// The same flag goes to all seven menus, and each menu's SetOnboardingState decides what
        /// it means there.
        /// </summary>
        public void SetContentDisabled(bool state)
        {
            FileMenuViewModel.SetOnboardingState(state);
            ImageMenuViewModel.SetOnboardingState(state);
            EditMenuViewModel.SetOnboardingState(state);
            ViewMenuViewModel.SetOnboardingState(state);
            LibraryMenuViewModel.SetOnboardingState(state);
            WindowMenuViewModel.SetOnboardingState(state);
            HelpMenuViewModel.SetOnboardingState(state);
        }

        #endregion

        #region Constructor

        public TopMenuViewModel(
            FileMenuViewModel fileMenuViewModel, 
            IDAMSettings damSettings,
            IEventAggregator eventAggregator)
        {
            // This must come before Init, because Init passes _damSettings to the
            // ViewMenuViewModel constructor; with the order reversed that menu would get null
            // settings.
            _damSettings = damSettings;

            Init(fileMenuViewModel, eventAggregator);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Every menu gets the same container; ViewMenuViewModel also rebuilds its raw/jpg pair
        /// options on this call.
        /// </summary>
        public void SetContainer(DAMContainer container)
        {
            FileMenuViewModel.SetContainer(container);
            ImageMenuViewModel.SetContainer(container);
            EditMenuViewModel.SetContainer(container);
            ViewMenuViewModel.SetContainer(container);
            LibraryMenuViewModel.SetContainer(container);
            WindowMenuViewModel.SetContainer(container);
            HelpMenuViewModel.SetContainer(container);
        }

        #endregion

        #region Public Properties

        public MenuViewModelBase FileMenuViewModel { get; set; }
        public MenuViewModelBase ImageMenuViewModel { get; set; }
        public MenuViewModelBase EditMenuViewModel { get; set; }
        public MenuViewModelBase ViewMenuViewModel { get; set; }
        public MenuViewModelBase LibraryMenuViewModel { get; set; }
        public MenuViewModelBase WindowMenuViewModel { get; set; }
        /// <summary>
        /// This one is typed as HelpMenuViewModel and the others as MenuViewModelBase, so bindings
        /// can reach members that only HelpMenuViewModel declares.
        /// </summary>
        public HelpMenuViewModel HelpMenuViewModel { get; set; }

        #endregion

        #region Private methods

        private void Init(FileMenuViewModel fileMenuViewModel, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // A ShowProgress event disables the bar and a HideProgress event enables it again; the
            // subscriptions last as long as the aggregator holds them.
            _eventAggregator.GetEvent<ShowProgress>().Subscribe(OnShowProgress);
            _eventAggregator.GetEvent<HideProgress>().Subscribe(OnHideProgress);

            FileMenuViewModel = fileMenuViewModel;
            ImageMenuViewModel = new ImageMenuViewModel(eventAggregator);
            EditMenuViewModel = new EditMenuViewModel(eventAggregator);
            ViewMenuViewModel = new ViewMenuViewModel(_damSettings, eventAggregator);
            LibraryMenuViewModel = new LibraryMenuViewModel(eventAggregator);
            WindowMenuViewModel = new WindowMenuViewModel(eventAggregator);
            HelpMenuViewModel = new HelpMenuViewModel(eventAggregator);

            // The bar starts enabled until the first ShowProgress event arrives.
            TopMenuEnabled = true;
        }

        /// <summary>
        /// The ProgressInfo payload is ignored; any progress event disables the bar.
        /// </summary>
        private void OnShowProgress(ProgressInfo obj)
        {
            TopMenuEnabled = false;
        }

        private void OnHideProgress()
        {
            TopMenuEnabled = true;
        }

        #endregion

    }
}
