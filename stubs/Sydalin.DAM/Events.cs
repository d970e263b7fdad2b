// Stand-in for the asset manager's events (Sydalin.DAM.Core): Prism events of import, adjustments and
// the catalogs history, and the event group of the raw/JPEG pair display option.
using System.Collections.Generic;
using Common.Infrastructure.Events;
using Prism.Events;
using Sydalin.DAM.Infrastructure.Enums;

namespace Sydalin.DAM.Core.DAMEvents
{
    public class StartImportFolder : PubSubEvent { }

    public class FinishImportFolder : PubSubEvent { }

    public class AdjustmentCopiedStateChanged : PubSubEvent { }

    /// <summary>
    /// Carries the new catalogs history, oldest entry first.
    /// </summary>
    public class CatalogsHistoryChanged : PubSubEvent<List<string>> { }
}

namespace Sydalin.DAM.Core.Logics.Models
{
    public class RawJpgPairEventsGroup
    {
        public GroupEvent<RawJpgPairDisplayOptions> RawJpgPairDisplayOptionChanged { get; } = new GroupEvent<RawJpgPairDisplayOptions>();
    }
}
