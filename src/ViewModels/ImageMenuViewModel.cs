/*
 * Backs the image menu: attribute submenus, rotate and flip, adjustment copy, paste, sync and
 * reset, trash actions, album and quick-edit removal, and go-to navigation. Every command property
 * adapts a mediator command through ToDelegateCommand, taking it from a command manager that
 * InitCommands caches. InitCommands runs from the constructor, after the base constructor has
 * fetched the mediator containers. RaiseCommandsCanExecute looks at the current catalog node to
 * decide which trash and removal items are visible, then asks each command to re-query its state.
 * An event subscription refreshes only the paste command whenever copied-adjustment state changes.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    #region Using Directives

    using Sydalin.DAM.Core.Mediators;
    using Sydalin.DAM.Core.Models;
    using Sydalin.DAM.Core.Models.Nodes;
    using Sydalin.DAM.Infrastructure.Enums;
    using Sydalin.DAM.TopMenu.Factories;
    using Prism.Commands;
    using Prism.Events;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using Common.Localizer.Helpers;

    #endregion

    /// <summary>
    /// An ImageMenuViewModel definition.
    /// </summary>
    public class ImageMenuViewModel : MenuViewModelBase
    {
        #region Property

        /// <summary>
        /// Produces the MenuItem lists for the rating, color and flag submenus. It is created in
        /// Init and must exist before any of those collections is read.
        /// </summary>
        private AttributeCollectionFactory _attributeCollectionFactory;
        private ObservableCollection<MenuItem> _ratingCollection;
        private ObservableCollection<MenuItem> _colorsCollection;
        private ObservableCollection<MenuItem> _flagCollection;
        private ObservableCollection<MenuItem> _goToCollection;
        private AttributesCommandManager _attributesCommands;
        private Common.Infrastructure.Mediators.Abstract.ImageCommandManager _commonImageCommands;
        private Common.Infrastructure.Mediators.Abstract.GalleryCommandManager _galleryCommands;
        private NodeCommandManager _nodeCommands;
        private bool _isMoveToTrashVisible;
        private bool _isPutBackVisible;
        private bool _isRemoveFromQuickEditsVisible;
        private bool _isRemoveFromAlbumVisible;

        /// <summary>
        /// Gets  the rating.
        /// </summary>
        public ObservableCollection<MenuItem> RatingCollection => new ObservableCollection<MenuItem>(_attributeCollectionFactory.GetRatingCollection(SetRatingCommand));

        /// <summary>
        /// Gets  the colors.
        /// </summary>
        public ObservableCollection<MenuItem> ColorsCollection => new ObservableCollection<MenuItem>(_attributeCollectionFactory.GetColorCollection(SetColorCommand));

        /// <summary>
        /// Gets the flag.
        /// </summary>
        public ObservableCollection<MenuItem> FlagCollection => new ObservableCollection<MenuItem>(_attributeCollectionFactory.GetFlagCollection(SetFlagCommand));

        /// <summary>
        /// Like the rating, color and flag collections above, this builds a new
        /// ObservableCollection on every read. For those three, the factory receives the matching
        /// Set command; this one comes from GetGoToCollection.
        /// </summary>
        public ObservableCollection<MenuItem> GoToCollection => new ObservableCollection<MenuItem>(GetGoToCollection());
        /// <summary>
        /// RaiseCommandsCanExecute sets these four visibility flags. Each setter raises
        /// PropertyChanged only when the value actually changes, so a repeat refresh with the same
        /// node sends no notifications.
        /// </summary>
        public bool IsMoveToTrashVisible
        {
            get => _isMoveToTrashVisible;
            set
            {
                if (_isMoveToTrashVisible != value)
                {
                    _isMoveToTrashVisible = value;
                    RaisePropertyChanged(nameof(IsMoveToTrashVisible));
                }
            }
        }

        public bool IsPutBackVisible
        {
            get => _isPutBackVisible;
            set
            {
                if (_isPutBackVisible != value)
                {
                    _isPutBackVisible = value;
                    RaisePropertyChanged(nameof(IsPutBackVisible));
                }
            }
        }

        public bool IsRemoveFromQuickEditsVisible
        {
            get => _isRemoveFromQuickEditsVisible;
            set
            {
                if (_isRemoveFromQuickEditsVisible != value)
                {
                    _isRemoveFromQuickEditsVisible = value;
                    RaisePropertyChanged(nameof(IsRemoveFromQuickEditsVisible));
                }
            }
        }

        public bool IsRemoveFromAlbumVisible
        {
            get => _isRemoveFromAlbumVisible;
            set
            {
                if (_isRemoveFromAlbumVisible != value)
                {
                    _isRemoveFromAlbumVisible = value;
                    RaisePropertyChanged(nameof(IsRemoveFromAlbumVisible));
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command property calls ToDelegateCommand on every read and depends on InitCommands
        /// having cached the managers. The generic ones carry their parameter type: a nullable
        /// color, rating or flag, creation parameters, or a sequence of image models.
        /// </summary>
        public DelegateCommand<ImageColorType?> SetColorCommand => _attributesCommands.SetColor.ToDelegateCommand();

        public DelegateCommand<int?> SetRatingCommand => _attributesCommands.SetRating.ToDelegateCommand();

        public DelegateCommand<ImageFlagType?> SetFlagCommand => _attributesCommands.SetFlag.ToDelegateCommand();

        public DelegateCommand RotateCW => _commonImageCommands.RotateRight.ToDelegateCommand();

        public DelegateCommand RotateCCW => _commonImageCommands.RotateLeft.ToDelegateCommand();

        public DelegateCommand FlipVertical => _commonImageCommands.FlipVertical.ToDelegateCommand();

        public DelegateCommand FlipHorizontal => _commonImageCommands.FlipHorizontal.ToDelegateCommand();

        public DelegateCommand CopyAdjustmentCommand => _galleryCommands.CopyAdjustment.ToDelegateCommand();

        public DelegateCommand PasteAdjustmentCommand => _galleryCommands.PasteAdjustment.ToDelegateCommand();

        public DelegateCommand SyncAdjustmentCommand => _galleryCommands.SyncAdjustment.ToDelegateCommand();

        public DelegateCommand ResetAdjustmentCommand => _galleryCommands.ResetAdjustment.ToDelegateCommand();

        public DelegateCommand MoveToTrashCommand => _attributesCommands.MoveToTrash.ToDelegateCommand();

        public DelegateCommand RecoverFromTrashCommand => _attributesCommands.RecoverFromTrash.ToDelegateCommand();

        public DelegateCommand DeleteForeverCommand => _attributesCommands.DeleteFromTrash.ToDelegateCommand();

        public DelegateCommand<Core.DataModels.CreateCollectionParameters> CreateCollectionCommand => _nodeCommands.CreateCollection.ToDelegateCommand();

        public DelegateCommand<IEnumerable<IDAMImageModel>> RemoveFromQuickEditsCommand => _nodeCommands.RemoveFromOpenedImages.ToDelegateCommand();

        public DelegateCommand<IEnumerable<IDAMImageModel>> DeleteFromAlbumCommand => _nodeCommands.RemoveFromCollection.ToDelegateCommand();

        public DelegateCommand ShowInExplorerCommand => _attributesCommands.ShowInExplorer.ToDelegateCommand();

        public DelegateCommand GoToThisFolderCommand => _nodeCommands.GoToFolder.ToDelegateCommand();

        public DelegateCommand GoToDayNodeCommand => _nodeCommands.GoToDayNode.ToDelegateCommand();

        #endregion

        #region ~

        /// <summary>
        /// Creates a new instance of the ImageMenuViewModel.
        /// </summary>
        public ImageMenuViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            Init();
        }

        #endregion

        #region ~Overridens

        /// <summary>
        /// Order matters here: IsMoveToTrashVisible is derived from IsPutBackVisible, so the
        /// put-back flag must be set first. For example, outside plugin mode in a smart filter node
        /// whose IsTrash is true, put-back becomes true and move-to-trash false. In any other node,
        /// put-back is false and move-to-trash is true unless IsPluginMode is set.
        /// </summary>
        protected override void RaiseCommandsCanExecute()
        {
            // The null-conditional reads yield a null node when SetContainer has not been called
            // or no node is current. A null node hides the album and put-back items, which leaves
            // move-to-trash dependent only on plugin mode.
            CatalogNodeModel node = _container?.NodeManager?.CurrentNode;
            // Visibility of the quick-edits item follows whether the mediator's
            // remove-from-opened-images command can run now, not the node type.
            IsRemoveFromQuickEditsVisible = _nodeCommands.RemoveFromOpenedImages.CanExecute();
            // Only a collection node shows the remove-from-album item; the type test is false for
            // a null node.
            IsRemoveFromAlbumVisible = node is CollectionNodeModel;
            IsPutBackVisible = node is SmartFilterNodeModel smartFilterNodeModel && smartFilterNodeModel.IsTrash;
            IsMoveToTrashVisible = !IsPluginMode && !IsPutBackVisible;
            // Once the flags are set, each command is asked to re-query CanExecute so its menu
            // item's enabled state matches the current state.
            CreateCollectionCommand.RaiseCanExecuteChanged();
            FlipHorizontal.RaiseCanExecuteChanged();
            FlipVertical.RaiseCanExecuteChanged();
            RotateCCW.RaiseCanExecuteChanged();
            RotateCW.RaiseCanExecuteChanged();
            SetColorCommand.RaiseCanExecuteChanged();
            SetFlagCommand.RaiseCanExecuteChanged();
            SetRatingCommand.RaiseCanExecuteChanged();
            CopyAdjustmentCommand.RaiseCanExecuteChanged();
            SyncAdjustmentCommand.RaiseCanExecuteChanged();
            ResetAdjustmentCommand.RaiseCanExecuteChanged();
            PasteAdjustmentCommand.RaiseCanExecuteChanged();
            RemoveFromQuickEditsCommand.RaiseCanExecuteChanged();
            MoveToTrashCommand.RaiseCanExecuteChanged();
            DeleteForeverCommand.RaiseCanExecuteChanged();
            RecoverFromTrashCommand.RaiseCanExecuteChanged();
            ShowInExplorerCommand.RaiseCanExecuteChanged();
            DeleteFromAlbumCommand.RaiseCanExecuteChanged();
            GoToThisFolderCommand.RaiseCanExecuteChanged();
            GoToDayNodeCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region ~Implementation

        /// <summary>
        /// Method init.
        /// </summary>
        private void Init()
        {
            _attributeCollectionFactory = new AttributeCollectionFactory();
            // Subscribed without a thread option, so by Prism's default the handler runs on the
            // thread that publishes the event.
            _eventAggregator.GetEvent<Core.DAMEvents.AdjustmentCopiedStateChanged>().Subscribe(OnAdjustmentCopiedStateChanged);
            // InitCommands reads _damMediatorContainer and _commonMediatorContainer, which the
            // base constructor set before this constructor body ran.
            InitCommands();
        }

        /// <summary>
        /// Builds the go-to submenu: two items with translated headers, bound to the day-node and
        /// folder navigation commands. A new list is made on every call.
        /// </summary>
        private IEnumerable<MenuItem> GetGoToCollection()
        {
            var list = new List<MenuItem>();
            list.Add(new MenuItem { Header = TranslatorExtension.Translate("Images from the Same Date"), Command = GoToDayNodeCommand });
            list.Add(new MenuItem { Header = TranslatorExtension.Translate("Folder in Library"), Command = GoToThisFolderCommand });
            return list;
        }

        private void InitCommands()
        {
            // Caches the four command managers so the command properties don't have to go through
            // the mediator containers on each read. Rotate and flip come from the common
            // container; everything else comes from the DAM container.
            _attributesCommands = _damMediatorContainer.AttributesCommands;
            _commonImageCommands = _commonMediatorContainer.ImageCommands;
            _galleryCommands = _damMediatorContainer.GalleryCommands;
            _nodeCommands = _damMediatorContainer.NodeCommands;
        }

        /// <summary>
        /// Only the paste command depends on whether an adjustment has been copied, so it is the
        /// only one refreshed when that state changes.
        /// </summary>
        private void OnAdjustmentCopiedStateChanged()
        {
            PasteAdjustmentCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
