/*
 * Holds the state that every top menu shares: mediator containers, the catalog container, the
 * onboarding flag, plugin mode, purchase visibility and eight per-menu enable flags. The
 * constructor fetches the mediator containers, subscribes to navigation, trial, import and
 * search-dialog events on the UI thread, and starts with every menu disabled. Import start,
 * library navigation and a shown search dialog switch all menus off together. Import finish and a
 * trial change switch them back on unless onboarding, and a hidden search dialog always does.
 * Subclasses supply RaiseCommandsCanExecute, which MenuSelectedCommand runs.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    #region Using Directives

    using Common.BatchProcessing.Models;
    using Common.Core;
    using Common.Infrastructure.Enums;
    using Common.Infrastructure.Events.LicenseEvents;
    using Common.Infrastructure.Events.Navigation;
    using Common.Infrastructure.Events.UIEvents;
    using Common.Infrastructure.Mediators;
    using Common.Infrastructure.Mediators.Abstract;
    using Common.MVVM;
    using Common.Plugin;
    using Sydalin.DAM.Core.Containers;
    using Sydalin.DAM.Core.DAMEvents;
    using Sydalin.DAM.Core.Mediators;
    using Sydalin.DAM.Core.Settings;
    using Prism.Commands;
    using Prism.Events;

    #endregion

    /// <summary>
    /// A menu view model base definition.
    /// </summary>
    public abstract class MenuViewModelBase : ObservableItem
    {
        #region Property

        /// <summary>
        /// Assigned by SetContainer and null until then; ImageMenuViewModel reads it through
        /// null-conditional access.
        /// </summary>
        protected DAMContainer _container;
        protected IEventAggregator _eventAggregator;
        protected IDAMCommandMediatorContainer _damMediatorContainer;
        protected ICommonCommandMediatorContainer _commonMediatorContainer;
        /// <summary>
        /// Set through SetOnboardingState. While it is true, trial changes and import completion
        /// leave the menus' enable state unchanged.
        /// </summary>
        protected bool _isOnboarding;
        private bool _fileMenuEnable;
        private bool _imageMenuEnable;
        private bool _editMenuEnable;
        private bool _viewMenuEnable;
        private bool _libraryMenuEnable;
        private bool _windowMenuEnable;
        private bool _helpMenuEnable;
        private bool _isPluginMode;
        private bool _purchaseVisible;
        private bool _pluginsMenuEnable;

        /// <summary>
        /// A new command is built on each read, and executing it runs the subclass's
        /// RaiseCommandsCanExecute.
        /// </summary>
        public DelegateCommand MenuSelectedCommand => new DelegateCommand(RaiseCommandsCanExecute);

        /// <summary>
        /// Read once from PluginHelper during Init; nothing in this class updates it afterwards.
        /// </summary>
        public bool IsPluginMode
        {
            get => _isPluginMode;
            set
            {
                if (_isPluginMode != value)
                {
                    _isPluginMode = value;
                    RaisePropertyChanged(nameof(IsPluginMode));
                }
            }
        }

        /// <summary>
        /// SetMenuState does not change it; the file-menu subclasses set it on trial changes.
        /// </summary>
        public bool PurchaseVisible
        {
            get => _purchaseVisible;
            set
            {
                if (_purchaseVisible != value)
                {
                    _purchaseVisible = value;
                    RaisePropertyChanged(nameof(PurchaseVisible));
                }
            }
        }

        /// <summary>
        /// Like every enable flag below, this setter raises PropertyChanged only on an actual
        /// change, so SetMenuState can assign all flags repeatedly without extra notifications.
        /// </summary>
        public bool PluginsMenuEnable
        {
            get => _pluginsMenuEnable;
            set
            {
                if (_pluginsMenuEnable != value)
                {
                    _pluginsMenuEnable = value;
                    RaisePropertyChanged(nameof(PluginsMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the FileMenuEnable.
        /// </summary>
        public bool FileMenuEnable
        {
            get => _fileMenuEnable;
            set
            {
                if (_fileMenuEnable != value)
                {
                    _fileMenuEnable = value;
                    RaisePropertyChanged(nameof(FileMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the ImageMenuEnable.
        /// </summary>
        public bool ImageMenuEnable
        {
            get => _imageMenuEnable;
            set
            {
                if (_imageMenuEnable != value)
                {
                    _imageMenuEnable = value;
                    RaisePropertyChanged(nameof(ImageMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the EditMenuEnable.
        /// </summary>
        public bool EditMenuEnable
        {
            get => _editMenuEnable;
            set
            {
                if (_editMenuEnable != value)
                {
                    _editMenuEnable = value;
                    RaisePropertyChanged(nameof(EditMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the ViewMenuEnable.
        /// </summary>
        public bool ViewMenuEnable
        {
            get => _viewMenuEnable;
            set
            {
                if (_viewMenuEnable != value)
                {
                    _viewMenuEnable = value;
                    RaisePropertyChanged(nameof(ViewMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the LibraryMenuEnable.
        /// </summary>
        public bool LibraryMenuEnable
        {
            get => _libraryMenuEnable;
            set
            {
                if (_libraryMenuEnable != value)
                {
                    _libraryMenuEnable = value;
                    RaisePropertyChanged(nameof(LibraryMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the WindowMenuEnable.
        /// </summary>
        public bool WindowMenuEnable
        {
            get => _windowMenuEnable;
            set
            {
                if (_windowMenuEnable != value)
                {
                    _windowMenuEnable = value;
                    RaisePropertyChanged(nameof(WindowMenuEnable));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the HelpMenuEnable.
        /// </summary>
        public bool HelpMenuEnable
        {
            get => _helpMenuEnable;
            set
            {
                if (_helpMenuEnable != value)
                {
                    _helpMenuEnable = value;
                    RaisePropertyChanged(nameof(HelpMenuEnable));
                }
            }
        }

        #endregion

        #region ~

        /// <summary>
        /// Creates a new instance of the MenuViewModelBase.
        /// </summary>
        protected MenuViewModelBase(IEventAggregator eventAggregator)
        {
            // Everything in Init finishes before any subclass constructor body runs, so subclasses
            // can use the mediator containers and _eventAggregator in their own initialisation.
            Init(eventAggregator);
        }

        #endregion

        #region ~Overridens

        /// <summary>
        /// Only stores the flag and does not enable or disable any menu here. The new value takes
        /// effect at the next trial change or import finish.
        /// </summary>
        public void SetOnboardingState(bool state)
        {
            _isOnboarding = state;
        }

        /// <summary>
        /// Virtual so subclasses can react to a new container; the base version only stores the
        /// reference.
        /// </summary>
        public virtual void SetContainer(DAMContainer container)
        {
            _container = container;
        }

        protected abstract void RaiseCommandsCanExecute();

        #endregion
        #region ~Implementation

        /// <summary>
        /// Method init.
        /// </summary>
        private void Init(IEventAggregator eventAggregator)
        {
            // Subclass InitCommands methods dereference these containers, so the mediators must be
            // registered with the singleton before any menu view model is built.
            _damMediatorContainer = CommandMediatorContainer.Instance.GetMediator<IDAMCommandMediatorContainer>();
            _commonMediatorContainer = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
            _eventAggregator = eventAggregator;
            // ThreadOption.UIThread runs each handler on the UI thread, where the setters raise
            // PropertyChanged. The trial and import-start subscriptions pass true for
            // keepSubscriberReferenceAlive, so the aggregator holds strong references for those
            // two; the other subscriptions are weak.
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModule, ThreadOption.UIThread);
            _eventAggregator.GetEvent<TrialChanged>().Subscribe(OnTrialChanged, ThreadOption.UIThread, true);
            _eventAggregator.GetEvent<StartImportFolder>().Subscribe(OnStartImportFolder, ThreadOption.UIThread, true);
            _eventAggregator.GetEvent<FinishImportFolder>().Subscribe(OnFinishImportFolder, ThreadOption.UIThread);
            _eventAggregator.GetEvent<SearchDialogVisibilityChanged>().Subscribe(OnSearchDialogVisibilityChanged, ThreadOption.UIThread);
            IsPluginMode = PluginHelper.Instance.IsPluginMode;
            // Menus start disabled. They come on only after a trial change or import finish
            // outside onboarding, or when the search dialog reports hidden.
            SetMenuState(false);
        }

        /// <summary>
        /// Example: true (dialog shown) disables all eight menus and false enables them. The
        /// onboarding flag is not consulted.
        /// </summary>
        private void OnSearchDialogVisibilityChanged(bool isSearchDialogVisible)
        {
            SetMenuState(!isSearchDialogVisible);
        }

        /// <summary>
        /// Changes only the eight enable flags; IsPluginMode and PurchaseVisible are left as they
        /// are.
        /// </summary>
        private void SetMenuState(bool state)
        {
            FileMenuEnable = state;
            ImageMenuEnable = state;
            EditMenuEnable = state;
            ViewMenuEnable = state;
            LibraryMenuEnable = state;
            WindowMenuEnable = state;
            PluginsMenuEnable = state;
            HelpMenuEnable = state;
        }

        /// <summary>
        /// Import start disabled the menus, and this restores them unless onboarding is active, in
        /// which case they stay as they are.
        /// </summary>
        private void OnFinishImportFolder()
        {
            if (_isOnboarding == false)
            {
                SetMenuState(true);
            }
        }

        /// <summary>
        /// Subclasses override this and call the base version first, then adjust purchase
        /// visibility.
        /// </summary>
        protected virtual void OnTrialChanged()
        {
            if (_isOnboarding == false)
            {
                SetMenuState(true);
            }
        }

        private void OnStartImportFolder()
        {
            SetMenuState(false);
        }

        /// <summary>
        /// Only the Library destination disables the menus. Any other value leaves the current
        /// state untouched, and nothing here re-enables them.
        /// </summary>
        protected virtual void OnNavigationToModule(NavigationToViewEnum navigationToViewMode)
        {
            if (navigationToViewMode == NavigationToViewEnum.Library)
            {
                SetMenuState(false);
            }
        }

        #endregion
    }
}
