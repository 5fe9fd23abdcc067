/*
 * Team level tables: experience per level, hero level caps, and avatar unlock levels indexed by
 * avatar id.
 */
using FullInspector;
using UnityEngine;

namespace Balance
{
	public class TeamUpgradeSettings : BalanceObject<TeamUpgradeSettings>
	{
		public int[] experienceDeltaByLevel;
		public int[] maxHeroLevelByTeamLevel;
		public int[] avatarUnlockByLevel;
		
		public int GetExperience(int level)
		{
			return experienceDeltaByLevel[Mathf.Clamp(level - 1, 0, experienceDeltaByLevel.Length - 1)];
		}
        
        //Проверка доступности аватара
        public bool IsAvatarUnlocked(int avatarId, int level)
        {
            // Ids past the end of the table are always unlocked.
            if (avatarId >= avatarUnlockByLevel.Length) 
                return true;

            return avatarUnlockByLevel[Mathf.Clamp(avatarId, 0, avatarUnlockByLevel.Length - 1)] <= level;
        }
        
        //Возвращает максимальный индекс доступного аватара
        public int GetMaxUnlockedAvatarId(int level)
        {
            // Stops one before the first avatar still locked at this level; for [1, 3, 5] and
            // level 4 it returns 1, and clamping turns -1 into 0 and the length into the last
            // index.
            int i = 0;
            for (; i < avatarUnlockByLevel.Length; i++)
            {
                if(avatarUnlockByLevel[i] > level)
                {
                    i--;
                    break;
                }
            }

            return Mathf.Clamp(i, 0, avatarUnlockByLevel.Length - 1);
        }
	}
}
