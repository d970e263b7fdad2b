#region

using Sydalin.DAM.Core.Settings;
using Prism.Events;
using System;
using Common.Infrastructure.Events;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Common.Infrastructure.Events.UIEvents;
using Common.Plugin;
using Common.Infrastructure.Enums;
using Common.Localizer.Helpers;

#endregion

namespace Sydalin.DAM.TopMenu.Models
{
    /// <summary>
    ///     View menu model.
    /// </summary>
    internal class ViewMenuModel
    {
        #region data_members

        /// <summary>
        /// Only subscribes and reads through this aggregator; the model never publishes events of
        /// its own.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Library, edit and info flags start true in Init and are later set so at most one is
        /// true, or all false while the right panel is hidden.
        /// </summary>
        private bool _isLibraryVisible;
        private bool _isEditVisible;
        private bool _isInfoVisible;
        /// <summary>
        /// Set only by navigation events; while true the all-toolbars caption shows as visible if
        /// the right panel is visible, whatever the filmstrip and looks flags say.
        /// </summary>
        private bool _isGalleryMode;
        /// <summary>
        /// Read once in Init; in plugin mode the filmstrip flag no longer counts toward the
        /// all-toolbars caption.
        /// </summary>
        private bool _isPluginMode;
        private bool _isHistogramVisible;

        //View menu commands headers text
        private readonly string _showLibrary = TranslatorExtension.Translate("Show Library");
        /// <summary>
        /// Each caption pair is translated once at construction, so a language change afterwards
        /// does not reach these headers.
        /// </summary>
        private readonly string _hideLibrary = TranslatorExtension.Translate("Hide Library");

        private readonly string _showEdit = TranslatorExtension.Translate("Show Edit");
        private readonly string _hideEdit = TranslatorExtension.Translate("Hide Edit");

        private readonly string _showInfo = TranslatorExtension.Translate("Show Info");
        private readonly string _hideInfo = TranslatorExtension.Translate("Hide Info");

        private readonly string _showLayersPanel = TranslatorExtension.Translate("Show Layers");
        private readonly string _hideLayersPanel = TranslatorExtension.Translate("Hide Layers");

        private readonly string _showHistogramPanel = TranslatorExtension.Translate("Show Histogram");
        private readonly string _hideHistogramPanel = TranslatorExtension.Translate("Hide Histogram");

        private readonly string _showClippingPanel = TranslatorExtension.Translate("Show Clipping");
        private readonly string _hideClippingPanel = TranslatorExtension.Translate("Hide Clipping");

        private readonly string _showPresetsPanel = TranslatorExtension.Translate("Show Looks Panel");
        private readonly string _hidePresetsPanel = TranslatorExtension.Translate("Hide Looks Panel");

        private readonly string _showFilmstrip = TranslatorExtension.Translate("Show Filmstrip");
        private readonly string _hideFilmstrip = TranslatorExtension.Translate("Hide Filmstrip");

        private readonly string _showPhotoActions = TranslatorExtension.Translate("Show Photo Actions Panel");
        private readonly string _hidePhotoActions = TranslatorExtension.Translate("Hide Photo Actions Panel");

        private readonly string _showAllToolbars = TranslatorExtension.Translate("Show All Toolbars");
        private readonly string _hideAllToolbars = TranslatorExtension.Translate("Hide All Toolbars");

        /// <summary>
        ///     Looks panel visibility flag.
        /// </summary>
        private bool _isLooksVisible = true;

        /// <summary>
        ///     Clipping panel visibility flag.
        /// </summary>
        private bool _isClippingVisible = true;

        /// <summary>
        ///     Layers panel visibility flag.
        /// </summary>
        private bool _isLayersVisible = true;

        /// <summary>
        ///     Filmstrip panel visibility flag.
        /// </summary>
        private bool _isFilmstripVisible = true;

        /// <summary>
        ///     Photo actions panel visibility flag.
        /// </summary>
        private bool _isPhotoActionsVisible = true;

        /// <summary>
        ///     All Toolbars panel visibility flag.
        /// </summary>
        private bool _isAllToolbarsVisible = true;

        /// <summary>
        ///     Right Panel interface visibility flag.
        /// </summary>
        private bool _isRightPanelVisible = true;

        #endregion

        #region constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ViewMenuModel" /> class.
        /// </summary>
        /// <param name="eventAggregator">event aggregator.</param>
        /// <param name="damSettings">The dam settings.</param>
        internal ViewMenuModel(IEventAggregator eventAggregator, IDAMSettings damSettings)
        {
            // The histogram flag alone is seeded from settings; every other panel flag starts from
            // a fixed default until its first event arrives.
            _isHistogramVisible = damSettings.IsHistogramVisible;
            _eventAggregator = eventAggregator;

            // Subscriptions are made here and never removed, so the aggregator's handling of
            // subscriber references decides how long this model stays subscribed.
            Init();
        }

        #endregion

        #region properties

        /// <summary>
        ///     Gets the Looks header.
        /// </summary>
        internal string LooksHeader => !_isLooksVisible ? _showPresetsPanel : _hidePresetsPanel;

        /// <summary>
        ///     Gets the clipping header.
        /// </summary>
        internal string ClippingHeader => !_isClippingVisible ? _showClippingPanel : _hideClippingPanel;

        /// <summary>
        ///     Gets the histogram header.
        /// </summary>
        internal string HistogramHeader => !_isHistogramVisible ? _showHistogramPanel : _hideHistogramPanel;

        /// <summary>
        ///     Gets the layers header.
        /// </summary>
        internal string LayersHeader => !_isLayersVisible ? _showLayersPanel : _hideLayersPanel;

        /// <summary>
        ///     Gets the photo actions header.
        /// </summary>
        internal string PhotoActionsHeader => !_isPhotoActionsVisible ? _showPhotoActions : _hidePhotoActions;

        /// <summary>
        ///     Gets the filmstrip header.
        /// </summary>
        internal string FilmstripHeader => !_isFilmstripVisible ? _showFilmstrip : _hideFilmstrip;

        /// <summary>
        ///     Gets the library header.
        /// </summary>
        internal string LibraryHeader => !_isLibraryVisible ? _showLibrary : _hideLibrary;

        /// <summary>
        ///     Gets the edit header.
        /// </summary>
        internal string EditHeader => !_isEditVisible ? _showEdit : _hideEdit;

        /// <summary>
        ///     Gets the info header.
        /// </summary>
        internal string InfoHeader => !_isInfoVisible ? _showInfo : _hideInfo;

        /// <summary>
        ///     Gets the All Toolbars header.
        /// </summary>
        internal string AllToolbarsHeader => !_isAllToolbarsVisible ? _showAllToolbars : _hideAllToolbars;

        #endregion

        #region methods

        /// <summary>
        ///     Subscribes to the visibility and navigation events.
        /// </summary>
        private void Init()
        {
            // Every handler runs on the UI thread, so the flags are only written there and the
            // header getters read them without locking.
            _eventAggregator.GetEvent<LayersVisibilityChangedEvent>().Subscribe(OnLayersVisibilityChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<HistogramVisibilityChangedEvent>().Subscribe(OnHistogramVisibilityChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ClippingVisibilityChangedEvent>().Subscribe(OnClippingVisibilityChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<PresetsPanelVisibilityChanged>().Subscribe(OnPresetsPanelVisibilityChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<LeftPanelVisibilityChanged>().Subscribe(OnLeftPanelVisibilityChanged, ThreadOption.UIThread);

            _eventAggregator.GetEvent<ImageAttributesPanelVisibilityChanged>()
                   .Subscribe(OnImageAttributesPanelVisibilityChanged, ThreadOption.UIThread);

            // Right-panel navigation picks which of library, edit or info counts as visible; the
            // separate visibility event below can force all three off.
            _eventAggregator.GetEvent<NavigationToModuleRightPanelEvent>().Subscribe(OnRightPanelModuleChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<RightPanelVisibilityChanged>().Subscribe(OnRightPanelVisibleChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleEvent, ThreadOption.UIThread);

            // These defaults make library, edit and info all read as visible until the first
            // right-panel navigation event narrows them to one.
            _isLibraryVisible = true;
            _isEditVisible = true;
            _isInfoVisible = true;
            _isPluginMode = PluginHelper.Instance.IsPluginMode;
        }

        /// <summary>
        ///     Called when [navigation to module event].
        /// </summary>
        /// <param name="view">View to navigate.</param>
        private void OnNavigationToModuleEvent(NavigationToViewEnum view)
        {
            // Any view other than Gallery clears the flag; the all-toolbars caption is not
            // recomputed here and changes only at the next panel event.
            _isGalleryMode = view == NavigationToViewEnum.Gallery;
        }

        /// <summary>
        ///     Sets right panel module visibility flags.
        /// </summary>
        /// <param name="view">View to navigate.</param>
        private void OnRightPanelModuleChanged(NavigationToViewRightPanelEnum view)
        {
            // Exactly one flag becomes true for a matching value; a value outside these three
            // leaves all of them false.
            _isLibraryVisible = view == NavigationToViewRightPanelEnum.Library;
            _isEditVisible = view == NavigationToViewRightPanelEnum.Edit;
            _isInfoVisible = view == NavigationToViewRightPanelEnum.Info;
        }

        /// <summary>
        ///     Called when [Right Panel visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnRightPanelVisibleChanged(bool state)
        {
            _isRightPanelVisible = state;
            // Showing the panel again does not restore a module flag; one becomes true only when
            // the next right-panel navigation event arrives.
            if (!state)
            {
                _isLibraryVisible = false;
                _isEditVisible = false;
                _isInfoVisible = false;
            }

            OnPanelsVisibilityChanged();
        }

        /// <summary>
        /// Called when some panels visibility has been changed
        /// </summary>
        private void OnPanelsVisibilityChanged()
        {
            // && binds tighter than ||, so this is (gallery || ((plugin || filmstrip) && looks))
            // && rightPanel. Example: gallery true, looks false, right panel true gives true;
            // right panel false always gives false.
            _isAllToolbarsVisible = (_isGalleryMode || (_isPluginMode || _isFilmstripVisible) && _isLooksVisible) && _isRightPanelVisible;
        }

        /// <summary>
        ///     Called when [Looks panel visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnPresetsPanelVisibilityChanged(bool state)
        {
            // Looks visibility feeds the all-toolbars caption, so the combined flag is recomputed
            // after it changes.
            _isLooksVisible = state;
            OnPanelsVisibilityChanged();
        }

        /// <summary>
        ///     Called when [clipping visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnClippingVisibilityChangedEvent(bool state)
        {
            // Clipping, histogram, layers and photo actions do not take part in the all-toolbars
            // flag, so no recompute follows.
            _isClippingVisible = state;
        }

        /// <summary>
        /// Called when [histogram visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnHistogramVisibilityChangedEvent(bool state)
        {
            _isHistogramVisible = state;
        }

        /// <summary>
        ///     Called when [layers visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnLayersVisibilityChangedEvent(bool state)
        {
            _isLayersVisible = state;
        }

        /// <summary>
        ///     Called when left panel visibility changed
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnLeftPanelVisibilityChanged(bool state)
        {
            // The left panel event drives the filmstrip flag, which is one input to the
            // all-toolbars caption.
            _isFilmstripVisible = state;
            OnPanelsVisibilityChanged();
        }

        /// <summary>
        ///     Called when [photo actions visibility changed].
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void OnImageAttributesPanelVisibilityChanged(bool state)
        {
            _isPhotoActionsVisible = state;
        }

        #endregion
    }
}
