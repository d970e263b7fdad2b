// Stand-in for the asset manager's enumerations (Sydalin.DAM.Infrastructure.Enums).
using System.ComponentModel;

namespace Sydalin.DAM.Infrastructure.Enums
{
    public enum ImageColorType
    {
        None,
        Red,
        Yellow,
        Green,
        Blue,
        Purple
    }

    public enum ImageFlagType
    {
        Select,
        Reject,
        None
    }

    public enum RawJpgPairDisplayOptions
    {
        [Description("Show RAW only")]
        RawOnly,
        [Description("Show JPG only")]
        JpgOnly,
        [Description("Show RAW + JPG")]
        RawJpg
    }
}
