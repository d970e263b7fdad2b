/*
 * Backs the View menu. Its panel, zoom and tool commands come from shared mediator command
 * managers, and its header strings come from a ViewMenuModel. RaiseCommandsCanExecute copies the
 * headers over, works out the enabled state of the presets and photo actions items, and refreshes
 * CanExecute on every command. The raw/jpg pair display options and background colours appear as
 * checkable MenuItem collections, and the check marks follow change events. The container has to
 * be set before the raw/jpg options can be built, and Dispose releases the subscription those
 * options create.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Events;
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.Abstract;
using Common.Localizer.Helpers;
using Common.Settings;
using Common.Settings.PersistedEntities;
using Sydalin.DAM.Core.Containers;
using Sydalin.DAM.Core.Logics.Models;
using Sydalin.DAM.Core.Mediators;
using Sydalin.DAM.Core.Settings;
using Sydalin.DAM.Infrastructure.Enums;
using Sydalin.DAM.TopMenu.Factories;
using Sydalin.DAM.TopMenu.Models;
using Prism.Commands;
using Prism.Events;
using Unity;

#endregion

namespace Sydalin.DAM.TopMenu.ViewModels
{
    /// <summary>
    /// View top menu item view model
    /// </summary>
    public class ViewMenuViewModel : MenuViewModelBase, IDisposable
    {
        #region Private members

        /// <summary>
        /// Supplies the header text for the panel items; it is read each time
        /// RaiseCommandsCanExecute runs.
        /// </summary>
        private readonly ViewMenuModel _model;
        private ContentCommandManager _contentCommands;
        private PanelsVisibiltyCommandManager _panelsVisibilityCommands;
        private ToolsCommandManager _toolsCommandManager;
        private RawJpgPairCommandManager _rawJpgPairCommands;

        /// <summary>
        /// Rebuilt each time SetContainer runs; each item's CommandParameter holds a
        /// RawJpgPairDisplayOptions value.
        /// </summary>
        private ObservableCollection<MenuItem> _rawJpgPairDisplayOptions;
        private ObservableCollection<MenuItem> _backgroundColors;

        private string _layersPanelItemMenuHeader;
        private string _histogramPanelItemMenuHeader;
        private string _clippingItemMenuHeader;
        private string _looksItemMenuHeader;
        private string _filmstripHeader;
        private string _photoActionsHeader;
        private string _libraryHeader;
        private string _editHeader;
        private string _infoHeader;
        private string _allToolbarsHeader;
        private bool _isPhotoActionsPanelMenuItemEnabled;
        private bool _isPresetsPanelMenuItemEnabled;
        /// <summary>
        /// Kept so that Dispose can release the option-changed subscription made in
        /// InitRawJpgOptions.
        /// </summary>
        private IEventSubscription _rawJpgPairDisplayOptionChangedSubscription;
        private bool disposedValue;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiating view menu model class and initial calls for view menu`s operations
        /// </summary>
        public ViewMenuViewModel(IDAMSettings damSettings, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _model = new ViewMenuModel(_eventAggregator, damSettings);

            Init();
        }

        #endregion

        #region Public Properties

        public ObservableCollection<MenuItem> RawJpgPairDisplayOptions
        {
            get => _rawJpgPairDisplayOptions;
            set
            {
                _rawJpgPairDisplayOptions = value;
                RaisePropertyChanged("RawJpgPairDisplayOptions");
            }
        }

        /// <summary>
        /// Built lazily on first read, so it uses the selected colour at that moment and
        /// ChangeBackgroundCommand must already be resolved.
        /// </summary>
        public ObservableCollection<MenuItem> BackgroundColors => 
            _backgroundColors ?? (_backgroundColors = new ObservableCollection<MenuItem>(GetBackgroundColors()));

        /// <summary>
        /// The comparison with true turns a null from a missing container or node manager into
        /// false.
        /// </summary>
        private bool IsTrash => _container?.NodeManager?.NodeNavigator.IsCurrentNodeTrash == true;

        public string ClippingItemMenuHeader
        {
            get => _clippingItemMenuHeader;
            set
            {
                // Equal values return early, so PropertyChanged only fires for real header changes
                // when RaiseCommandsCanExecute copies every header over; the header setters below
                // work the same way.
                if (_clippingItemMenuHeader == value) return;

                _clippingItemMenuHeader = value;
                RaisePropertyChanged("ClippingItemMenuHeader");
            }
        }

        public string HistogramPanelItemMenuHeader
        {
            get => _histogramPanelItemMenuHeader;
            set
            {
                if (_histogramPanelItemMenuHeader == value) return;

                _histogramPanelItemMenuHeader = value;
                RaisePropertyChanged("HistogramPanelItemMenuHeader");
            }
        }

        public string LayersPanelItemMenuHeader
        {
            get => _layersPanelItemMenuHeader;
            set
            {
                if (_layersPanelItemMenuHeader == value) return;

                _layersPanelItemMenuHeader = value;
                RaisePropertyChanged("LayersPanelItemMenuHeader");
            }
        }

        public string LooksItemMenuHeader
        {
            get => _looksItemMenuHeader;
            set
            {
                if (_looksItemMenuHeader == value) return;

                _looksItemMenuHeader = value;
                RaisePropertyChanged("LooksItemMenuHeader");
            }
        }

        public string FilmstripHeader
        {
            get => _filmstripHeader;
            set
            {
                if (_filmstripHeader == value) return;

                _filmstripHeader = value;
                RaisePropertyChanged("FilmstripHeader");
            }
        }

        public string PhotoActionsHeader
        {
            get => _photoActionsHeader;
            set
            {
                if (_photoActionsHeader == value) return;

                _photoActionsHeader = value;
                RaisePropertyChanged("PhotoActionsHeader");
            }
        }

        public string LibraryHeader
        {
            get => _libraryHeader;
            set
            {
                if (_libraryHeader == value) return;

                _libraryHeader = value;
                RaisePropertyChanged("LibraryHeader");
            }
        }

        public string EditHeader
        {
            get => _editHeader;
            set
            {
                if (_editHeader == value) return;

                _editHeader = value;
                RaisePropertyChanged("EditHeader");
            }
        }

        public string InfoHeader
        {
            get => _infoHeader;
            set
            {
                if (_infoHeader == value) return;

                _infoHeader = value;
                RaisePropertyChanged("InfoHeader");
            }
        }

        public string AllToolbarsHeader
        {
            get => _allToolbarsHeader;
            set
            {
                if (_allToolbarsHeader == value) return;

                _allToolbarsHeader = value;
                RaisePropertyChanged("AllToolbarsHeader");
            }
        }

        public bool IsPhotoActionsPanelMenuItemEnabled
        {
            get => _isPhotoActionsPanelMenuItemEnabled;
            set
            {
                // PropertyChanged is raised only when the flag really changes.
                if (_isPhotoActionsPanelMenuItemEnabled != value)
                {
                    _isPhotoActionsPanelMenuItemEnabled = value;
                    RaisePropertyChanged("IsPhotoActionsPanelMenuItemEnabled");
                }
            }
        }

        public bool IsPresetsPanelMenuItemEnabled
        {
            get => _isPresetsPanelMenuItemEnabled;
            set
            {
                if (_isPresetsPanelMenuItemEnabled != value)
                {
                    _isPresetsPanelMenuItemEnabled = value;
                    RaisePropertyChanged("IsPresetsPanelMenuItemEnabled");
                }
            }
        }

        /// <summary>
        /// Each command property reads its command manager on every access, so InitCommands must
        /// have run before any of them is read.
        /// </summary>
        public DelegateCommand LibraryCommand =>
            _panelsVisibilityCommands.LibraryPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand EditCommand =>
            _panelsVisibilityCommands.EditPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand InfoCommand => _panelsVisibilityCommands.InfoPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand PhotoActionsCommand =>
            _panelsVisibilityCommands.ImageAttributesPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand FilmstripCommand => _panelsVisibilityCommands.LeftPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand LooksPanelCommand => 
            _panelsVisibilityCommands.PresetsPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand FitToScreenCommand => _contentCommands.FitToScreen.ToDelegateCommand();

        public DelegateCommand Zoom100Command => _contentCommands.Zoom100.ToDelegateCommand();

        public DelegateCommand ZoomInCommand => _contentCommands.ZoomIn.ToDelegateCommand();

        public DelegateCommand ZoomOutCommand => _contentCommands.ZoomOut.ToDelegateCommand();

        public DelegateCommand CompareCommand => _contentCommands.Compare.ToDelegateCommand();

        public DelegateCommand LayersCommand =>
            _panelsVisibilityCommands.LayersPanelVisibilityChange.ToDelegateCommand();

        public DelegateCommand HistogramCommand =>
            _panelsVisibilityCommands.HistoharmPanelVisibilityChange.
                ToDelegateCommand();

        public DelegateCommand ShowClippingCommand =>  _toolsCommandManager.ShowHideClipping.ToDelegateCommand();

        public DelegateCommand AllToolbarsCommand =>
            _panelsVisibilityCommands.PanelsVisibilityChange.ToDelegateCommand();

        public DelegateCommand<SolidColorBrush> ChangeBackgroundCommand =>
            _panelsVisibilityCommands.ChangeBackground.ToDelegateCommand();

        public DelegateCommand<RawJpgPairDisplayOptions?> SetRawJpgPairDisplayOptionCommand =>
            _rawJpgPairCommands.SetRawJpgPairDisplayOption.ToDelegateCommand();

        #endregion

        #region Public methods

        /// <summary>
        /// The base call has to come first, because InitRawJpgOptions reads
        /// _container.RawJpgPairManager.
        /// </summary>
        public override void SetContainer(DAMContainer container)
        {
            base.SetContainer(container);
            InitRawJpgOptions();
        }

        #endregion

        #region Protected methods

        protected override void RaiseCommandsCanExecute()
        {
            // Both items are enabled only when the current node is not the trash and
            // ViewMenuEnable is true; for example, in the trash both are false whatever
            // ViewMenuEnable says.
            IsPresetsPanelMenuItemEnabled = !IsTrash && ViewMenuEnable;
            IsPhotoActionsPanelMenuItemEnabled = !IsTrash && ViewMenuEnable;

            LooksItemMenuHeader = _model.LooksHeader;
            ClippingItemMenuHeader = _model.ClippingHeader;
            HistogramPanelItemMenuHeader = _model.HistogramHeader;
            LayersPanelItemMenuHeader = _model.LayersHeader;
            PhotoActionsHeader = _model.PhotoActionsHeader;
            FilmstripHeader = _model.FilmstripHeader;
            LibraryHeader = _model.LibraryHeader;
            EditHeader = _model.EditHeader;
            InfoHeader = _model.InfoHeader;
            AllToolbarsHeader = _model.AllToolbarsHeader;

            // CanExecuteChanged is raised on all seventeen commands so the bound menu items can
            // re-query whether they can run.
            LibraryCommand.RaiseCanExecuteChanged();
            EditCommand.RaiseCanExecuteChanged();
            InfoCommand.RaiseCanExecuteChanged();
            PhotoActionsCommand.RaiseCanExecuteChanged();
            FilmstripCommand.RaiseCanExecuteChanged();
            FitToScreenCommand.RaiseCanExecuteChanged();
            Zoom100Command.RaiseCanExecuteChanged();
            ZoomInCommand.RaiseCanExecuteChanged();
            ZoomOutCommand.RaiseCanExecuteChanged();
            CompareCommand.RaiseCanExecuteChanged();
            LayersCommand.RaiseCanExecuteChanged();
            HistogramCommand.RaiseCanExecuteChanged();
            ShowClippingCommand.RaiseCanExecuteChanged();
            LooksPanelCommand.RaiseCanExecuteChanged();
            ChangeBackgroundCommand.RaiseCanExecuteChanged();
            AllToolbarsCommand.RaiseCanExecuteChanged();
            SetRawJpgPairDisplayOptionCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Takes the content, panel and tool command managers from the common mediator container
        /// and the raw/jpg pair commands from the DAM mediator container.
        /// </summary>
        private void InitCommands()
        {
            _contentCommands = _commonMediatorContainer.ContentCommands;
            _panelsVisibilityCommands = _commonMediatorContainer.PanelsVisibilityCommands;
            _toolsCommandManager = _commonMediatorContainer.ToolsCommands;
            _rawJpgPairCommands = _damMediatorContainer.RawJpgPairCommands;
        }

        /// <summary>
        /// Runs from the constructor: the commands are resolved first, and then the background
        /// change subscription is made.
        /// </summary>
        private void Init()
        {
            InitCommands();

            _eventAggregator
                .GetEvent<BackgroundColorChangedEvent>()
                .Subscribe(OnBackgroundColorChanged, ThreadOption.UIThread, false);
        }

        /// <summary>
        /// Builds one menu item per option through the factory, with the container's current option
        /// passed in so the factory can mark it, and then subscribes to later option changes.
        /// </summary>
        private void InitRawJpgOptions()
        {
            var currentOption = _container.RawJpgPairManager.RawJpgPairDisplayOption;
            var options = RawJpgPairDisplayOptionsFactory.GetRawJpgPairDisplayOptions(
                SetRawJpgPairDisplayOptionCommand, currentOption);
            RawJpgPairDisplayOptions = new ObservableCollection<MenuItem>(options);

            var rawJpgPairEvents = IOContainer.Instance.Resolve<IEventMediatorContainer>().GetEvents<RawJpgPairEventsGroup>();
            _rawJpgPairDisplayOptionChangedSubscription =
                rawJpgPairEvents.RawJpgPairDisplayOptionChanged.Subscribe(OnRawJpgPairDisplayOptionChanged);
        }

        private void OnRawJpgPairDisplayOptionChanged(RawJpgPairDisplayOptions option)
        {
            foreach (var item in RawJpgPairDisplayOptions)
            {
                // The option that matches is checked and all the others are cleared; the cast
                // needs CommandParameter to hold a RawJpgPairDisplayOptions value.
                item.IsChecked = option == (RawJpgPairDisplayOptions)item.CommandParameter;
            }
        }

        private List<MenuItem> GetBackgroundColors()
        {
            var items = new List<MenuItem>();
            var backgroundColorsList = new BackgroundColorList(null);

            foreach (var item in backgroundColorsList)
            {
                item.Name.Translate();
            }

            var selectedColor = CommonSettings.Instance.GetSelectedBackgroundColor();
            // Each colour gets an item that sends its brush to ChangeBackgroundCommand; the check
            // mark compares the Color values, not the brush instances, so an item is checked
            // whenever its colour equals the selected one.
            foreach (var item in backgroundColorsList)
            {
                items.Add(new MenuItem
                {
                    Header = item.Name.Translate(),
                    IsChecked = item.Color.Color == selectedColor.Color,
                    Command = ChangeBackgroundCommand,
                    CommandParameter = item.Color
                });
            }

            return items;
        }

        /// <summary>
        /// Reading BackgroundColors builds the list if it does not exist yet. The new brush's
        /// colour is then compared with each item's brush colour, so exactly the items of that
        /// colour end up checked.
        /// </summary>
        private void OnBackgroundColorChanged(SolidColorBrush background)
        {
            foreach (var item in BackgroundColors)
            {
                item.IsChecked = background.Color == ((SolidColorBrush)item.CommandParameter).Color;
            }
        }

        #endregion

        #region IDisposable Support
        
        /// <summary>
        /// The finalizer goes through the same Dispose path, so the subscription is released even
        /// when Dispose is never called.
        /// </summary>
        ~ViewMenuViewModel()
        {
            Dispose();
        }

        public void Dispose()
        {
            // disposedValue makes repeated calls do nothing; SuppressFinalize stops the finalizer
            // from running again after an explicit Dispose.
            if (!disposedValue)
            {
                _rawJpgPairDisplayOptionChangedSubscription?.Dispose();
                disposedValue = true;
                GC.SuppressFinalize(this);
            }
        }
        #endregion
    }
}
