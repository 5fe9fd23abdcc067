/// <summary>
/// Key strings for locally stored settings: mini subscription window and VIP status notification
/// flags.
/// </summary>
public static class LocaleStorageSettings
{
    public const string MiniSubsriptionWindowActivated = "MiniSubscriptionActivated";
    public const string VipStatusNotificationActivated = "VipStatus.NotificationActivated";
    public const string VipStatusShowNotification = "VipStatus.ShowNotification";
}
