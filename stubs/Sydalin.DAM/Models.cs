// Stand-in for the asset manager's core (Sydalin.DAM.Core): settings, the catalog's nodes and images,
// and the container of the managers that know the current node, the selected image and the raw/JPEG
// pair display option.
using System.Collections.Generic;
using System.IO;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Interfaces;
using Prism.Events;
using Sydalin.DAM.Core.Interfaces.Managers;
using Sydalin.DAM.Core.Logics.Models;
using Sydalin.DAM.Core.Managers;
using Sydalin.DAM.Core.Models;
using Sydalin.DAM.Core.Models.Nodes;
using Sydalin.DAM.Infrastructure.Enums;
using Unity;

namespace Sydalin.DAM.Core.Settings
{
    public interface IDAMSettings
    {
        bool IsHistogramVisible { get; }

        List<string> CatalogsHistory { get; }
    }

    public class DAMSettings : IDAMSettings
    {
        public bool IsHistogramVisible { get; set; }

        public List<string> CatalogsHistory { get; set; } = new List<string>();
    }
}

namespace Sydalin.DAM.Core.Interfaces.Managers
{
    public interface IDAMPanelsVisibilityManager
    {
        bool IsSearchVisible { get; }
    }
}

namespace Sydalin.DAM.Core.Models.Nodes
{
    public class CatalogNodeModel { }

    public class CollectionNodeModel : CatalogNodeModel { }

    public class FolderNodeModel : CatalogNodeModel { }

    public class SmartFilterNodeModel : CatalogNodeModel
    {
        public bool IsTrash { get; set; }
    }
}

namespace Sydalin.DAM.Core.Models
{
    public interface IDAMImageModel
    {
        ImagePathModel GetPath();
    }

    public class DAMImageModel : IDAMImageModel
    {
        private readonly ImagePathModel _path;

        public DAMImageModel(string path) => _path = new ImagePathModel(path);

        public ImagePathModel GetPath() => _path;
    }

    public class ImagePathModel
    {
        public ImagePathModel(string path) => FileName = Path.GetFileName(path);

        public string FileName { get; }
    }
}

namespace Sydalin.DAM.Core.DataModels
{
    public class CreateCollectionParameters { }
}

namespace Sydalin.DAM.Core.Managers
{
    /// <summary>
    /// Follows SearchDialogVisibilityChanged.
    /// </summary>
    public class DAMPanelsVisibilityManager : IDAMPanelsVisibilityManager
    {
        public DAMPanelsVisibilityManager(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<SearchDialogVisibilityChanged>().Subscribe(isVisible => IsSearchVisible = isVisible);
        }

        public bool IsSearchVisible { get; private set; }
    }

    public class NodeManager
    {
        public NodeManager() => NodeNavigator = new NodeNavigator(this);

        public CatalogNodeModel CurrentNode { get; set; }

        public NodeNavigator NodeNavigator { get; }
    }

    public class NodeNavigator
    {
        private readonly NodeManager _nodeManager;

        public NodeNavigator(NodeManager nodeManager) => _nodeManager = nodeManager;

        public bool IsCurrentNodeTrash => _nodeManager.CurrentNode is SmartFilterNodeModel { IsTrash: true };
    }

    public class GalleryManager
    {
        public IDAMImageModel CurrentSelectedModel { get; set; }
    }

    /// <summary>
    /// Publishes RawJpgPairDisplayOptionChanged (of the event group from IOContainer) when the option changes.
    /// </summary>
    public class RawJpgPairManager
    {
        private RawJpgPairDisplayOptions _rawJpgPairDisplayOption = RawJpgPairDisplayOptions.RawJpg;

        public RawJpgPairDisplayOptions RawJpgPairDisplayOption
        {
            get => _rawJpgPairDisplayOption;
            set
            {
                if (_rawJpgPairDisplayOption == value)
                    return;

                _rawJpgPairDisplayOption = value;
                IOContainer.Instance.Resolve<IEventMediatorContainer>().GetEvents<RawJpgPairEventsGroup>()
                    .RawJpgPairDisplayOptionChanged.Publish(value);
            }
        }
    }
}

namespace Sydalin.DAM.Core.Containers
{
    public class DAMContainer
    {
        public NodeManager NodeManager { get; } = new NodeManager();

        public GalleryManager GalleryManager { get; } = new GalleryManager();

        public RawJpgPairManager RawJpgPairManager { get; } = new RawJpgPairManager();
    }
}
