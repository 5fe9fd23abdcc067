using System;
using Balance;

namespace NetworkProtocol.Challenges
{
  /// <summary>
  /// Per challenge: Timer.Value attempts can be made in a row, one coming back each restoration
  /// period up to maxAttempsInRow, and Timer.Consumed counts against maxAttemps until the daily
  /// reset (see ChallengesManager). A challenge without an entry has not been played yet.
  /// </summary>
  public partial class Info
  {
    public Challenge GetSettings(string name)
    {
      return BalanceObject<Challenge>.Get(name);
    }

    public bool IsAvailableToday(string name)
    {
      return GetSettings(name).isAvailable(R.time.TrustedTime);
    }

    private ConsumptionTimer Timer(string name)
    {
      var info = Challenges == null ? null : Challenges.Find(c => c.Name == name);
      return info == null ? null : info.Timer;
    }

    /// <summary>
    /// Attempts left before the daily limit.
    /// </summary>
    public int Attempts(string name)
    {
      var timer = Timer(name);
      return GetSettings(name).maxAttemps - (timer == null ? 0 : timer.Consumed);
    }

    public bool IsAttemptsNotAvailable(string name)
    {
      return Attempts(name) <= 0;
    }

    /// <summary>
    /// True when an attempt is ready now, counting the periods passed since the last refill.
    /// </summary>
    public bool CanFight(string name)
    {
      var timer = Timer(name);
      if (timer == null)
        return true;
      if (timer.Value > 0)
        return true;
      return !IsAttemptsNotAvailable(name) && TimeUntilNextRefill(name) == TimeSpan.Zero;
    }

    public TimeSpan TimeUntilNextRefill(string name)
    {
      var timer = Timer(name);
      var settings = GetSettings(name);
      if (timer == null || timer.Value >= settings.maxAttempsInRow)
        return TimeSpan.Zero;
      var left = settings.restorationPeriod.timeSpan - (R.time.TrustedTime - timer.Timestamp.ToDateTimeFromUnixTimestamp());
      return left < TimeSpan.Zero ? TimeSpan.Zero : left;
    }
  }
}
