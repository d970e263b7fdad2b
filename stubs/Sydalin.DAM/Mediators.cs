// Stand-in for the asset manager's command mediators (Sydalin.DAM.Core): the commands of the catalog,
// library and image features that the menus bind and the host fills with its actions.
using System.Collections.Generic;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.Abstract;
using Sydalin.DAM.Core.DataModels;
using Sydalin.DAM.Core.Models;
using Sydalin.DAM.Core.Models.Nodes;
using Sydalin.DAM.Infrastructure.Enums;

namespace Sydalin.DAM.Core.Mediators
{
    public interface IDAMCommandMediatorContainer
    {
        DAMFilesCommandManager DamFilesCommands { get; }
        NodeCommandManager NodeCommands { get; }
        AttributesCommandManager AttributesCommands { get; }
        GalleryCommandManager GalleryCommands { get; }
        DAMHistoryCommandManager DamHistoryCommands { get; }
        PluginsCommandManager PluginsCommands { get; }
        EducationCenterCommandManager EducationCenterCommands { get; }
        RawJpgPairCommandManager RawJpgPairCommands { get; }
    }

    /// <summary>
    /// The asset manager's command managers, each created when it is first asked for.
    /// </summary>
    public class DAMCommandMediatorContainer : IDAMCommandMediatorContainer
    {
        private DAMFilesCommandManager _damFilesCommands;
        private NodeCommandManager _nodeCommands;
        private AttributesCommandManager _attributesCommands;
        private GalleryCommandManager _galleryCommands;
        private DAMHistoryCommandManager _damHistoryCommands;
        private PluginsCommandManager _pluginsCommands;
        private EducationCenterCommandManager _educationCenterCommands;
        private RawJpgPairCommandManager _rawJpgPairCommands;

        public DAMFilesCommandManager DamFilesCommands => _damFilesCommands ??= new DAMFilesCommandManager();
        public NodeCommandManager NodeCommands => _nodeCommands ??= new NodeCommandManager();
        public AttributesCommandManager AttributesCommands => _attributesCommands ??= new AttributesCommandManager();
        public GalleryCommandManager GalleryCommands => _galleryCommands ??= new GalleryCommandManager();
        public DAMHistoryCommandManager DamHistoryCommands => _damHistoryCommands ??= new DAMHistoryCommandManager();
        public PluginsCommandManager PluginsCommands => _pluginsCommands ??= new PluginsCommandManager();
        public EducationCenterCommandManager EducationCenterCommands => _educationCenterCommands ??= new EducationCenterCommandManager();
        public RawJpgPairCommandManager RawJpgPairCommands => _rawJpgPairCommands ??= new RawJpgPairCommandManager();
    }

    public class DAMFilesCommandManager
    {
        public MediatorCommand NewCatalogWithFolderDialog { get; } = new MediatorCommand();
        public MediatorCommand OpenCatalog { get; } = new MediatorCommand();
        public MediatorCommand ShowCatalogInExplorer { get; } = new MediatorCommand();
        public MediatorCommand<string> OpenCatalogFromHistory { get; } = new MediatorCommand<string>();
        public MediatorCommand ClearCatalogsHistory { get; } = new MediatorCommand();
        public MediatorCommand OpenImages { get; } = new MediatorCommand();
        public MediatorCommand ShowPluginManager { get; } = new MediatorCommand();
        public MediatorCommand ShowPreferences { get; } = new MediatorCommand();
    }

    public class NodeCommandManager
    {
        /// <summary>
        /// The files to import; null lets the host ask for them.
        /// </summary>
        public MediatorCommand<IEnumerable<string>> ImportImages { get; } = new MediatorCommand<IEnumerable<string>>();
        public MediatorCommand<FolderNodeModel> AddRefFolder { get; } = new MediatorCommand<FolderNodeModel>();
        public MediatorCommand RemoveRefFolder { get; } = new MediatorCommand();
        public MediatorCommand<FolderNodeModel> CreateSubFolder { get; } = new MediatorCommand<FolderNodeModel>();
        public MediatorCommand<FolderNodeModel> DeleteSubfolderForever { get; } = new MediatorCommand<FolderNodeModel>();
        public MediatorCommand<CreateCollectionParameters> CreateCollection { get; } = new MediatorCommand<CreateCollectionParameters>();
        public MediatorCommand<IEnumerable<IDAMImageModel>> RemoveFromOpenedImages { get; } = new MediatorCommand<IEnumerable<IDAMImageModel>>();
        public MediatorCommand<IEnumerable<IDAMImageModel>> RemoveFromCollection { get; } = new MediatorCommand<IEnumerable<IDAMImageModel>>();
        public MediatorCommand GoToFolder { get; } = new MediatorCommand();
        public MediatorCommand GoToDayNode { get; } = new MediatorCommand();
    }

    public class AttributesCommandManager
    {
        public MediatorCommand<ImageColorType?> SetColor { get; } = new MediatorCommand<ImageColorType?>();
        public MediatorCommand<int?> SetRating { get; } = new MediatorCommand<int?>();
        public MediatorCommand<ImageFlagType?> SetFlag { get; } = new MediatorCommand<ImageFlagType?>();
        public MediatorCommand MoveToTrash { get; } = new MediatorCommand();
        public MediatorCommand RecoverFromTrash { get; } = new MediatorCommand();
        public MediatorCommand DeleteFromTrash { get; } = new MediatorCommand();
        public MediatorCommand ShowInExplorer { get; } = new MediatorCommand();
        public MediatorCommand EmptyTrash { get; } = new MediatorCommand();
    }

    public class DAMHistoryCommandManager
    {
        public MediatorCommand Undo { get; } = new MediatorCommand();
        public MediatorCommand Redo { get; } = new MediatorCommand();
    }

    public class PluginsCommandManager
    {
        public MediatorCommand SelectPsPluginCommand { get; } = new MediatorCommand();
        public MediatorCommand<string> UsePsPluginCommand { get; } = new MediatorCommand<string>();
    }

    public class EducationCenterCommandManager
    {
        public MediatorCommand StartOnboardingScenario { get; } = new MediatorCommand();
    }

    public class RawJpgPairCommandManager
    {
        public MediatorCommand<RawJpgPairDisplayOptions?> SetRawJpgPairDisplayOption { get; } = new MediatorCommand<RawJpgPairDisplayOptions?>();
    }
}
