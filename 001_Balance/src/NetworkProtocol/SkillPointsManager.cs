/*
 * Adapts the shared renewable-goods logic to the profile's skill points. The value and timestamp
 * live in the profile, the cap is the base maximum plus the VIP bonus, and the restoration period
 * comes from game settings.
 */
using Logs;

namespace NetworkProtocol
{
    public class SkillPointsManager : RenewableGoodsManager
    {
        public SkillPointsManager(ILocalServicesEnvironment env) : base(env)
        {
        }

        public override int MaxValue => B.gameSettings.maxSkillPoints + B.gameSettings.vip[env.Profile.VipStatus].additionalSkillPoints;

        protected override int Value
        {
            get { return env.Profile.SkillPoints.Value; }
            set { env.Profile.SkillPoints.Value = value; }
        }

        public override TimeSpanContainer RestorationPeriod => B.gameSettings.skillPointsRestorationPeriod;
        protected override long Timestamp 
        {
            get { return env.Profile.SkillPoints.Timestamp; }
            set { env.Profile.SkillPoints.Timestamp = value; }
        }

        public void Use(int amount = 1)
        {
            base.Use(amount);
            // Records whether this use emptied the pool; a later use that leaves points sets it
            // back to false.
            env.Profile.SkillPoints.IsFullyUsedBefore = Value == 0;
        }
    }
}
