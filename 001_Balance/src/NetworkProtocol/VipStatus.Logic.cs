namespace NetworkProtocol
{
  public partial class VipStatus
  {
    /// <summary>
    /// Points towards the next status: free points plus hard currency bought.
    /// </summary>
    public int VipPointsAmount
    {
      get { return FreeVipPointsAmount + HardCurrencyAmount; }
    }

    /// <summary>
    /// Whole days left of the subscription, rounded up; 0 without one.
    /// </summary>
    public int GetRemainSubscruptionDays(System.DateTime time)
    {
      if (!HasSubscription)
        return 0;
      var days = (SubsriptionTimestamp.ToDateTimeFromUnixTimestamp() - time).TotalDays;
      return days <= 0 ? 0 : (int)System.Math.Ceiling(days);
    }

    /// <summary>
    /// True in the last subscriptionRemindDays of a running subscription.
    /// </summary>
    public bool CanShowSubscriptionReminder(System.DateTime time)
    {
      if (!HasSubscription)
        return false;
      var days = (SubsriptionTimestamp.ToDateTimeFromUnixTimestamp() - time).TotalDays;
      return 0 < days && days < B.store.subscriptionRemindDays;
    }

    /// <summary>
    /// The store's notification: raised until the store is visited, and again while the
    /// subscription reminder applies.
    /// </summary>
    public bool HandleNotification(System.DateTime time)
    {
      return ShowNotification || CanShowSubscriptionReminder(time);
    }

    /// <summary>
    /// The status level, as the VIP tables index it.
    /// </summary>
    public static explicit operator int(VipStatus vipStatus)
    {
      return vipStatus.Status;
    }
  }
}
