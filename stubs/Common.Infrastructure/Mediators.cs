// Stand-in for the application's command mediators (Common.Infrastructure): commands that a menu binds
// and the host fills with its action, grouped in command managers and mediator containers.
using System;
using System.Windows.Media;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Mediators.Abstract;
using Prism.Commands;
using Unity;

namespace Common.Infrastructure.Mediators
{
    /// <summary>
    /// A command without parameter: it runs the host's action and cannot execute while it has none.
    /// </summary>
    public class MediatorCommand
    {
        private DelegateCommand _delegateCommand;

        public Action ActionExecute { get; set; }

        public Func<bool> FunctionCanExecute { get; set; }

        public void Execute() => ActionExecute?.Invoke();

        public bool CanExecute() => ActionExecute != null && (FunctionCanExecute?.Invoke() ?? true);

        /// <summary>
        /// The same wrapper each time, so RaiseCanExecuteChanged reaches the command a view bound.
        /// </summary>
        public DelegateCommand ToDelegateCommand() => _delegateCommand ??= new DelegateCommand(Execute, CanExecute);
    }

    /// <summary>
    /// A command with a parameter of type T.
    /// </summary>
    public class MediatorCommand<T>
    {
        private DelegateCommand<T> _delegateCommand;

        public Action<T> ActionExecute { get; set; }

        public Func<T, bool> FunctionCanExecute { get; set; }

        public void Execute(T parameter = default) => ActionExecute?.Invoke(parameter);

        public bool CanExecute(T parameter = default) => ActionExecute != null && (FunctionCanExecute?.Invoke(parameter) ?? true);

        public DelegateCommand<T> ToDelegateCommand() => _delegateCommand ??= new DelegateCommand<T>(Execute, CanExecute);

        /// <summary>
        /// A command without parameter that runs this one with the given parameter.
        /// </summary>
        public DelegateCommand ToDelegateCommand(T parameter) => new DelegateCommand(() => Execute(parameter), () => CanExecute(parameter));
    }

    /// <summary>
    /// Hands out the one mediator container of each type, as the host registered it in IOContainer.
    /// </summary>
    public class CommandMediatorContainer
    {
        public static CommandMediatorContainer Instance { get; } = new CommandMediatorContainer();

        public T GetMediator<T>() => IOContainer.Instance.Resolve<T>();
    }

    /// <summary>
    /// The common command managers, each created when it is first asked for.
    /// </summary>
    public class CommonCommandMediatorContainer : ICommonCommandMediatorContainer
    {
        private FilesCommandManager _filesCommands;
        private BatchCommandManager _batchCommands;
        private ImageCommandManager _imageCommands;
        private ContentCommandManager _contentCommands;
        private PanelsVisibiltyCommandManager _panelsVisibilityCommands;
        private ToolsCommandManager _toolsCommands;

        public FilesCommandManager FilesCommands => _filesCommands ??= new FilesCommandManager();
        public BatchCommandManager BatchCommands => _batchCommands ??= new BatchCommandManager();
        public ImageCommandManager ImageCommands => _imageCommands ??= new ImageCommandManager();
        public ContentCommandManager ContentCommands => _contentCommands ??= new ContentCommandManager();
        public PanelsVisibiltyCommandManager PanelsVisibilityCommands => _panelsVisibilityCommands ??= new PanelsVisibiltyCommandManager();
        public ToolsCommandManager ToolsCommands => _toolsCommands ??= new ToolsCommandManager();
    }
}

namespace Common.Infrastructure.Mediators.Abstract
{
    public interface ICommonCommandMediatorContainer
    {
        FilesCommandManager FilesCommands { get; }
        BatchCommandManager BatchCommands { get; }
        ImageCommandManager ImageCommands { get; }
        ContentCommandManager ContentCommands { get; }
        PanelsVisibiltyCommandManager PanelsVisibilityCommands { get; }
        ToolsCommandManager ToolsCommands { get; }
    }

    public class FilesCommandManager
    {
        public MediatorCommand OpenPresetsFolder { get; } = new MediatorCommand();
        public MediatorCommand OpenWorkspacesFolder { get; } = new MediatorCommand();
        public MediatorCommand Export { get; } = new MediatorCommand();
        public MediatorCommand Email { get; } = new MediatorCommand();
        public MediatorCommand SmugMug { get; } = new MediatorCommand();
        public MediatorCommand FiveHundredPx { get; } = new MediatorCommand();
        public MediatorCommand Print { get; } = new MediatorCommand();
        public MediatorCommand Close { get; } = new MediatorCommand();
    }

    public class BatchCommandManager
    {
        public MediatorCommand ShowBatch { get; } = new MediatorCommand();
        public MediatorCommand CloseBatch { get; } = new MediatorCommand();
    }

    public class ImageCommandManager
    {
        public MediatorCommand RotateRight { get; } = new MediatorCommand();
        public MediatorCommand RotateLeft { get; } = new MediatorCommand();
        public MediatorCommand FlipVertical { get; } = new MediatorCommand();
        public MediatorCommand FlipHorizontal { get; } = new MediatorCommand();
    }

    public class GalleryCommandManager
    {
        public MediatorCommand CopyAdjustment { get; } = new MediatorCommand();
        public MediatorCommand PasteAdjustment { get; } = new MediatorCommand();
        public MediatorCommand SyncAdjustment { get; } = new MediatorCommand();
        public MediatorCommand ResetAdjustment { get; } = new MediatorCommand();
    }

    public class ContentCommandManager
    {
        public MediatorCommand FitToScreen { get; } = new MediatorCommand();
        public MediatorCommand Zoom100 { get; } = new MediatorCommand();
        public MediatorCommand ZoomIn { get; } = new MediatorCommand();
        public MediatorCommand ZoomOut { get; } = new MediatorCommand();
        public MediatorCommand Compare { get; } = new MediatorCommand();
    }

    public class PanelsVisibiltyCommandManager
    {
        public MediatorCommand LibraryPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand EditPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand InfoPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand ImageAttributesPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand LeftPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand PresetsPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand LayersPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand HistoharmPanelVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand PanelsVisibilityChange { get; } = new MediatorCommand();
        public MediatorCommand<SolidColorBrush> ChangeBackground { get; } = new MediatorCommand<SolidColorBrush>();
    }

    public class ToolsCommandManager
    {
        public MediatorCommand ShowHideClipping { get; } = new MediatorCommand();
    }
}
