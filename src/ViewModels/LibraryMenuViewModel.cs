/*
 * Backs the library menu with album, folder and trash commands taken from the DAM mediator's node
 * and attribute command managers. The commands are built once in InitCommands and stored, so
 * RaiseCommandsCanExecute notifies the same instances that every reader received.
 */
namespace Sydalin.DAM.TopMenu.ViewModels
{
    #region Using Directives

    using Sydalin.DAM.Core.DataModels;
    using Sydalin.DAM.Core.Models.Nodes;
    using Sydalin.DAM.Core.Mediators;
    using Prism.Commands;
    using Prism.Events;

    #endregion

    /// <summary>
    /// A LibraryMenuViewModel definition.
    /// </summary>
    public class LibraryMenuViewModel : MenuViewModelBase
    {
        #region Property

        private AttributesCommandManager _attributesCommands;
        private NodeCommandManager _nodeCommands;

        /// <summary>
        /// Assigned once during construction; the private setters mean only this class can replace
        /// them.
        /// </summary>
        public DelegateCommand NewAlbumCommand { get; private set; }

        public DelegateCommand AddFolderCommand { get; private set; }

        public DelegateCommand RemoveFolderCommand { get; private set; }

        public DelegateCommand NewSubFolderCommand { get; private set; }

        public DelegateCommand EmptyTrashCommand { get; private set; }
        
        public DelegateCommand DeleteForeverCommand { get; private set; }

        #endregion
        
        #region ~

        /// <summary>
        /// Creates a new instance of the LibraryMenuViewModel.
        /// </summary>
        public LibraryMenuViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // Runs after the base constructor, so the mediator containers are already available to
            // InitCommands.
            Init();
        }

        #endregion

        #region ~Implementation

        /// <summary>
        /// Method init.
        /// </summary>
        private void Init()
        {
            InitCommands();
        }

        private void InitCommands()
        {
            _attributesCommands = _damMediatorContainer.AttributesCommands;
            _nodeCommands = _damMediatorContainer.NodeCommands;
            // The overloads that take an argument receive the default value of the command's
            // parameter type. They still yield a parameterless DelegateCommand, as the property
            // types show.
            NewAlbumCommand = _nodeCommands.CreateCollection.ToDelegateCommand(default(CreateCollectionParameters));
            AddFolderCommand = _nodeCommands.AddRefFolder.ToDelegateCommand(default(FolderNodeModel));
            RemoveFolderCommand = _nodeCommands.RemoveRefFolder.ToDelegateCommand();
            NewSubFolderCommand = _nodeCommands.CreateSubFolder.ToDelegateCommand(default(FolderNodeModel));
            EmptyTrashCommand = _attributesCommands.EmptyTrash.ToDelegateCommand();
            DeleteForeverCommand = _nodeCommands.DeleteSubfolderForever.ToDelegateCommand(default(FolderNodeModel));
        }

        /// <summary>
        /// Refreshes can-execute state on all six stored commands and is reached through the base
        /// class's MenuSelectedCommand.
        /// </summary>
        protected override void RaiseCommandsCanExecute()
        {
            NewAlbumCommand.RaiseCanExecuteChanged();
            AddFolderCommand.RaiseCanExecuteChanged();
            RemoveFolderCommand.RaiseCanExecuteChanged();
            EmptyTrashCommand.RaiseCanExecuteChanged();
            NewSubFolderCommand.RaiseCanExecuteChanged();
            DeleteForeverCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
