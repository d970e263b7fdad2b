// Stand-in for the application's shared enumerations (Common.Infrastructure.Enums).
namespace Common.Infrastructure.Enums
{
    public enum NavigationToViewEnum
    {
        Gallery,
        Library,
        Purchase
    }

    public enum NavigationToViewRightPanelEnum
    {
        Library,
        Edit,
        Info
    }

    public enum PermissionEnum
    {
        Batch
    }

    public enum AnalyticsEventsEnum
    {
        MenuAddFolderClick
    }
}
